using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace AngryRobotRampage
{
    /// <summary>
    /// Describes a sprite sheet that is a single row of frames of equal size.
    /// </summary>
    class Animation
    {
        #region Variables
        //Texture we will use
        private Texture2D texture;
        //Time per frame
        private float timePerFrame;
        //Boolean for is the Animation looping or not
        private bool looping;
        //Actual int size of the frame
        private Point frameSize;
        #endregion
        #region Properties
        public Texture2D Texture
        {
            get { return texture; }
        }//end property
        public float TimePerFrame
        {
            get { return timePerFrame; }
        }//end property
        public bool Looping
        {
            get { return looping; }
        }//end property
        //Get property for framecount, calculate amount of frames in the sprite
        public int FrameCount
        {
            // Integer division: a 600-pixel-wide sheet of 120-pixel frames gives 5 frames, and any
            // extra columns are dropped.
            get { return Texture.Width / FrameWidth; }
        }//end property
        //Get property for FrameWidth
        public int FrameWidth
        {
            get { return frameSize.X; }
        }//end property
        //Get property for FrameHeight
        public int FrameHeight
        {
            get { return frameSize.Y;}
        }//end property
        #endregion
        #region Method List
        //Constructor for the Animation class
        public Animation(Texture2D texture, float timePerFrame, bool looping, Point frameSize)
        {
            //Texture
            this.texture = texture;
            //Time per frame aka speed
            this.timePerFrame = timePerFrame;
            //Looping True or False
            this.looping = looping;
            //Size of the frame
            this.frameSize = frameSize;

        }//end Animation(Texture2D texture, float timePerFrame, bool looping, Point frameSize)
        #endregion
    }
}

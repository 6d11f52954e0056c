using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// A collectable item; once collected it shrinks one pixel per draw and then marks itself
    /// finished.
    /// </summary>
    class Pickup : GameObject
    {
        //Whether or not the Pickup has been collected
        private bool collected;
        //Property for collected 
        public bool Collected { get { return collected; } set { collected = value; } }

        public Pickup(Level level, Vector2 position, string assetName) : base(level, position, assetName)
        {
            collected = false;
        }

        //Overridden Version of draw, used when colliding with the player, dies out with the looping
        //of game time
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // An uncollected pickup draws exactly like a GameObject.
            if (collected == false)
            {
                spriteBatch.Draw(objectTexture, sizeRectangle, objectRectangle, Color.White);
            }
            else
            {
                //Slowly reduce the size of the pickup
                if (sizeRectangle.Width > 0) { sizeRectangle.Width--; }
                // Width and height each stop at zero on their own, so the pickup never goes
                // negative.
                if (sizeRectangle.Height > 0) { sizeRectangle.Height--; }
                //Draw the pickup
                spriteBatch.Draw(objectTexture, sizeRectangle, objectRectangle, Color.White);
                //When it gets down to nothing, it's finished
                if (sizeRectangle.Width == 0)
                {
                    // Finishes only when the width reaches zero, so a wide texture takes as many
                    // frames as its width in pixels.
                    finished = true;
                }
            }
        }//end Draw
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Plays an Animation: steps through the frames of its row sheet and draws the current one
    /// about Origin.
    /// </summary>
    class AnimationPlayer
    {
        #region Variables
        private Animation animation;
        private int frameIndex;
        //Seconds spent on the current frame
        private float time;
        private Vector2 origin;
        #endregion
        #region Properties
        public Animation Animation { get { return animation; } }
        public int FrameIndex { get { return frameIndex; } set { frameIndex = value; } }
        public Vector2 Origin { get { return origin; } set { origin = value; } }
        #endregion
        #region Method List
        public AnimationPlayer(Vector2 origin)
        {
            this.origin = origin;
        }

        /// <summary>
        /// Callers replay their animation every frame, so the one already playing keeps its frame.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            if (this.animation == animation)
                return;

            this.animation = animation;
            frameIndex = 0;
            time = 0.0f;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, float scale, float rotation)
        {
            //Advance the frame; a non-looping animation stays on its last frame
            time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            while (time >= animation.TimePerFrame)
            {
                time -= animation.TimePerFrame;
                if (animation.Looping)
                    frameIndex = (frameIndex + 1) % animation.FrameCount;
                else
                    frameIndex = Math.Min(frameIndex + 1, animation.FrameCount - 1);
            }

            Rectangle source = new Rectangle(frameIndex * animation.FrameWidth, 0, animation.FrameWidth, animation.FrameHeight);
            spriteBatch.Draw(animation.Texture, position, source, Color.White, rotation, origin, scale, spriteEffects, 0f);
        }
        #endregion
    }
}

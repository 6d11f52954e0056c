/*
 * Simulates one sprite that falls under gravity. Update moves a local offset by velocity and then
 * adds gravity to velocity. The drawn position is that offset plus the spawn point and the shared
 * GameInfo camera and scroll offsets. Initialize resets a particle so it can be reused.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AngryRobotRampage
{
    class Particle
    {

        private Texture2D particleTexture;
        private Vector2 gravity = new Vector2(0, .8f);

        private Vector2 velocity;
        private Vector2 initialPosition, worldPosition, position;

        private Level level;

        public Particle(Level level, Vector2 position, Vector2 velocity, ref Texture2D texture)
        {
            this.level = level;
            this.initialPosition = position;
            this.position = Vector2.Zero;
            this.velocity = velocity;
            this.particleTexture = texture;

        }

        public void Initialize(Vector2 position, Vector2 velocity)
        {
            
            this.initialPosition = position;
            this.position = Vector2.Zero;
            this.worldPosition = Vector2.Zero;
            this.velocity = velocity;

        }

        public void Update(GameTime gameTime)
        {

            // This test reads last frame's world position. Motion freezes once the particle
            // reaches 660, but it still follows the camera and scroll.
            if (worldPosition.Y < 660.0f)
            {
                // Update position and velocity
                position = position + velocity;
                // Gravity is added after the move. With velocity (0,-5), the first Update moves
                // the offset to (0,-5) and sets velocity to (0,-4.2).
                velocity = velocity + gravity;
            }

            worldPosition = position + initialPosition + GameInfo.CameraOffset + GameInfo.ScrollOffset;

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(particleTexture, worldPosition, new Rectangle(0, 0, particleTexture.Width, 
                particleTexture.Height), Color.White);
            
        }


    }
}

/*
 * Keeps a fixed pool of 20 particles that share one texture. They are made once in the constructor
 * and reused. Each Initialize re-aims all of them from the robot's middle and switches the burst
 * on. Update moves them and adds up elapsed milliseconds until the 1.5-second life is over. Draw
 * paints every particle, whether or not the burst is still active.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// A burst of particles thrown out and up from a destroyed robot; it switches itself off after
    /// a set time.
    /// </summary>
    class ParticleExplosion
    {
        #region Declarations
        private const int particleCount = 20;
        private const float lifeTime = 1500;
        //From a robot's top-left to its middle
        private Vector2 centreOffset = new Vector2(36, 100);

        private Particle[] particles = new Particle[particleCount];
        private Texture2D particleTexture;
        private Random rand = new Random();
        private float timer;
        private bool active;
        #endregion

        public bool Active { get { return active; } }

        #region Initialization
        public ParticleExplosion(Level level)
        {
            particleTexture = level.Content.Load<Texture2D>("Textures/explosionParticle");
            for (int i = 0; i < particleCount; i++)
                particles[i] = new Particle(level, Vector2.Zero, Vector2.Zero, ref particleTexture);
        }

        /// <summary>
        /// position is the robot's level position.
        /// </summary>
        public void Initialize(Vector2 position)
        {
            for (int i = 0; i < particleCount; i++)
            {
                // X speed is uniform in -6 to 6 and Y in -12 to -2, so every particle starts
                // upward; for example, NextDouble 0.5 for both gives (0, -7).
                Vector2 velocity = new Vector2((float)rand.NextDouble() * 12.0f - 6.0f, -2.0f - (float)rand.NextDouble() * 10.0f);
                particles[i].Initialize(position + centreOffset, velocity);
            }
            timer = 0;
            active = true;
        }
        #endregion

        #region Update
        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < particleCount; i++)
                particles[i].Update(gameTime);

            // Adds whole milliseconds of the last frame. Once the total passes 1500, Active turns
            // false, but the particles are still updated and drawn if the owner keeps calling.
            timer += gameTime.ElapsedGameTime.Milliseconds;
            if (timer > lifeTime)
                active = false;
        }
        #endregion

        #region Draw
        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < particleCount; i++)
                particles[i].Draw(spriteBatch);
        }
        #endregion
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Dust kicked up at the player's feet while running on the ground, from a small pool of
    /// particles launched in turn.
    /// </summary>
    class DustEffect
    {
        #region Declarations
        private const int particleCount = 10;
        private const float launchDelay = 50;
        //From the top-left of the player's head sprite to the legs; particles rise a little from
        //here and settle on the ground line
        private Vector2 feetOffset = new Vector2(60, 155);

        private Particle[] particles = new Particle[particleCount];
        private Texture2D dustTexture;
        private Random rand = new Random();
        private Vector2 previousPosition;
        private float launchDelta;
        private int nextParticle;
        //Particles 0 to launchedCount - 1 have been launched at least once
        private int launchedCount;
        #endregion

        #region Initialization
        public DustEffect(Level level)
        {
            dustTexture = level.Content.Load<Texture2D>("Textures/dustParticle");
            for (int i = 0; i < particleCount; i++)
                particles[i] = new Particle(level, Vector2.Zero, Vector2.Zero, ref dustTexture);
        }
        #endregion

        #region Update
        /// <summary>
        /// position is the player's level position.
        /// </summary>
        public void Update(GameTime gameTime, Vector2 position)
        {
            launchDelta += gameTime.ElapsedGameTime.Milliseconds;
            if (GameInfo.IsOnGround && position != previousPosition && launchDelta > launchDelay)
            {
                launchDelta = 0;
                // Dust flies up and away from the direction of travel
                float backwards = -Math.Sign(position.X - previousPosition.X);
                Vector2 velocity = new Vector2(backwards * (float)rand.NextDouble() * 2.0f, -1.0f - (float)rand.NextDouble() * 2.0f);
                particles[nextParticle].Initialize(position + feetOffset, velocity);
                nextParticle = (nextParticle + 1) % particleCount;
                if (launchedCount < particleCount)
                    launchedCount++;
            }
            previousPosition = position;

            for (int i = 0; i < launchedCount; i++)
                particles[i].Update(gameTime);
        }
        #endregion

        #region Draw
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            for (int i = 0; i < launchedCount; i++)
                particles[i].Draw(spriteBatch);
        }
        #endregion
    }
}

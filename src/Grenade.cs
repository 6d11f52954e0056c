/*
 * Moves a thrown grenade under gravity, stops its fall at a fixed ground line, slows it with
 * friction and, two seconds after landing, replaces it with a sprite explosion and a sound. Update
 * advances the physics, timer and explosion, then recomputes the screen position and a hit box the
 * size of the explosion. Draw shows the spinning grenade until it explodes, then the explosion
 * while it is active, and nothing after; once the explosion stops, the finished flag is set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// A thrown grenade that falls, rolls and explodes after a delay.
    /// </summary>
    class Grenade : GameObject
    {
        Vector2 velocity;
        /// <summary>
        /// Shift from the grenade to the explosion's corner; both the explosion and the hit box are
        /// moved up and left by it, so the two line up.
        /// </summary>
        Vector2 offSet = new Vector2(100, 150);
        Vector2 origin;

        bool isOnGround = false;
        bool exploding = false;

        /// <summary>
        /// Per-frame factor on horizontal speed once grounded: after five frames the speed is 0.58
        /// to the fifth, about 7% of what it was.
        /// </summary>
        float friction = 0.58f;
        /// <summary>
        /// Added to vertical speed per millisecond; set to zero on landing, so the grenade stops
        /// falling.
        /// </summary>
        float gravity = 0.005f;
        float timer = 0.0f;
        float timeDelay = 2000.0f;
        float rotation;

        public bool Exploding
        {
            get { return exploding; }
        }

       

        public bool IsOnGround
        {
            get { return isOnGround; }
            set { isOnGround = value; }
        }
        SpriteExplosion explosion;
        
        /// <summary>
        /// Constructors
        /// </summary>
        public Grenade(Level level, Vector2 position, Vector2 velocity, string assetName)
            : base(level, position, assetName) 
        {
            explosion = new SpriteExplosion(level);
            
            this.velocity = velocity;
            
            rotation = 0;
            // Rotating about the texture center spins the grenade in place.
            origin = new Vector2(objectTexture.Width / 2, objectTexture.Height / 2);
            boundingRectangle = new Rectangle((int)initialPosition.X, (int)initialPosition.Y, (int)explosion.Dimensions.X, (int)explosion.Dimensions.Y);
        }

        /// <summary>
        /// This will be responsible for dropping grenades and the explosion.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float time = gameTime.ElapsedGameTime.Milliseconds;

            // Time is in milliseconds: at 16 ms vertical speed gains 0.08, and the move is half
            // the velocity times 16, which is the velocity times 8.
            velocity.Y += gravity * time;
   
            Vector2 movement = (velocity / 2) * time;
            // Reads the worldPosition from the previous Update, since it is recomputed at the end;
            // only a falling grenade lands.
            if (worldPosition.Y > 640 && velocity.Y > 0 )
            {
                velocity.Y = 0;
                gravity = 0;
                isOnGround = true;
            }
                        
            
            position += movement;

            if (isOnGround)
            {
                velocity.X *= friction;

                timer += time;
                
                // Fires once, since exploding blocks a second trigger.
                if(timer > timeDelay && !exploding)
                {
                    explosion.Reset(initialPosition + position - offSet, 1.0f);
                    GameInfo.GameSound.PlayExplosion();
                    exploding = true;
                    timer = 0.0f;
                }
            }
            else if (velocity.X > 0)
            {
                // In the air it spins 0.01 radians per millisecond in the direction of its
                // horizontal travel.
                rotation += 0.01f * time;
            }
            else
            {
                rotation -= 0.01f * time;
            }

            if (exploding)
            {
                explosion.Update(gameTime);
                if (!explosion.Active)
                {
                    finished = true;
                }
            }
                worldPosition = initialPosition + position + GameInfo.CameraOffset + GameInfo.ScrollOffset;
                boundingRectangle.X = (int)(worldPosition.X) - (int)offSet.X;
                boundingRectangle.Y = (int)(worldPosition.Y) - (int)offSet.Y;

        }

        /// <summary>
        /// Draws the grenade, or its explosion once it has gone off.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!exploding)
            {
                spriteBatch.Draw(objectTexture, worldPosition , objectRectangle,
                    Color.White, rotation, origin, 1.0f, SpriteEffects.None, 0f);
            }
            else if(explosion.Active)
            {
                    explosion.Draw(gameTime, spriteBatch);
            }
            
        }
    }
}

/*
 * Plays a reusable one-shot explosion animation at a point in the world. The constructor loads the
 * sprite sheet through the level's content manager and starts the player, with the explosion left
 * inactive. Reset activates it at a new position and scale and restarts playback. Update must run
 * before Draw each frame, because it recomputes the draw position from the initial position plus
 * the GameInfo scroll and camera offsets. Draw renders only while active; on the last frame it
 * rewinds to frame zero and deactivates, ready for the next Reset.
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
    class SpriteExplosion
    {
        float scale;
        Animation explosionSprite;
        AnimationPlayer explosion;
        Vector2 dimensions;
        Vector2 position = new Vector2();
        Vector2 initialPosition;
        Vector2 worldPosition;
        bool active;

        Level level;

        public float Scale
        {
            set
            {
                scale = value;
            }

            get
            {
                return scale;
            }
        }

        public Vector2 Dimensions
        {
            get
            {
                return dimensions;
            }
        }

        public Vector2 InitialPosition
        {
            set
            {
                initialPosition = value;
            }

            get
            {
                return initialPosition;
            }
        }

        public Vector2 WorldPosition
        {
            get
            {
                return worldPosition;
            }
            set
            {
                worldPosition = value;
            }
        }

        public bool Active
        {
            get
            {
                return active;
            }

            set
            {
                active = value;
            }
        }

        public Level Level
        {
            get 
            {
                return level;
            }
        }

        public SpriteExplosion(Level level)
        {
            this.level = level;
            active = false;
            // This must come before the dimensions are read, because explosionSprite is unset
            // until LoadContent assigns it.
            LoadContent();

            // These are the size of one animation frame, not of the whole sheet.
            dimensions = new Vector2(explosionSprite.FrameWidth, explosionSprite.FrameHeight);

            // Playback starts here, but nothing is drawn until Reset sets active.
            explosion.PlayAnimation(explosionSprite);
            
        }

        public void Reset(Vector2 position, float scale)
        {
            active = true;
            initialPosition = position;            
            this.position = Vector2.Zero;
            // worldPosition stays at zero until the next Update recomputes it.
            worldPosition = Vector2.Zero;
            this.scale = scale;
            explosion.PlayAnimation(explosionSprite);
        }

        public void Update(GameTime gameTime)
        {
            // For example, an initial position of (300,200), a scroll of (-50,0) and a camera
            // offset of (0,10) give (250,210).
            worldPosition = initialPosition + GameInfo.ScrollOffset + GameInfo.CameraOffset;
            
        }

        public void LoadContent()
        {
            // This reads Level.Content, so the level must be assigned first, as the constructor
            // does.
            explosionSprite = new Animation(Level.Content.Load<Texture2D>("Textures/explosionSpriteSheet3"), 0.1f, false, new Point(200, 200));

            explosion = new AnimationPlayer(new Vector2(0,0));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (active)
                explosion.Draw(gameTime, spriteBatch, worldPosition, SpriteEffects.None, scale, 0f);

            // The check runs after drawing and even when inactive, so the last frame is drawn once
            // before the explosion deactivates.
            if (explosion.FrameIndex == explosion.Animation.FrameCount - 1)
            {
                explosion.FrameIndex = 0;
                active = false;
            }
        }
    }
}

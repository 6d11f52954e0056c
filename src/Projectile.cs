using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// A shot or laser. It lives in screen space: it starts at a position already on screen and
    /// moves by its velocity every update.
    /// </summary>
    class Projectile
    {
        #region Variables
        private Texture2D texture;
        private Vector2 worldPosition;
        private Vector2 velocity;
        private int bulletDamage;
        private Rectangle boundingRect;
        private Rectangle rect;
        #endregion
        #region Properties
        public Vector2 WorldPosition { get { return worldPosition; } }
        public Vector2 Velocity { get { return velocity; } }
        public int BulletDamage { get { return bulletDamage; } }
        public Rectangle BoundingRect { get { return boundingRect; } }
        public Rectangle Rect { get { return rect; } }
        #endregion
        #region Method List
        public Projectile(Vector2 position, Vector2 velocity, int damage, ref Texture2D texture)
        {
            this.texture = texture;
            worldPosition = position;
            this.velocity = velocity;
            bulletDamage = damage;
            rect = new Rectangle(0, 0, texture.Width, texture.Height);
            boundingRect = new Rectangle((int)position.X, (int)position.Y, texture.Width, texture.Height);
        }

        /// <summary>
        /// Moves per update, not per second: shots 10 pixels, lasers 4.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            worldPosition += velocity;
            boundingRect.X = (int)worldPosition.X;
            boundingRect.Y = (int)worldPosition.Y;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, worldPosition, Color.White);
        }
        #endregion
    }
}

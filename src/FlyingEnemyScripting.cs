using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Brings the one flying robot in from the right a few seconds after its last pass ended.
    /// </summary>
    class FlyingEnemyScripting
    {
        #region Declarations
        private const float spawnDelay = 5000;
        //Level Y of the spawn point, well above the player's head at about 500
        private const float spawnHeight = 100;
        private const float spawnMargin = 10;
        //Pixels per update, leftwards
        private const float speed = -1.5f;
        private const float spriteWidth = 120;

        private FlyingEnemy flyingEnemy;
        private float spawnDelta;
        #endregion

        public FlyingEnemy getFlyingEnemy { get { return flyingEnemy; } }

        #region Initialization
        public FlyingEnemyScripting(Level level)
        {
            flyingEnemy = new FlyingEnemy(level);
        }
        #endregion

        #region Update
        public void ManageFlyingEnemies(GameTime gameTime, Vector2 worldPosition)
        {
            if (flyingEnemy.Active)
            {
                // The pass ends once it is shot down or has flown off the left edge; its lasers
                // still falling go with it.
                if (!flyingEnemy.Alive || flyingEnemy.WorldPosition.X + spriteWidth < 0)
                {
                    flyingEnemy.Active = false;
                    flyingEnemy.Projectiles.Clear();
                    spawnDelta = 0;
                }
            }
            else
            {
                spawnDelta += gameTime.ElapsedGameTime.Milliseconds;
                if (spawnDelta > spawnDelay)
                {
                    // Level X just off the right edge of the screen
                    float spawnX = GameInfo.dimensionsOfScreen.ScreenWidth - GameInfo.CameraOffset.X - GameInfo.ScrollOffset.X + spawnMargin;
                    flyingEnemy.Reset(new Vector2(spawnX, spawnHeight), speed, FlyingEnemy.MovementDirection.Left);
                }
            }
        }

        /// <summary>
        /// playerPosition is the player's screen position, which FlyingEnemy.Fire compares with
        /// its own.
        /// </summary>
        public void Update(GameTime gameTime, Vector2 playerPosition)
        {
            if (flyingEnemy.Active)
                flyingEnemy.Update(gameTime, playerPosition);
        }
        #endregion

        #region Draw
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (flyingEnemy.Alive)
                flyingEnemy.Draw(gameTime, spriteBatch);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Sends waves of walking robots from a fixed pool: a free robot (DeathOver) is brought back
    /// just off one edge of the screen every couple of seconds.
    /// </summary>
    class EnemyScripting
    {
        #region Declarations
        private const int poolSize = 8;
        private const float spawnDelay = 2000;
        //Level Y at which a robot's feet are on the player's ground line
        private const float groundLine = 507;
        private const float robotWidth = 72;
        private const float spawnMargin = 20;

        private List<Enemy> enemies = new List<Enemy>();
        private float spawnDelta;
        private bool spawnRight = true;
        #endregion

        public List<Enemy> getEnemies { get { return enemies; } }

        #region Initialization
        public EnemyScripting(Level level)
        {
            // Reset needs the game time, so the robots start free and are reset when they spawn.
            for (int i = 0; i < poolSize; i++)
                enemies.Add(new Enemy(level, true));
        }
        #endregion

        #region Update
        /// <summary>
        /// worldPosition is the player's level position.
        /// </summary>
        public void ManageEnemies(Vector2 worldPosition, GameTime gameTime)
        {
            // A robot left more than two screens behind is reused at a new spawn point
            float maxDistance = 2 * GameInfo.dimensionsOfScreen.ScreenWidth;
            foreach (Enemy enemy in enemies)
            {
                if (enemy.Alive && Math.Abs(enemy.InitialPosition.X + enemy.Position.X - worldPosition.X) > maxDistance)
                    Spawn(enemy);
            }

            spawnDelta += gameTime.ElapsedGameTime.Milliseconds;
            if (spawnDelta > spawnDelay)
            {
                spawnDelta -= spawnDelay;
                Enemy freeEnemy = enemies.Find(enemy => enemy.DeathOver);
                if (freeEnemy != null)
                    Spawn(freeEnemy);
            }
        }

        /// <summary>
        /// Places the robot just off the left or right edge of the screen, alternating, facing
        /// the player.
        /// </summary>
        private void Spawn(Enemy enemy)
        {
            // Screen X is level X plus both offsets, so the screen edges are taken back to level X
            float screenLeft = -GameInfo.CameraOffset.X - GameInfo.ScrollOffset.X;
            Vector2 spawn;
            Enemy.FaceDirection direction;
            if (spawnRight)
            {
                spawn = new Vector2(screenLeft + GameInfo.dimensionsOfScreen.ScreenWidth + spawnMargin, groundLine);
                direction = Enemy.FaceDirection.Left;
            }
            else
            {
                spawn = new Vector2(screenLeft - robotWidth - spawnMargin, groundLine);
                direction = Enemy.FaceDirection.Right;
            }
            spawnRight = !spawnRight;

            enemy.Reset(Vector2.Zero, spawn, direction, enemy.StartingHealth);
            // Reset leaves out the scroll offset until the robot's next Update; set it now so the
            // frame it spawns in does not draw it on screen.
            enemy.WorldPosition = spawn + GameInfo.CameraOffset + GameInfo.ScrollOffset;
        }

        /// <summary>
        /// Robots compare their level position with worldPosition, the player's level position;
        /// only the width of playerRect is used.
        /// </summary>
        public void UpdateEnemies(GameTime gameTime, Vector2 worldPosition, Rectangle playerRect)
        {
            foreach (Enemy enemy in enemies)
            {
                if (!enemy.DeathOver)
                    enemy.Update(gameTime, worldPosition, playerRect);
            }
        }
        #endregion

        #region Draw
        public void DrawEnemies(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (Enemy enemy in enemies)
            {
                if (!enemy.DeathOver)
                    enemy.Draw(gameTime, spriteBatch);
            }
        }
        #endregion
    }
}

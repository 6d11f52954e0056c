/*
 * Draws the heads-up display over the game from values read out of GameInfo on each call: ammo for
 * the current gun, the score, a health label and bar, and the grenade count. Each text line is
 * drawn twice, in black two pixels down and right and then in white on top, giving a drop shadow.
 * While the player is dead, a game-over picture fades in, its opacity kept in this object across
 * calls. Content must be loaded through the level before Draw, which the constructor does.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// A helper for displaying and updating messages overlaid on the screen
    /// during the game.
    /// </summary>
    class Overlay
    {
        #region Fields

        // Health bar texture.
        private Texture2D healthBar;
        /// <summary>
        /// Opacity of the game-over picture; set to zero only in the constructor, and grows only
        /// while the player is dead.
        /// </summary>
        float alpha = 0;
        Texture2D gameOverTexture;

        // Font to use for overlay
        SpriteFont font;

        // ref to level
        Level level;

        #endregion

        #region Properties

        public Level Level
        {
            get { return level; }
        }
        #endregion
        /// <summary>
        /// Constructs the message overlay.
        /// </summary>
        public Overlay(Level level)
        {
            this.level = level;
            // Restart animation
            alpha = 0;
            LoadContent();
        }

        /// <summary>
        /// Loads the font to use for the message text.
        /// </summary>
        public void LoadContent()
        {
            // Reads through the level's content manager, so the level has to be assigned first.
            font = level.Content.Load<SpriteFont>("Fonts/font");

            healthBar = level.Content.Load<Texture2D>("Textures/blank");
            gameOverTexture = level.Content.Load<Texture2D>("Textures/gameOverTexture");
        }


        /// <summary>
        /// Draws the message overlay.
        /// </summary>
        public  void Draw(SpriteBatch spriteBatch)
        {
            // Draw the score
            int score = (int)GameInfo.Score;

            // Only these three gun states draw an ammo line; any other state draws none.
            if(GameInfo.GetGunState == Player.GunState.Pistol)
            {
                spriteBatch.DrawString(
                    font,
                    "PISTOL AMMO COUNT: " + GameInfo.AmmoCount.ToString(),
                    new Vector2(80 + 2, 40 + 2), Color.Black);

                spriteBatch.DrawString(
                    font,
                    "PISTOL AMMO COUNT: " + GameInfo.AmmoCount.ToString(),
                    new Vector2(80, 40), Color.White);
            }
            else if(GameInfo.GetGunState == Player.GunState.Assault)
            {
                spriteBatch.DrawString(
                    font,
                    "ASSAULT AMMO COUNT: " + GameInfo.AmmoCount.ToString(),
                    new Vector2(80 + 2, 40 + 2), Color.Black);

                spriteBatch.DrawString(
                    font,
                    "ASSAULT AMMO COUNT: " + GameInfo.AmmoCount.ToString(),
                    new Vector2(80, 40), Color.White); 
            }
            else if(GameInfo.GetGunState == Player.GunState.Shotgun)
            {
                spriteBatch.DrawString(
                    font,
                    "SHOTGUN AMMO COUNT: " + GameInfo.AmmoCount.ToString(),
                    new Vector2(80 + 2, 40 + 2), Color.Black);

                spriteBatch.DrawString(
                   font,
                   "SHOTGUN AMMO COUNT: " + GameInfo.AmmoCount.ToString(),
                   new Vector2(80, 40), Color.White);
            }

            spriteBatch.DrawString(
                font,
                "SCORE: " + score.ToString(),
                new Vector2(540 + 2, 40 + 2), Color.Black);

             spriteBatch.DrawString(
                font,
                "SCORE: " + score.ToString(),
                new Vector2(540, 40), Color.White);

          // Draw the health
            spriteBatch.DrawString(
                font,
                "HEALTH: ",
                new Vector2(900 + 2, 40 + 2), Color.Black);

            spriteBatch.DrawString(
                font,
                "HEALTH: ",
                new Vector2(900, 40), Color.White);

          // Draw Number of Grenades
          spriteBatch.DrawString(
            font,
            "GRENADES: " + GameInfo.GrenadeCount.ToString(),
            new Vector2(80 + 2, 80 + 2), Color.Black);

          spriteBatch.DrawString(
            font,
            "GRENADES: " + GameInfo.GrenadeCount.ToString(),
            new Vector2(80, 80), Color.White);


            // A 200 by 25 maroon track, then a red fill whose width in pixels is GameInfo.Health
            // cut to an int, e.g. 150 health fills 150 of the 200 pixels; both come from the same
            // blank texture.
            spriteBatch.Draw(healthBar, new Vector2(1030, 45), new Rectangle(0, 0,200, 25),
                  Color.Maroon);
            spriteBatch.Draw(healthBar, new Vector2(1030, 45), new Rectangle(0, 0, (int)GameInfo.Health, 25),
                  Color.Red);

            if(!GameInfo.Alive)
            {
                // Adds 0.005 per draw; Color.White scaled by alpha reaches full strength at 1.0,
                // so the fade takes 200 draws, about 3.3 seconds at 60 draws per second.
                if (alpha < 255.00f)
                {
                    alpha += 0.005f;
                }

                // The picture's top-left corner, not its center, sits at a third of the screen
                // width and at the height divided by 2.2.
                spriteBatch.Draw(gameOverTexture, new Vector2(GameInfo.dimensionsOfScreen.ScreenWidth / 3.00f, GameInfo.dimensionsOfScreen.ScreenHeight / 2.2f),
                    new Rectangle(0, 0, gameOverTexture.Width, gameOverTexture.Height), Color.White * alpha);

            }

        }


    }
}

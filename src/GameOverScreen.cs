using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Shows the final score, time played, distance and the high score table; a score that makes
    /// the table asks for a name and is saved at its rank.
    /// </summary>
    class GameOverScreen : MenuScreen
    {
        #region Variables
        private ContentManager content;
        private SpriteFont gameFont;
        private int finalScore;
        //Whether this screen asked for a name and is waiting for it
        private bool askedForName;
        #endregion

        #region Method List
        public GameOverScreen()
            : base("Game Over")
        {
            MenuEntry mainMenu = new MenuEntry("Main Menu");
            mainMenu.Selected += MainMenuEntrySelected;
            MenuEntries.Add(mainMenu);

            GameInfo.GameSound.StopScream();
            GameInfo.GameSound.PauseFootsteps();

            finalScore = (int)GameInfo.Score;
            //A score above the lowest in the table asks for a name
            if (GameInfo.LoadOver && finalScore > GameInfo.PlayerData.Score[GameInfo.PlayerData.Count - 1])
            {
                askedForName = true;
                GameInfo.EnteringName = true;
                GameInfo.GameStorageSystem.InputName();
            }
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            gameFont = content.Load<SpriteFont>("Fonts/gamefont");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
            ScreenManager.AddScreen(new MainMenuScreen(), playerIndex);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            //The name has been typed: put it into the table and save it
            if (askedForName && !GameInfo.EnteringName)
            {
                askedForName = false;
                InsertScore(GameInfo.PlayerName, finalScore);
            }
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        private void InsertScore(string name, int score)
        {
            PlayerData playerData = GameInfo.PlayerData;
            //Find the rank, then move the entries below it down one
            int rank = 0;
            while (playerData.Score[rank] >= score)
            {
                rank++;
            }
            for (int i = playerData.Count - 1; i > rank; i--)
            {
                playerData.Name[i] = playerData.Name[i - 1];
                playerData.Score[i] = playerData.Score[i - 1];
            }
            playerData.Name[rank] = name;
            playerData.Score[rank] = score;

            GameInfo.GameStorageSystem.SaveData(playerData);
            GameInfo.SaveOver = true;
        }

        public override void Draw(GameTime gameTime)
        {
            GameInfo.ScreenType = 0;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Color color = Color.White * (TransitionAlpha / 255f);

            spriteBatch.Begin();
            //The figures of this game
            spriteBatch.DrawString(gameFont, "SCORE: " + finalScore, new Vector2(120, 250), color);
            spriteBatch.DrawString(gameFont, "TIME PLAYED: " + (int)GameInfo.LengthOfGame + " s", new Vector2(120, 300), color);
            spriteBatch.DrawString(gameFont, "DISTANCE: " + GameInfo.DistanceTravelled.ToString("0.00"), new Vector2(120, 350), color);
            if (askedForName)
            {
                spriteBatch.DrawString(gameFont, "NEW HIGH SCORE! TYPE YOUR NAME", new Vector2(120, 450), color);
                spriteBatch.DrawString(gameFont, "IN THE TERMINAL", new Vector2(120, 490), color);
            }
            //The high score table
            if (GameInfo.LoadOver)
            {
                for (int i = 0; i < GameInfo.PlayerData.Count; i++)
                {
                    Vector2 row = new Vector2(820, 200 + i * 40);
                    spriteBatch.DrawString(gameFont, (i + 1) + ". " + GameInfo.PlayerData.Name[i], row, color);
                    spriteBatch.DrawString(gameFont, GameInfo.PlayerData.Score[i].ToString(), row + new Vector2(280, 0), color);
                }
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
        #endregion
    }
}

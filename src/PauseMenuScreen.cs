using Microsoft.Xna.Framework;

namespace AngryRobotRampage
{
    /// <summary>
    /// A popup over the frozen level: Resume Game or Quit Game; cancel resumes.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Initialization

        public PauseMenuScreen()
            : base("Paused")
        {
            IsPopup = true;

            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

            // Resume runs the cancel path.
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);

            GameInfo.GameSound.PauseFootsteps();
            GameInfo.GameSound.PauseScream();
            GameInfo.GameSound.PauseBackgroundMusic();
        }

        #endregion

        #region Handle Input

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Player ignores the A button for jumping until it has been released once.
            GameInfo.WasPaused = true;
            GameInfo.GameSound.PlayBackgroundMusic();

            ExitScreen();
        }

        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            GameInfo.GameSound.StopScream();
            GameInfo.GameSound.PlayBackgroundMusic();

            foreach (GameScreen screen in ScreenManager.GetScreens())
            {
                screen.ExitScreen();
            }

            ScreenManager.AddScreen(new BackgroundScreen(), ControllingPlayer);
            ScreenManager.AddScreen(new MainMenuScreen(), ControllingPlayer);
        }

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            GameInfo.ScreenType = 0;

            // Darkens the level beneath the menu.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            base.Draw(gameTime);
        }

        #endregion
    }
}

/*
 * Runs the in-game screen. LoadContent creates a content manager and a Level, copies the
 * controlling player into GameInfo and resets elapsed time. Update stores the game time in
 * GameInfo and advances the level while the screen is active. When the level reports it is
 * finished, the screen exits and adds background and game-over screens. HandleInput adds a pause
 * menu on a pause request or a gamepad disconnect. Draw renders the level in one sprite batch and
 * fades during transitions. LoadContent must run before Update, Draw or UnloadContent, because
 * Level is created there.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AngryRobotRampage
{
    class GameplayScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        SpriteFont gameFont;

        private Level Level;


        Vector2 playerPosition = new Vector2(100, 100);
        Vector2 enemyPosition = new Vector2(100, 100);

        Random random = new Random();    

        #endregion

        #region Initialization

        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

        }

        public override void LoadContent()
        {
            // The manager is created only once, so a repeated LoadContent reuses it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            gameFont = content.Load<SpriteFont>("Fonts/gamefont");
            Level = new Level(ScreenManager.Game.Services);
            
            GameInfo.ControllingPlayer = ControllingPlayer;
            // Resetting elapsed time keeps the time spent loading from counting as a long frame
            // that the game loop would try to catch up on.
            ScreenManager.Game.ResetElapsedTime();
        }


        public override void UnloadContent()
        {
            // The level is disposed before the content it loaded through is unloaded.
            Level.Dispose();
            content.Unload();
        }

        #endregion

        #region Update and Draw            

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // This is stored on every update, even while the screen is inactive.
            GameInfo.GetGameTime = gameTime;

            if (IsActive)
            {
                //Update the Level
                Level.Update(gameTime);

                if (Level.GameFinished)
                {
                    // The background is added before the game-over screen, so the game-over screen
                    // is the last one added.
                    ExitScreen();
                    ScreenManager.AddScreen(new BackgroundScreen(), ControllingPlayer);
                    ScreenManager.AddScreen(new GameOverScreen(), ControllingPlayer);
                }
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

 
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex = (PlayerIndex)ControllingPlayer;

            KeyboardState keyboardState = input.CurrentKeyboardStates[(int)playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[(int)playerIndex];

            // This is true only if the pad is not connected now but was connected earlier, so
            // keyboard-only play never triggers a pause here.
            bool gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[(int)playerIndex];

            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
         }


        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,
                                               Color.CornflowerBlue, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();
            Level.Draw(gameTime, spriteBatch);
            spriteBatch.End();

            // This applies only while a transition is in progress; TransitionAlpha 255 gives a
            // fade of 0, and 55 gives 200.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }


        #endregion


    }
}

using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// The press start screen shows the title and waits
    /// for the player to press start to enter the main menu.
    /// </summary>
    class PressStartScreen : MenuScreen
    {
        //Variables
        ContentManager content;

        //Textures for the splash
        Texture2D pressStartScreenRobotHeadTexture;
        /// <summary>
        /// The title is placed 1/5 of the way across the screen and 40 pixels down; this uses
        /// integer division of the width.
        /// </summary>
        Texture2D gameTitle;
        Vector2 titlePosition; //Position of textures

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public PressStartScreen() : base("Start Screen")
        {
            MenuEntry start = new MenuEntry("Press Start");
            start.Selected += StartEntrySelected;
            MenuEntries.Add(start);
            //These variables are set for a different effect in screen transitioning
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            // The screen fades in over one second and leaves twice as fast.
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            //Title position is 40 pixels down the screen, and 1/5 from the left
            titlePosition = new Vector2(GameInfo.dimensionsOfScreen.ScreenWidth / 5, 40);
            //Play background music
            GameInfo.GameSound.PlayBackgroundMusic();
        }
        /// <summary>
        /// Load graphics content for the menu.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            pressStartScreenRobotHeadTexture = content.Load<Texture2D>("Textures/pressStartScreen");
            gameTitle = content.Load<Texture2D>("Textures/GameLogo");
        }//end LoadContent
        #endregion
        /// <summary>
        /// Responds to user press start to enter main menu
        /// </summary>
        void StartEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // MainMenuScreen is added on top of this screen rather than replacing it.
            ScreenManager.AddScreen(new MainMenuScreen(), e.PlayerIndex);
        }//end StartEntrySelected

        /// <summary>
        /// Responds to user input, changing the selected entry and accepting as appropriate.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input.IsMenuUp(ControllingPlayer))
            {
                // Move to the previous menu entry
                selectedEntry--;

                // Wraps from the first entry to the last.
                if (selectedEntry < 0)
                {
                    // Wrap around to the last entry
                    selectedEntry = menuEntries.Count - 1;
                }
            }
            if (input.IsMenuDown(ControllingPlayer))
            {
                // Move to the next menu entry
                selectedEntry++;

                // Wraps from the last entry back to the first.
                if (selectedEntry >= menuEntries.Count)
                {
                    // Wrap around to the first entry
                    selectedEntry = 0;
                }
            }
            PlayerIndex playerIndex;

            // Accept the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry, so it can tell which player triggered it.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selectedEntry, playerIndex);
            }
        }//end HandleInput

        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }//end UnloadContent
        #region Drawing
        /// <summary>
        /// Draws the splash screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            //Set screen state
            GameInfo.ScreenType = 3;

            // Offset used for sliding the screen in and out.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Squaring eases the slide: a transition position of 0.5 moves the screen by only 0.25
            // of the range.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // UI is drawn with a solid white color, but fading it in an out.
            Color color = Color.White;

            color *= TransitionAlpha / 255f;

            // The slide runs vertically; it goes up by up to 256 pixels on entry and down by up to
            // 512 on exit.
            Vector2 position = new Vector2(0f, 0);

            // The splash slides in from the top of the screen, while transitioning off
            // it slides out towards the bottom.
            if (ScreenState == ScreenState.TransitionOn)
                position.Y -= transitionOffset * 256;
            else
                position.Y += transitionOffset * 512;

            // Draw the splash and the title.
            spriteBatch.Begin();
            
            spriteBatch.Draw(pressStartScreenRobotHeadTexture, position, new Rectangle(0, 0, pressStartScreenRobotHeadTexture.Width, pressStartScreenRobotHeadTexture.Height), color);
            // The title keeps its own offset and moves together with the splash image.
            spriteBatch.Draw(gameTitle, titlePosition + position, color);
            
            spriteBatch.End();

            // Defer to the default drawing.
            base.Draw(gameTime);
        }//end Draw
        #endregion
    }
}

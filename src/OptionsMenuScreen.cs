/*
 * Builds the options menu. Its four entries open the how-to-play, controls or credits screens for
 * the player who selected them, and Back calls OnCancel. Entries are added in a different order
 * than they are created, so Controls comes first in MenuEntries. LoadContent loads a title texture
 * before the base menu content. Draw sets GameInfo.ScreenType to 1 and draws the title, sliding
 * and fading it during transitions, then draws the base menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    class OptionsMenuScreen : MenuScreen
    {
        private Texture2D optionsTitle;
        private ContentManager content;
        private Vector2 titlePosition;
        
        public OptionsMenuScreen()
            : base("Options")
        {
           
            MenuEntry howToPlayMenuEntry = new MenuEntry("How To Play");
           
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
           
            MenuEntry creditsMenuEntry = new MenuEntry("Credits");

            MenuEntry backMenuEntry = new MenuEntry("Back");

            howToPlayMenuEntry.Selected += HowToPlayMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            backMenuEntry.Selected += OnCancel;

            // The menu receives this add order, not the creation order: Controls, How To Play,
            // Credits, Back.
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(howToPlayMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(backMenuEntry);

            // The title's X position is the screen width divided by 2.5; for example, a width of
            // 1280 gives 512.
            titlePosition = new Vector2(GameInfo.dimensionsOfScreen.ScreenWidth / 2.5f, 50.0f);
            
        }

        public override void LoadContent()
        {
            // The manager is created only once, so repeated loads reuse it.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            optionsTitle = content.Load<Texture2D>("Textures/OptionsTitle");

            base.LoadContent();

            
        }

        void HowToPlayMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new HowToPlayScreen(), e.PlayerIndex);
        }

        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new ControlsScreen(), e.PlayerIndex);
        }

        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CreditsScreen(), e.PlayerIndex);
        }

        public override void Draw(GameTime gameTime)
        {
            GameInfo.ScreenType = 1;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Squaring eases the slide; a TransitionPosition of 0.5 gives 0.25.
            float transitionOffset = (float)System.Math.Pow(TransitionPosition, 2);

            Color titleColor = Color.White;

            // The title fades with the screen; a TransitionAlpha of 128 gives about half opacity.
            titleColor *= TransitionAlpha / 255f;

            Vector2 titleOffset = new Vector2(0, 0);

            if (ScreenState == ScreenState.TransitionOn)
            {
                // While transitioning on, the title starts up to 256 pixels above its place; for
                // example, a position of 0.5 gives 0.25 × 256 = 64 pixels up.
                titleOffset.Y -= transitionOffset * 256;
            }

            else
            {
                // When not transitioning on, the title rises up to twice as far, 512 pixels.
                titleOffset.Y -= transitionOffset * 512;
            }

            spriteBatch.Begin();

            // Only the top-left 300×100 region of the texture is drawn.
            spriteBatch.Draw(optionsTitle, titlePosition + titleOffset, new Rectangle(0, 0,300,100),
                titleColor);
            spriteBatch.End();

            // The base menu is drawn after this batch ends, so its entries appear over the title.
            base.Draw(gameTime);
            
        }
    }
}

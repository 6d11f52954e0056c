using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Shows a picture of the game's controls with a single Back entry, which cancels the screen;
    /// CreditsScreen shows its own picture the same way.
    /// </summary>
    class ControlsScreen : MenuScreen
    {
        private ContentManager content;
        private Texture2D controlsInfo;
        private string pictureName;

        public ControlsScreen()
            : this("Controls", "Textures/Controls")
        {
        }

        protected ControlsScreen(string title, string pictureName)
            : base(title)
        {
            this.pictureName = pictureName;

            MenuEntry back = new MenuEntry("Back");

            // Choosing Back runs the same path as a cancel input.
            back.Selected += OnCancel;

            MenuEntries.Add(back);
        }

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            controlsInfo = content.Load<Texture2D>(pictureName);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false keeps the screen fully shown even when another screen covers it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            // The entries go near the bottom, clear of the picture.
            GameInfo.ScreenType = 2;

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Offset used for sliding the screen in and out.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Only the alpha changes; it follows the transition so the picture fades with the slide.
            Color color = Color.White;
            color = new Color(color.R, color.G, color.B, TransitionAlpha);

            // The screen slides in from the left, while transitioning off
            // it slides out towards the right.
            Vector2 position = new Vector2(0f, 0f);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            spriteBatch.Begin();
            spriteBatch.Draw(controlsInfo, position, color);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}

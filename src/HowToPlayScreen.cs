using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace AngryRobotRampage
{
    /// <summary>
    /// Shows a how-to-play image with a single Back entry, which cancels the screen.
    /// </summary>
    class HowToPlayScreen : MenuScreen
    {
        private ContentManager content;
        private Texture2D howToPlayInfo;
        private string pictureName;

        public HowToPlayScreen()
            : this("How To Play", "Textures/HowToPlay")
        {
        }

        /// <summary>
        /// Constructor; ControlsScreen and CreditsScreen show their own pictures this way.
        /// </summary>
        protected HowToPlayScreen(string title, string pictureName)
            : base(title)
        {
            this.pictureName = pictureName;
            MenuEntry back = new MenuEntry("Back");
            
            // Choosing Back runs the same path as a cancel input.
            back.Selected += OnCancel;
            
            MenuEntries.Add(back);
        }

        //
        //LoadContent
        //
        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }//end if

            howToPlayInfo = content.Load<Texture2D>(pictureName);
        }//end LoadContent()
        //
        //UnloadContent()
        //
        public override void UnloadContent()
        {
            content.Unload();
        }//end UnloadContent()
        //
        //Update(GameTime, bool, bool)
        //
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false keeps the screen fully shown even when another screen covers it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }//end Update(gameTime)
        //
        //Draw(gameTime)
        //
        public override void Draw(GameTime gameTime)
        {
            //Set screen state
            GameInfo.ScreenType = 2;

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Offset used for sliding the screen in and out.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // UI is drawn with a solid white color, but fading it in an out.
            Color color = Color.White;

            // The colour follows the transition so the image fades with the slide.
            color *= TransitionAlpha / 255f;

            Vector2 position = new Vector2(0f, 0);

            // The screen slides in from the left, while transitioning off
            // it slides out towards the right.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;
            // Draw the how to play information.
            spriteBatch.Begin();
            // The source rectangle covers the whole texture, so the image is drawn at its native
            // size.
            spriteBatch.Draw(howToPlayInfo, position, new Rectangle(0, 0, howToPlayInfo.Width, howToPlayInfo.Height), color);
            spriteBatch.End();

            // Defer to the default drawing.
            base.Draw(gameTime);
        }
    }
}

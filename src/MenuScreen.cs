using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// A screen holding a list of entries: up and down move the selection, select raises the
    /// chosen entry's event and cancel exits the screen.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        protected List<MenuEntry> menuEntries = new List<MenuEntry>();
        protected int selectedEntry = 0;
        string menuTitle;

        #endregion

        #region Properties

        protected IList<MenuEntry> MenuEntries { get { return menuEntries; } }

        #endregion

        #region Initialization

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Handle Input

        public override void HandleInput(InputState input)
        {
            // The selection wraps around at both ends.
            if (input.IsMenuUp(ControllingPlayer))
            {
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;

                GameInfo.GameSound.PlayMenuMovement();
            }

            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;

                GameInfo.GameSound.PlayMenuMovement();
            }

            // A null ControllingPlayer accepts any player; playerIndex says which one it was.
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            GameInfo.GameSound.PlayMenuSelect();

            menuEntries[entryIndex].OnSelectEntry(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// The handler form of OnCancel, for Back entries.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the entries and, for screens without their own title art, the title text;
        /// GameInfo.ScreenType says where the entries go.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // Options (1) and the plain menus start below the title; the picture screens (2) and
            // press start (3) keep the entries near the bottom.
            Vector2 position = new Vector2(viewport.Width / 2, 250);

            if (GameInfo.ScreenType == 2 || GameInfo.ScreenType == 3)
                position.Y = 620;

            // Squaring eases the slide: in from the left, out to the right.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            spriteBatch.Begin();

            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, position, isSelected, gameTime);

                position.Y += menuEntry.GetHeight(this);
            }

            // The title text, for screens that draw no title art of their own.
            if (GameInfo.ScreenType == 0)
            {
                Vector2 titlePosition = new Vector2(viewport.Width / 2, 80);
                Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
                Color titleColor = new Color(192, 192, 192) * (TransitionAlpha / 255f);

                titlePosition.Y -= transitionOffset * 100;

                spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                                       titleOrigin, 1.25f, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #endregion
    }
}

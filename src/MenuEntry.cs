using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// One line of text in a MenuScreen; raises Selected when it is chosen.
    /// </summary>
    class MenuEntry
    {
        #region Fields

        string text;

        #endregion

        #region Properties

        public string Text { get { return text; } set { text = value; } }

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        #region Initialization

        public MenuEntry(string text)
        {
            this.text = text;
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the text centred on position; the selected entry is yellow and pulses.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            Color color = isSelected ? Color.Yellow : Color.White;

            float scale = 1;

            if (isSelected)
            {
                double time = gameTime.TotalGameTime.TotalSeconds;
                scale += ((float)Math.Sin(time * 6) + 1) * 0.05f;
            }

            // The sprite batch blends premultiplied colours, so the fade scales the whole colour.
            color *= screen.TransitionAlpha / 255f;

            SpriteFont font = screen.ScreenManager.Font;
            Vector2 origin = new Vector2(font.MeasureString(text).X / 2, font.LineSpacing / 2);

            screen.ScreenManager.SpriteBatch.DrawString(font, text, position, color, 0,
                                                        origin, scale, SpriteEffects.None, 0);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }

        #endregion
    }
}

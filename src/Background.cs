/*
 * Draws one tiled, scrolling background layer and keeps the camera that drives it. Update receives
 * a position each frame: the camera's X copies it, while its Y is only pulled along when the
 * position leaves a band that starts at it. Draw combines the negated initial player position,
 * that camera and a screen offset into a scroll offset, then repeats the texture from there across
 * the whole screen. Draw reads the camera Update last set, so calling Update first keeps the tiles
 * current.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace AngryRobotRampage
{
    class Background
    {
        #region Declarations
        Vector2 screenCenter;
        Texture2D backgroundTexture;
        Vector2 cameraPosition;
        float screenWidth;
        float screenHeight;
        Vector2 backgroundScrollOffset;

        /// <summary>
        /// Null when the constructor without a level is used.
        /// </summary>
        Level level;
        #endregion

        #region Get Properties

        public Vector2 ScreenCenter { get { return screenCenter;} }
        public Texture2D BackgroundTexture { get { return backgroundTexture; } set { backgroundTexture = value; } }
        public Vector2 CameraPosition { get { return cameraPosition; } set { cameraPosition = value; } }
        public float ScreenWidth { get { return screenWidth; } set { screenWidth = value; } }
        public float ScreenHeight { get { return screenHeight; } set { screenHeight = value; } }
        public Level Level { get { return level; } }
        #endregion

        #region Initialize
        public Background(Level level, Texture2D backgroundTexture, float screenWidth, float screenHeight)
        {
            this.level = level;
            this.backgroundTexture = backgroundTexture;
            this.screenWidth = screenWidth;
            this.screenHeight = screenHeight;
        }

        // In case you dont need level
        public Background(Texture2D backgroundTexture, float screenWidth, float screenHeight)
        {
            this.backgroundTexture = backgroundTexture;
            this.screenWidth = screenWidth;
            this.screenHeight = screenHeight;
        }
        #endregion

        #region Update
        public void Update(GameTime gameTime, Vector2 position)
        {
            UpdateCamera(gameTime, position);
        }

        private void UpdateCamera(GameTime gameTime, Vector2 position)
        {
            // Example: on a 1280 by 720 screen, half the size scaled by .8 is (512, 288), so the
            // band for Y spans 288 pixels; only Y uses it.
            Vector2 viewPortSize = new Vector2(ScreenWidth, ScreenHeight) / 2.0f; // Custom Value

            viewPortSize *= .8f; // pad camera up and over to extend floor     
            
            Vector2 cameraTopLeft = position;
            Vector2 cameraBottomRight = position + viewPortSize;

            // Clamp leaves the camera Y alone while it is inside the band and snaps it to the
            // nearer edge once the position moves past.
            cameraPosition.Y = MathHelper.Clamp(cameraPosition.Y,
                                                cameraTopLeft.Y,
                                                cameraBottomRight.Y);
            cameraPosition.X = position.X;
        }
        #endregion

        #region Draw
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 characterOffsetPosition, Vector2 playerInitialPosition, Color color)
        {
            #region Draw Background Layers

            screenCenter = -playerInitialPosition; // Initial Player Position
            backgroundScrollOffset = screenCenter - cameraPosition + characterOffsetPosition;
            
            // C# remainder keeps the dividend's sign; the next steps shift positive results back
            // one tile so drawing starts at or before the screen edge. With a 1024 wide texture,
            // offset 300 becomes -724 and tiles land at -724, 300, 1324 and on until ScreenWidth.
            int background_x = ((int)backgroundScrollOffset.X) % backgroundTexture.Width;
            int background_y = ((int)backgroundScrollOffset.Y) % backgroundTexture.Height;

            if (background_x > 0)
                background_x -= BackgroundTexture.Width;
            if (background_y > 0)
                background_y -= BackgroundTexture.Height;

            for (int x = background_x; x < ScreenWidth; x += backgroundTexture.Width)
            {
                for (int y = background_y; y < ScreenHeight; y += backgroundTexture.Height)
                {
                    spriteBatch.Draw(backgroundTexture, new Vector2(x, y), color);
                }
            }

            #endregion
        }
        #endregion
    }
}

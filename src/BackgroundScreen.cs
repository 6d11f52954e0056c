/*
 * Draws five stacked scrolling image layers as a parallax backdrop that fades in and out with
 * screen transitions. LoadContent wraps each texture in a Background sized to the screen, and
 * Update moves one shared position leftward and hands each layer a different fraction of it, so
 * farther layers move more slowly. Draw paints the layers back to front in one sprite batch, so
 * the nearer layers cover the farther ones.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    class BackgroundScreen : GameScreen
    {
        //Variables
        ContentManager content;

        Background background;
        Background middleground;
        Background middleground2;
        Background middleground3;
        Background foreground;

        /// <summary>
        /// Grows more negative every update and is never reset, so it holds the total scroll since
        /// the screen was created.
        /// </summary>
        Vector2 position = new Vector2(0.0f, 0.0f);
        /// <summary>
        /// Scroll speed in pixels per second along X only.
        /// </summary>
        Vector2 velocity = new Vector2 (100.0f, 0);

        //Methods
        //
        //Constructor
        //
        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(1.0);
        }//end BackgroundScreen()constructor

        //
        //LoadContent()
        //
        public override void LoadContent()
        {
            // The content manager is created only once, so a second LoadContent reuses it.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }//end if

            // The field order here matches the draw order, from farthest to nearest.
            background = new Background(content.Load<Texture2D>("Textures/finalBackgroundFar"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            middleground = new Background(content.Load<Texture2D>("Textures/finalBackgroundHigher"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            middleground2 = new Background(content.Load<Texture2D>("Textures/finalBackgroundMiddle"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            middleground3 = new Background(content.Load<Texture2D>("Textures/finalBackgroundLower"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
            foreground = new Background(content.Load<Texture2D>("Textures/finalForeground2"), GameInfo.dimensionsOfScreen.ScreenWidth, GameInfo.dimensionsOfScreen.ScreenHeight);
        }//end LoadContent()
        //
        //UnloadContent()
        //
        public override void UnloadContent()
        {
            content.Unload();
        }//end UnloadContent
        //
        //Update(GameTime, bool, bool)
        //
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // A 16 ms frame subtracts 100 * 16 / 1000 = 1.6 pixels. Milliseconds is only the
            // milliseconds part of the elapsed time, so a frame longer than one second is
            // undercounted.
            position -= velocity * gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            // Parallax: after one second at position (-100, 0) the layers get -25, -33.3, -50,
            // -66.7 and -100 pixels, from far to near.
            background.Update(gameTime, position / 4.0f);
            middleground.Update(gameTime, position / 3.0f);
            middleground2.Update(gameTime, position / 2.0f);
            middleground3.Update(gameTime, position / 1.5f);
            foreground.Update(gameTime, position);
            
            // coveredByOtherScreen is replaced with false, so the base update always sees this
            // screen as uncovered.
            base.Update(gameTime, otherScreenHasFocus, false);
        }//end Update(gameTime, bool, bool)


        /// <summary>
        /// Draws the background screen. Since this screen has TransitionOn and
        /// TransitionOff times set, during those periods it will automatically
        /// fade in and out, so here we draw the scrolling background layers
        /// tinted by the transition alpha.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            //Create transitionalpha based on screen variability
            byte fade = TransitionAlpha;
            spriteBatch.Begin();
            // Each layer gets a gray tint taken from the transition alpha, so 255 draws it in full
            // colour and 0 draws it black.
            background.Draw(gameTime, spriteBatch, Vector2.Zero, Vector2.Zero, new Color(fade, fade, fade));
            middleground.Draw(gameTime, spriteBatch, Vector2.Zero, Vector2.Zero, new Color(fade, fade, fade));
            middleground2.Draw(gameTime, spriteBatch, Vector2.Zero, Vector2.Zero, new Color(fade, fade, fade));
            middleground3.Draw(gameTime, spriteBatch, Vector2.Zero, Vector2.Zero, new Color(fade, fade, fade));
            foreground.Draw(gameTime, spriteBatch, Vector2.Zero, Vector2.Zero, new Color(fade, fade, fade));
            spriteBatch.End();
        }//end Draw(gameTime)
    }
}

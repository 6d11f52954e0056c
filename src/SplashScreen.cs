/*
 * Shows a splash image that fades in over the two-second transition and holds until four seconds
 * of elapsed time. It then fades out by 2 per drawn frame, and once dark it exits and queues a
 * background screen and a press-start screen. Update accumulates delay, Draw sets over when the
 * fade bottoms out, and only the following Update switches screens. A fire sound plays once on the
 * first Update. NewScreen, attached to splashOver's Selected event, performs the same switch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AngryRobotRampage
{
    class SplashScreen : GameScreen
    {

        #region Fields

        ContentManager content;

        Texture2D backgroundTexture;

        float delay;
        float delayTime;

        bool over;

        byte fade;

        bool soundPlayed;

        Event splashOver;

        #endregion

        #region Construction and Destruction

        public SplashScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(2);
            TransitionOffTime = TimeSpan.FromSeconds(0);

            // Measured in milliseconds against the delay that Update accumulates.
            delayTime = 4000f;

            over = false;
            soundPlayed = false;

            splashOver = new Event();
            splashOver.Selected += NewScreen;

        }

        #endregion

        #region Loading and Unloading

        public override void LoadContent()
        {
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            backgroundTexture = content.Load<Texture2D>("Textures/splashScreen2");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public void NewScreen(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
            ScreenManager.AddScreen(new BackgroundScreen(), null);
            ScreenManager.AddScreen(new PressStartScreen(), null);
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {

            if (!soundPlayed)
            {
                GameInfo.GameSound.PlayFireWoosh();
                soundPlayed = true;
            }

            // Milliseconds is only the millisecond component of the TimeSpan, which is enough for
            // per-frame elapsed times.
            delay += gameTime.ElapsedGameTime.Milliseconds;

            // Both conditions are needed, and Draw sets over only after the fade ends. The switch
            // therefore happens one frame after the image turns black.
            if (delay > delayTime && over)
            {
                ExitScreen();
                ScreenManager.AddScreen(new BackgroundScreen(), null);
                ScreenManager.AddScreen(new PressStartScreen(), null);
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Draws the splash screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            if (delay < delayTime)
                fade = TransitionAlpha;
            else
            {
                // Stepping by 2 only while fade is at least 3 keeps the byte from wrapping below
                // zero. For example, from 255 it reaches 1 after 127 frames, and then over is set.
                if (fade >= 3)
                    fade -= 2;
                else
                    over = true;
            }

            spriteBatch.Begin();

            spriteBatch.Draw(backgroundTexture, fullscreen,
                             new Color(fade, fade, fade));

            spriteBatch.End();

            base.Draw(gameTime);
        }

        #endregion


    }
}

/*
 * Runs a stack of GameScreen objects, with the last screen in the list on top. Update reads input
 * once, then walks a copy of the list from the top down. It tells each screen whether a screen
 * above has already taken focus or covers it. Only the first screen that is transitioning on or
 * active gets HandleInput. Draw goes through the list from the bottom up and skips hidden screens.
 * AddScreen and RemoveScreen load or unload a screen's content only after Initialize; LoadContent
 * catches up the screens added before.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryRobotRampage
{
    /// <summary>
    /// Keeps the stack of screens: updates them from the top down, gives input to the top active
    /// one and draws the visible ones from the bottom up.
    /// </summary>
    class ScreenManager : DrawableGameComponent
    {
        #region Fields

        List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Work list for one Update. RemoveScreen also takes a screen out of it, so a screen
        /// removed during the walk is not updated later in the same frame.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D blankTexture;

        /// <summary>
        /// False until Initialize has run; until then AddScreen and RemoveScreen leave content
        /// alone.
        /// </summary>
        bool isInitialized;

        #endregion

        #region Properties

        public SpriteBatch SpriteBatch { get { return spriteBatch; } }
        public SpriteFont Font { get { return font; } }

        #endregion

        #region Initialization

        public ScreenManager(Microsoft.Xna.Framework.Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            isInitialized = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Game.Content.Load<SpriteFont>("Fonts/menufont");

            // A 1x1 white pixel that FadeBackBufferToBlack stretches over the viewport and tints.
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new Color[] { Color.White });

            // Screens added before the device existed load now.
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // A copy, so screens can add or remove screens while they update.
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            // Pops from the end, so the topmost screen is updated first.
            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                // The flags passed are those left by the screens above this one, so the top screen
                // always gets false for both.
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // A screen that is transitioning off or hidden neither takes input nor covers the
                // screens below it.
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // The first active screen takes the input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    // A popup leaves the screens beneath it shown.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Bottom up, so screens later in the list paint over earlier ones.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }

        #endregion

        #region Public Methods

        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // Before Initialize, content waits for LoadContent to load it with the rest.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Drops the screen from the current Update's work list as well.
            screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            // Returns a copy, so a caller can exit or remove screens while looping over the
            // result.
            return screens.ToArray();
        }

        /// <summary>
        /// Draws black over the whole screen; alpha 255 is fully black.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();
            // For example, alpha 170 gives black at about two-thirds opacity.
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height),
                             Color.Black * (alpha / 255f));
            spriteBatch.End();
        }

        #endregion
    }
}

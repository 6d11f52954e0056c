using Microsoft.Xna.Framework;

namespace AngryRobotRampage
{
    /// <summary>
    /// The game itself: a 1280x720 window holding the screen manager and the storage device
    /// manager, starting on the splash screen.
    /// </summary>
    class Game : Microsoft.Xna.Framework.Game
    {
        #region Variables
        private GraphicsDeviceManager graphics;
        private ScreenManager screenManager;
        #endregion

        #region Properties
        public ScreenManager ScreenManager { get { return screenManager; } }
        #endregion

        #region Method List
        public Game()
        {
            //Screen size, read by the screens and the level when they are built
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            GameInfo.dimensionsOfScreen.ScreenWidth = 1280;
            GameInfo.dimensionsOfScreen.ScreenHeight = 720;

            Content.RootDirectory = "Content";
            GameInfo.ARR = this;

            //Screens and storage
            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
            GameInfo.GetStorageDeviceManager = new StorageDeviceManager(this);
            Components.Add(GameInfo.GetStorageDeviceManager);

            screenManager.AddScreen(new SplashScreen(), null);
        }

        protected override void Initialize()
        {
            //Sounds and the high score table are needed before the first screen updates
            GameInfo.GameSound = new Sound(this);
            GameInfo.GameStorageSystem = new StorageSystem();
            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            //Load the high score table once the storage device has been handed back
            if (!GameInfo.StorageInitialized && GameInfo.GetStorageDeviceManager.Device != null)
            {
                LoadHighScores();
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

        private void LoadHighScores()
        {
            GameInfo.GameStorageSystem.LoadData();
            GameInfo.StorageInitialized = true;
            GameInfo.LoadOver = true;
        }
        #endregion
    }
}

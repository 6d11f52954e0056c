using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

namespace AngryRobotRampage
{
    //Shared game information and gameplay state
    static class GameInfo
    {
        //Screen width and height are passed into this on start up
        public static ScreenDimensions dimensionsOfScreen;//Screen dimensions Height and Width
        //Variables
        //Looping variables, use GameTime for calculations
        private static GameTime gameTime;
        /// <summary>
        /// Stored only here; no code shown reads it.
        /// </summary>
        private static float timeOffset;

        //For scrolling through our game world
        private static Vector2 cameraOffset;
        //Offset for for scrolling through the game world
        private static Vector2 scrollOffset;
        //Various gameplay variables to use
        private static float distanceTravelled;
        /// <summary>
        /// Global game state shared between all screens and objects through static properties.
        /// </summary>
        private static float score;
        private static float ammoCount;
        private static int grenadeCount;
        private static float health;
        private static bool gameOver;
        private static bool alive;
        private static float movement;
        private static bool isOnGround;
        private static Sound gameSound;
        private static int screenType;
        private static float lengthOfGame;

        //Which player is actively playing
        private static Nullable<PlayerIndex> controllingPlayer;

        //Information for the scoreboard
        private static StorageSystem storageSystem;
        /// <summary>
        /// Holds the loaded or default high score table; StorageSystem writes to it.
        /// </summary>
        private static PlayerData playerData;
        private static string playerName;
        /// <summary>
        /// True while waiting for keyboard input; KeyboardCallback clears it only when a name is
        /// entered.
        /// </summary>
        private static bool enteringName;
        private static bool saveOver;
        private static bool loadOver;
        private static bool storageInitialized;
        //Storage device manager
        private static StorageDeviceManager storageDeviceManager;
        //Whether the game has been paused or not
        private static bool wasPaused;
        //The game
        private static Game aRR;
        //The gun state
        private static Player.GunState gunState;

        //Methods...
        //
        //Properties go here
        //
        //For setting/getting gametime used to keep track of the internal clock
        public static GameTime GetGameTime { get { return gameTime; } set { gameTime = value; } }
        //Used to give how much time has gone by depending on game world speed, if game slows down, we need to increase this to allow sprites to run faster at slower speed
        public static float TimeOffset { get { return timeOffset; } set { timeOffset = value; } }
        //Used to keep track of camera offset, so we know how far to move our game world
        public static Vector2 CameraOffset { get { return cameraOffset; } set { cameraOffset = value; } }
        //Used to keep track of the scrolling offset (when it touches a threshold)
        public static Vector2 ScrollOffset { get { return scrollOffset; } set { scrollOffset = value; } }
        //Used to keep track of the distance travelled
        public static float DistanceTravelled { get { return distanceTravelled; } set { distanceTravelled = value; } }
        //Used in accessing gameplay variables
        public static float Score { get { return score; } set { score = value; } }
        public static float AmmoCount { get { return ammoCount; } set { ammoCount = value; } }
        public static int GrenadeCount { get { return grenadeCount; } set { grenadeCount = value; } }
        public static float Health { get { return health; } set { health = value; } }
        public static bool GameOver { get { return gameOver; } set { gameOver = value; } }
        public static bool Alive { get { return alive; } set { alive = value; } }
        public static float Movement { get { return movement; } set { movement = value; } }
        public static bool IsOnGround { get { return isOnGround; } set { isOnGround = value; } }
        //Sound properties
        public static Sound GameSound { get { return gameSound; } set { gameSound = value; } }
        //Screen type
        public static int ScreenType { get { return screenType; } set { screenType = value; } }
        //Get property for how long you played
        public static float LengthOfGame { get { return lengthOfGame; } set { lengthOfGame = value; } }
        //Get property for Controller
        public static Nullable<PlayerIndex> ControllingPlayer { get { return controllingPlayer; } set { controllingPlayer = value; } }
        //Properties for the storage system
        public static StorageSystem GameStorageSystem { get { return storageSystem; } set { storageSystem = value; } }
        public static PlayerData PlayerData { get { return playerData; } set { playerData = value; } }
        public static string PlayerName { get { return playerName; } set { playerName = value; } }
        public static bool EnteringName { get { return enteringName; } set { enteringName = value; } }
        public static bool SaveOver { get { return saveOver; } set { saveOver = value; } }
        public static bool LoadOver { get { return loadOver; } set { loadOver = value; } }
        public static bool StorageInitialized { get { return storageInitialized; } set { storageInitialized = value; } }
        //Properties for get/set GetStorageDeviceManager
        public static StorageDeviceManager GetStorageDeviceManager { get { return storageDeviceManager; } set { storageDeviceManager = value; } }
        //Properties for the pause boolean - boolean that recieves whether the game has been paused or not
        public static bool WasPaused { get { return wasPaused; } set { wasPaused = value; } }
        //Get property for the AngryRobotRampage Game
        public static Game ARR { get { return aRR; } set { aRR = value; } }
        //Property for the gun state
        public static Player.GunState GetGunState { get { return gunState; } set {gunState = value;} }

        //Struct holding the screen width and height
        public struct ScreenDimensions
        {
            /// <summary>
            /// Width and height of the screen, set at start up and used by the backgrounds and the
            /// title layout.
            /// </summary>
            private int screenWidth;
            private int screenHeight;
            public int ScreenWidth { get { return screenWidth; } set { screenWidth = value; } }
            public int ScreenHeight { get { return screenHeight; } set { screenHeight = value; } }
        }
    }
}

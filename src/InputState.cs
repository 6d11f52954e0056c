/*
 * Each player slot keeps two snapshots: the states read this frame and those from the frame
 * before. Update must run once per frame before any query, so both snapshots move forward
 * together. A press query reports an edge: it is true only when the input is down now and was up
 * before, so a held key or button counts once. Given a player, a query checks that slot alone;
 * given null, it tries slots One to Four in order and returns the first match through its out
 * parameter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AngryRobotRampage
{
    /// <summary>
    /// Reads the keyboard and the gamepads once a frame, keeps last frame's states and answers
    /// the menu and pause questions for one player or for any player.
    /// </summary>
    class InputState
    {
        #region Fields

        /// <summary>
        /// Four slots, one per PlayerIndex value. Update casts the loop index straight to
        /// PlayerIndex, so this count must match that enum.
        /// </summary>
        public const int MaxInputs = 4;

        KeyboardState[] currentKeyboardStates = new KeyboardState[MaxInputs];
        GamePadState[] currentGamePadStates = new GamePadState[MaxInputs];
        KeyboardState[] lastKeyboardStates = new KeyboardState[MaxInputs];
        GamePadState[] lastGamePadStates = new GamePadState[MaxInputs];
        /// <summary>
        /// A slot's flag becomes true once its pad has been seen connected, and nothing here sets
        /// it back to false.
        /// </summary>
        bool[] gamePadWasConnected = new bool[MaxInputs];

        #endregion

        #region Properties

        public KeyboardState[] CurrentKeyboardStates { get { return currentKeyboardStates; } }
        public GamePadState[] CurrentGamePadStates { get { return currentGamePadStates; } }
        public KeyboardState[] LastKeyboardStates { get { return lastKeyboardStates; } }
        public GamePadState[] LastGamePadStates { get { return lastGamePadStates; } }
        public bool[] GamePadWasConnected { get { return gamePadWasConnected; } }

        #endregion

        #region Update

        public void Update()
        {
            // There is one keyboard; every player's slot gets the same state.
            KeyboardState keyboardState = Keyboard.GetState();

            for (int i = 0; i < MaxInputs; i++)
            {
                // Last frame's states are saved before the new read. If these steps were reversed,
                // last would equal current and no press would ever count as new.
                lastKeyboardStates[i] = currentKeyboardStates[i];
                lastGamePadStates[i] = currentGamePadStates[i];

                currentKeyboardStates[i] = keyboardState;
                currentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                // Remembered so that unplugging the pad can pause the game.
                if (currentGamePadStates[i].IsConnected)
                    gamePadWasConnected[i] = true;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// True on the frame a key goes down; a null player means any player, and playerIndex
        /// says which one pressed it.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                // A key held for two frames is down in both snapshots, so it returns false on the
                // second frame.
                return currentKeyboardStates[i].IsKeyDown(key) && lastKeyboardStates[i].IsKeyUp(key);
            }

            // All keyboard slots hold the same state, so with no controlling player a new key
            // press is always reported as PlayerIndex.One. If no slot matches, playerIndex is left
            // as Four from the last call.
            return IsNewKeyPress(key, PlayerIndex.One, out playerIndex) ||
                   IsNewKeyPress(key, PlayerIndex.Two, out playerIndex) ||
                   IsNewKeyPress(key, PlayerIndex.Three, out playerIndex) ||
                   IsNewKeyPress(key, PlayerIndex.Four, out playerIndex);
        }

        /// <summary>
        /// True on the frame a button goes down, in the same way as IsNewKeyPress.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                // Pads are read per slot, so unlike keys a button press reports the pad that made
                // it.
                return currentGamePadStates[i].IsButtonDown(button) && lastGamePadStates[i].IsButtonUp(button);
            }

            return IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                   IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                   IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                   IsNewButtonPress(button, PlayerIndex.Four, out playerIndex);
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // The || stops at the first input that matched, and playerIndex comes from that one,
            // so Enter is checked before Space.
            return IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Escape and Back also count as pause in IsPauseGame, so a screen that checks both
            // sees one press as both.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            // Only the boolean result is used here; the player who pressed is discarded.
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;

            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        #endregion
    }
}

using System;
using Microsoft.Xna.Framework;

namespace AngryRobotRampage
{
    /// <summary>
    /// A layer of the screen stack kept by the ScreenManager; it transitions on when added and
    /// off when it exits or is covered by another screen.
    /// </summary>
    abstract class GameScreen
    {
        #region Fields

        TimeSpan transitionOnTime = TimeSpan.Zero;
        TimeSpan transitionOffTime = TimeSpan.Zero;
        // 1 while fully off, 0 while fully on.
        float transitionPosition = 1;
        ScreenState screenState = ScreenState.TransitionOn;
        bool isPopup;
        bool isExiting;
        bool otherScreenHasFocus;
        PlayerIndex? controllingPlayer;
        ScreenManager screenManager;

        #endregion

        #region Properties

        public TimeSpan TransitionOnTime { get { return transitionOnTime; } protected set { transitionOnTime = value; } }
        public TimeSpan TransitionOffTime { get { return transitionOffTime; } protected set { transitionOffTime = value; } }
        public float TransitionPosition { get { return transitionPosition; } protected set { transitionPosition = value; } }
        public byte TransitionAlpha { get { return (byte)(255 - TransitionPosition * 255); } }
        public ScreenState ScreenState { get { return screenState; } protected set { screenState = value; } }
        public bool IsPopup { get { return isPopup; } protected set { isPopup = value; } }
        public bool IsExiting { get { return isExiting; } protected internal set { isExiting = value; } }
        public PlayerIndex? ControllingPlayer { get { return controllingPlayer; } internal set { controllingPlayer = value; } }
        public ScreenManager ScreenManager { get { return screenManager; } internal set { screenManager = value; } }

        // Only the screen with the focus, while it is on or coming on, is active.
        public bool IsActive
        {
            get
            {
                return !otherScreenHasFocus &&
                       (screenState == ScreenState.TransitionOn || screenState == ScreenState.Active);
            }
        }

        #endregion

        #region Loading and Unloading

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Runs the transitions; it is called on every screen, active or not.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                      bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (isExiting)
            {
                // The screen is removed once it has transitioned fully off.
                screenState = ScreenState.TransitionOff;

                if (!UpdateTransition(gameTime, transitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                if (UpdateTransition(gameTime, transitionOffTime, 1))
                    screenState = ScreenState.TransitionOff;
                else
                    screenState = ScreenState.Hidden;
            }
            else
            {
                if (UpdateTransition(gameTime, transitionOnTime, -1))
                    screenState = ScreenState.TransitionOn;
                else
                    screenState = ScreenState.Active;
            }
        }

        /// <summary>
        /// Moves the transition position; returns false once it has reached its end.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float transitionDelta;

            if (time == TimeSpan.Zero)
                transitionDelta = 1;
            else
                transitionDelta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds /
                                          time.TotalMilliseconds);

            transitionPosition += transitionDelta * direction;

            if ((direction < 0 && transitionPosition <= 0) ||
                (direction > 0 && transitionPosition >= 1))
            {
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Removes the screen at once if it has no transition off, else lets it transition off
        /// first.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                isExiting = true;
        }

        #endregion
    }
}

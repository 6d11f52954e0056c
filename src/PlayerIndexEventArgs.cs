/*
 * Carries a PlayerIndex to event handlers, set once by the constructor and exposed read-only.
 */
using System;
using Microsoft.Xna.Framework;

namespace AngryRobotRampage
{
    class PlayerIndexEventArgs : EventArgs
    {
        private PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}

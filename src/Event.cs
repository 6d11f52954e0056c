using System;

namespace AngryRobotRampage
{
    /// <summary>
    /// Holds a Selected event that a screen can subscribe its handlers to.
    /// </summary>
    class Event
    {
        public event EventHandler<PlayerIndexEventArgs> Selected;
    }
}

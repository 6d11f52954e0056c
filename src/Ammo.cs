/*
 * A Pickup subtype with no members of its own beyond the constructor.
 */
using Microsoft.Xna.Framework;

namespace AngryRobotRampage
{
    class Ammo : Pickup
    {
        public Ammo(Level level, Vector2 position, string assetName)
            : base(level, position, assetName)
        {
        }
    }
    
}

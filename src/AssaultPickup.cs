/*
 * A Pickup subtype that adds no members of its own; its constructor passes the level, position and
 * asset name unchanged to the Pickup base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AngryRobotRampage
{
    class AssaultPickup : Pickup
    {
        public AssaultPickup(Level level, Vector2 position, string assetName)
            : base(level, position, assetName)
        {

        }
    }
}

/*
 * A Pickup subtype adding nothing beyond the base constructor; Level drops these on enemy deaths
 * and heals the player on the first touch.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace AngryRobotRampage
{
    class Health : Pickup
    {
        public Health(Level level, Vector2 position, string assetName)
            : base(level, position, assetName)
        { }   
    }
}

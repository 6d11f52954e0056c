// Stand-in for the console's storage device (Microsoft.Xna.Framework.Storage), which MonoGame
// lacks: its containers are folders under the user's home, in SavedGames/<container name>.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public StorageContainer OpenContainer(string titleName)
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return new StorageContainer(Path.Combine(home, "SavedGames", titleName));
        }
    }
}

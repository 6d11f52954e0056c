// Stand-in for the console's storage container (Microsoft.Xna.Framework.Storage): a real folder,
// made if missing.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageContainer : IDisposable
    {
        private string path;

        public string Path { get { return path; } }

        public StorageContainer(string path)
        {
            this.path = path;
            Directory.CreateDirectory(path);
        }

        public void Dispose()
        {
        }
    }
}

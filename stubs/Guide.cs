// Stand-in for the console's Guide (Microsoft.Xna.Framework.GamerServices), which MonoGame lacks.
// The on-screen keyboard reads one line typed on standard input; the storage device selector
// hands back the one device this computer has.
using System;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        private static volatile bool isVisible;

        public static bool IsVisible { get { return isVisible; } }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description,
            string defaultText, AsyncCallback callback, object state)
        {
            isVisible = true;
            Console.WriteLine(title + ": " + description);
            Task<string> task = Task.Factory.StartNew(s =>
            {
                string line = Console.In.ReadLine();
                if (line == null)
                    return null;
                return line.Length == 0 ? defaultText : line;
            }, state);
            task.ContinueWith(t =>
            {
                isVisible = false;
                if (callback != null)
                    callback(t);
            });
            return task;
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            // The callback runs synchronously, before this method returns, with an already
            // completed task. This differs from XNA, where the selector shows the guide and the
            // callback comes later.
            Task<Storage.StorageDevice> task = Task.FromResult(new Storage.StorageDevice());
            if (callback != null)
                callback(task);
            return task;
        }

        public static Storage.StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<Storage.StorageDevice>)result).Result;
        }
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace AngryRobotRampage
{
    /// <summary>
    /// Asks the guide's storage device selector for a device when the game starts and keeps the
    /// one handed back.
    /// </summary>
    class StorageDeviceManager : GameComponent
    {
        #region Variables
        private StorageDevice device;
        #endregion

        #region Properties
        public StorageDevice Device { get { return device; } }
        #endregion

        #region Method List
        public StorageDeviceManager(Microsoft.Xna.Framework.Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            Guide.BeginShowStorageDeviceSelector(DeviceSelected, null);
            base.Initialize();
        }

        private void DeviceSelected(IAsyncResult result)
        {
            device = Guide.EndShowStorageDeviceSelector(result);
        }
        #endregion
    }
}

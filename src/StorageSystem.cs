using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;

namespace AngryRobotRampage
{
    /// <summary>
    /// A flat array pair so that XmlSerializer can write it; Name[i] and Score[i] belong to the
    /// same entry.
    /// </summary>
    public struct PlayerData
    {
        #region Variables
        public int Count;
        public string[] Name;
        public int[] Score;
        #endregion

        #region Method List
        /// <summary>
        /// Both arrays get the same length, so they stay parallel when index i is used on both.
        /// </summary>
        public PlayerData(int count)
        {
            Name = new string[count];
            Score = new int[count];
            this.Count = count;
        }
        #endregion
    }
    /// <summary>
    /// Loads and saves the ten-entry high score table as XML inside the game's storage container.
    /// </summary>
    public class StorageSystem
    {
        #region Variables
        private string highScoreFileName = "AngryRobotRampageHighScore.sav";
        private PlayerData playerData;
        #endregion

        #region Method List
        //
        // Initialize()
        // Initializes the high score data to defaults
        //
        public void Initialize()
        {
            //
            // initialize players to spec default setting
            //
            playerData = new PlayerData(10);
            // Fills the default table in descending order: 10000, 9000, down to 1000 for the tenth
            // place.
            for (int i = 0; i < 10; i++)
            {
                //Initialize names
                playerData.Name[i] = "Player";
                //Initialize scores
                playerData.Score[i] = 10000 - (i * 1000);
            }
            // PlayerData is a struct, but its arrays are reference types, so GameInfo shares the
            // same arrays as this object.
            GameInfo.PlayerData = playerData;
        }
        //
        // InputName()
        // Prompt user for name on a keyboard or gamepad
        //
        public void InputName()
        {
            // The guide can only show one keyboard prompt at a time, so nothing opens while it is
            // already visible.
            if (!Guide.IsVisible)
            {
                // ControllingPlayer.Value throws if no controlling player has been set yet.
                Guide.BeginShowKeyboardInput(GameInfo.ControllingPlayer.Value, "Name", "Enter your name", "PLAYER", KeyboardCallback, "name");
            }
        }
        //
        // KeyboardCallback()
        // Callback for BeginShowKeyboardInput in InputName()
        //
        private void KeyboardCallback(IAsyncResult result)
        {
            string resultString = Guide.EndShowKeyboardInput(result);
            // A null result means the prompt was cancelled, so EnteringName stays true.
            if (resultString != null)
            {
                GameInfo.PlayerName = resultString;
                GameInfo.EnteringName = false;
            }
        }
        //
        // SaveData()
        //
        // Saves a player's name and score into the high score file
        //
        // PlayerData playerData contains the name and score to be saved
        //
        //
        public void SaveData(PlayerData playerData)
        {
            #region File Paths and FileStream
            // Needs a storage device chosen beforehand through the device manager.
            StorageDevice device = GameInfo.GetStorageDeviceManager.Device;
            // The container name must match the one in LoadData, or a save will not be found on
            // load.
            StorageContainer container = device.OpenContainer("AngryRobotRampage");
            //Get the entire file path
            string filePath = Path.Combine(container.Path, highScoreFileName);
            //Open the file
            FileStream filestream = File.Open(filePath, FileMode.Create);
            #endregion
            #region Write to the XML file
            //Code to write
            try
            {
                //Write the new scoreboard
                XmlSerializer serializer = new XmlSerializer(typeof(PlayerData));
                //Write the playerdata to the filestream
                serializer.Serialize(filestream, playerData);
            }
            finally
            {
                //Close the file
                filestream.Close();
            }
            //code to close container, to flush changes
            container.Dispose();
            #endregion
        }
        //
        // LoadData()
        //
        // Loads the scoreboard data from the high score file
        //
        //
        public void LoadData()
        {
            #region File Paths and FileStream
            //Call a method to get the file path from the storage system
            StorageDevice device = GameInfo.GetStorageDeviceManager.Device;
            StorageContainer container = device.OpenContainer("AngryRobotRampage");
            //Get the entire file path
            string filePath = Path.Combine(container.Path, highScoreFileName);
            FileStream filestream = null;
            #endregion
            #region Read the XML file
            //Code to read
            //The data to retrieve
            try
            {
                //Open the file
                filestream = File.Open(filePath, FileMode.Open, FileAccess.Read);
                //Load the scoreboard
                XmlSerializer serializer = new XmlSerializer(typeof(PlayerData));
                //Get the Player Data
                PlayerData playerData = (PlayerData)serializer.Deserialize(filestream);
                //Set the playerData
                GameInfo.PlayerData = playerData;
            }
            catch
            {
                //Read in of file was corrupted or something happened, load defaults
                Initialize();
            }
            #endregion
            #region Closing File
            //Close the file
            if (filestream != null)
            {
                filestream.Close();
            }
            //code to close container, to flush changes
            container.Dispose();
            #endregion
        }
        #endregion
    }
}

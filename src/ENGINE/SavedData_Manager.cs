/*
 * Stores each level's best time, lock state and medal frame in a save file on a storage device and
 * copies them to and from the static SHAPE_LEVTIME_Handler array. Saving runs PreSave_SaveData to
 * fill m_SaveDataAll from the level array, then DoSaveGame to write it as UTF-8 XML. Loading runs
 * DoLoadGame to read the XML, then AfterLoad_LoadData to copy it back. File work happens only
 * while a storage device is set and connected. Save_RawData_BackGround does not save directly; it
 * flags Page_Manager so that a later LoadNextRequestedFile call performs the save.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using TheGame;

namespace ENGINE
{
    public class SavedData_Manager : GD_Manager
    {

        /// <summary>
        /// May be null; m_bStorageDeviceSet records whether a device was given, and every use
        /// checks that flag first.
        /// </summary>
        public StorageDevice m_StorageDevice;
        public bool m_bStorageDeviceSet;



        public enum CONST
        {
            MAX_LEVELSAVED = 150,
        }



        /// <summary>
        /// Its m_SaveLevels is read and written at the same indexes as
        /// SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data, so it needs at least as many
        /// entries as that array.
        /// </summary>
        public SaveDataAll m_SaveDataAll = new SaveDataAll();


        public SavedData_Manager()
        {
            m_bStorageDeviceSet = false;



        }


        /// <summary>
        /// AfterLoad_LoadData runs even with no device. In that case it applies whatever
        /// m_SaveDataAll already holds, which is nothing unless m_bLoaded was set earlier.
        /// </summary>
        public override void Load_RawData()
        {
            if (m_bStorageDeviceSet)
                if (m_StorageDevice.IsConnected)
                    DoLoadGame(m_StorageDevice);

            AfterLoad_LoadData();
        }

        /// <summary>
        /// Setting m_bReqestedFiles as well makes AreWeLoading report work, so the loader loop runs
        /// and reaches the save.
        /// </summary>
        public void Save_RawData_BackGround()
        {
            Game1.m_gGameData.m_Pages.m_bSaveGameData = true;

            Game1.m_gGameData.m_Pages.m_bReqestedFiles = true;

        }

        /// <summary>
        /// PreSave_SaveData runs even without a device, so m_SaveDataAll stays current with the
        /// level data whether or not anything is written.
        /// </summary>
        public void Save_RawData()
        {
            PreSave_SaveData();


            if (m_bStorageDeviceSet)
                if (m_StorageDevice.IsConnected)
                    DoSaveGame(m_StorageDevice);
        }


        /// <summary>
        /// Returns a fixed file name; GetUserName supplies the container, and together they locate
        /// the save.
        /// </summary>
        public string GetSameGameFileName()
        {
          string filename = "NoSet.sav";
          filename = "EW_CoolShapes.sav";
            

            return filename;
        }


        public bool GetIsStorageDeviceSet()
        {
            return m_bStorageDeviceSet;
        }


        /// <summary>
        /// Checks the set flag first, so a null device is never dereferenced.
        /// </summary>
        public bool GetIsStorageDeviceConnected()
        {
            if (m_bStorageDeviceSet)
                if (m_StorageDevice.IsConnected)
                    return true;
            return false;
        }

        /// <summary>
        /// Passing null clears the set flag, which stops all later saves and loads until a device
        /// is given.
        /// </summary>
        public void SetStorageDevice(StorageDevice _StorageDevice)
        {
            m_bStorageDeviceSet = false;
            m_StorageDevice = _StorageDevice;
            if (_StorageDevice != null)
            {
                m_bStorageDeviceSet = true;
            }
        }





        /// <summary>
        /// Returns the first signed-in gamer whose PlayerIndex matches, or null if there is none.
        /// </summary>
        public SignedInGamer GetUserFromPadID(PlayerIndex _playerIndex)
        {
            SignedInGamer signedInGamer = null ;

            foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                if (gamer != null)
                    if (gamer.PlayerIndex == _playerIndex)
                    {
                        signedInGamer = gamer;
                        break;
                    }
            }

            return signedInGamer;

        }

        /// <summary>
        /// A constant container name, the same for every player.
        /// </summary>
        public string GetUserName()
        {
            return  "CoolShapesSaveGame1";
        }



        /// <summary>
        /// Blocks the calling thread until the asynchronous open finishes, then returns the opened
        /// container.
        /// </summary>
        static StorageContainer OpenContainer(StorageDevice storageDevice, string saveGameName)
        {
            // Open the file.
            IAsyncResult result =
                storageDevice.BeginOpenContainer(saveGameName, null, null);

            // Wait for the WaitHandle to become signaled
            result.AsyncWaitHandle.WaitOne();

            StorageContainer container =
                storageDevice.EndOpenContainer(result);

            // Close the wait handle.
            result.AsyncWaitHandle.Close();

            return container;
        }


        /// <summary>
        /// Deletes any existing save and writes a new one. A failed delete is logged and ignored,
        /// and CreateFile is still attempted. Fragment conformance lets SaveXML write without the
        /// writer enforcing a single document root. Disposing the container commits the file.
        /// </summary>
        private void DoSaveGame(StorageDevice device)
        {
            try
            {
                // Open a storage container.
                StorageContainer container = OpenContainer(device, GetUserName());

                string filename = GetSameGameFileName();

                try
                {
                    // Check to see whether the save exists.                
                    if (container.FileExists(filename))
                        // Delete it so that we can create one fresh.
                        container.DeleteFile(filename);
                }
                catch (Exception e)
                {
                    Console.WriteLine("(DoLoadGame) DeleteFile : Exception caught.", e);
                }


                // Create the file.
                Stream stream = container.CreateFile(filename);

                XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
                settings.Encoding = System.Text.Encoding.UTF8;
                XmlWriter writer = System.Xml.XmlWriter.Create(stream, settings);
                // Write the player data to the stream.
                m_SaveDataAll.SaveXML(writer);
                writer.Close();
                stream.Close();


                // Dispose the container, to commit changes.
                container.Dispose();
            }
            catch (Exception e)
            {
                Console.WriteLine("(DoLoadGame) Exception caught.", e);
            }
        }

        /// <summary>
        /// A missing file returns early and leaves m_SaveDataAll untouched. The finally block
        /// closes the reader, the stream and the container even when parsing throws. The outer
        /// catch then sets m_bLoaded to false, so AfterLoad_LoadData skips the partial data.
        /// </summary>
        private void DoLoadGame(StorageDevice device)
        {
            try
            {
                // Open a storage container.
                StorageContainer container = OpenContainer(device, GetUserName());

                string filename = GetSameGameFileName();

                // Check to see whether the save exists.
                if (!container.FileExists(filename))
                {
                    // dispose container
                    container.Dispose();
                    return;
                }

                // Open the file.
                Stream stream = null;
                XmlReader reader = null;
                try
                {
                    stream = container.OpenFile(filename, FileMode.Open);

                    reader = System.Xml.XmlReader.Create(stream);
                    // Read the player data from the stream.
                    m_SaveDataAll.LoadXML(reader);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (stream != null)
                        stream.Close();


                    container.Dispose();
                }
            }
            catch (Exception e)
            {
                m_SaveDataAll.m_bLoaded = false;
                Console.WriteLine("(DoLoadGame) Exception caught.", e);
            }
        }






        /// <summary>
        /// Applies saved data only when a load succeeded and the version is 1. Medal frames are
        /// stored as int and cast back to FRAMES.
        /// </summary>
        public void AfterLoad_LoadData()
        {
            if (m_SaveDataAll.m_bLoaded == true)
                if (m_SaveDataAll.m_Version == 1)
                {
                    int len = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data.Length;
                    for (int i = 0; i < len; i++)
                    {
                        SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[i].m_BestTime = m_SaveDataAll.m_SaveLevels[i].m_BestTime;
                        SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[i].m_bLevelLocked = m_SaveDataAll.m_SaveLevels[i].m_bLocked;
                        SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[i].m_MedalFrame = (FRAMES)m_SaveDataAll.m_SaveLevels[i].m_MedalFrame;

                    }

                }
        }

        /// <summary>
        /// Marks the data as loaded and as version 1, so AfterLoad_LoadData would accept the same
        /// data if it were read back.
        /// </summary>
        public void PreSave_SaveData()
        {
            m_SaveDataAll.m_bLoaded = true;
            m_SaveDataAll.m_Version = 1;

            
                int len = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data.Length;
                for (int i = 0; i < len; i++)
                {
                    SHAPE_LEVTIME_Handler _LevelData = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[i];
                    m_SaveDataAll.m_SaveLevels[i].m_BestTime = _LevelData.m_BestTime;
                    m_SaveDataAll.m_SaveLevels[i].m_bLocked = _LevelData.m_bLevelLocked;
                    m_SaveDataAll.m_SaveLevels[i].m_MedalFrame = (int)_LevelData.m_MedalFrame;
                }


        }






    }

}

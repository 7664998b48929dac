// Stand-in for XNA 4.0 Microsoft.Xna.Framework.Storage, which MonoGame does not ship: one device,
// always connected, whose containers are real folders under StorageDevice.m_sDataFolder, so saved
// files survive a restart.
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        /// <summary>
        /// Folder that holds the containers: THEGAME_DATA when set, else TheGame under the local
        /// application data folder.
        /// </summary>
        public static string m_sDataFolder = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("THEGAME_DATA"))
            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TheGame")
            : Environment.GetEnvironmentVariable("THEGAME_DATA");

        public bool IsConnected { get { return true; } }

        /// <summary>
        /// Completes at once with the one device.
        /// </summary>
        public static IAsyncResult BeginShowSelector(AsyncCallback _callback, object _state)
        {
            return CompletedAsync.Begin(new StorageDevice(), _callback, _state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult _result)
        {
            return CompletedAsync.End<StorageDevice>(_result);
        }

        /// <summary>
        /// Completes at once with the folder named _sDisplayName under m_sDataFolder (created if
        /// missing).
        /// </summary>
        public IAsyncResult BeginOpenContainer(string _sDisplayName, AsyncCallback _callback, object _state)
        {
            return CompletedAsync.Begin(new StorageContainer(Path.Combine(m_sDataFolder, _sDisplayName)), _callback, _state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult _result)
        {
            return CompletedAsync.End<StorageContainer>(_result);
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        string m_sFolder;

        internal StorageContainer(string _sFolder)
        {
            m_sFolder = _sFolder;
            Directory.CreateDirectory(m_sFolder);
        }

        public Stream CreateFile(string _sFile)
        {
            return File.Create(Path.Combine(m_sFolder, _sFile));
        }

        public Stream OpenFile(string _sFile, FileMode _mode)
        {
            return File.Open(Path.Combine(m_sFolder, _sFile), _mode);
        }

        public bool FileExists(string _sFile)
        {
            return File.Exists(Path.Combine(m_sFolder, _sFile));
        }

        public void DeleteFile(string _sFile)
        {
            File.Delete(Path.Combine(m_sFolder, _sFile));
        }

        /// <summary>
        /// Files are written straight through, so there is nothing left to commit.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

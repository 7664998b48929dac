// Stand-in for XNA 4.0 Microsoft.Xna.Framework.Net, which MonoGame does not ship: a session holds
// only this machine's signed-in gamers (the first is host), no other session is ever found, and
// packets are passed between the local gamers' inboxes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        SystemLink = 0,
    }

    [Flags]
    public enum SendDataOptions
    {
        None = 0,
        InOrder = 1,
    }

    public sealed class NetworkSessionProperties
    {
    }

    public sealed class AvailableNetworkSession
    {
    }

    public sealed class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>, IDisposable
    {
        internal AvailableNetworkSessionCollection()
            : base(new List<AvailableNetworkSession>())
        {
        }

        public void Dispose()
        {
        }
    }

    public class GamerJoinedEventArgs : EventArgs
    {
        public NetworkGamer Gamer { get; }

        public GamerJoinedEventArgs(NetworkGamer _gamer)
        {
            Gamer = _gamer;
        }
    }

    public class GamerLeftEventArgs : EventArgs
    {
        public NetworkGamer Gamer { get; }

        public GamerLeftEventArgs(NetworkGamer _gamer)
        {
            Gamer = _gamer;
        }
    }

    public class NetworkSessionEndedEventArgs : EventArgs
    {
    }

    public class PacketWriter : BinaryWriter
    {
        public PacketWriter()
            : base(new MemoryStream())
        {
        }

        public void Write(Vector2 _value)
        {
            Write(_value.X);
            Write(_value.Y);
        }

        /// <summary>
        /// Hands back what was written and empties the writer for the next packet.
        /// </summary>
        internal byte[] TakeData()
        {
            Flush();
            MemoryStream stream = (MemoryStream)BaseStream;
            byte[] data = stream.ToArray();
            stream.SetLength(0);
            return data;
        }
    }

    public class PacketReader : BinaryReader
    {
        public PacketReader()
            : base(new MemoryStream())
        {
        }

        public int Length { get { return (int)BaseStream.Length; } }

        public int Position { get { return (int)BaseStream.Position; } }

        public Vector2 ReadVector2()
        {
            return new Vector2(ReadSingle(), ReadSingle());
        }

        /// <summary>
        /// Replaces the content with a received packet, read from its start.
        /// </summary>
        internal void SetData(byte[] _data)
        {
            MemoryStream stream = (MemoryStream)BaseStream;
            stream.SetLength(0);
            stream.Write(_data, 0, _data.Length);
            stream.Position = 0;
        }
    }

    public class NetworkGamer : Gamer
    {
        public bool IsHost { get; }
        public bool IsLocal { get { return this is LocalNetworkGamer; } }

        internal NetworkGamer(string _sGamertag, bool _bHost)
            : base(_sGamertag)
        {
            IsHost = _bHost;
        }
    }

    public sealed class LocalNetworkGamer : NetworkGamer
    {
        NetworkSession m_Session;
        Queue<(NetworkGamer, byte[])> m_Inbox = new Queue<(NetworkGamer, byte[])>();

        internal LocalNetworkGamer(NetworkSession _session, string _sGamertag, bool _bHost)
            : base(_sGamertag, _bHost)
        {
            m_Session = _session;
        }

        public bool IsDataAvailable { get { return m_Inbox.Count > 0; } }

        /// <summary>
        /// Sends to every gamer in the session, that is, to all the local gamers.
        /// </summary>
        public void SendData(PacketWriter _data, SendDataOptions _options)
        {
            byte[] data = _data.TakeData();
            foreach (LocalNetworkGamer gamer in m_Session.LocalGamers)
                gamer.m_Inbox.Enqueue((this, data));
        }

        public void SendData(PacketWriter _data, SendDataOptions _options, NetworkGamer _recipient)
        {
            byte[] data = _data.TakeData();
            LocalNetworkGamer gamer = _recipient as LocalNetworkGamer;
            if (gamer != null)
                gamer.m_Inbox.Enqueue((this, data));
        }

        /// <summary>
        /// Puts the oldest waiting packet into the reader and returns its size in bytes.
        /// </summary>
        public int ReceiveData(PacketReader _data, out NetworkGamer _sender)
        {
            (NetworkGamer sender, byte[] data) = m_Inbox.Dequeue();
            _data.SetData(data);
            _sender = sender;
            return data.Length;
        }
    }

    public sealed class NetworkSession : IDisposable
    {
        List<NetworkGamer> m_AllGamers = new List<NetworkGamer>();
        List<LocalNetworkGamer> m_LocalGamers = new List<LocalNetworkGamer>();
        bool m_bJoinedRaised = false;

        public GamerCollection<NetworkGamer> AllGamers { get; }
        public GamerCollection<LocalNetworkGamer> LocalGamers { get; }
        public NetworkGamer Host { get { return m_LocalGamers[0]; } }
        public bool IsHost { get { return Host.IsLocal; } }

        public event EventHandler<GamerJoinedEventArgs> GamerJoined;
        // No gamer ever leaves and no session is ended from outside, so these two are never raised.
#pragma warning disable CS0067
        public event EventHandler<GamerLeftEventArgs> GamerLeft;
        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;
#pragma warning restore CS0067

        NetworkSession(int _maxLocalGamers)
        {
            AllGamers = new GamerCollection<NetworkGamer>(m_AllGamers);
            LocalGamers = new GamerCollection<LocalNetworkGamer>(m_LocalGamers);
            foreach (SignedInGamer signedIn in Gamer.SignedInGamers)
            {
                if (m_LocalGamers.Count == _maxLocalGamers)
                    break;
                LocalNetworkGamer gamer = new LocalNetworkGamer(this, signedIn.Gamertag, m_LocalGamers.Count == 0);
                m_LocalGamers.Add(gamer);
                m_AllGamers.Add(gamer);
            }
        }

        /// <summary>
        /// A session of the local signed-in gamers; GamerJoined is raised for them on the first
        /// Update.
        /// </summary>
        public static NetworkSession Create(NetworkSessionType _sessionType, int _maxLocalGamers, int _maxGamers)
        {
            return new NetworkSession(_maxLocalGamers);
        }

        /// <summary>
        /// No other machine is ever found.
        /// </summary>
        public static AvailableNetworkSessionCollection Find(NetworkSessionType _sessionType, int _maxLocalGamers, NetworkSessionProperties _searchProperties)
        {
            return new AvailableNetworkSessionCollection();
        }

        public static NetworkSession Join(AvailableNetworkSession _availableSession)
        {
            throw new InvalidOperationException("There is no network session to join.");
        }

        public void Update()
        {
            if (m_bJoinedRaised)
                return;
            m_bJoinedRaised = true;
            foreach (NetworkGamer gamer in m_AllGamers)
            {
                if (GamerJoined != null)
                    GamerJoined(this, new GamerJoinedEventArgs(gamer));
            }
        }

        public void Dispose()
        {
        }
    }
}

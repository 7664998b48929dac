/*
 * Keeps local signed-in profiles and a System Link session in step with the game's player list,
 * and moves controller input and game state over the network each frame. Update_Pre runs first: it
 * refreshes the local profile slots, copies pad input into each local player's control data and
 * sends each local gamer's input to the host. Update_Post then has the host broadcast a snapshot
 * of game state, map and players, pumps the session, and feeds received packets into player data,
 * so the host takes client input and clients take the host's state. Session events create and
 * remove players. Packet fields carry no tags and are read back in write order, so each writer and
 * its reader must stay matched.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;
using Microsoft.Xna.Framework.Net;
using System.IO;

namespace ENGINE
{
    public class NetworkData
    {
        public int m_CurrentGamer = -1;


        /// <summary>
        /// Local profile slots indexed by each gamer's position in Gamer.SignedInGamers; a slot
        /// stays null until SetSignedInGamer fills it and is not cleared anywhere in this class.
        /// </summary>
        public NetworkPlayerData[] m_Players = new NetworkPlayerData[4];
        /// <summary>
        /// Signed-in count from the last SetSignedInGamer call; the slots are only refreshed when
        /// the live count differs from it.
        /// </summary>
        private int m_SignedInGamer = 0;

        /// <summary>
        /// Null when no session is active; set by CreateSession or JoinSession and cleared by
        /// ExitSession or the session-ended handler, so each use checks it first.
        /// </summary>
        public NetworkSession m_NetworkSession = null;

        /// <summary>
        /// One writer and one reader are shared by every send and receive, so each packet is
        /// written in full and sent before the next one starts.
        /// </summary>
        public PacketWriter packetWriter = new PacketWriter();
        public PacketReader packetReader = new PacketReader();

        public NetworkData()
        {

        }

        // gets all important game play info
        public GamePlayInfo GetGamePlayInfo()
        {
            return Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
        }


        /// <summary>
        /// Linear search of the four profile slots by gamertag; returns null when no local slot
        /// holds that tag.
        /// </summary>
        public NetworkPlayerData GetPlayerData(String sGameTag)
        {
            for (int i = 0; i < 4; i++)
            {
                if (m_Players[i] != null)
                {
                    if (m_Players[i].m_SignedIn.Gamertag == sGameTag)
                    {
                        return m_Players[i];
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Fills empty profile slots when the signed-in count changes to a non-zero value. Slots
        /// are matched to gamers by enumeration order only, so an occupied slot keeps its gamer
        /// even if a different one now sits at that position, and a drop to zero leaves all slots
        /// as they were. Example: the count goes from 1 to 2 with slot 0 filled; the loop skips
        /// slot 0 and creates slot 1 for the second gamer.
        /// </summary>
        public void SetSignedInGamer(int _PlayerCount)
        {
            if (m_SignedInGamer != _PlayerCount)
            {
               
                if (_PlayerCount != 0)
                {
                    int count = 0;
                    foreach (var signedIn in Gamer.SignedInGamers)
                    {
                        if (m_Players[count] == null)
                        {
                            m_Players[count] = new NetworkPlayerData();
                            // A profile fetch that throws is ignored; the slot is still created
                            // and used, with m_Profile left unset.
                            try
                            {
                                m_Players[count].m_Profile = signedIn.GetProfile();
                            }
                            catch
                            {

                            }
                            m_Players[count].m_SignedIn = signedIn;
                            m_Players[count].m_SignedIn.Presence.PresenceMode = (GamerPresenceMode)12;

                        }
                        count++;
                    }
                }
            }
            // Stored even when nothing was filled, so the same count does not trigger another pass
            // next frame.
            m_SignedInGamer = _PlayerCount;
        }

        /// <summary>
        /// Returns the count stored by SetSignedInGamer, not a slot index.
        /// </summary>
        public int GetSignedInGamerIndex()
        {
            return m_SignedInGamer;
        }

        /// <summary>
        /// Indexes the slot array directly: values outside 0 to 3 throw, and an unfilled slot
        /// returns null.
        /// </summary>
        public NetworkPlayerData GetNetworkPlayer(int _PlayerId)
        {
            return m_Players[_PlayerId];
        }

        public int NumberOfLivePlayers()
        {
            return GetGamePlayInfo().CountLivePlayer();
        }

        /// <summary>
        /// Resets the game's player list to one player on pad 0 with the PENGUIN character set;
        /// AddLocalPlayerForLocalGame does exactly the same.
        /// </summary>
        public void AddSinglePlayerGame()
        {
            GetGamePlayInfo().RemovePlayerGamerData();
            int iNew = GetGamePlayInfo().CreateNewPlayer(0);

            GetGamePlayInfo().GetPlayerGamerData(iNew).SetCharSet((int)MyGlobalVariables.eCharacterSets.PENGUIN);
        }

        public void AddLocalPlayerForLocalGame()
        {
            GetGamePlayInfo().RemovePlayerGamerData();
            int iNew = GetGamePlayInfo().CreateNewPlayer(0);

            GetGamePlayInfo().GetPlayerGamerData(iNew).SetCharSet((int)MyGlobalVariables.eCharacterSets.PENGUIN);
        }


        /// <summary>
        /// Host snapshot, sent with no recipient and so to the whole session. Layout: Int32 gamer
        /// count, byte game state, byte map id, then for each filled player slot 0 to 3 a string
        /// gamertag, Vector2 position, Int32 packed buttons and two Single stick values.
        /// ClientReadGameStateFromServer reads it in this order; the byte casts keep only the low
        /// eight bits of state and map id.
        /// </summary>
        private void UpdateServer()
        {
            packetWriter.Write(m_NetworkSession.AllGamers.Count);
            packetWriter.Write((byte)Game1.m_gGameBase.GetGameCode().m_GameStateManager.GetState());
            packetWriter.Write((byte)Game1.m_gGameBase.GetGameCode().GetCurrentMapId());

            

            for (int i = 0; i < 4; i++)
            {
                PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData(i);
                if (pData != null)
                {
                    packetWriter.Write(pData.m_PlayerGameTag);
                    packetWriter.Write(pData.m_Position);
                    packetWriter.Write(pData.m_Controll.m_PackedButtons);
                    packetWriter.Write(pData.m_Controll.m_StickX);
                    packetWriter.Write(pData.m_Controll.m_StickY);
                }
            }

            // Only reached when the session reports this machine as host, so the host gamer is
            // local and the cast holds.
            LocalNetworkGamer SERVER = (LocalNetworkGamer)m_NetworkSession.Host;
            SERVER.SendData(packetWriter, SendDataOptions.InOrder);
        }

        /// <summary>
        /// Runs before Update_Post each frame; Update_Post sends and unpacks what this method
        /// prepares.
        /// </summary>
        public void Update_Pre()
        {
            SetSignedInGamer(Gamer.SignedInGamers.Count);
            
            for (int n = 0; n < 4; n++)
            {
                PlayerGamerData p = GetGamePlayInfo().GetPlayerGamerData(n);
                if (p != null)
                {
                    if (p.m_PadNumber != -1)
                    {
                        // Only players on a pad of this machine take live pad input; remote
                        // players keep the values set from received packets.
                        if (p.m_bLocal == true)
                        {
                            // The pad state is packed first so the copied packed buttons and stick
                            // values are this frame's; UnPackDataForSend then runs on the player's
                            // own control data.
                            GameCode.m_Controls.pControl[p.m_PadNumber].PackDataForSend();
                            p.m_Controll.m_StickX = GameCode.m_Controls.pControl[p.m_PadNumber].m_StickX;
                            p.m_Controll.m_StickY = GameCode.m_Controls.pControl[p.m_PadNumber].m_StickY;
                            p.m_Controll.m_PackedButtons = GameCode.m_Controls.pControl[p.m_PadNumber].m_PackedButtons;
                            p.m_Controll.UnPackDataForSend();
                        }
                    }
                }
            }

            if (m_NetworkSession != null)
            {
                // Each local gamer, the host's own included, sends its input to the host. Layout:
                // string gamertag, Int32 packed buttons, Single stick X, Single stick Y, matching
                // ServerReadInputFromClients.
                foreach (LocalNetworkGamer gamer in m_NetworkSession.LocalGamers)
                {
                    string sGameTag = gamer.Gamertag;
                    PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData(sGameTag);
                    if (pData != null)
                    {
                        packetWriter.Write(sGameTag);
                        packetWriter.Write(pData.m_Controll.m_PackedButtons);
                        packetWriter.Write(pData.m_Controll.m_StickX);
                        packetWriter.Write(pData.m_Controll.m_StickY);
                        gamer.SendData(packetWriter, SendDataOptions.InOrder, m_NetworkSession.Host);    // send local input to Host
                    }
                }
            }
        }

        public void Update_Post()
        {


            if (m_NetworkSession == null)
            {
                return;
            }

            // The host writes its snapshot before the session update, so it carries player data as
            // it stood before this frame's client input is read below.
            if (m_NetworkSession.IsHost)
            {

                UpdateServer();
            }


           
            // Update pumps the network and raises the session events; SessionEndedEventHandler can
            // null m_NetworkSession here, hence the second check.
            m_NetworkSession.Update();
            if (m_NetworkSession == null)
            {
                return;
            }

 
            // The host drains client input packets; every other local gamer drains host snapshots.
            foreach (LocalNetworkGamer gamer in m_NetworkSession.LocalGamers)
            {
                if (gamer.IsHost)
                {
                    ServerReadInputFromClients(gamer);
                }
                else
                {
                    ClientReadGameStateFromServer(gamer);
                }
            }

            // update controllers 
            {
                // After received packets overwrite the packed buttons, UnPackDataForSend runs on
                // every player that has a pad, local or remote.
                for (int n = 0; n < 4; n++)
                {
                    PlayerGamerData p = GetGamePlayInfo().GetPlayerGamerData(n);
                    if (p != null)
                    {
                        if (p.m_PadNumber != -1)
                        {
                            p.m_Controll.UnPackDataForSend();
                        }
                    }
                }
            }
            

            

        }

        /// <summary>
        /// Reads one input record per packet: gamertag, then buttons and sticks. When the tag has
        /// no player the rest is left unread, which does no harm because the next ReceiveData
        /// refills the reader.
        /// </summary>
        void ServerReadInputFromClients(LocalNetworkGamer gamer)
        {
            // Keep reading as long as incoming packets are available.
            while (gamer.IsDataAvailable)
            {
                NetworkGamer remoteGamer;

                // read a pack from client
                gamer.ReceiveData(packetReader, out remoteGamer);

                // read user data
                string sGameTag = packetReader.ReadString();
                PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData(sGameTag);
                {
                    if (pData != null)
                    {
                        pData.m_Controll.m_PackedButtons = packetReader.ReadInt32();
                        pData.m_Controll.m_StickX = packetReader.ReadSingle();
                        pData.m_Controll.m_StickY = packetReader.ReadSingle();
                    }
                }
            }
        }

        /// <summary>
        /// Applies host snapshots. A packet whose leading gamer count differs from this machine's
        /// session count is dropped whole, so snapshots are applied only when both sides count the
        /// same gamers. Example: the host sends 3 while this client still sees 2 gamers; the packet
        /// is ignored.
        /// </summary>
        void ClientReadGameStateFromServer(LocalNetworkGamer gamer)
        {
            // Keep reading updates as long as they are available.
            while (gamer.IsDataAvailable)
            {
                NetworkGamer remoteGamer;

                // read pack from server
                gamer.ReceiveData(packetReader, out remoteGamer);


                if (m_NetworkSession.AllGamers.Count == packetReader.ReadInt32())
                {
                    int gameState = packetReader.ReadByte();
                    int mapId = packetReader.ReadByte();

                    // update active/latest state for that server operation
                    if (gameState == 10) // 10 = enter level
                    {
                        Game1.m_gGameBase.GetGameCode().m_GameStateManager.NextState();
                    }

                    // A transfer state advances the local state machine and switches to the host's
                    // map id.
                    if (gameState == (int)MyGlobalVariables.GAME_STATES.TRANSFER_FROM_AREA_TO_AREA)
                    {
                        Game1.m_gGameBase.GetGameCode().m_GameStateManager.NextState();
                        Game1.m_gGameBase.GetGameCode().SetCurrentMapId(mapId);
                    }

                    // Records follow until the packet ends. All five fields are read before the
                    // lookup, so an unknown gamertag still consumes its record and the next one
                    // stays aligned.
                    while (packetReader.Position < packetReader.Length)
                    {
                        string sGameTag = packetReader.ReadString();
                        Vector2 position = packetReader.ReadVector2();
                        int packedButtons = packetReader.ReadInt32();
                        float stickX = packetReader.ReadSingle();
                        float stickY = packetReader.ReadSingle();
                        PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData(sGameTag);
                        if (pData != null)
                        {
                            pData.m_Position = position;
                            pData.m_Controll.m_PackedButtons = packedButtons;
                            pData.m_Controll.m_StickX = stickX;
                            pData.m_Controll.m_StickY = stickY;

                            // The sprite is moved to the host's position directly; without a
                            // sprite only the player data is updated.
                            SpriteData sprite = Game1.m_gGameBase.GetGameCode().GetSprite(pData.m_SpriteID);
                            if (sprite != null)
                            {
                                sprite.SetX(pData.m_Position.X);
                                sprite.SetY(pData.m_Position.Y);
                            }
                        }
                    }
                }
            }
        }

        #region Network Session Code 

        /// <summary>
        /// Searches System Link sessions allowing up to four local gamers and joins the first
        /// found. Returns false when none exist or when searching or joining throws; the
        /// found-sessions collection is disposed after the join while the joined session lives on
        /// in m_NetworkSession.
        /// </summary>
        public bool JoinSession()
        {
            try
            {
                // Search for sessions.
                using (AvailableNetworkSessionCollection availableSessions =
                        NetworkSession.Find(NetworkSessionType.SystemLink, 4, null))
                {
                    if (availableSessions.Count == 0)
                    {
                        return false;
                    }

                    // Join the first session we found.
                    m_NetworkSession = NetworkSession.Join(availableSessions[0]);

                    
                    // Hook session events.
                    HookSessionEvents();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Player data is cleared before the session is disposed; the call also works with no
        /// session.
        /// </summary>
        public void ExitSession()
        {
            GetGamePlayInfo().ClearPlayerGamerData();

            if (m_NetworkSession != null)
                m_NetworkSession.Dispose();

            m_NetworkSession = null;
        }

        /// <summary>
        /// Hosts a System Link session with up to four local and eight total gamers; any exception
        /// returns false, and a failed Create leaves m_NetworkSession as it was.
        /// </summary>
        public bool CreateSession()
        {
            try
            {
                // Create a new session?
                m_NetworkSession = NetworkSession.Create(NetworkSessionType.SystemLink, 4, 8);

                // Hook session events.
                HookSessionEvents();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Must run after m_NetworkSession is assigned; the handlers keep the game's player list in
        /// step with session membership.
        /// </summary>
        void HookSessionEvents()
        {
            m_NetworkSession.GamerJoined += GamerJoinedEventHandler;
            m_NetworkSession.GamerLeft += GamerLeftEventHandler;
            m_NetworkSession.SessionEnded += SessionEndedEventHandler;
        }

        /// <summary>
        /// Creates a game player for each gamer that joins. A gamer with a local profile slot gets
        /// the pad of its signed-in PlayerIndex, made zero-based: PlayerIndex.Three gives PadNumber
        /// 3 and pad 2. A gamer with no local slot keeps the default PadNumber 1 and so gets pad 0.
        /// </summary>
        void GamerJoinedEventHandler(object sender, GamerJoinedEventArgs e)
        {
            int gamerIndex = m_NetworkSession.AllGamers.IndexOf(e.Gamer);
            NetworkGamer gamer = m_NetworkSession.AllGamers[gamerIndex];
            NetworkPlayerData nd = GetPlayerData(gamer.Gamertag);

            int PadNumber = 1;
            if (nd != null)
            {
                if (nd.m_SignedIn.PlayerIndex == PlayerIndex.One)
                {
                    PadNumber = 1;
                }
                if (nd.m_SignedIn.PlayerIndex == PlayerIndex.Two)
                {
                    PadNumber = 2;
                }
                if (nd.m_SignedIn.PlayerIndex == PlayerIndex.Three)
                {
                    PadNumber = 3;
                }
                if (nd.m_SignedIn.PlayerIndex == PlayerIndex.Four)
                {
                    PadNumber = 4;
                }
            }

            // create player here
            GetGamePlayInfo().CreateNewPlayer(gamer, PadNumber - 1);
        }

        /// <summary>
        /// Players are keyed by gamertag here, the same key the packets use.
        /// </summary>
        void GamerLeftEventHandler(object sender, GamerLeftEventArgs e)
        {
            GetGamePlayInfo().RemovePlayerGamerData(e.Gamer.Gamertag);
        }

        /// <summary>
        /// Raised during m_NetworkSession.Update, which is why Update_Post rechecks for null
        /// afterwards; unlike ExitSession, player data is left in place.
        /// </summary>
        void SessionEndedEventHandler(object sender, NetworkSessionEndedEventArgs e)
        {
            m_NetworkSession.Dispose();
            m_NetworkSession = null;
        }


        #endregion





        public int GetSignedInGamers()
        {
            return Gamer.SignedInGamers.Count;
        }

        /// <summary>
        /// Returns the gamertag of the first non-null signed-in gamer, or the fixed text
        /// NotSignedIn when there is none.
        /// </summary>
        public String GetSignedInGamerName()
        {
            String sReturnName = "NotSignedIn";
            foreach (var signedIn in Gamer.SignedInGamers)
            {
                if (signedIn != null)
                {
                    sReturnName = signedIn.Gamertag;
                    break;
                }
            }
            return sReturnName;
        }
    }
}

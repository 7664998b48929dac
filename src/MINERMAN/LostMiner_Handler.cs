/*
 * Keeps a fixed table that pairs each lost-miner id with a character set, a "found" graphics
 * script and a playable flag. GetMinerFromId scans the table from the start and returns the first
 * entry with a matching id. Some ids appear more than once, for example Miner_A_OldMiner and
 * Miner_Ant_A, and for those only the first entry is ever returned. The returned object is the
 * shared table entry itself, so setting m_bIsPlayerable on it (as
 * MINERMAN_LEVTIME_Handler.SetCollectedMiners does) changes what every later lookup sees.
 */
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Media;
using TheGame;

namespace MINERMAN
{
    public class LostMiner_Handler
    {
        public LOST_MINNERS m_LostMinerId;
        public CHARACTERSETS m_CharacterSetID;
        public GRAPHICSSTAGE m_GScriptID;
        /// <summary>
        /// Starts true, but the constructor always overwrites it with the table's value. After
        /// construction, this is the field that gets changed at run time, when a miner is rescued.
        /// </summary>
        public bool m_bIsPlayerable = true;
        public LostMiner_Handler(LOST_MINNERS _LostMinerId, CHARACTERSETS _CSet, GRAPHICSSTAGE _GScript, bool _bPlayerable)
        {
            m_LostMinerId = _LostMinerId;
            m_CharacterSetID = _CSet;
            m_GScriptID = _GScript;
            m_bIsPlayerable = _bPlayerable;
        }
        /// <summary>
        /// Linear scan that returns on the first match, so order matters. For Miner_A_OldMiner,
        /// entry 1 is found and the later entries with the same id are never returned. Returns null
        /// if no entry has the id.
        /// </summary>
        public static LostMiner_Handler GetMinerFromId(LOST_MINNERS _MinerId)
        {
            LostMiner_Handler pHandle = null;
            for (int i = 0; i < LostMiner_Handler_Data.Length; i++)
            {
                pHandle = LostMiner_Handler_Data[i];
                if (pHandle.m_LostMinerId == _MinerId)
                {
                    return (pHandle);
                }
            }
            return (null);
        }

        /// <summary>
        /// Entry 0 holds Miner_None, so a level with no lost miner still resolves to a real entry
        /// rather than null. Its playable flag is false. Miner_Main_Player is the only entry that
        /// starts playable.
        /// </summary>
        public static LostMiner_Handler[] LostMiner_Handler_Data = new LostMiner_Handler[]{
            new LostMiner_Handler(LOST_MINNERS.Miner_None,CHARACTERSETS.CST_Lost_Miner_A,GRAPHICSSTAGE.GFS_Found_Miner_A,false),            // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_A,GRAPHICSSTAGE.GFS_Found_Miner_A,false),            // playerable false
            new LostMiner_Handler(LOST_MINNERS.Miner_B_Cowboy,CHARACTERSETS.CST_Lost_Miner_B,GRAPHICSSTAGE.GFS_Found_Miner_B,false),            // playerable false
            new LostMiner_Handler(LOST_MINNERS.Miner_D_Miner,CHARACTERSETS.CST_Lost_Miner_D,GRAPHICSSTAGE.GFS_Found_Miner_D,false),             // playerable false
            new LostMiner_Handler(LOST_MINNERS.Miner_G_MinerB,CHARACTERSETS.CST_Losr_Miner_G,GRAPHICSSTAGE.GFS_Found_Miner_G,false),           // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_H_VeryOldMiner,CHARACTERSETS.CST_Lost_Miner_H,GRAPHICSSTAGE.GFS_Found_Miner_H,false),     // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_I_CaveMiner,CHARACTERSETS.CST_Lost_Miner_I,GRAPHICSSTAGE.GFS_Found_Miner_I,false),        // playerable false       

            new LostMiner_Handler(LOST_MINNERS.Miner_Ant_A,CHARACTERSETS.CST_Ant_A,GRAPHICSSTAGE.GFS_Found_Miner_Ant,false),                   // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_F_Kid,CHARACTERSETS.CST_Lost_Miner_F,GRAPHICSSTAGE.GFS_Found_Miner_F,false),              // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_E_Dino,CHARACTERSETS.CST_Lost_Miner_E,GRAPHICSSTAGE.GFS_Found_Miner_E,false),             // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_C_Alien,CHARACTERSETS.CST_Lost_Miner_C,GRAPHICSSTAGE.GFS_Found_Miner_C,false),            // playerable false       

            new LostMiner_Handler(LOST_MINNERS.Miner_Main_Player,CHARACTERSETS.CST_MainPlayers,GRAPHICSSTAGE.GFS_Found_Miner_C,true),            // playerable true
            new LostMiner_Handler(LOST_MINNERS.Miner_Ant_A,CHARACTERSETS.CST_Ant_A,GRAPHICSSTAGE.GFS_Found_Miner_B,false),            // playerable false
            new LostMiner_Handler(LOST_MINNERS.Miner_Ant_B,CHARACTERSETS.CST_Ant_B,GRAPHICSSTAGE.GFS_Found_Miner_C,false),             // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_A,GRAPHICSSTAGE.GFS_Found_Miner_A,false),          // playerable false
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_B,GRAPHICSSTAGE.GFS_Found_Miner_B,false),          // playerable false
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_C,GRAPHICSSTAGE.GFS_Found_Miner_B,false),          // playerable false
            
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_A,GRAPHICSSTAGE.GFS_Found_Miner_A,false),                  // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_B,GRAPHICSSTAGE.GFS_Found_Miner_B,false),             // playerable false       
            new LostMiner_Handler(LOST_MINNERS.Miner_A_OldMiner,CHARACTERSETS.CST_Lost_Miner_C,GRAPHICSSTAGE.GFS_Found_Miner_B,false),             // playerable false
        };
    }
}

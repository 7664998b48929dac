/*
 * An exit door that stays closed until every type-0 pickup on the level is gone, then opens after
 * a delay and ends the level when a player touches it. The first Update counts the pickups, sends
 * the total to the first scoreboard entry and writes the closed-door tile. Later updates recount
 * each frame until none remain, then play a sound and start a 44-frame countdown, after which the
 * open-door tile is written. From then on the open tile is rewritten every frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using TheGame;
using MINERMAN;

namespace ENGINE
{
    public class Alien_MinerDoor: Aliens  
    {
        /// <summary>
        /// Zero means the pickups have not been counted yet.
        /// </summary>
        public int m_TotalPicks = 0;
        /// <summary>
        /// Frames left before the door tile switches to open. It drops by 1 per Update.
        /// </summary>
        public float m_fOpenDelay = 0.0f;

        public bool m_bCheckforEndOfLevel = true;

        //--------------------------------------------
        public Alien_MinerDoor(int _MapId)
        {
            m_BaseMap = _MapId;
        }

        //--------------------------------------------
        public override void Init()
        {         
            GetCurrentMap().SetHarmPlayer(m_BaseItemId);
            // The door itself is not drawn; the map tile shows it.
            m_bDisplay = false;
            SetLayer(Base_Items.LAYERS.LAYER_6);

            // Uses an 8×8 collision box around the tile centre that the next lines set.
            m_pPhysics.SetWidth(8);
            m_pPhysics.SetHeight(8);  
            SetX(GetX() + 16);
            SetY(GetY() + 16);
            m_bCheckforEndOfLevel = true;
        }

        //--------------------------------------------
        public int GetItemCount_MinerMan(ALIEN_CAST _CastType)
        {
            int nFindCount = 0;
            // Scans item slots 0 to 189. A sprite counts only if its alien type matches, it is an
            // Alien_PickUp and its pickup type is 0.
            for (int i = 0; i < 190; i++)
            {
                Base_Items _base = Base_Items.GetItem(i);
                if (_base != null && _base.IsItemValidSprite())
                {
                    SpriteData sp = (SpriteData)_base;
                    if (sp.m_AlienType == (int)_CastType)
                    {
                        Alien_PickUp pick = sp as Alien_PickUp;
                        if (pick != null && (int)pick.m_PickUpType == 0)
                        {
                            nFindCount++;
                        }
                    }
                }
            }

            return nFindCount;
        }

        //--------------------------------------------
        public override void Update()
        {

            // 1st open door
            if (m_fOpenDelay > 0)
            {
                m_fOpenDelay--;
                if (m_fOpenDelay == 0)
                {
                    // open the door
                    GetCurrentMap().m_MapArray[(int)(GetX() / 32), (int)(GetY() / 32)] = MAP_BRICKTYPES.BRK_MINER_OPEN_DOOR;
                }
 
              
              // While the countdown runs, the return skips the pickup scan entirely.
              return;
            }

            // go though the level and count pickups
            if (m_bCheckforEndOfLevel)
            {
                if (m_TotalPicks == 0)
                {
                    m_TotalPicks = GetItemCount_MinerMan(ALIEN_CAST.PICKUP);
                    // Publishes the pickup total to the diamond counter of the first scoreboard
                    // entry.
                    ScoreData_MinerMan score = (ScoreData_MinerMan)GetScoreBoard_System().m_ScoreBoard[0];
                    score.m_DiamondCollected.SetCount(m_TotalPicks);

                    // door closed.
                    GetCurrentMap().m_MapArray[(int)(GetX() / 32), (int)(GetY() / 32)] = MAP_BRICKTYPES.BRK_MINER_CLOSE_DOOR;
                }
                else
                {
                    //are all the picks gone?
                    if (GetItemCount_MinerMan(ALIEN_CAST.PICKUP) == 0)
                    {
                        GetSound().PlaySoundEffect(SOUNDS.SND_ExitDoorOpen);
                        // Starts the 44-frame wait. Clearing the flag stops any further
                        // recounting.
                        m_fOpenDelay = 44;
                        m_bCheckforEndOfLevel = false;
                    }
                }
         
            }
            else
            {
                GetCurrentMap().m_MapArray[(int)(GetX() / 32), (int)(GetY() / 32)] = MAP_BRICKTYPES.BRK_MINER_OPEN_DOOR;
            }  
        }

        //--------------------------------------------
        public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
        {
            //who hit me
            if (_HitBy != null && _HitBy.IsPlayer())
            {
                // Turns off the door's physics and puts the touching player into end-of-level
                // mode. It returns true only for a player hit.
                m_pPhysics.m_bActive = false;
                _HitBy.SetMode(ALIEN_MODE.MINERMAN_ENDOFLEVEL);
                return true;
            }
            return false;
        }

        
    }
}

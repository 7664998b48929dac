/*
 * A stationary lost miner takes its character set and script from the miner record that the
 * current map's level handler points to, and it keeps replaying an idle animation. Init must run
 * once the sprite has its position. A miner that can't be played clears the map brick beneath it
 * and is passed to SetHarmPlayer. A playable one creates a second alien from brick type 21 at the
 * same spot. When the player touches it, the player looks shocked, the miner's script message
 * starts and the level counts the miner as collected.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


namespace MINERMAN
{
    public class Alien_Miner_Lost : ENGINE.Aliens
    {
        /// <summary>
        /// Filled in by Init from the level handler, so it stays unset until Init has run.
        /// </summary>
        LOST_MINNERS m_nLostIndex;
        /// <summary>
        /// Read by ExtraBrickData and PlayerHitMe, so both depend on Init having run first.
        /// </summary>
        LostMiner_Handler m_pMinerData;


        public Alien_Miner_Lost()
        {
            SetVX(0.0f);

        }



        public Alien_Miner_Lost( int _nMapID )
        {

            SetVX(0.0f);

            m_BaseMap = _nMapID;

        }


        public override void Init()
        {

            SetRamlable();

            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_8);

            ///////////////////////////
            //INIT THE MINER
            ///////////////////////////
            TheGame.MAPS nMapID = (TheGame.MAPS)TheGame.Game1.m_gGameBase.GetGameCode().GetCurrentMapId();

            // The chain goes current map id, then level handler, then lost miner id, then miner
            // record.
            MINERMAN_LEVTIME_Handler pLEV = MINERMAN_LEVTIME_Handler.GetLevelHandleFromMapID(nMapID);

            m_nLostIndex = pLEV.GetMinerID();

            m_pMinerData = LostMiner_Handler.GetMinerFromId(m_nLostIndex);

            //get the monsters color charter set from the miner
            m_CharacterSet = (int)m_pMinerData.m_CharacterSetID;


            ///////////////////////////////
            //SET INITALANIM
            ///////////////////////////////  
            SetRandomAnimation();

            if (!m_pMinerData.m_bIsPlayerable)
            {

                // Converts the pixel position to a 32-pixel tile index before the offset below is
                // added, so a sprite at x=96 clears column 3.
                SetMapBrick((int)(GetX() / 32), (int)(GetY() / 32), 0);

            }

            //CREATE PHYSICS
            m_pPhysics.SetWidth(24.0f);
            m_pPhysics.SetHeight(24.0f);

            if (m_pMinerData.m_bIsPlayerable)
            {
                int nNewID = GetBaseItemId();

                // The search is given this sprite's own id minus one as its starting point.
                nNewID = FindEmptyIDAfter(nNewID - 1);

                ENGINE.BrickTypeData pData = TheGame.Game1.m_gGameData.m_BrickType.GetBrickTypeData(21);

                ENGINE.MapData.CreateAlienFrom(nNewID, pData.m_AlienID, (int)GetX(), (int)GetY());

                TheGame.Game1.m_gGameBase.GetGameCode().GetSprite(nNewID).Init();

                // Passing 1032 makes the new alien run its own ExtraBrickData handling.
                TheGame.Game1.m_gGameBase.GetGameCode().GetSprite(nNewID).ExtraBrickData(1032);
            }
            else GetCurrentMap().SetHarmPlayer(m_BaseItemId);

            //X AND Y SET @ 0;1 SO CHAGE CO-ORDS
            SetX(GetX() + 16);
            // Adds half a 32-pixel tile, so a sprite at 64,64 moves to 80,80.
            SetY(GetY() + 16);

        }

        /// <summary>
        /// Only playable miners react here, by jumping straight to the last animation frame.
        /// </summary>
        public override void ExtraBrickData(int _BrinkIDs)
        {
            if (m_pMinerData.m_bIsPlayerable)
            {
                SetLasterFrame();
            }
        }

        /// <summary>
        /// Tiles 1048/1049 and 1056/1057 are kept as pairs rather than overwritten. With brick 7,
        /// 1048 becomes 1049 and 1056 becomes 1057. With brick 0 the step goes the other way, so
        /// 1049 becomes 1048. Any other tile value is simply replaced by 7 or 0.
        /// </summary>
        public void SetMapBrick(int _x, int _y, int _Brk)
        {
            if (_Brk == 7)
            {
                if (GetCurrentMap().m_MapArray[_x, _y] != 1056 && GetCurrentMap().m_MapArray[_x, _y] != 1048 &&
                    GetCurrentMap().m_MapArray[_x, _y] != 1057 && GetCurrentMap().m_MapArray[_x, _y] != 1049)
                    GetCurrentMap().m_MapArray[_x, _y] = 7;
                else
                {
                    if (GetCurrentMap().m_MapArray[_x, _y] != 1057 && GetCurrentMap().m_MapArray[_x, _y] != 1049)
                        GetCurrentMap().m_MapArray[_x, _y] += 1;
                }
            }

            if (_Brk == 0)
            {
                if (GetCurrentMap().m_MapArray[_x, _y] != 1056 && GetCurrentMap().m_MapArray[_x, _y] != 1048 &&
                    GetCurrentMap().m_MapArray[_x, _y] != 1057 && GetCurrentMap().m_MapArray[_x, _y] != 1049)
                    GetCurrentMap().m_MapArray[_x, _y] = 0;
                else
                {
                    if (GetCurrentMap().m_MapArray[_x, _y] == 1057 || GetCurrentMap().m_MapArray[_x, _y] == 1049)
                        GetCurrentMap().m_MapArray[_x, _y] -= 1;
                }

            }

        }

        /// <summary>
        /// Whenever the animation stops, the idle animation is loaded again, so the miner never
        /// stays frozen.
        /// </summary>
        public override void Update()
        {

            //just animate npc
            m_Anims.Update(this);

            //change anims when done.......
            if (m_Anims.IsAnimStopped()) SetRandomAnimation(); 

        }

        void SetRandomAnimation()
        {
            // Despite the method's name, this always loads the same STAND_IDLE_2 set for the
            // miner's character set.
            m_Anims.SetAnimDatFromCSet(ENGINE.FrameTypes.STAND_IDLE_2, m_CharacterSet, 0);
        }

        /// <summary>
        /// Returns true for every hit, whether it comes from the player or not.
        /// </summary>
        public override bool PlayerHitMe( ENGINE.SpriteData _HitBy, int _CollisionID )
        {

            if (_HitBy != null && _HitBy.IsPlayer() )
            {
                PlayerData_MinerMan pOk = _HitBy as PlayerData_MinerMan;

                if (pOk != null)
                {
                    pOk.m_Anims.SetAnimDatFromCSet(ENGINE.FrameTypes.STAND_SHOCKED, pOk.m_CharacterSet, 0);
                    pOk.m_Anims.Update();
                    pOk.SetScriptMessage(m_pMinerData.m_GScriptID, true, 225 );

                    // Every player contact records one more collected miner through the level
                    // handler.
                    MINERMAN_LEVTIME_Handler pLEV = MINERMAN_LEVTIME_Handler.GetLevelHandleFromMapID((TheGame.MAPS)TheGame.Game1.m_gGameBase.GetGameCode().GetCurrentMapId());
                    pLEV.SetCollectedMiners();
                }

                // Any player sprite, even one that isn't a PlayerData_MinerMan, still activates
                // the miner and jumps it to its last frame.
                m_bActive = true;
                SetLasterFrame();

            }

            return true;
        }


    }
}

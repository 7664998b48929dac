/*
 * Draws the in-level score board: the diamond counter, the clock, axe and spray icons, and the
 * state of the level's lost miner. InitLevelScoreBoard zeroes the counter, stamps the level start
 * time and moves the board 200 px above its place. DrawNow slides it back 2 px per call and
 * renders it. The Draw override is empty, so nothing shows unless DrawNow is called. Tool flags
 * come from the first player item found by GetMainPlayer, and the miner state comes from the level
 * and lost-miner tables.
 */
using System;
using ENGINE;
using TheGame;
using Microsoft.Xna.Framework;


namespace MINERMAN
{
    // score board for the game: collected diamonds, a clock, the tools
    // carried and the lost miner of the level.
    public class ScoreData_MinerMan:ScoreData_Base
    {
        public ScoreBlock_Counter_Bounce m_DiamondCollected;    // collected diamond score bar
        public ScoreBlock_Timer m_Timer;
        public Vector2 m_OffSetPos;
        /// <summary>
        /// Taken from the LOST_MINER score-board element's position. It stays at (0,0) if that
        /// element is absent.
        /// </summary>
        public Vector2 m_ExtraItemsPos;    // axe and spray gun

        public ScoreData_MinerMan()
        {
            m_DiamondCollected = new ScoreBlock_Counter_Bounce(ScoreBoardData.SCORETYPE.PLAYER_SCORE,0,ANIMS.ANI_PickUp_A);
            m_Timer = new ScoreBlock_Timer(ScoreBoardData.SCORETYPE.TIME,ANIMS.ANI_HUD_Clocks);
            m_ExtraItemsPos = new Vector2();
            ScoreBoardElement pData = Game1.m_gGameData.m_ScoreBoards.GetElementType(ENGINE.ScoreBoardData.SCORETYPE.LOST_MINER);
            if (pData != null)
            {
                m_ExtraItemsPos.X = pData.m_X;
                m_ExtraItemsPos.Y = pData.m_Y;                
            }
            m_OffSetPos = new Vector2();
        }
        public override void InitLevelScoreBoard()
        {
            m_DiamondCollected.SetCount(0);

            CScore_Controll pScoreControl = Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;
            pScoreControl.m_ThisTime = System.DateTime.Now;

            // At 2 px per DrawNow call, the board takes 100 calls to return to place.
            m_OffSetPos.Y = -200;
        }

        /// <summary>
        /// Same layout as the level best-time string: minutes and two-digit seconds, with hours not
        /// shown. For example, 0:00:09 gives "0:09".
        /// </summary>
        public string GetStringTime(System.DateTime _Time)
        {
			string sReturn;
			if (_Time.Second < 10)
				sReturn = string.Format("{0}:0{1}", _Time.Minute.ToString(), _Time.Second.ToString());
			else
				sReturn = string.Format("{0}:{1}", _Time.Minute.ToString(), _Time.Second.ToString());
            return(sReturn);
        }

        /// <summary>
        /// Checks item slots 0 to 189 and returns the first valid sprite that is a
        /// PlayerData_MinerMan, or null if none is found.
        /// </summary>
        public static PlayerData_MinerMan GetMainPlayer()
        {
            for (int i = 0; i < 190; i++)
            {
                if( (Game1.m_gGameBase.GetGameCode().GetItem(i) != null)&&(Game1.m_gGameBase.GetGameCode().GetItem(i).IsItemValidSprite() == true))
                {
                    // Miner Man
                    PlayerData_MinerMan itemOBJ = Game1.m_gGameBase.GetGameCode().GetItem(i) as PlayerData_MinerMan;
                    if (itemOBJ != null)
                    {
                        return (itemOBJ);
                    }
                }
            }
            return (null);
        }
        public override void Draw()
        {
        }

        public void DrawNow()
        {
            bool bAxe = false;
            bool bSpray = false;
            PlayerData_MinerMan pPlayer = GetMainPlayer();
            if (pPlayer != null)
            {
                bAxe = pPlayer.m_bWith_Axe;
                bSpray = pPlayer.m_bWith_Spray;
            }

            if (m_OffSetPos.Y < 0)
                m_OffSetPos.Y += 2;

            // The diamond icon sits at (32, 72) plus the slide offset.
            Vector2 v2Pos = new Vector2(32, 40+32);
            v2Pos += m_OffSetPos;

            Game1.m_gDisplayBase.DrawFrame(v2Pos, (int)FRAME.FME_SB_DiamondIcon, 0.0f, 2.5f, 1.0f);   // Diamond Icon

            // extra objects axe and spray gun
            v2Pos = m_ExtraItemsPos;
            v2Pos += m_OffSetPos;

            // The tool icons are packed left to right, 40 px apart, so with no axe the spray takes
            // the axe's place.
            if (bAxe == true)
            {
                Game1.m_gDisplayBase.DrawFrame(v2Pos, (int)FRAME.FME_SB_LostMiner_Axe, 0.0f, 1.0f, 1.0f);
                v2Pos.X += 40;
            }
            if (bSpray == true)
            {
                Game1.m_gDisplayBase.DrawFrame(v2Pos, (int)FRAME.FME_SB_LostMiner_Bug_Spray, 0.0f, 1.0f, 1.0f);
                v2Pos.X += 40;
            }


            m_DiamondCollected.Draw(m_OffSetPos);

            CScore_Controll pScoreControl = Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;
            m_Timer.Draw(GetStringTime(pScoreControl.m_LevelCurrentTime),m_OffSetPos);

            
            // draw lost miner icon if in level
            
       
            MINERMAN.MINERMAN_LEVTIME_Handler p = MINERMAN.MINERMAN_LEVTIME_Handler.GetLevelHandleFromMapID((TheGame.MAPS)Game1.m_gGameBase.GetGameCode().GetCurrentMapId());
            // p is null when the current map has no slot in the level table.
            if (p != null)
            {
                // For a level whose miner is Miner_None, this resolves to LostMiner_Handler entry
                // 0.
                MINERMAN.LostMiner_Handler Handle = MINERMAN.LostMiner_Handler.GetMinerFromId(p.GetMinerID());                
                // A rescued miner is shown 10 px further right, using the frame index stored in
                // Left of the character set's second entry. It is drawn only when that entry's
                // FrameType is 0.
                if (p.m_bSaveMiners == true)
                {
                    v2Pos.X += 10;
                    int SetId = (int)Handle.m_CharacterSetID;
                    CharacterData pChar = Game1.m_gGameData.m_Characters.m_Characters[SetId];
                    if (pChar.SetArray[1].FrameType == 0)
                    {
                        int nFrame = (int)pChar.SetArray[1].Left;
                        Game1.m_gDisplayBase.DrawFrame(v2Pos, nFrame, 0.0f, 1.0f, 1.0f);
                    }

                }
                // A miner not yet playable adds the swinging key icon only while the level still
                // reports a miner to find. The icon bobs up to 5 px at five times the effect
                // timer.
                if (Handle.m_bIsPlayerable == false)
                {
                    v2Pos.X += 10;
                    if (p.GetHasMiners() == true)
                    {
                        // draw swing key
                        float fDis = (float)System.Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5) * 5;
                        v2Pos.Y += fDis;
                        Game1.m_gDisplayBase.DrawFrame(v2Pos, (int)FRAME.FME_SB_LostMiner_SwingKey, 0.0f, 1.0f, 1.0f);
                    }
                }
            }
        }
    };

}

/*
 * Runs one wandering lost-miner figure on the character-selection hub. The figure's character set
 * is looked up by its lost-miner index. Menu_MinerMan_Selection calls Update once per frame, and
 * Update first runs CheckPlayer. CheckPlayer grows the figure while the player stands close,
 * raises the hub's in-range flag, and on Start hands the figure's character set to the player and
 * to player 1's saved data. Update then runs a frame countdown: when it hits zero, a random
 * direction and duration are picked, and until then the figure steps 0.7 pixels per frame if
 * CanWeMoveTo allows. Draw shows only playable figures, offset by the map scroll.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ENGINE;

namespace MINERMAN
{
    public class Menu_LostMiner_AI
    {
        /// <summary>
        /// Default position only; the hub's Init places each figure after constructing it.
        /// </summary>
        public Vector2 m_Position = new Vector2(256, 256);
        public Animation_2D m_Anims;
        /// <summary>
        /// Draw scale: grows by 0.2 per check toward 1.4 while the player is within range, and
        /// shrinks by 0.1 back to 1 once out of range.
        /// </summary>
        public float m_fScale = 1f;

        public int m_CharacterSet;
        public LOST_MINNERS m_LostID;
        /// <summary>
        /// 0 faces right and 1 faces left; only horizontal moves change it, and Draw mirrors the
        /// sprite when it is 1.
        /// </summary>
        public int m_Dir;

        /// <summary>
        /// Frames left in the current wander move; at 0 the next Update picks a new direction and
        /// length instead of moving.
        /// </summary>
        public int m_Delay;

        public PlayerData_MinerMan.DIR4WAY m_4WayDir;

        public Menu_LostMiner_AI(int _LostID)
        {
            // _LostID indexes LostMiner_Handler_Data and must be a valid entry; it is stored as
            // the LOST_MINNERS value below.
            m_CharacterSet = (int)LostMiner_Handler.LostMiner_Handler_Data[_LostID].m_CharacterSetID;
            m_4WayDir = PlayerData_MinerMan.DIR4WAY.DOWN;

            // With direction DOWN and 20 frames set, a new figure first walks down for 20 frames
            // before its first random pick.
            m_Delay = 20;
            //set up
            m_Anims = new Animation_2D();
            m_Anims.SetAnimDatFromCSet(FrameTypes.STAND, m_CharacterSet, 0);
            m_LostID = (LOST_MINNERS)_LostID;
        }

        public GamePlayInfo GetGamePlayInfo()
        {
            return (TheGame.Game1.m_gGameBase.GetGameCode().m_GamePlayInfo);
        }


        /// <summary>
        /// Skipped entirely while the player already wears this figure's character set, so that
        /// figure neither reacts nor grows.
        /// </summary>
        public void CheckPlayer(Menu_MinerMan_Selection _MainMap)
        {
            int nCharacterSetID = (int)LostMiner_Handler.LostMiner_Handler_Data[(int)this.m_LostID].m_CharacterSetID;

            if (_MainMap.m_CharacterSet != this.m_CharacterSet)
            {
                float x = m_Position.X - _MainMap.m_Position.X;
                float y = m_Position.Y - _MainMap.m_Position.Y;

                float fRange = MATH_LIB.Math_Lib.GetRangeOf(x, y);

                // Range is in world pixels. A figure that is in range but not playable keeps its
                // current scale, because neither branch changes it.
                if (fRange < 40)
                {
                    if (LostMiner_Handler.LostMiner_Handler_Data[(int)this.m_LostID].m_bIsPlayerable == true)
                    {
                        _MainMap.m_bPlayerInRangeOfMiner = true;
                        m_fScale += 0.2f;
                        if (m_fScale > 1.4f)
                        {
                            m_fScale = 1.4f;
                        }

                        // After the swap the player's set equals this figure's set, so from the
                        // next frame the outer check skips this figure.
                        if (GameCode.m_Controls.HaveWePressedStart_Buttons() == true)
                        {
                            _MainMap.m_CharacterSet = nCharacterSetID;
                            _MainMap.m_Anims.SetAnimDatFromCSet(FrameTypes.STAND_IDLE_1, m_CharacterSet, 0);
                            PlayerGamerData pData = this.GetGamePlayInfo().GetPlayerGamerData(1);
                            // Writing the set into player 1's gamer data lets the hub constructor
                            // restore the choice the next time the hub opens.
                            pData.m_CharacterSet = m_CharacterSet;
                        }
                    }
                }
                else
                {
                    m_fScale -= 0.1f;
                    if (m_fScale < 1f)
                    {
                        m_fScale = 1f;
                    }
                }
            }
        }
        /// <summary>
        /// Update runs CheckPlayer first, so the in-range flag and any Start swap are settled
        /// before the figure moves this frame.
        /// </summary>
        public void Update(Menu_MinerMan_Selection _MainMap)
        {
            CheckPlayer(_MainMap);

            float fMove = 0.7f;

            //waiting period
            if (this.m_Delay == 0)
            {
                // Next(5) yields 0 to 4, cast straight to DIR4WAY. The new duration is 40 to 89
                // frames, and the figure does not move on the frame it picks.
                int nDir = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(5);
                this.m_4WayDir = (PlayerData_MinerMan.DIR4WAY)nDir;
                this.m_Delay = 40 + TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(50);
                
            }
            else
            {
                this.m_Delay--;


                // Direction value 0 stands still and shows the second idle animation.
                if ((int)this.m_4WayDir == 0)
                {
                    this.m_Anims.SetAnimDatFromCSet(FrameTypes.STAND_IDLE_2, m_CharacterSet, 0);
                }

                if (m_4WayDir == PlayerData_MinerMan.DIR4WAY.RIGHT)
                {
                    m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, 0);
                    // Rightward steps also stop at x 620. A blocked step zeroes the delay, so the
                    // next frame picks a new direction.
                    if (Menu_MinerMan_Selection.CanWeMoveTo(m_Position.X + fMove, m_Position.Y) == true && m_Position.X < 620)
                    {
                        m_Position.X += fMove;
                        m_Anims.Update();
                    }
                    else
                    {
                        this.m_Delay = 0;
                    }
                    m_Dir = 0;
                }
                if (m_4WayDir == PlayerData_MinerMan.DIR4WAY.LEFT)
                {
                    m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, 1);
                    if (Menu_MinerMan_Selection.CanWeMoveTo(m_Position.X - fMove, m_Position.Y) == true)
                    {
                        m_Position.X -= fMove;
                        m_Anims.Update();
                    }
                    else
                    {
                        this.m_Delay = 0;
                    }
                    m_Dir = 1;
                }
                if (m_4WayDir == PlayerData_MinerMan.DIR4WAY.UP)
                {
                    m_Anims.SetAnimDatFromCSet(FrameTypes.JUMP, m_CharacterSet, 0);
                    if (Menu_MinerMan_Selection.CanWeMoveTo(m_Position.X, m_Position.Y - fMove) == true)
                    {
                        m_Position.Y -= fMove;
                        m_Anims.Update();
                    }
                    else
                    {
                        this.m_Delay = 0;
                    }
                }
                if (m_4WayDir == PlayerData_MinerMan.DIR4WAY.DOWN)
                {
                    // Moving down reuses the ATTACK frames, and moving up reuses JUMP.
                    m_Anims.SetAnimDatFromCSet(FrameTypes.ATTACK, m_CharacterSet, 0);
                    // Downward steps also stop at y 450.
                    if (Menu_MinerMan_Selection.CanWeMoveTo(m_Position.X, m_Position.Y + fMove) == true && m_Position.Y < 450)
                    {
                        m_Position.Y += fMove;
                        m_Anims.Update();
                    }
                    else
                    {
                        this.m_Delay = 0;
                    }
                }
            }
        }

        public void Draw( MapData _PlayingLevel)
        {
            if (LostMiner_Handler.LostMiner_Handler_Data[(int)this.m_LostID].m_bIsPlayerable == true)
            {
                // Converts the world position to screen space by subtracting the map's scroll
                // offset.
                Vector2 vPos = m_Position;
                vPos.X = vPos.X - _PlayingLevel.m_xOffSet;
                vPos.Y = vPos.Y - _PlayingLevel.m_yOffSet;

                // Lifts the sprite by five times its scale as it grows; at scale 1.4 it sits 7
                // pixels up instead of 5.
                vPos.Y -= (m_fScale*5);

                m_Anims.Draw(vPos, m_fScale, (m_Dir == 1));
            }
        }
    }
}

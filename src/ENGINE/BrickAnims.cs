/*
 * Animates one map cell by cycling it through up to eight tile ids from the shared AnimBrickData
 * entry. Each frame id is written into the MapData array, and into one or two cells below when the
 * entry has B or C lists. Update runs once per frame with the map: it counts m_Delay down and
 * steps m_Index forward or backward. Roller bricks also look for a sprite of base type 1 standing
 * on them and turn in the direction of its horizontal speed. They slow down and stop when no
 * movement is seen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using TheGame;

namespace ENGINE
{
    public class BrickAnims
    {
        #region Constructor Destructor

        public BrickAnims()
        {
        }

        /// <summary>
        /// A placed brick animates forward at once. With a frame rate of 5 it steps once every
        /// seven updates (see Update).
        /// </summary>
        public BrickAnims(int _id, int _X, int _Y)
        {
            m_BrickAnimDataID = _id;
            m_X = _X;
            m_Y = _Y;
            m_bReverse = false;
            m_FrameRate = 5;
            m_bAnimate = true;
        }

        #endregion

        #region Member Variables

        public bool m_bActive = false;
        #region Index Details
        public int m_BrickAnimDataID = 1;
        public int m_Index = 0;
        public int m_Delay = 0;
        #endregion

        #region Speed and Direction
        public bool m_bReverse = false;
        public bool m_bAnimate = false;
        public int m_FrameRate = 0;
        #endregion
        #region Position
        public int m_X = 16;
        public int m_Y = 16;
        #endregion
        #endregion

        #region Item List Helper Functions

        public static ENGINE.Base_Items GetItem(int _index)
        {
            return TheGame.Game1.m_gGameBase.GetGameCode().GetItem(_index);
        }

        #endregion
        /// <summary>
        /// Returns the first valid sprite with m_BaseType 1 standing on cell (_x, _y), or null. The
        /// sprite's row is (y+15)/16 plus one, the row under it, and must equal _y exactly. Its
        /// column x/32 must be within one of _x. Example: a sprite at x 100, y 40 gives row 55/16+1
        /// = 4 and column 3, so it matches bricks at x 2, 3 or 4 on row 4.
        /// </summary>
        public SpriteData GetPlayerStandingOnBrick(int _x, int _y)
        {
            SpriteData Ret = null;
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).IsItemValidSprite())
                    {
                        SpriteData Payer = (SpriteData)GetItem(i);
                        if (Payer.m_BaseType == 1)
                        {
                            // check Y first
                            int Y = (int)(Payer.GetY() + 15.0f) / 16;
                            Y++;
                            if (_y == Y)
                            {
                                // Check X
                                int X = (int)Payer.GetX() / 32;
                                if ((_x - 2 < X) && (_x + 2 > X))
                                {
                                    Ret = Payer;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return Ret;
        }

        public bool Update(MapData mData)
        {
            AnimBrickData AnimBrickInfo = Game1.m_gGameData.m_BrickAnimations.m_BricksAnims[m_BrickAnimDataID];
            if (AnimBrickInfo.m_AnimBrickType == ANIMBRICKTYPE.ROLLER)
            {
                // Lets See if Player is standing on it.
                AnimBrickInfo.m_Frame_Rate = 4;
                SpriteData pPlayer = GetPlayerStandingOnBrick(m_X, m_Y);
                if (pPlayer != null)
                {
                    if (pPlayer.GetVX() != 0)
                    {
                        m_bAnimate = true;
                        m_FrameRate = AnimBrickInfo.m_Frame_Rate;
                        // Clamping the countdown stops a long idle delay from holding back the
                        // restart once the sprite moves.
                        if (m_Delay > m_FrameRate)
                            m_Delay = 1;

                        // Moving right plays frames forward; moving left plays them backward.
                        if (pPlayer.GetVX() > 0)
                            m_bReverse = false;
                        else
                            m_bReverse = true;
                    }
                    else
                    {
                        // With no movement, the step gap grows by one each update and the roller
                        // slows. Once m_FrameRate passes 100 the animation stops.
                        m_FrameRate++;
                        if (m_FrameRate > 100)
                            m_bAnimate = false;
                    }
                }
                else
                {
                    m_FrameRate++;
                    if (m_FrameRate > 100)
                        m_bAnimate = false;
                }
            }
            // Increase the Frame and then re send the map data
            if (m_bAnimate)
            {
                // The post-decrement test fires only when m_Delay was already negative, so a frame
                // rate of N gives one step every N+2 updates (5 gives 7).
                if (m_Delay-- < 0)
                {
                    m_Delay = m_FrameRate;

                    if (!m_bReverse)
                    {
                        m_Index++;
                        if (m_Index > 7)
                            m_Index = 0;

                        // m_Index runs 0 to 7, so FrameListA needs at least eight entries. A zero
                        // entry ends a shorter cycle and wraps back to index 0.
                        if (AnimBrickInfo.m_FrameListA[m_Index] == 0) // past last Frame
                            m_Index = 0;
                    }
                    else // Reverse Down
                    {
                        // Going below 0 wraps to the last nonzero entry, found by walking back
                        // from index 7.
                        if (m_Index-- < 1)
                        {
                            m_Index = 7;
                            while (AnimBrickInfo.m_FrameListA[m_Index] == 0)
                                m_Index--;
                        }
                    }

                    // List B writes row y+1 and list C writes row y+2 with the same index, for
                    // bricks two or three cells tall.
                    mData.m_MapArray[m_X, m_Y] = AnimBrickInfo.m_FrameListA[m_Index];
                    if (AnimBrickInfo.m_FrameListB != null)
                        mData.m_MapArray[m_X, m_Y + 1] = AnimBrickInfo.m_FrameListB[m_Index];
                    if (AnimBrickInfo.m_FrameListC != null)
                        mData.m_MapArray[m_X, m_Y + 2] = AnimBrickInfo.m_FrameListC[m_Index];
                }
            }
            return true;
        }
    }
}

/*
 * Animates one background grid tile. SetMode picks a mode and prepares its start values, and each
 * Update call moves, fades, rotates or shrinks the tile until the tile switches mode itself. A
 * tile is built in BBG_INIT at its final position, so the caller must call SetMode or SetNextMode
 * to start appearing, and later SetMode(BBG_DISAPPEAR) to start the exit chosen in the
 * constructor. Grid coordinates only feed the staggered exit delays. An optional tint and a depth
 * bounce run alongside any mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using TheGame;

namespace ENGINE
{
    public class BackGrounGrid
    {

        /// <summary>
        /// Set to 1 to start a depth bounce in Update, which resets it to 0 when the bounce ends.
        /// </summary>
        public int m_ExtraEffect;
        /// <summary>
        /// Bounce strength, counted down once per update after the delay; each step pushes Z
        /// further negative by a third of the remaining count.
        /// </summary>
        public int m_ExtraEffect_Data;
        public int m_ExtraEffect_Delay;

        public ALIEN_MODE m_Mode;
        public ALIEN_MODE m_Mode_Appeare;
        public ALIEN_MODE m_Mode_Disappeare;
        public int m_ModleId;
        /// <summary>
        /// Current drawn position; Z is depth, used by the bounce and the V2 and V3 exits.
        /// </summary>
        public Microsoft.Xna.Framework.Vector3 m_Position;
        public Microsoft.Xna.Framework.Vector2 m_FinalPosition;
        public float m_Rotation;
        /// <summary>
        /// Per-tile countdown; the moving modes only act once it is exactly 0.
        /// </summary>
        public float m_Delay;
        public bool m_bUseColor;
        public Microsoft.Xna.Framework.Vector3 m_Colour;
        public int m_GridX;
        public int m_GridY;

        public float m_ScaleX = 1;
        public float m_Alpha;

        /// <summary>
        /// Starts in BBG_INIT with the tile already at _pos; _Delay becomes the countdown before
        /// the appear movement.
        /// </summary>
        public BackGrounGrid(int _Model, Microsoft.Xna.Framework.Vector2 _pos,
           int _Delay, int _GridX, int _GridY,  
                   ALIEN_MODE _Mode_Disappeare)
        {
            this.m_Mode = ALIEN_MODE.BBG_INIT;
            this.m_Mode_Appeare = ALIEN_MODE.BBG_APPEAR_V1;
            this.m_Mode_Disappeare = _Mode_Disappeare;
            this.m_ModleId = _Model;
            this.m_Position = new Vector3(_pos.X, _pos.Y, 0);
            this.m_FinalPosition = _pos;
            this.m_Delay = _Delay;
            this.m_bUseColor = false;
            this.m_Colour = new Vector3(0,0,0);
            this.m_Alpha = 1f;
            this.m_GridX = _GridX;
            this.m_GridY = _GridY;
        }

        public CScore_Controll GetScoreBoard_System()
        {
            return Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;
        }

        public bool HasColour()
        {
            return this.m_bUseColor ;
        }

        /// <summary>
        /// Models 10 and 20 count as highlighted: SetColor skips them, they fade toward another
        /// target, and they become model 11 on disappear.
        /// </summary>
        public bool IsHilighted()
        {
            if(this.m_ModleId == 20 || this.m_ModleId == 10)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Steps to the next value in the declaration order of ALIEN_MODE and runs that mode's
        /// setup through SetMode.
        /// </summary>
        public void SetNextMode()
        {
            this.m_Mode = this.m_Mode + 1;
            SetMode(this.m_Mode);
        }

        public void SetMode(ALIEN_MODE _Mode)
        {
            this.m_Mode = _Mode;
            switch(_Mode)
            {
                case ALIEN_MODE.BBG_INIT:
                {
                    // Switches to the appear mode without the start shift that the BBG_APPEAR_V1
                    // case applies.
                    this.m_Mode = this.m_Mode_Appeare;
                    break;
                }
                case ALIEN_MODE.BBG_APPEAR_V1:
                {
                    // Moves the start to a much smaller Y: a tile at 300 starts at (300 - 700) * 2
                    // = -800, and Update eases it back toward 300.
                    this.m_Position.Y = this.m_Position.Y - 700.0f;
                    this.m_Position.Y *= 2;
                    this.m_Mode = this.m_Mode_Appeare;
                    break;
                }
                case ALIEN_MODE.BBG_DISAPPEAR:
                    {
                        this.m_Rotation = 0;
                        this.m_bUseColor = false;
                        this.m_Alpha = 1;

                        // After this, IsHilighted is false for the tile.
                        if (IsHilighted())
                        {
                            this.m_ModleId = 11;
                        }

                        // Hands over to the exit chosen in the constructor and runs that mode's
                        // own setup, so m_Mode ends up as the exit mode.
                        SetMode(this.m_Mode_Disappeare);
                        break;
                    }
                case ALIEN_MODE.BBG_DISAPPEAR_XNA_V1:
                {
                    break;
                }
                case ALIEN_MODE.BBG_DISAPPEAR_XNA_V2:
                {
                    int tgx = this.m_GridX;
                    int tgy = this.m_GridY;
                    // Staggers the exit by cell: column 3, row 2 waits 2 * 12 + 3 * 8 = 48
                    // updates.
                    this.m_Delay = tgy * 12 + tgx * 8;
                    break;
                }
                case ALIEN_MODE.BBG_DISAPPEAR_XNA_V3:
                {
                    int tgx = this.m_GridX;
                    int tgy = this.m_GridY * 20;
                    this.m_Delay = tgy + tgx;
                    // Odd rows count columns backwards, so the exit sweeps back and forth: row 1,
                    // column 0 waits 38 and column 9 waits 20, while row 0, column 9 waits 9.
                    if ((this.m_GridY & 1) > 0)
                    {
                        this.m_Delay = tgy + (18 - tgx * 2);
                    }
                    break;
                }
               
                default:
                {
                    break;
                }
            }
        }

        public void SetColor_Any(Microsoft.Xna.Framework.Vector3 _Col)
        {
            this.m_Colour = _Col;
            this.m_bUseColor = true;
        }

        /// <summary>
        /// Highlighted tiles stay untinted; other tiles take the colour and start fading in Update.
        /// </summary>
        public void SetColor(Microsoft.Xna.Framework.Vector3 _Col)
        {

            if (IsHilighted())
            {
                return;
            }


            this.m_Colour = _Col;
            this.m_bUseColor = true;
        }

        /// <summary>
        /// Moves each channel one step toward its target and stops within one step, so repeated
        /// calls never overshoot. Normal tiles aim at 0.5 on every channel in steps of 0.005, so X
        /// = 1.0 needs about 100 calls. Highlighted tiles use half the step and aim at 0.33333,
        /// 0.375 and 1.0.
        /// </summary>
        public void DoColorFade()
        {
            float fInc = 0.005f;
            float fCompare = 0.5f;
            float fCompareY = fCompare;
            float fCompareZ = fCompare;

            if (IsHilighted())
            {
                fInc = 0.0025f;
                fCompare = 0.33333f;
                fCompareY = 0.375f;
                fCompareZ = 1.0f;
            }

            if (this.m_Colour.X - fInc > fCompare)
            {
                this.m_Colour.X = this.m_Colour.X - fInc;
            }

            if (this.m_Colour.X + fInc < fCompare)
            {
                this.m_Colour.X = this.m_Colour.X + fInc;
            }

            if (this.m_Colour.Y - fInc > fCompareY)
            {
                this.m_Colour.Y = this.m_Colour.Y - fInc;
            }

            if (this.m_Colour.Y + fInc < fCompareY)
            {
                this.m_Colour.Y = this.m_Colour.Y + fInc;
            }

            if (this.m_Colour.Z - fInc > fCompareZ)
            {
                this.m_Colour.Z = this.m_Colour.Z - fInc;
            }

            if (this.m_Colour.Z + fInc < fCompareZ)
            {
                this.m_Colour.Z = this.m_Colour.Z + fInc;
            }
        }

    

        /// <summary>
        /// Runs one step: the colour fade and the depth bounce first, then the current mode's
        /// movement. Modes with no case here, such as BBG_INIT and BBG_DISAPPEAR_XNA_MAX, do
        /// nothing.
        /// </summary>
        public void Update()
        {
            if (HasColour())
            {
                DoColorFade();
            }

            if (m_ExtraEffect == 1)
            {
                if (m_ExtraEffect_Delay-- <= 0)
                {
                    if (m_ExtraEffect_Data > 0)
                    {
                        --m_ExtraEffect_Data;
                        // Integer division: with a count of 9 the next steps subtract 2, 2, 2, 1,
                        // 1, 1, 0, 0, 0, leaving Z at -9.
                        this.m_Position.Z = this.m_Position.Z - (m_ExtraEffect_Data / 3);

                    }

                    else if (this.m_Position.Z < -3f)
                    {
                        // Eases back by a twentieth of the depth, so -9 becomes -8.55; once Z is
                        // -3 or more it snaps to 0 and the bounce ends.
                        float _X = this.m_Position.Z;
                        _X /= 20.0f;
                        this.m_Position.Z = this.m_Position.Z - _X;

                    }
                    else
                    {
                        this.m_Position.Z = 0f;
                        this.m_ExtraEffect = 0;
                    }


                }



            }

            switch (this.m_Mode)
            {
                case ALIEN_MODE.BBG_APPEAR_V1:
                {
                    float _X;
                    if (this.m_Delay == 0)
                    {
                        // Below the target the tile moves a twentieth of the gap, so from -800
                        // toward 300 the first step adds 55; above it, the tile steps back by 1.
                        _X = this.m_FinalPosition.Y - this.m_Position.Y;
                        _X /= 20.0f;

                        if (this.m_FinalPosition.Y < this.m_Position.Y)
                        {
                            this.m_Position.Y = this.m_Position.Y - 1;
                        }
                        if (this.m_FinalPosition.Y > this.m_Position.Y)
                        {
                            this.m_Position.Y = this.m_Position.Y + _X;
                        }

                        // The easing never lands exactly, so the tile counts as arrived once its
                        // truncated Y is one below the target, then snaps onto it and waits.
                        if ((int)this.m_FinalPosition.Y - 1 == (int)this.m_Position.Y)
                        {
                            SetMode(ALIEN_MODE.BBG_WAIT);
                            this.m_Position.Y = this.m_FinalPosition.Y;
                        }
                    }
                    else
                    {
                        this.m_Delay = this.m_Delay - 1;
                    }
                    break;
                }
                // Mirror of BBG_APPEAR_V1 for a tile starting past the target, finishing when the
                // truncated values match.
                case ALIEN_MODE.BBG_APPEAR_V3:
                {
                    float _X;
                    if (this.m_Delay == 0)
                    {
                        _X = this.m_Position.Y - this.m_FinalPosition.Y;
                        _X /= 20.0f;

                        if (this.m_FinalPosition.Y < this.m_Position.Y)
                        {
                            this.m_Position.Y = this.m_Position.Y - _X;
                        }
                        if (this.m_FinalPosition.Y > this.m_Position.Y)
                        {
                            this.m_Position.Y = this.m_Position.Y + 1;
                        }

                        if ((int)this.m_FinalPosition.Y == (int)this.m_Position.Y)
                        {
                            SetMode(ALIEN_MODE.BBG_WAIT);
                            this.m_Position.Y = this.m_FinalPosition.Y;
                        }
                    }
                    else
                    {
                        this.m_Delay = this.m_Delay - 1;
                    }
                    break;
                }
                case ALIEN_MODE.BBG_APPEAR_V2:
                {
                    this.m_Rotation += 0.01f;

                    float _X;
                    if (this.m_Delay == 0)
                    {
                        _X = this.m_FinalPosition.Y - this.m_Position.Y;
                        _X /= 20.0f;

                        if (this.m_FinalPosition.Y < this.m_Position.Y)
                        {
                            this.m_Position.Y = this.m_Position.Y - 1;
                        }
                        if (this.m_FinalPosition.Y > this.m_Position.Y)
                        {
                            this.m_Position.Y = this.m_Position.Y + _X;
                        }

                        // Needs both the position test and more than 4.712 of rotation, which
                        // takes at least 472 updates; Y is not snapped here.
                        if ((int)this.m_FinalPosition.Y - 1 == (int)this.m_Position.Y && this.m_Rotation > 4.712f)
                        {
                            SetMode(ALIEN_MODE.BBG_WAIT);
                            this.m_Rotation = 0;
                        }
                    }
                    else
                    {
                        this.m_Delay = this.m_Delay - 1;
                    }
                    break;
                }
                case ALIEN_MODE.BBG_WAIT:
                {
                    // Highlighted tiles advance m_Delay by 0.08 + 0.04 = 0.12 each update while
                    // waiting.
                    if (m_ModleId == 20 || m_ModleId == 10)
                    {
                        float fInc = 0.08f;
                        this.m_Delay += fInc;
                        this.m_Delay += fInc / 2.0f;
                       
                    }
                       
                    break;
                }
                case ALIEN_MODE.BBG_DISAPPEAR:
                {
                    // After the delay the tile rises 1, spins and narrows by 0.02 per update, so
                    // from scale 1 it reaches BBG_DISAPPEAR_XNA_MAX after about 50 updates.
                    if (this.m_Delay == 0)
                    {
                        this.m_Position.Y = this.m_Position.Y - 1;
                        this.m_Rotation += 0.05f;
                        this.m_ScaleX -= 0.02f;
                        if (this.m_ScaleX < 0.02f)
                        {
                            SetMode(ALIEN_MODE.BBG_DISAPPEAR_XNA_MAX);
                        }
                        
                    }
                    else
                    {
                        this.m_Delay = this.m_Delay - 1;
                    }
                    break;
                }
                case ALIEN_MODE.BBG_DISAPPEAR_XNA_V1:
                {
                    if (this.m_Delay == 0)
                    {
                        this.m_Position.Y = this.m_Position.Y - 1;
                        this.m_Rotation += 0.05f;

                        // Same rise and spin, but fading alpha instead of width; alpha starts at 1
                        // from SetMode, so this also takes about 50 updates.
                        this.m_Alpha -= 0.02f;
                        if (this.m_Alpha < 0.02f)
                        {
                            this.SetMode(ALIEN_MODE.BBG_DISAPPEAR_XNA_MAX);
                        }
                    }
                    else
                    {
                        this.m_Delay = this.m_Delay - 1;
                    }
                    break;

                }
                case ALIEN_MODE.BBG_DISAPPEAR_XNA_V2:
                {
                    if (this.m_Delay == 0)
                    {
                        // Recedes 25 depth units per update while fading, so Z drops by about 1250
                        // before the mode ends.
                        this.m_Position.Z = this.m_Position.Z - 25.0f;

                        this.m_Alpha -= 0.02f;
                        if (this.m_Alpha < 0.02f)
                        {
                            this.SetMode(ALIEN_MODE.BBG_DISAPPEAR_XNA_MAX);
                        }
                    }
                    else
                    {
                        --this.m_Delay;
                    }

                    break;
                }
                case ALIEN_MODE.BBG_DISAPPEAR_XNA_V3:
                {
                    if (this.m_Delay == 0)
                    {
                        this.m_Position.Z = this.m_Position.Z - 25.0f;

                        this.m_Alpha -= 0.02f;
                        if (this.m_Alpha < 0.02f)
                        {
                            this.SetMode(ALIEN_MODE.BBG_DISAPPEAR_XNA_MAX);
                        }
                    }
                    else
                    {
                        this.m_Delay = this.m_Delay - 1;
                    }
                    break;
                }

                default:
                {
                    break;
                }
            }
        }
    }
}

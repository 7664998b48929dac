/*
 * Scoreboard widgets that draw an icon with a yellow outlined number or text beside it. Each takes
 * its position from the scoreboard element for its score type and keeps 512,384 when there is
 * none. Each shows either a fixed frame or an Animation_2D. ScoreBlock_Counter holds its own
 * count, and ScoreBlock_Counter_Bounce also bobs its animated icon with a cosine of the game
 * effect timer. ScoreBlock_Timer draws text supplied by the caller, and ScoreData_Base is a set of
 * empty virtual hooks for init, per-level setup, update and draw.
 */
using System;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class ScoreBlock_Counter
    {
        public int m_nCounter = 0;
        public TheGame.ANIMS m_AnimID;
        public Animation_2D m_pAnims = null;
        public Vector2 m_Position = new Vector2(512.0f, 384.0f);
        /// <summary>
        /// FRM_LASTID means no fixed frame, so Draw uses m_pAnims instead.
        /// </summary>
        public TheGame.FRAMES m_Frame = TheGame.FRAMES.FRM_LASTID;

        public ScoreBlock_Counter()
        {
        }

        /// <summary>
        /// m_pAnims stays null here, so _Frame must not be FRM_LASTID or Draw would take the
        /// animation branch.
        /// </summary>
        public ScoreBlock_Counter(ScoreBoardData.SCORETYPE _eScoreType, int _nDefaultCount, TheGame.FRAMES _Frame)
        {
            ScoreBoardElement l_Element = TheGame.Game1.m_gGameData.m_ScoreBoards.GetElementType(_eScoreType);
            if ( l_Element != null )
            {
                m_Position.X = l_Element.m_X;
                m_Position.Y = l_Element.m_Y;
            }
            m_nCounter = _nDefaultCount;
            m_Frame = _Frame;
        }

        /// <summary>
        /// m_Frame keeps FRM_LASTID, so Draw takes the animated branch.
        /// </summary>
        public ScoreBlock_Counter(ScoreBoardData.SCORETYPE _eScoreType, int _nDefaultCount, TheGame.ANIMS _AnimID)
        {
            ScoreBoardElement l_Element = TheGame.Game1.m_gGameData.m_ScoreBoards.GetElementType(_eScoreType);
            if ( l_Element != null )
            {
                m_Position.X = l_Element.m_X;
                m_Position.Y = l_Element.m_Y;
            }
            m_nCounter = _nDefaultCount;
            m_AnimID = _AnimID;
            m_pAnims = new Animation_2D();
            m_pAnims.SetAnimIfNotSet(m_AnimID);
        }

        public int GetCount()
        {
            return m_nCounter;
        }
        public void SetCount(int _nCount)
        {
            m_nCounter = _nCount;
        }
        public void AddCount()
        {
            m_nCounter++;
        }
        public void SubCount()
        {
            m_nCounter--;
        }

        /// <summary>
        /// Positions are relative to m_Position plus _OffSet. A fixed frame is drawn 10 lower,
        /// while an animation is drawn 16 left and 6 higher (+10, -16). In both cases the count
        /// text goes 24 right at the unshifted height.
        /// </summary>
        public virtual void Draw(Vector2 _OffSet)
        {
            Vector2 l_Pos = m_Position + _OffSet;
            l_Pos.Y += 10.0f;
            if ( m_Frame != TheGame.FRAMES.FRM_LASTID )
            {
                TheGame.Game1.m_gDisplayBase.DrawFrame(l_Pos, (int)m_Frame, 0.0f, 1.0f, 1.0f);
            }
            else
            {
                l_Pos.X -= 16.0f;
                l_Pos.Y -= 16.0f;
                // The animation advances twice per draw, so it runs at double the draw rate and
                // only while the counter is drawn.
                m_pAnims.Update();
                m_pAnims.Update();
                m_pAnims.Draw(l_Pos);
                // Reset so the text lands in the same place in both branches.
                l_Pos = m_Position + _OffSet;
                l_Pos.Y += 10.0f;
            }
            l_Pos.X += 24.0f;
            l_Pos.Y -= 10.0f;
            string l_Val = GetCount().ToString();
            TheGame.Game1.m_gDisplayBase.DrawTextMenuOutline(l_Val, l_Pos, Color.Yellow, 1.5f);
        }
    }

    /// <summary>
    /// The constructors run the base parameterless constructor first, then fill the same fields as
    /// the base constructors do.
    /// </summary>
    public class ScoreBlock_Counter_Bounce : ScoreBlock_Counter
    {
        public ScoreBlock_Counter_Bounce(ScoreBoardData.SCORETYPE _eScoreType, int _nDefaultCount, TheGame.FRAMES _Frame)
        {
            ScoreBoardElement l_Element = TheGame.Game1.m_gGameData.m_ScoreBoards.GetElementType(_eScoreType);
            if (l_Element != null)
            {
                m_Position.X = l_Element.m_X;
                m_Position.Y = l_Element.m_Y;
            }
            m_nCounter = _nDefaultCount;
            m_Frame = _Frame;
        }

        public ScoreBlock_Counter_Bounce(ScoreBoardData.SCORETYPE _eScoreType, int _nDefaultCount, TheGame.ANIMS _AnimID)
        {
            ScoreBoardElement l_Element = TheGame.Game1.m_gGameData.m_ScoreBoards.GetElementType(_eScoreType);
            if (l_Element != null)
            {
                m_Position.X = l_Element.m_X;
                m_Position.Y = l_Element.m_Y;
            }
            m_nCounter = _nDefaultCount;
            m_AnimID = _AnimID;
            m_pAnims = new Animation_2D();
            m_pAnims.SetAnimIfNotSet(m_AnimID);
        }

        /// <summary>
        /// Declared new rather than override, so only calls through a ScoreBlock_Counter_Bounce
        /// reference get the bounce; through a base reference the plain Draw runs.
        /// </summary>
        public new virtual void Draw(Vector2 _OffSet)
        {
            Vector2 l_Pos = m_Position + _OffSet;
            l_Pos.Y += 10.0f;
            if (m_Frame != TheGame.FRAMES.FRM_LASTID)
            {
                TheGame.Game1.m_gDisplayBase.DrawFrame(l_Pos, (int)m_Frame, 0.0f, 1.0f, 1.0f);
            }
            else
            {
                l_Pos.X -= 16.0f;
                l_Pos.Y -= 8.0f;
                m_pAnims.Update();
                m_pAnims.Update();
 
                // Now bounce it on screen
                l_Pos.Y += ((float)Math.Cos((double)((TheGame.Game1.m_gGameBase.GetGameCode().GetGameEffectTimer()+25.0f)*3.0f))*3.0f);

                m_pAnims.Draw(l_Pos);
                l_Pos = m_Position + _OffSet;
                l_Pos.Y += 10.0f;
            }
            l_Pos.X += 24.0f;
            l_Pos.Y -= 10.0f;
            string l_Val = GetCount().ToString();
            TheGame.Game1.m_gDisplayBase.DrawTextMenuOutline(l_Val, l_Pos, Color.Yellow, 1.5f);
        }
    }

    public class ScoreBlock_Timer
    {
        private Vector2 m_Position = new Vector2(512.0f, 384.0f);
        public TheGame.FRAMES m_Frame;
        public Animation_2D m_pAnims = null;

        public ScoreBlock_Timer(ScoreBoardData.SCORETYPE _eScoreType, TheGame.FRAMES _Frame)
        {
            ScoreBoardElement l_Element = TheGame.Game1.m_gGameData.m_ScoreBoards.GetElementType(_eScoreType);
            if ( l_Element != null )
            {
                m_Position.X = l_Element.m_X;
                m_Position.Y = l_Element.m_Y;
            }
            m_Frame = _Frame;
        }

        public ScoreBlock_Timer(ScoreBoardData.SCORETYPE _eScoreType, TheGame.ANIMS _Anims)
        {
            ScoreBoardElement l_Element = TheGame.Game1.m_gGameData.m_ScoreBoards.GetElementType(_eScoreType);
            if ( l_Element != null )
            {
                m_Position.X = l_Element.m_X;
                m_Position.Y = l_Element.m_Y;
            }
            m_pAnims = new Animation_2D();
            m_pAnims.SetAnimIfNotSet(_Anims);
        }

        public Vector2 GetPosition()
        {
            return m_Position;
        }

        public void Draw(string sText, Vector2 _OffSet)
        {
            // The frame is drawn 10 lower and the text 24 right at m_Position's height.
            Vector2 l_Pos = m_Position + _OffSet;
            l_Pos.Y += 10.0f;
            if ( m_pAnims != null )
            {
                m_pAnims.Update();
                // With an animation, its current display frame is copied into m_Frame each call
                // and drawn as a plain frame. The animation advances once per draw.
                m_Frame = (TheGame.FRAMES)m_pAnims.m_Display_Frame;
            }
            TheGame.Game1.m_gDisplayBase.DrawFrame(l_Pos, (int)m_Frame, 0.0f, 1.0f, 1.0f);
            l_Pos.X += 24.0f;
            l_Pos.Y -= 10.0f;
            TheGame.Game1.m_gDisplayBase.DrawTextMenuOutline(sText, l_Pos, Color.Yellow, 1.5f);
        }
    }

    public class ScoreData_Base
    {
        public virtual void Init()
        {
        }

        public virtual void InitLevelScoreBoard()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
        }
    }
}

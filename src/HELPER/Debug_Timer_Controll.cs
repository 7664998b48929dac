/*
 * Measures and shows timings for sections of work. DebugDisplayAdvanced keeps one
 * DebugTimerElement per DEBUG value in six slots, and callers bracket work with Start and Stop.
 * Draw renders each measured slot as a bar with its name and milliseconds, then a total bar and an
 * item count.
 */
using System;
using Microsoft.Xna.Framework;
using ENGINE;

namespace HELPER
{
    public class DebugTimer
    {
        public DebugTimer(string _sName)
        {
           m_sDebugTimerName=  _sName;
        }
        public void Stop()
        {
            m_Length = DateTime.Now - m_StartTime;
        }

        /// <summary>
        /// Also records the elapsed time when the garbage collector finalizes the object, at a
        /// moment it chooses, so the length is set even for timers that are never stopped.
        /// </summary>
        ~DebugTimer()
        {
            m_Length = DateTime.Now - m_StartTime;
        }

        protected string m_sDebugTimerName;
        protected TimeSpan m_Length;



        /// <summary>
        /// The start time is taken when the object is constructed.
        /// </summary>
        protected DateTime m_StartTime = DateTime.Now;
    }

    // ========================================================================
    public class DebugTimerElement
    {
        public DebugTimerElement(DEBUG _dName)
        {
            m_sDebugTimerName = _dName;
            Start();
        }

        public void Start() {m_StartTime = DateTime.Now;}

        public void Stop()
        {
            m_Length = DateTime.Now - m_StartTime;
        }

        public DEBUG GetID() { return m_sDebugTimerName; }
        /// <summary>
        /// Returns only the milliseconds component of the span, 0 to 999, so 1.25 seconds reads as
        /// 250.
        /// </summary>
        public float GetMilli() { return m_Length.Milliseconds; }

        protected DEBUG m_sDebugTimerName;
        protected DateTime m_StartTime;
        protected TimeSpan m_Length;
    }


    public class DebugDisplayAdvanced
    {
        public bool m_bDisplay = false;

        public DebugDisplayAdvanced()
        {
        }
        public int m_ItemCount = 0;
        public void Start(DEBUG _debugID)
        {
            // A slot is created on its first Start and reused afterwards; DEBUG values must stay
            // below 6 to fit the array.
            if (m_DebugList[(int)_debugID] == null)
            {
                m_DebugList[(int)_debugID] = new DebugTimerElement(_debugID);
            }
            m_DebugList[(int)_debugID].Start();
        }

        public void Stop(DEBUG _debugID)
        {
            // Stopping an id that was never started does nothing.
            if (m_DebugList[(int)_debugID] != null)
                m_DebugList[(int)_debugID].Stop();
        }

        public void Draw()
        {
            if (!m_bDisplay)
                    return;

            // Both early returns come before Begin, so every Begin is matched by the End below.
            if (TheGame.Game1.m_gDisplayBase.GetSpriteBatch() == null)
                    return;
            TheGame.Game1.m_gDisplayBase.GetSpriteBatch().Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.NonPremultiplied);

            float fTotal = 0;
            Vector2 vPos = new Vector2(128, 64);
            for (int i = 0; i < 6; i++)
            {
                if (m_DebugList[i] != null)
                {
                    vPos = new Vector2(64, 96 + (i * 18));
 
                    string sText = m_DebugList[i].GetID().ToString();
                    float fCpu = m_DebugList[i].GetMilli();
                    sText += " " + fCpu.ToString();
                    
                    // The total adds slots 2 to 5 only; slots 0 and 1 are shown but not summed.
                    if (i > 1)
                        fTotal += fCpu;

                    TheGame.Game1.m_gDisplayBase.DrawHealthBar(vPos, (int)(TheGame.PAGES.PAG_Garde_1), (int)fCpu, 600, 6);
                    
                    vPos.X += 600;
                    vPos.Y -= 8;

                    TheGame.Game1.m_gDisplayBase.DrawTextMenuOutline(sText, vPos, Color.White, 0.9f);
                }
            }
            // The count goes 24 pixels below the last drawn row's text, at x 96; with no rows
            // drawn it lands at (96, 88).
            vPos.Y += 24;
            vPos.X = 96;
            TheGame.Game1.m_gDisplayBase.DrawTextMenuOutline(m_ItemCount.ToString(), vPos, Color.White, 0.9f);

            vPos = new Vector2(64, 64);
            TheGame.Game1.m_gDisplayBase.DrawHealthBar(vPos, (int)(TheGame.PAGES.PAG_Garde_1), (int)fTotal, 600, 16);


            TheGame.Game1.m_gDisplayBase.GetSpriteBatch().End();
        }

        protected DebugTimerElement[] m_DebugList = new DebugTimerElement[6];
    }
}

/*
 * Acts as an on-screen message panel that shows either a text string or a graphics script, slides
 * it up from below, and then waits for the A button or a countdown before sliding it back down.
 * SetHelpMessage and SetScriptMessage pause the score-board timer and arm m_nShowMessageDelay.
 * Update moves m_YOffSet and counts down. When the panel has fully left the screen, Update
 * unpauses the timer and sets m_bLevelStarted on the player linked in m_Links[0]. Draw renders the
 * panel, a pulsing button icon while input is awaited, and a bobbing press-Y prompt while the
 * score-board display is on.
 */
using System;
using TheGame;
using ENGINE;
using Microsoft.Xna.Framework;


namespace MINERMAN
{
    public class MessageUserHelper:TriggerData_Base
    {
        public string m_sMessage = "";
        bool m_bLockPlayer = false;
        bool m_bSendMessage = false;
        /// <summary>
        /// Non-zero while a message is active. It counts down once per Update after the panel is in
        /// place, unless a button press is awaited. At zero, the panel slides out.
        /// </summary>
        int m_nShowMessageDelay = 0;
        public Animation_2D m_pAnims;
        public Animation_2D m_pAnimPressY;

        public bool m_bShowButton= true;
        /// <summary>
        /// Vertical panel position. Init parks it at 700. It rises 14 per update to 350 and falls 8
        /// per update to 800.
        /// </summary>
        public int m_YOffSet = 0;
        public bool m_bWaitForButton = false;
        /// <summary>
        /// A growing phase fed to cos in Draw, which gives the button icon its pulse.
        /// </summary>
        public float m_fButtonAplha = 0.0f;
        public override void Init()
        {
            SetBaseItemType(Base_Items.ITEMS.ITEM_MENU);
            m_BaseItemType = Base_Items.ITEMS.ITEM_STATICEFFECT;
            SetLayer(Base_Items.LAYERS.LAYER_9);
            m_YOffSet = 700;

            m_pAnims = new Animation_2D();
            m_pAnimPressY = new Animation_2D();
            m_pAnimPressY.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_PressYToRestart);
        }
        public override void Update()
        {
            // Slide-in from 700 takes 25 updates, since 700 - 25*14 = 350.
            if (m_nShowMessageDelay != 0)
            {
                if (m_YOffSet > 350)
                {
                    m_YOffSet -= 14;
                }
                else
                {
                    // In button mode the delay does not count down; only an A press on the main
                    // active pad ends the message.
                    if (m_bShowButton == true)
                    {
                        m_bWaitForButton = true;
                        if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_Button_A == true)
                        {
                            m_bShowButton = false;
                            m_nShowMessageDelay = 0;
                            GetScoreBoard_System().m_bPauseTimer = false;
                        }
                    }
                    else
                    {
                        // Timed mode: with the default delay of 128, the panel stays up for 128
                        // updates.
                        m_nShowMessageDelay--;
                    }
                    if (m_pAnims != null)
                        m_pAnims.Update(this, (FRAMES)m_pAnims.m_Display_Frame);
                }
            }
            else
            {
                // Slide-out from 350 takes 57 updates of 8 to pass 800. Right after Init the delay
                // is 0 and the offset is 700, so this branch runs too: it reaches 804 after 13
                // updates and then fires the release below once.
                if (m_YOffSet < 800)
                {
                    m_YOffSet += 8;
                    // Set on each slide-out step, so that the release block runs exactly once
                    // after the panel reaches 800.
                    m_bSendMessage = true;
                }
                else
                {
                    if (m_bSendMessage == true)
                    {
                        // let the player move again
                        m_bLockPlayer = false;
                        GetScoreBoard_System().m_bPauseTimer = false;
                        // Expects m_Links[0] to name the player. The "as" cast yields null for
                        // anything else, and the flag is then skipped.
                        PlayerData_MinerMan pPlayer = Base_Items.GetItem(m_Links[0]) as PlayerData_MinerMan;
                        if (pPlayer != null)
                        {
                            pPlayer.m_bLevelStarted = true;
                        }
                        m_bSendMessage = false;
                    }
                }
            }
        }
        public bool IsMessageLocked()
        {
            return (m_bLockPlayer);
        }
        public void SetHelpMessage(string sMessage)
        {
            SetHelpMessage(sMessage, 128);
        }
        /// <summary>
        /// Clearing the graphics script makes Draw take the text branch.
        /// </summary>
        public void SetHelpMessage(string sMessage, int nDelay)
        {
            GetScoreBoard_System().m_bPauseTimer = true;
            m_sMessage = sMessage;
            m_nShowMessageDelay = nDelay;
            m_pAnims.ClearGraphicScript();
            m_bShowButton = true;
            m_bWaitForButton = false;
        }
        public void SetScriptMessage(GRAPHICSSTAGE _gScript, bool _bWaitForUserA)
        {
            SetScriptMessage(_gScript, _bWaitForUserA, 60);
        }
        /// <summary>
        /// Only this overload sets m_bLockPlayer. It is cleared when the slide-out finishes.
        /// </summary>
        public void SetScriptMessage(GRAPHICSSTAGE _gScript, bool _bWaitForUserA, int _nTimerDelay)
        {
            GetScoreBoard_System().m_bPauseTimer = true;
            m_pAnims.SetGraphicScriptIfNotSet(_gScript);
            m_nShowMessageDelay = _nTimerDelay;
            m_sMessage = "";
            m_bLockPlayer = _bWaitForUserA;
            m_bShowButton = _bWaitForUserA;
            m_bWaitForButton = false;
        }

        public override void Draw()
        {
            // Graphics-script mode wins over text. m_X and m_Y are set before drawing, so the
            // animation is placed at screen x 400 plus the map offset.
            if (m_pAnims.m_Type != Animation_2D.TYPE.NONE)
            {
                m_X = 400 + GetCurrentMap().m_xOffSet;
                m_Y = m_YOffSet + GetCurrentMap().m_yOffSet;
                m_pAnims.Draw(this);
            }
            else if (m_sMessage != "")
            {
                // draw base message box
                float fHalfScreen = 400 ;
                // The box frame is drawn 24 px below the text line (256 - 232).
                Vector2 vPos = new Vector2(fHalfScreen,m_YOffSet + (256 - 232));
                Game1.m_gDisplayBase.DrawFrame(vPos, (int)TheGame.FRAME.FME_MB_Message, 0.0f, 1.0f, 1.0f);
                // Black first, then white shifted 2 px up and left, which produces a drop shadow.
                Game1.m_gDisplayBase.DrawText_Middle(m_sMessage, new Vector2(fHalfScreen, m_YOffSet), Color.Black, 1.0f);
                Game1.m_gDisplayBase.DrawText_Middle(m_sMessage, new Vector2(fHalfScreen-2, m_YOffSet-2), Color.White, 1.0f);
            }

            // The icon sits at x 536 and 88 px below the panel line. In script mode it is moved 8
            // right and 40 up.
            if (m_bWaitForButton == true)
            {
                float fHalfScreen = 400;
                Vector2 v2Offset = new Vector2(fHalfScreen + (128 + 8), m_YOffSet + 16 + 64 + 8);
                if (m_pAnims.m_Type != Animation_2D.TYPE.NONE)
                {
                    v2Offset.X += 8;
                    v2Offset.Y -= (16 + 24);
                }

                if (m_bShowButton == true)
                    m_fButtonAplha = m_fButtonAplha + 0.05f;
                // |cos| lies between 0 and 1, so the fourth DrawFrame argument pulses between 0.8
                // and 1.3. The phase stops advancing once m_bShowButton is cleared.
                float fNewAlpha = (float)System.Math.Cos(m_fButtonAplha);
                fNewAlpha = System.Math.Abs(fNewAlpha);
                Game1.m_gDisplayBase.DrawFrame(v2Offset, (int)TheGame.FRAME.FME_Help_CTRLIcon, 0.0f, (fNewAlpha/2)+0.8f, 1.0f);
            }

            if (GetScoreBoard_System().GetDisplay())
            {
                m_pAnimPressY.Update();
                Vector2 vPosFinish = new Vector2(512,64);
                // Bobs the press-Y prompt by up to 10 px around y 64, at three times the game
                // effect timer.
                float fDis = (float)System.Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer()*3) * 10;
                m_X = (int)vPosFinish.X + GetCurrentMap().m_xOffSet;
                m_Y = vPosFinish.Y + GetCurrentMap().m_yOffSet + fDis;
                m_pAnimPressY.Draw(this);
            }
        }
    };
}

/*
 * Draws medal and time entries and tracks the level clock and scoreboard during play. Medals
 * slides into place through a spring effect, turns a minutes.seconds float into a DateTime and
 * prints it as m:ss beside its icon. CScore_Controll opens the pause menu when start is pressed, a
 * pad disconnects or the system guide appears. It also forwards level init, update and draw calls
 * to each non-null entry of m_ScoreBoard.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ENGINE
{
    public class Medals
    {                

        public DateTime m_Time;
        public Vector2Effect m_Position;
        public int m_Frame;
        public Vector3 m_Rotation;
        public float m_fTimeEffect;
        public TheGame.PAGES m_TextureID;
        public string m_sExtraPreText;

        public Medals(int _x, int _y, int _Frame, TheGame.PAGES _TextureID)
        {
            // The offset is 0 here, so the spring starts at its target and the medal appears in
            // place; calling SetVec with an offset makes it slide in.
            SetVec(_x, _y, 0);
            m_Frame = _Frame;
            m_Rotation = new Vector3();
            m_fTimeEffect = _x*_y;
            m_TextureID = _TextureID;
            m_sExtraPreText = "";
        }

        /// <summary>
        /// The effect moves from (x + offset, y) to (x, y), so a positive offset slides the medal
        /// in from the right.
        /// </summary>
        public void SetVec(int _x,int _y, int _OffSetX)
        {
            m_Position = new Vector2Effect( Vector2Effect.VetEffect.VE_SPRING_HARD,
                                            new Vector2(_x + _OffSetX, _y),
                                            new Vector2(_x, _y));
        }


        /// <summary>
        /// The integer part of the value is minutes and the first two decimals are seconds: 1.75
        /// gives 1 minute and 75 seconds, which the carry below turns into 2:15. Math.Round absorbs
        /// float error such as 0.3 being stored as 0.2999.
        /// </summary>
        public void SetTime(float _time)
        {
            int nMinutes = (int)Math.Abs(_time);
            int nSconds = (int)Math.Round(( _time - nMinutes) * 100);

            if (nSconds > 59) { nSconds -= 60; ++nMinutes; }

            // Only the minute and second fields are read back, by GetStringTime; the date itself
            // is fixed.
            m_Time = new DateTime(2009, 1, 1, 0, nMinutes, nSconds);
        }

        public string GetBaseText()
        {
            return m_sExtraPreText;
        }

        public string GetStringTime(DateTime _Time)
        {
            // Any time whose minute field is 9 prints as a placeholder; otherwise seconds under 10
            // get a leading zero, so 2 minutes 5 seconds becomes 2:05. Hours are ignored.
            if (_Time.Minute == 9)
                return "-:--";

            string sText;
            if (_Time.Second < 10)
                sText = String.Format("{0}:0{1}", _Time.Minute.ToString(), _Time.Second.ToString());
            else
                sText = String.Format("{0}:{1}", _Time.Minute.ToString(), _Time.Second.ToString());
            return sText;
        }

        public void Update()
        {
            m_Position.Update();
        }

        public void Draw()
        {
            int nX = (int)m_Position.GetVec().X;
            int nY = (int)m_Position.GetVec().Y;

            // The icon is skipped when the frame equals the locked page's value, leaving only the
            // text.
            if (m_Frame != (int)(TheGame.PAGES.PAG_Locked))
                TheGame.Game1.m_gDisplayBase.DrawFrame(new Vector2(nX, nY), m_Frame, 0, 0.4f);

            string sText = GetBaseText() + GetStringTime(m_Time);
            Vector2 vPos;

            // The text sits at x + 89 and y - 11 from the medal position, and 32 pixels further
            // right when a prefix is present.
            vPos = new Vector2((nX + 20 + 4), nY - 20 + 4);
            vPos.X += 65;
            vPos.Y += 5;

            if (m_sExtraPreText != "")
                vPos.X += 32;

            // Only the exact prefix "BestTime " keeps the larger 0.8 scale; every other prefix,
            // including none, uses 0.6.
            float fScale = 0.8f;
            if (m_sExtraPreText != "BestTime ")
                fScale = 0.6f;

            TheGame.Game1.m_gDisplayBase.Draw_Text_Middle(sText, vPos, Color.White, fScale, 1.0f);          
        }

        public void Draw3D()
        {

        }
    }

    #region Score_Control
    // ============ CLASS :: CScore_Controll ================
    //  Controlls score for each player....
    // ======================================================
    public class CScore_Controll
    {
        public DateTime m_LevelStartTime;
        public DateTime m_LevelCurrentTime;
        public DateTime m_LastTime, m_ThisTime;

        public CScore_Controll()
        {
            m_LevelCurrentTime.AddMinutes(2);
            m_LevelStartTime = DateTime.Now;
            // Draw shows nothing until DisplayAllScores or SetDisplay(true) turns this flag on.
            m_bDisplay = false;
        }
        public void InitGameScoreBoard()
        {          
        }

        public virtual void InitLevelScoreBoard() 
        {
            // Copies the level time from the current game's play info and restarts m_LastTime at
            // now, then lets each non-null scoreboard entry reset itself; a null m_ScoreBoard is
            // skipped.
            m_LevelCurrentTime = TheGame.Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.LevelTime;
            m_LastTime = DateTime.Now;

            if (m_ScoreBoard != null)
                foreach (ScoreData_Base aScore in m_ScoreBoard)
                    if (aScore != null)
                        aScore.InitLevelScoreBoard();
        }

        public virtual void Draw3D()
        {
        }

        public bool GetDisplay() { return m_bDisplay; }
        public void SetDisplay(bool _bDisplay) { m_bDisplay = _bDisplay; }
        protected bool m_bDisplay;

        public GameCode GetGameCode() { return TheGame.Game1.m_gGameBase.GetGameCode(); }

        /// <summary>
        /// Pausing freezes the level and all items and opens the pause menu on top of everything;
        /// the menu is returned.
        /// </summary>
        public GAME.Menu_Pause SetPauseLevel(PlayerIndex ePlayerIndex)
        {
            // The pause-menu-only flag is set before the menu is created, so Update stops checking
            // for start presses while the menu is open and does not open a second one.
            TheGame.Game1.m_gGameBase.GetGameCode().SetStateLevelPause();
            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;    GetGameCode().PauseAllItems();
            GAME.Menu_Pause aMenu = new GAME.Menu_Pause();
            TheGame.Game1.m_gGameBase.GetGameCode().SetItemLower(aMenu);
            aMenu.SetOverdraw(true);
            aMenu.SetLayer(Base_Items.LAYERS.LAYER_MAX);
            return aMenu;
        }

        /// <summary>
        /// Pauses as SetPauseLevel does, with Restart Level highlighted in the pause menu.
        /// </summary>
        public void SetPauseLevel_Restart()
        {
            SetPauseLevel(PlayerIndex.One).SetUpPause_Restart();
        }

        public void DisplayAllScores()
        {
            m_bDisplay = true;
        }

        public GamePlayInfo GetGamePlayInfo() { return TheGame.Game1.m_gGameBase.GetGameCode().m_GamePlayInfo; }

        // ================= CLASS :: CScore_Controll ::CheckEachPlayerForPauseMenu() =============
        // Checks if the first player has paused or the connection status has changed
        // ========================================================================================
        public void CheckEachPlayerForPauseMenu()
        {
            if (GameCode.m_Controls.HaveWePressedStart_InGame(0) ||
                !GameCode.m_Controls.pControl[0].m_bConnected ||
                Microsoft.Xna.Framework.GamerServices.Guide.IsVisible)
                SetPauseLevel(PlayerIndex.One);
        }

        // ================================================================================================
        public virtual void Update() 
        {
            m_ThisTime = DateTime.Now;  // Update current time

            // While the pause menu is open, m_LastTime follows m_ThisTime so the gap between them
            // stays zero; otherwise the main active pad decides whether to pause, and its index is
            // passed on.
            if (TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
                m_LastTime = m_ThisTime;

            else if (GameCode.m_Controls.HaveWePressedStart_InGame() ||
                     !GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_bConnected ||
                     Guide.IsVisible)
                SetPauseLevel((PlayerIndex)GameCode.m_Controls.GetMainActivePad());

            // Scoreboard entries are updated even while the level is paused.
            if (m_ScoreBoard != null)
                foreach (ScoreData_Base aScore in m_ScoreBoard)
                    if (aScore != null)
                        aScore.Update();
        }

        public virtual void Draw()
        {
            if (!m_bDisplay)
                return;

            if (m_ScoreBoard != null)
            {
                foreach (ScoreData_Base aScore in m_ScoreBoard)
                    if (aScore != null)
                        aScore.Draw();
            }
        }

        /// <summary>
        /// m_ScoreBoard may be null and may hold null entries; every loop in this class skips both.
        /// </summary>
        public Vector2Effect m_TimePosition;
        public bool m_bPauseTimer = false;
        public ScoreData_Base[] m_ScoreBoard;
    }

    #endregion
}

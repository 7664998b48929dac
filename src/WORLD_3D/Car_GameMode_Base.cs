/*
 * Shared base for car game modes: it runs the level timer, counts open target models, restarts
 * levels and manages loading screens. SetPlayerBase must be called before UpdateTimer, which reads
 * the player's mode and map. UpdateTimer drives the state. Before play it hides the loading screen
 * once the map is ready and starts the clock when the player enters CAR_PLAY, calling the
 * GameModeStart hook. During play it adds real elapsed time unless the pause menu is up, and it
 * restarts the level after nine minutes. Subclasses override GameModeStart, Update, PauseUpdate
 * and Draw.
 */
using System;
using TheGame;
using ENGINE;
using Microsoft.Xna.Framework;

namespace WORLD_3D
{
    public class Car_GameMode_Base
    {

        protected PlayerData_World3D m_PlayerBase;

        public void SetPlayerBase(PlayerData_World3D _Player)
        {
            m_PlayerBase = _Player;
        }

        /// <summary>
        /// m_LastTime is the wall-clock time of the previous tick; the gap from it to now is added
        /// to m_LevelCurrentTime.
        /// </summary>
        protected DateTime m_LastTime = new DateTime() ;
        protected DateTime m_ThisTime = new DateTime();
        /// <summary>
        /// Holds elapsed level time as a DateTime counted from DateTime's zero value, so its
        /// Minute, Second and Millisecond parts read as the elapsed clock.
        /// </summary>
        public DateTime m_LevelCurrentTime = new DateTime();

        public bool m_bTimerStarted;
        protected float m_fEndOfLevelDelay;

        public bool m_bLevelDone;


        protected ParticleSystem m_pParticle;

        protected int m_nCached_TargetCount;
        protected int m_nCached_UFOCount;

        public ENGINE.SoundControl_Game GetSound()
        {
            return Game1.m_gGameBase.GetGameCode().m_SoundControl;
        }

        /// <summary>
        /// Gives the player 50 ticks of delay in end-of-level camera mode and starts a fast fade to
        /// black.
        /// </summary>
        public void StartEndOfLevel(bool _bCompleted)
        {
            m_PlayerBase.m_Delay = 50;
            m_PlayerBase.m_Mode = ALIEN_MODE.CAR_CAMERA_END;

            GetBorderEffect().SetFadeToBlackFast();
        }

        /// <summary>
        /// Counts MODEL_3D triggers whose model id is 16 or 17: each adds one to _nTotalGates and,
        /// if open, one to the result. The total is added to rather than reset, so callers start it
        /// at zero. With three such models, one of them open, the total rises by 3 and 1 is
        /// returned.
        /// </summary>
        public virtual int Get_Targets_Left(ref int _nTotalGates)
        {
            int nTargets_Count = 0;

            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    Base_Items iItem = Base_Items.GetItem(i);
                    if (iItem.IsItemValidTrigger() == true)
                    {
                        TriggerData_Base trig = (TriggerData_Base)Base_Items.GetItem(i);

                        if (trig.GetTriggerType() == TRIGGER_TYPES.MODEL_3D)
                        {
                            TriggerData_Model3D mod = trig as TriggerData_Model3D;
                            if (mod != null)
                            {
                                if (mod.m_nModelId == 16 ||
                                    mod.m_nModelId == 17)
                                {
                                    _nTotalGates++;

                                    if (mod.m_bOpen == true)
                                        nTargets_Count++;

                                }


                            }



                        }
                    }
                }
            }

            return nTargets_Count;
        }

        /// <summary>
        /// Shows or hides every loading-screen item and turns its updating on or off to match.
        /// </summary>
        public void ShowLoadingScreen(bool bVal)
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null && Base_Items.GetItem(i).IsItemValidLoadingScreen())
                {
                    GAME.Loading_Screen ls = (GAME.Loading_Screen)Base_Items.GetItem(i);
                    ls.SetShowDisplay(bVal);
                    ls.SetUpdate(bVal);
                }
            }
        }

        virtual public void GameModeStart()
        {

        }

        public Cut_Scene_OverLay GetBorderEffect()
        {
            return Cut_Scene_OverLay.GetOverlay();
        }

        /// <summary>
        /// Sends the state manager back to INIT_LEVEL, clears the pause flag and resets the border
        /// effect. It then reinitialises every existing loading screen with its scoreboard hidden.
        /// Only when none exists is a new one created, and it is registered with SetItem before its
        /// setup calls.
        /// </summary>
        public void ReStartLevel()
        {
            Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;

            GetBorderEffect().ReSet_Start();

            // If no Loading screen exists, create one

            bool bCreate = true;

            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null && Base_Items.GetItem(i).IsItemValidLoadingScreen())
                {
                    GAME.Loading_Screen ls = (GAME.Loading_Screen)Base_Items.GetItem(i);
                    ls.GetScoreBoard_System().SetDisplay(false);

                    ls.Init();
                    ls.SetClearText();
                    ls.SetShowDisplay(true);
                    ls.SetUpdate(true);

                    bCreate = false;
                }



            }

            if (bCreate == true)
            {
                GAME.Loading_Screen ls = new GAME.Loading_Screen();
                Game1.m_gGameBase.GetGameCode().SetItem(ls);

                ls.GetScoreBoard_System().SetDisplay(false);

                ls.Init();
                ls.SetClearText();
            }
        }

        /// <summary>
        /// Three cases: after the level is done, only particles update; before the timer starts, it
        /// waits for the map and CAR_PLAY; once the timer has started, it accumulates time.
        /// </summary>
        public void UpdateTimer()
        {

            if (m_bLevelDone == false)
            {
                if (m_bTimerStarted == true)
                {
                    

                    if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == false)
                    {
                        if (m_pParticle != null)
                        {
                            m_pParticle.Update();
                        }

                        DateTime t1 = DateTime.Now;

                        TimeSpan DiffTime = t1 - m_LastTime;
                        // m_LastTime moves forward on each tick, so each update adds only its own
                        // slice; at 60 updates per second, each adds about 16 ms.
                        m_LastTime = t1;

                        m_LevelCurrentTime += DiffTime;

                        // A Minute above 8 means nine minutes have passed, and the level restarts
                        // then.
                        if (m_LevelCurrentTime.Minute > 8)
                        {
                            ReStartLevel();
                        }
                    }
                    else
                    {
                        // While the pause menu is up, the reference time is moved to now, so the
                        // paused span is never added.
                        m_LastTime = DateTime.Now;

                    }
                }
                else
                {
                    if (m_PlayerBase != null && m_PlayerBase.m_Cached3dMap != null && m_PlayerBase.m_Cached3dMap.IsMapReady())
                    {
                        ShowLoadingScreen(false);
                    }

                    // m_PlayerBase must not be null here. The clock starts from zero on the first
                    // update after the player enters CAR_PLAY; this also resets the target count
                    // and calls GameModeStart.
                    if (m_PlayerBase.m_Mode == ALIEN_MODE.CAR_PLAY)
                    {
                        m_bTimerStarted = true;

                        m_LastTime = DateTime.Now;
                        m_ThisTime = DateTime.Now;
                        m_LevelCurrentTime = new DateTime();

                        m_nCached_TargetCount = 0;

                        GameModeStart();
                    }
                }


            }
            else
            {
                if (m_pParticle != null)
                {
                    m_pParticle.Update();
                }
            }
        }

        public void PauseTimer()
        {
            // Moves the reference time to now, so the next UpdateTimer tick doesn't count the time
            // spent away.
            m_LastTime = DateTime.Now;
        }

        /// <summary>
        /// Formats the time as minutes, colon, two-digit seconds, dot and three-digit milliseconds.
        /// Minutes aren't padded, so 1 min 5 s 7 ms gives "1:05.007", and 45 ms shows as "045".
        /// </summary>
        public string GetTimerText()
        {
            string strTime;

            strTime = "";
            strTime += m_LevelCurrentTime.Minute.ToString();
            strTime += ":";

            if (m_LevelCurrentTime.Second < 10)
                strTime += "0";

            strTime += m_LevelCurrentTime.Second.ToString();
            strTime += ".";

            if (m_LevelCurrentTime.Millisecond < 10)
                strTime += "0";
            if (m_LevelCurrentTime.Millisecond < 100)
                strTime += "0";

            strTime += m_LevelCurrentTime.Millisecond.ToString();
            return strTime;
        }

        virtual public void Update()
        {

        }

        virtual public void PauseUpdate()
        {

        }

        virtual public void Draw()
        {

        }

        public void DrawOthers()
        {
            if (m_pParticle != null)
            {
                m_pParticle.Draw();
            }

            
        }

        public void DrawCurrentTime()
        {
            // The time text bobs vertically by cos(timer times 5) times 5, between y 59 and 69 at
            // x 464.
            float fScale = (float)(Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5) * 5);

            Vector2 TimePos = new Vector2(464, 64 + fScale);

            Game1.m_gDisplayBase.DrawText(GetTimerText(), TimePos, Color.White, 1f);
        }

        public void ShowLevelDone()
        {
        }
    }
}

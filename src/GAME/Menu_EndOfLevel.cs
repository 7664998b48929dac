/*
 * Runs the end-of-level screen. Init records the run against the level's data: it picks the
 * trophy, keeps the faster time, unlocks a locked next level when a trophy is won, saves in the
 * background if anything changed, and lays out the pad-button choices. m_LevelTimeSpan must be
 * set, through SetCurrentLevelTime or directly, before Init, since Init and Draw both read it.
 * TestStartOptions maps A, Y and B taps to Press_A (next level), Press_Y (replay) and Press_B (car
 * picker). Press_A hands over to Press_D (mode picker) after level 10.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using CAR_3D;
using TheGame;

namespace GAME
{
    public class Menu_EndOfLevel : Menu_Camera
    {
        public TimeSpan m_LevelTimeSpan;
        /// <summary>
        /// Data for the level just played and for the one after it in the same mode. The code
        /// treats a null next level as there being none.
        /// </summary>
        private Table_Level_Discription.LEVELDATA m_LevelData;
        private Table_Level_Discription.LEVELDATA m_NextLevelData;

        /// <summary>
        /// True when the next level was still locked as this screen opened. Draw then reports it as
        /// unlocked, but only alongside a trophy.
        /// </summary>
        private bool m_bShowUnlockedNextLevel = false;
        /// <summary>
        /// Record time as stored before this run. It is captured ahead of the update in Init, so
        /// Draw compares against the old record.
        /// </summary>
        private TimeSpan m_BestTime;

        /// <summary>
        /// Stays empty unless saving is impossible. Draw prints it in red near the bottom.
        /// </summary>
        string m_sErrorMessage = "";
        public Menu_EndOfLevel()
        {

        }

        public override void Init()
        {
            if (Game1.m_gGameData.m_SaveDataManager.GetIsStorageDeviceSet())
            {
                if (Game1.m_gGameData.m_SaveDataManager.GetIsStorageDeviceConnected() == false)
                {
                    m_sErrorMessage = "Cant Save Game : Storage Device is not Connected.";
                }
            }
            else
            {
                m_sErrorMessage = "Cant Save Game : Storage Device Has not been Set.";
            }

            // Checked last, so the trial message replaces either storage message.
            if (Guide.IsTrialMode)
            {
                m_sErrorMessage = "Cant Save Game : Trial Mode.";
            }

            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
            if (Base_Items.GetSound() != null)
            {
                Base_Items.GetSound().StopSoundAllEffects();
            }
            SetLayer(Base_Items.LAYERS.LAYER_5);
            SetUpAll();
            int nLayerID = 1;
            int yValueScreen = 400;

            GetScoreBoard().SetDisplay(false);

            PlayerGamerData _pgd = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            m_LevelData = Table_Level_Discription.GetLevelDataFromIndex(_pgd.m_nCarGameMode, _pgd.m_nCarLevel);
            m_NextLevelData = Table_Level_Discription.GetLevelDataFromIndex(_pgd.m_nCarGameMode, _pgd.m_nCarLevel + 1);
            
            // Read before anything is unlocked, so it records whether this run can unlock the next
            // level.
            m_bShowUnlockedNextLevel = IsNextLevelLocked();


            if (Guide.IsTrialMode)
            {
                m_bShowUnlockedNextLevel = false;
            }

            m_BestTime = new TimeSpan(m_LevelData.m_nTimerTicks);

            bool bSave = false;
            // FRM_LASTID from GetTrophyWon means no trophy. Any trophy unlocks a locked next
            // level.
            if (m_LevelData.GetTrophyWon(m_LevelTimeSpan.Ticks) != FRAMES.FRM_LASTID)
            {
                
                if (m_bShowUnlockedNextLevel == true && m_NextLevelData != null)
                {
                    m_NextLevelData.UnLockLevel();
                    bSave = true;
                }
            }

            // Called on every run, including with FRM_LASTID when no trophy was won.
            m_LevelData.SetBestTrophy(m_LevelData.GetTrophyWon( m_LevelTimeSpan.Ticks));

            // Fewer ticks is better. A 55 s run against a stored 60 s replaces the record and
            // forces a save, while a tie keeps the old record.
            if (m_LevelData.m_nTimerTicks > m_LevelTimeSpan.Ticks)
            {
                m_LevelData.m_nTimerTicks = m_LevelTimeSpan.Ticks;
                bSave = true;
            }

            // Trial mode skips the save even when a level was unlocked or a record was set.
            if (bSave && !Guide.IsTrialMode)
            {
                Game1.m_gGameData.m_SaveDataManager.Save_RawData_BackGround();
            }


            MenuItemsNames _Back_To_Game = new MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_Replay_Level), MENUPROP.RESTART_LEVEL);


            MenuItemsNames _NextLevel = new MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_Next_Level), MENUPROP.NEXT_LEVEL);
            MenuItemsNames _NextMode = new MenuItemsNames("Next Mode", MENUPROP.MAINMENU_EXIT);


            MenuItemsNames _Controls_ = new MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_Exit_Level), MENUPROP.MAINMENU_EXIT);

            int nRowSize = 65;
            int nRow_Pos = 1;

            // Rows are 65 apart from y 400. Replay sits at 465; nRow_Pos is not advanced for
            // _NextLevelMenu, so it and _NextLevelMenu2 share 530 (only one of them is added), and
            // Exit sits at 595.
            Menu_Data_PadButton _RestartLevel = new Menu_Data_PadButton(new Vector2(336, yValueScreen + (nRowSize * nRow_Pos++)), _Back_To_Game);
            _RestartLevel.m_nButtonFrameID = FRAMES.FRM_Button_Y;

            Menu_Data_PadButton _NextLevelMenu = new Menu_Data_PadButton(new Vector2(336, yValueScreen + (nRowSize * nRow_Pos)), _NextLevel);
            _NextLevelMenu.m_nButtonFrameID = FRAMES.FRM_Button_A;

            Menu_Data_PadButton _NextLevelMenu2 = new Menu_Data_PadButton(new Vector2(336, yValueScreen + (nRowSize * nRow_Pos++)), _NextMode);
            _NextLevelMenu2.m_nButtonFrameID = FRAMES.FRM_Button_A;

            Menu_Data_PadButton _Controls = new Menu_Data_PadButton(new Vector2(336, yValueScreen + (nRowSize * nRow_Pos++)), _Controls_);
            _Controls.m_nButtonFrameID = FRAMES.FRM_Button_B;


            // Items fill slots from 1. Slot 1 is Replay, and m_CurrentSelected = 1 highlights it.
            m_MenuItemList[nLayerID++] = _RestartLevel;

            // On level 10 the A item becomes Next Mode. Otherwise Next Level appears only when the
            // next level is open or absent, matching the A check in TestStartOptions.
            if (_pgd.m_nCarLevel == 10)
            {
                m_MenuItemList[nLayerID++] = _NextLevelMenu2;
            }
            else
            {
                if (IsNextLevelLocked() == false)
                {
                    m_MenuItemList[nLayerID++] = _NextLevelMenu;
                }
            }
            m_MenuItemList[nLayerID++] = _Controls;
            m_CurrentSelected = 1;

            Base_Items.GetSound().Play_Music_Menu();

        }

        public void SetCurrentLevelTime(TimeSpan _tm)
        {
            m_LevelTimeSpan = _tm;
        }

        /// <summary>
        /// Null next data counts as unlocked, which keeps A active on the last level.
        /// </summary>
        public bool IsNextLevelLocked()
        {
            if (m_NextLevelData == null)
            {
                return false;
            }

            if (m_NextLevelData.IsLevelLocked())
            {
                return true;
            }

            return false;
        }

        public override void TestStartOptions()
        {
            // The lock is re-read each frame, so a level unlocked in Init enables A at once. Each
            // press hides this display before acting.
            if (IsNextLevelLocked() == false)
            {
                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA)
                {
                    SetShowDisplay(false);
                    Press_A();
                }
            }

            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB)
            {
                SetShowDisplay(false);
                Press_B();
            }
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapY)
            {
                SetShowDisplay(false);
                Press_Y();
            }
        }


        /// <summary>
        /// Advances the shared player data to the next level. Past 10 it wraps to 1 and opens the
        /// game-mode picker instead of loading a level.
        /// </summary>
        public void Press_A()
        {
            PlayerGamerData _pgd = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            _pgd.m_nCarLevel++;

            if (_pgd.m_nCarLevel > 10)
            {
                _pgd.m_nCarLevel = 1;
                Press_D();
                return;
            }

            // Clears level settings, zeroes the avatar map total and nulls the Maps entry for the
            // current level's key before INIT_LEVEL is set. Press_Y repeats these steps.
            Table_Level_Discription.GetBase().ClearLevelSettings();

            Table_Car_Discription.GetBase().m_nAVATAT_MapTotal = 0;
            SetLasterFrame();

            LevelGroupData _lgd = Base_Items.GetGamePlayInfo().GetCurrentLevelGroupData();
            _lgd.m_bRandomPlay = false;
            int nKey = _lgd.m_LevelArray[Base_Items.GetGamePlayInfo().InGameLevel];
            Game1.m_gGameData.m_Maps.Maps[nKey] = null;

            Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);
            SetNextFadeEffect(4, 50);
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
            GetBorderEffect().ReSet_Start();


            Menu_PickGameMode.StartGame();
        }

        /// <summary>
        /// Replays the same level with the same reset steps as Press_A, without changing
        /// m_nCarLevel, then calls Menu_ReStartLevel.
        /// </summary>
        public void Press_Y()
        {
            Table_Level_Discription.GetBase().ClearLevelSettings();

            Table_Car_Discription.GetBase().m_nAVATAT_MapTotal = 0;
            SetLasterFrame();

            LevelGroupData _lgd = Base_Items.GetGamePlayInfo().GetCurrentLevelGroupData();
            _lgd.m_bRandomPlay = false;
            int nKey = _lgd.m_LevelArray[Base_Items.GetGamePlayInfo().InGameLevel];
            Game1.m_gGameData.m_Maps.Maps[nKey] = null;

            Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);
            SetNextFadeEffect(4, 50);
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
            Menu_ReStartLevel();


            
        }

        public void Press_B()
        {
            // Clears non-static items and the display list, then swaps in a new Menu_PickCar on
            // the top layer. Press_D does the same with the mode picker.
            GetGameCode().CGI_EmptyNonStaticItems();
            GetGameCode().CGI_ClearDisplayList();
            Menu_PickCar _ss = new Menu_PickCar();
            SetItem(_ss);
            _ss.SetLayer(Base_Items.LAYERS.LAYER_MAX);
            _ss.Init();
            PlaySound_Selected();
        }

        public void Press_D()
        {
            GetGameCode().CGI_EmptyNonStaticItems();
            GetGameCode().CGI_ClearDisplayList();
            Menu_PickGameMode _ss = new Menu_PickGameMode();
            SetItem(_ss);
            _ss.SetLayer(Base_Items.LAYERS.LAYER_MAX);
            _ss.Init();
            PlaySound_Selected();
        }


        public override void Draw()
        {

            long nWonTime = m_LevelTimeSpan.Ticks;

            FRAMES _nTrophyFrame = m_LevelData.GetTrophyWon(nWonTime);
            String _sTrophyResult = m_LevelData.GetTrophyTextWon(nWonTime);

            Vector2 vecDrawPos = new Vector2(272, 64);

            Game1.m_gDisplayBase.DrawFrame(vecDrawPos, 41);


            string _sNewTimeString = Menu_Camera.GetDisplayTime(m_LevelTimeSpan);
            String _sTitle = "Time : " + _sNewTimeString;
            vecDrawPos = new Vector2(368, 96);

            DrawMenuText(vecDrawPos, _sTitle, 1.25f);

            _sNewTimeString = Menu_Camera.GetDisplayTime(m_BestTime);
            _sTitle = "Best Time : " + _sNewTimeString;
            vecDrawPos = new Vector2(352, 144);

            // m_BestTime is the record before this run. A slower run shows it in white, and an
            // equal or faster one shows it in red: best 60 s with a run of 55 s gives red.
            if (m_BestTime.Ticks < m_LevelTimeSpan.Ticks)
            {
                DrawMenuText(vecDrawPos, _sTitle, 1f, Color.White);
            }
            else
            {
                DrawMenuText(vecDrawPos, _sTitle, 1f, Color.Red);
            }


            int nTrophyDrawX = 464 ;
            int nTrophyDrawY = 208 ;

            if (_nTrophyFrame != FRAMES.FRM_LASTID)
            {
                // vecDrawPos is (352,144) here, so the trophy icon lands at (408,256) at scale 2.
                vecDrawPos.X += 56;
                vecDrawPos.Y += 112;
                Game1.m_gDisplayBase.DrawFrame(vecDrawPos, (int)_nTrophyFrame, 0, Color.White, 2);


                

                vecDrawPos = new Vector2(nTrophyDrawX, nTrophyDrawY);
                DrawMenuText(vecDrawPos, "AWARDED", 1f);

                vecDrawPos = new Vector2(nTrophyDrawX + 32, nTrophyDrawY + 32);

                DrawMenuText(vecDrawPos, _sTrophyResult, 1f);

                vecDrawPos = new Vector2(nTrophyDrawX + 24, nTrophyDrawY + 32 + 32);
                DrawMenuText(vecDrawPos, "TROPHY", 1f);

                // The unlocked note appears only together with a trophy, matching Init, where only
                // a trophy unlocks.
                if(m_bShowUnlockedNextLevel == true)
                {
                    nTrophyDrawX = 340 ;
                    nTrophyDrawY = 344 ;

                    vecDrawPos = new Vector2(nTrophyDrawX, nTrophyDrawY);
                    DrawMenuText(vecDrawPos, GetText(LANGUAGETEXT_CODESIDE.TXT_UNLOCKED_NEXTLEVEL), 0.8f);

                    vecDrawPos.X -= 24;
                    vecDrawPos.Y += 16;
                    Game1.m_gDisplayBase.DrawFrame(vecDrawPos, (int)FRAMES.FRM_Locked_Logo, 0f, Color.White, 0.25f);
                }
            }
            nTrophyDrawX = 340 ;
            nTrophyDrawY = 368 ;
            vecDrawPos = new Vector2(nTrophyDrawX, nTrophyDrawY);

            nTrophyDrawX += 208 ;
            nTrophyDrawY += 14 ;

            Vector2 vecDrawPos2 = new Vector2(nTrophyDrawX, nTrophyDrawY);

            // Shows the target for the next tier: silver points to the gold time, bronze to
            // silver, and no trophy to bronze. Gold shows no target.
            if (_nTrophyFrame == FRAMES.FRM_Trophy_Silver)
            {
                TimeSpan tsTemp = new TimeSpan(m_LevelData.m_nGoldTime);
                _sNewTimeString = Menu_Camera.GetDisplayTime(tsTemp);
                DrawMenuText(vecDrawPos, GetText(LANGUAGETEXT_CODESIDE.TXT_NEXT_TROPHY) + " :     " + _sNewTimeString, 0.8f);
                Game1.m_gDisplayBase.DrawFrame(vecDrawPos2, (int)FRAMES.FRM_Trophy_Gold, 0, Color.White, 1);
            }

            if (_nTrophyFrame == FRAMES.FRM_Trophy_Bronze)
            {
                TimeSpan tsTemp = new TimeSpan(m_LevelData.m_nSilverTime);
                _sNewTimeString = Menu_Camera.GetDisplayTime(tsTemp);
                DrawMenuText(vecDrawPos, GetText(LANGUAGETEXT_CODESIDE.TXT_NEXT_TROPHY) + " :     " + _sNewTimeString, 0.8f);
                Game1.m_gDisplayBase.DrawFrame(vecDrawPos2, (int)FRAMES.FRM_Trophy_Silver, 0, Color.White, 1);
            }

            if (_nTrophyFrame == FRAMES.FRM_LASTID)
            {
                TimeSpan tsTemp = new TimeSpan(m_LevelData.m_nBronzeTime);
                _sNewTimeString = Menu_Camera.GetDisplayTime(tsTemp);
                DrawMenuText(vecDrawPos, GetText(LANGUAGETEXT_CODESIDE.TXT_NEXT_TROPHY) + " :     " + _sNewTimeString, 0.8f);
                Game1.m_gDisplayBase.DrawFrame(vecDrawPos2, (int)FRAMES.FRM_Trophy_Bronze, 0, Color.White, 1);
            }


            
            
            Vector2 vecTrophyDraw;
            vecTrophyDraw = new Vector2(512, 650);

            Game1.m_gDisplayBase.DrawText_Middle(m_sErrorMessage, vecTrophyDraw, Color.Red, 0.6f);

            // Base drawing of the menu items comes after the results.
            base.Draw();
        }

        public override void Draw3D()
        {
            // Only the camera is updated here; this screen draws no 3D models of its own.
            UpdateCamera();
        }

    }
}

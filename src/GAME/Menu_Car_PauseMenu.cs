/*
 * Pause menu shown over a car level, built on Menu_Camera. The constructor builds four stacked
 * entries, hides the scoreboard and looks up the level record for player 0's mode and level. Draw
 * uses that record to show the gold, silver and bronze target times and a stored time. When start
 * is pressed, TestStartOptions acts on the selected entry: open options as a child item, clear
 * items and go to the main menu, reset and re-initialise the level, or by default resume play and
 * show the scoreboard again. Draw3D only updates the camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


using CAR_3D;
using ENGINE;

namespace GAME
{
    public class Menu_Car_PauseMenu : Menu_Camera
    {
        /// <summary>
        /// Fetched once in the constructor. Draw reads its trophy times and timer ticks.
        /// </summary>
        CAR_3D.Table_Level_Discription.LEVELDATA m_LevelData;
        public Menu_Car_PauseMenu()
        {
            SetUpAll();
            SetUp_CustomCar();
            PlayerGamerData _Data = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            m_LevelData = Table_Level_Discription.GetLevelDataFromIndex(_Data.m_nCarGameMode, _Data.m_nCarLevel);
        }
        private void SetUp_CustomCar()
        {
            // Entries fill m_MenuItemList from index 1, leaving slot 0 unused. Selection starts on
            // slot 1, Continue Game.
            int nPos = 1;
            int nHalfPos = (int)SCREENRES.WIDTH / 2;
            int nTop = 20;
            m_CurrentSelected = 1;
            // Each entry sits 60 pixels below the last, starting at row 3. With nTop 20 the four
            // entries land at Y 200, 260, 320 and 380, centred horizontally.
            int offy = 3;
            // The scoreboard is hidden while paused. The default branch of TestStartOptions shows
            // it again.
            if ( TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System!=null)
            {
                TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(false);
            }

            MenuItemsNames MenuTitle = new MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_Options), MENUPROP.OPTIONSHELP);
            m_MenuItemList[nPos++] = new Menu_Data_Item("Continue Game", new Vector2(nHalfPos, nTop + 60 * offy++), MENUPROP.NONE);
            m_MenuItemList[nPos++] = new Menu_Data_Item(GetText(LANGUAGETEXT_CODESIDE.TXT_Options), new Vector2(nHalfPos, nTop + 60 * offy++), MENUPROP.OPTIONSHELP);
            m_MenuItemList[nPos++] = new Menu_Data_Item("Restart Level", new Vector2(nHalfPos, nTop + 60 * offy++), MENUPROP.RESTART_LEVEL);
            m_MenuItemList[nPos++] = new Menu_Data_Item("Exit Game", new Vector2(nHalfPos, nTop + 60 * offy++), MENUPROP.MAINMENU_EXIT);
            m_MenuItemList[m_CurrentSelected].SetSelected(true);
            
        }
        public override void Init()
        {
            // Top layer, so the menu draws above the level's items.
            SetLayer(Base_Items.LAYERS.LAYER_MAX);
        }
        public override void TestStartOptions()
        {
            if (GameCode.m_Controls.HaveWePressedStart_Buttons())
            {
                // The menu hides itself on every start press, before the selected entry is
                // handled.
                SetShowDisplay(false);
                switch (m_MenuItemList[m_CurrentSelected].GetProp())
                {
                    case MENUPROP.OPTIONSHELP:
                        {
                            // Options opens as a child item that records this menu's id as its
                            // parent, on the layer just below this one.
                            Menu_OptionHelp _OHelp = new Menu_OptionHelp();
                            _OHelp.m_ParentId = this.GetBaseItemId();
                            SetItem(_OHelp);
                            _OHelp.SetLayer(Base_Items.LAYERS.LAYER_UNDERMAX);
                            PlaySound_Selected();
                        }
                        break;
                    case MENUPROP.MAINMENU_EXIT:
                        {
                            // Exit empties the non-static items and the display list. It stops all
                            // sound effects when a sound system exists, then creates the main menu
                            // on the top layer. The return skips the switch's break.
                            GetGameCode().CGI_EmptyNonStaticItems();
                            GetGameCode().CGI_ClearDisplayList();

                            if (Base_Items.GetSound() != null)
                            {
                                Base_Items.GetSound().StopSoundAllEffects();
                            }
                            Menu_MainOptions _MainMenu = new Menu_MainOptions();
                            SetItem(_MainMenu);
                            _MainMenu.SetLayer(Base_Items.LAYERS.LAYER_MAX);
                            _MainMenu.Init();
                            PlaySound_Selected();
                            return;
                        }
                    case MENUPROP.RESTART_LEVEL:
                        {

                            // Restart clears the level settings and map total, turns off random
                            // play and nulls the cached map entry for the current level. It then
                            // sets the state manager to INIT_LEVEL with a level-start fade.
                            Table_Level_Discription.GetBase().ClearLevelSettings();
                            Table_Car_Discription.GetBase().m_nAVATAT_MapTotal = 0;
                            SetLasterFrame();
                            LevelGroupData _Group = Base_Items.GetGamePlayInfo().GetCurrentLevelGroupData();
                            _Group.m_bRandomPlay = false;
                            // The level number comes from the group's level array at the player's
                            // current in-game position.
                            int nCurLevel = _Group.m_LevelArray[Base_Items.GetGamePlayInfo().InGameLevel];
                            TheGame.Game1.m_gGameData.m_Maps.Maps[nCurLevel] = null;

                            TheGame.Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);
                            SetNextFadeEffect(TheGame.FADETIMER.LEVELSTART, 50);
                            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;

                            
                            Menu_ReStartLevel();

                            return;
                           
                        }

                    // Covers Continue Game (MENUPROP.NONE) and any other prop. It saves raw data,
                    // unpauses the level and every displayed item, clears the pause-only flag and
                    // fades back in.
                    default:
                        if (TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
                        {
                            TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(true);
                        }

                        {
                            TheGame.Game1.m_gGameData.m_SaveDataManager.Save_RawData();
                            GetGameCode().SetStateLevelUnPause();
                            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
                            GetGameCode().UnPauseAllDisplayedItems();
                            SetShowDisplay(false);
                            SetNextFadeEffect(TheGame.FADETIMER.LEVELSTART, 50);
                        }
                        break;
                }
            }
        }
        public override void Draw()
        {
            Vector2 Pos1 = new Vector2(512, 96);
            TheGame.Game1.m_gDisplayBase.DrawFrame(Pos1, 37, 0, 1);
            DrawStats();
            int offset = 52;
            Vector2 TrophyFrame = new Vector2(512, 550); 
            TheGame.Game1.m_gDisplayBase.DrawFrame(TrophyFrame, 41, 0, 0.65f);
            // The trophy rows start at (464, 512) and step 52 pixels down, so gold, silver and
            // bronze sit at Y 512, 564 and 616.
            TrophyFrame = new Vector2(464, 512);
            DrawIconInfo(TrophyFrame, m_LevelData.m_nGoldTime, TheGame.FRAMES.FRM_Trophy_Gold);
            TrophyFrame.Y += offset;
            DrawIconInfo(TrophyFrame, m_LevelData.m_nSilverTime, TheGame.FRAMES.FRM_Trophy_Silver);
            TrophyFrame.Y += offset;
            DrawIconInfo(TrophyFrame, m_LevelData.m_nBronzeTime, TheGame.FRAMES.FRM_Trophy_Bronze);
            TrophyFrame.Y += offset;

            TrophyFrame = new Vector2(488, 448); 
            // m_nTimerTicks is read as TimeSpan ticks. The label ends at (424, 448) and the time
            // below it at (456, 472).
            TimeSpan time = new TimeSpan(m_LevelData.m_nTimerTicks);
            
            String ResultTime = Menu_Camera.GetDisplayTime(time);
            TrophyFrame.X -= 64;
            DrawMenuText(TrophyFrame, "Bext Time : ", 0.9f, Color.White);
            TrophyFrame.Y += 24;
            TrophyFrame.X += 32;
            DrawMenuText(TrophyFrame, ResultTime, 0.9f, Color.White);
            base.Draw();
            
        }
        /// <summary>
        /// Writes the formatted time at _Pos and draws the trophy frame 32 pixels left and 16 below
        /// it. _Time is in TimeSpan ticks.
        /// </summary>
        public void DrawIconInfo(Vector2 _Pos, long _Time, TheGame.FRAMES _FrameID)
        {
            TimeSpan ts = new TimeSpan(_Time);
            String sTimer = Menu_Camera.GetDisplayTime(ts);
            DrawMenuText(_Pos,sTimer, 1.0f);

            _Pos.X -= 32;
            _Pos.Y += 16;
            TheGame.Game1.m_gDisplayBase.DrawFrame(_Pos, (int)_FrameID, 0, Color.White, 1);
        }
        /// <summary>
        /// Nothing 3D is drawn here. Only the camera is updated.
        /// </summary>
        public override void Draw3D()
        {
            UpdateCamera();
        }       
    }
}

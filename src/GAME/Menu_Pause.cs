/*
 * Pause menu. It builds a column of items: continue, an optional restart, music and SFX sliders,
 * rumble, and exit. When start is pressed it acts on the selected item. Exit opens a confirmation
 * child menu. Restart clears the current level's map slot and sends the game state to level init.
 * Rumble keeps the menu shown. Continue Game unpauses, either back to the level, after re-showing
 * the scoreboard and saving, or back to the map menu. Menu_SetStartLevel starts a single-level
 * game directly.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace GAME
{
    public class Menu_Pause : ENGINE.Menu_Base
    {
        bool m_bMenuMap=false;

        public Menu_Pause()
        {
            SetNextFadeEffect( 13 , 50);
            // This builds the level layout. SetUpPause_Menu later calls SetUpAll and SetUpPause
            // again to rebuild the list once the map flag is set.
            SetUpAll();
            SetUpPause();
        }

        void SetUpPause()
        {
            // False selects the unpause path in TestStartOptions; SetUpPause_Menu sets it true
            // before building, which also leaves out Restart Level.
            ENGINE.MenuItemsNames mm = new ENGINE.MenuItemsNames("Music", ENGINE.MENUPROP.MUSIC_VOLUME);

            mm.m_bSlider = true;

            ENGINE.MenuItemsNames sfx = new ENGINE.MenuItemsNames("SFX", ENGINE.MENUPROP.SFX_VOLUME);

            sfx.m_bSlider = true;

            ENGINE.MenuItemsNames rum = new ENGINE.MenuItemsNames("Rumble", ENGINE.MENUPROP.RUMBLE);

            m_CurrentSelected = 1;
            int idx = 1;

            int x = 512;
            int y = 120;

            // The earlier y value is overridden; items start at 310 and are spaced 70 apart, so
            // Exit sits at 310 + 5*70 = 660 (590 without Restart Level).
            y = 310;

            m_CurrentSelected = 1;
            int line = 0;

            // The scoreboard is hidden while the menu is open and shown again only on the
            // level-unpause path. The null check skips it when no scoreboard system exists.
            if (TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
            {
                TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(false);
            }

	        m_MenuItemList[idx++]       = new ENGINE.Menu_Data_Item( "Continue Game" , new Vector2( x, y + 70 * line++ ), ENGINE.MENUPROP.NONE );
            // Leaving out Restart Level moves every later item up one slot as well as 70 pixels.
            if (!m_bMenuMap)
                m_MenuItemList[idx++]   = new ENGINE.Menu_Data_Item("Restart Level", new Vector2(x, y + 70 * line++), ENGINE.MENUPROP.RESTART_LEVEL);
            m_MenuItemList[idx++]       = new ENGINE.Menu_Data_Item_Volume(new Vector2(x, y + 70 * line++), mm);
	        m_MenuItemList[idx++]       = new ENGINE.Menu_Data_Item_Volume(new Vector2(x, y + 70 * line++), sfx);
            m_MenuItemList[idx++]       = new ENGINE.Menu_Data_Item_Rumble(new Vector2(x, y + 70 * line++), rum);
            m_MenuItemList[idx++]       = new ENGINE.Menu_Data_Item( "Exit Game" , new Vector2( x , y + 70*line++ ) , ENGINE.MENUPROP.MAINMENU_EXIT );
            
	        // Selection starts on slot 1, Continue Game, in both layouts.
	        m_MenuItemList[m_CurrentSelected].SetSelected( true );
        }

        /// <summary>
        /// Pause raised from a map menu: Continue returns to the menu loop and there is no level
        /// to restart.
        /// </summary>
        public void SetUpPause_Menu()
        {
            m_bMenuMap = true;
            SetUpAll();
            SetUpPause();
        }

        /// <summary>
        /// Pause raised when the player is stuck: Restart Level is highlighted first.
        /// </summary>
        public void SetUpPause_Restart()
        {
            // Slot 2 is Restart Level only in the level layout. After SetUpPause_Menu, slot 2
            // holds the Music slider instead.
            m_MenuItemList[m_CurrentSelected].SetSelected(false);
            m_CurrentSelected = 2;
            m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }

        public override void Init()
        {
            // The menu goes on LAYER_MAX, the same layer given to the confirmation child it opens.
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_MAX);
        }

        public override void TestStartOptions()
        {
            if (ENGINE.GameCode.m_Controls.HaveWePressedStart_Buttons())
            {
                // Hiding the menu before the switch applies to every choice; the rumble case turns
                // it back on.
                SetShowDisplay(false);

                switch (m_MenuItemList[m_CurrentSelected].GetProp())
                {
                    case ENGINE.MENUPROP.MAINMENU_EXIT:
                        Menu_Confirmations mb = new Menu_Confirmations();
                        mb.m_ParentId = GetBaseItemId();

                        // Exit does not happen here. This case only records the pending command
                        // and opens Menu_Confirmations on the top layer, with this menu as its
                        // parent.
                        m_WaitingComfirmationMessage = -1;
                        m_WaitingCommand = m_MenuItemList[m_CurrentSelected].GetProp();

                        SetItem(mb);
                        mb.SetLayer(ENGINE.Base_Items.LAYERS.LAYER_MAX);
                    PlaySound_Selected();

                        break;
                    case ENGINE.MENUPROP.RESTART_LEVEL:

                        SetLasterFrame();

                        ENGINE.LevelGroupData ld = ENGINE.Base_Items.GetGamePlayInfo().GetCurrentLevelGroupData();
                        ld.m_bRandomPlay = false;
                        // InGameLevel must be a valid index into the group's array, which holds 20
                        // or 25 slots. For example, InGameLevel 2 with m_LevelArray[2] = 3 clears
                        // Maps[3]. After that, Map_Manager's AddBrick calls for map 3 throw until
                        // AddWH creates it again.
                        int m = ld.m_LevelArray[ENGINE.Base_Items.GetGamePlayInfo().InGameLevel];

                        TheGame.Game1.m_gGameData.m_Maps.Maps[m] = null;

                        TheGame.Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(ENGINE.StateManager.GAMESTATE.INIT_LEVEL);
                        SetNextFadeEffect(4, 50);

                        TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
                        break;
                    case ENGINE.MENUPROP.RUMBLE:
                        SetShowDisplay(true);
                        break;
                    default:
                        // Continue Game, whose prop is NONE, lands here. Only the level path saves
                        // and restores the scoreboard; the map-menu path goes straight back to the
                        // menu state.
                        if (!m_bMenuMap)
                        {

                            if (TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
                            {
                                TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(true);
                            }

                            TheGame.Game1.m_gGameData.m_SaveDataManager.Save_RawData();
                            GetGameCode().SetStateLevelUnPause();
                            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
                        }
                        else
                        {
                            GetGameCode().SetStateMenuContinue();
                        }

                        GetGameCode().UnPauseAllDisplayedItems();
                        SetShowDisplay(false);
                        SetNextFadeEffect(4, 50);

                        break;
                }
            }
        }

        /// <summary>
        /// Starts a fresh single-level game. It resets the set and game counters, sets LevelTime to
        /// a value whose time of day is 0:05:00, switches off random play, and then requests
        /// INIT_GAME.
        /// </summary>
        public void Menu_SetStartLevel(TheGame.MAPS _nLevel)
        {
            ClearnUp();
            ENGINE.Base_Items.GetGamePlayInfo().LevelSet = 0;
            ENGINE.Base_Items.GetGamePlayInfo().LevelGame = 1;

            ENGINE.Base_Items.GetGamePlayInfo().LevelTime = new System.DateTime(2008, 1, 1, 0, 5, 0);
            ENGINE.Base_Items.GetGamePlayInfo().PlayingLevelGroup = 0;
            ENGINE.Base_Items.GetGamePlayInfo().SetRandomPlayOnLevels(false);

            ENGINE.Base_Items.GetGamePlayInfo().SetGameMode( ENGINE.GamePlayInfo.GAMEMODES.GM_SINGLE_LEVEL );

            ENGINE.Base_Items.GetGamePlayInfo().m_LevelId = (int)_nLevel;

            // The same map value is used for both m_LevelId and InGameLevel, so RESTART_LEVEL
            // later uses it as an index into the level group's array.
            ENGINE.Base_Items.GetGamePlayInfo().InGameLevel = (int)_nLevel;

            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
            TheGame.Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(ENGINE.StateManager.GAMESTATE.INIT_GAME);
            SetLasterFrame();
            GetGameCode().UnPauseAllDisplayedItems();
            SetNextFadeEffect(4, 50);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Draw()
        {
            base.Draw();
        }
    }
}

/*
 * End-of-level menu offering three choices: next level, restart level, or exit. The constructor
 * fills menu slots 1 to 3 and highlights the first. On a start press, TestStartOptions acts on the
 * highlighted item's property and changes game state through the game code. Exiting does not act
 * at once: it opens a confirmation menu parented to this one and records the pending command.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GAME
{
    public class Menu_DogoEndOfLevel : ENGINE.Menu_Base
    {

        public Menu_DogoEndOfLevel()
        {
            SetUpAll();

            m_CurrentSelected = 1;
            int data_count = 1;

            int X = 240;
            int Y = 260;
            m_CurrentSelected = 1;
            int yy = 0;
            // The items stack downward from Y 260. The first two use a 40-pixel step, giving 260
            // and 300. The third uses a 50 step with yy already 2, giving 360.
            m_MenuItemList[data_count++] = new ENGINE.Menu_Data_Item("Next Level", new Vector2(X, Y + (40 * yy++)), ENGINE.MENUPROP.NEXT);
            m_MenuItemList[data_count++] = new ENGINE.Menu_Data_Item("Restart Level", new Vector2(X, Y + (40 * yy++)), ENGINE.MENUPROP.RESTART_LEVEL);
             m_MenuItemList[data_count++] = new ENGINE.Menu_Data_Item("Exit Game", new Vector2(X, Y + (50 * yy++)), ENGINE.MENUPROP.MAINMENU_EXIT);

            m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }

        public override void Init()
        {
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_MAX);

        }

        public override void TestStartOptions()
        {
            if (ENGINE.GameCode.m_Controls.HaveWePressedStart_Menu() == true)
            {
                // The menu is hidden before dispatching, and the NEXT case shows it again.
                SetShowDisplay(false);

                switch (m_MenuItemList[m_CurrentSelected].GetProp())
                {
                    case ENGINE.MENUPROP.NEXT:
                        {
                            SetShowDisplay(true);
                            PlaySound_Selected();
                            GetGameCode().ClearItemList();
                            GetGameCode().m_GameStateManager.SetState(ENGINE.StateManager.GAMESTATE.INIT_LEVEL);
                            GetGameCode().GetGamePlayInfo().InGameLevel += 1;
                        }
                        break;

                    case ENGINE.MENUPROP.MAINMENU_EXIT:
                        {
                            Menu_Confirmations confirmation = new Menu_Confirmations();
                            confirmation.m_ParentId = GetBaseItemId();
                            // Resets the confirmation result to -1 and stores MAINMENU_EXIT as the
                            // pending command before the confirmation item is added.
                            m_WaitingComfirmationMessage = -1;
                            m_WaitingCommand = m_MenuItemList[m_CurrentSelected].GetProp();
                            SetItem(confirmation);
                            PlaySound_Selected();
                        }
                        break;
                    case ENGINE.MENUPROP.RESTART_LEVEL:
                        {
                            SetLasterFrame();
                            ENGINE.LevelGroupData LevelData = GetGamePlayInfo().GetCurrentLevelGroupData();
                            LevelData.m_bRandomPlay = false;
                            // Looks up the map index for the current level and clears its stored
                            // map entry before re-entering INIT_LEVEL. Unlike NEXT, this case
                            // leaves InGameLevel unchanged.
                            int MapLevel = LevelData.m_LevelArray[GetGamePlayInfo().InGameLevel];
                            TheGame.Game1.m_gGameData.m_Maps.Maps[MapLevel] = null;
                            TheGame.Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(ENGINE.StateManager.GAMESTATE.INIT_LEVEL);
                        }
                        break;

                    default:
                        {
                            // Any other property hides the menu, unpauses the displayed items and
                            // the level, and clears the pause-menu-only flag.
                            SetShowDisplay(false);
                            GetGameCode().UnPauseAllDisplayedItems();
                            GetGameCode().SetStateLevelUnPause();

                            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
                        }
                        break;

                }
            }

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

/*
 * End-of-game menu with a single entry, "Back To Main Menu", which opens the level selection menu.
 * Draw paints the page screen and the map debug layer, then the winner display, which is currently
 * empty, and finally the base menu items on top.
 */
using Microsoft.Xna.Framework;
using ENGINE;
using TheGame;

namespace GAME
{
    public class Menu_EndOfGame : Menu_Base
    {
        /// <summary>
        /// Filled with the indices 0 to 7 by the constructor.
        /// </summary>
        int[] PlayerList = new int[8];

        public Menu_EndOfGame()
        {
            SetUpAll();

            m_bWithLeftRight = false;

            // The only entry is placed at index 1, so the selection starts there.
            m_CurrentSelected = 1;

            m_MenuItemList[1] = new Menu_Data_Item("Back To Main Menu", new Vector2(500, 700), MENUPROP.LEVEL_SELECT);
            m_MenuItemList[m_CurrentSelected].SetSelected(true);

            m_MenuItemList[m_CurrentSelected].SetSelected(true);

            for (int i = 0; i < 8; i++)
            {
                PlayerList[i] = i;
            }
        }

        public override bool SpecialOptions(MENUPROP _option)
        {
            switch (_option)
            {
                case MENUPROP.LEVEL_SELECT:
                    {
                        Menu_LevelSelection LevelSelect = new Menu_LevelSelection();
                        // Records this menu's id as the parent of the new level-selection menu.
                        LevelSelect.m_ParentId = GetBaseItemId();
                        SetItem(LevelSelect);
                        PlaySound_Selected();
                    }
                    break;
                default:
                    {
                        // Returns false for options this menu does not handle, so the caller can
                        // deal with them.
                        return false;
                    }
            }
            return true;
        }

        public override void Draw()
        {
            Game1.m_gDisplayBase.DrawPageScreen(10);
            Game1.m_gDisplayBase.DrawMapDebug(32);

            DrawWinnerOfGame();
 
            // Called last so the menu items are drawn over the background layers.
            base.Draw();
       }

        public void DrawWinnerOfGame()
        {
        }

    }
}

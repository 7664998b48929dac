/*
 * Shows a restart-level confirmation: a question line that cannot be selected, followed by Yes and
 * No. On Start, Yes drops the current level's map slot and switches the game state to INIT_LEVEL.
 * No restores the scoreboard, saves raw data, and unpauses the level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ENGINE;

namespace MINERMAN
{
    public class Menu_ReStartLevelCheck : Menu_Base
    {
         public Menu_ReStartLevelCheck()
            : base()
        {
            this.SetNextFadeEffect(13, 50);

            SetUpAll();

            // Replaces the item array set up by SetUpAll with a fresh one sized MAX_MENU_ITEMS.
            m_MenuItemList = new Menu_Data_Item[(int)CONST.MAX_MENU_ITEMS];
            m_CurrentSelected = 1;

            //set up options
            int n = 1;

            int X = 400;
            int by = 200;

            // Overrides the earlier 1 so the cursor starts on slot 2, the Yes button, rather than
            // on the question.
            m_CurrentSelected = 2;

            // The scoreboard is hidden while the dialog shows, and only the No path turns it back
            // on.
            if (TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
            {
                TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(false);
            }

            Vector2 vPos = new Vector2(X, by);

            // The question carries the YES prop but is made unselectable below.
            m_MenuItemList[n] = new Menu_Data_Item("Are you sure you\n wish to restart\n    the level?", vPos, MENUPROP.YES);

            // Three 60-pixel steps clear the question's three text lines, so Yes lands at y 380
            // and No at y 440.
            vPos.Y += 60;
            vPos.Y += 60;
            vPos.Y += 60;

            m_MenuItemList[n].SetAnim(TheGame.GRAPHICSSTAGE.GFS_Menu_ButtonSelected_LargeB);
            m_MenuItemList[n++].m_bSelectedable = false;

            m_MenuItemList[n++] = new Menu_Data_Item("Yes", vPos, MENUPROP.YES);
            vPos.Y += 60;

            m_MenuItemList[n++] = new Menu_Data_Item("No", vPos, MENUPROP.NO);

            m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }

         /// <summary>
         /// The fade is requested only when a bloom effect exists.
         /// </summary>
         public void SetNextFadeEffect(int _a, int _B)
         {
             if(TheGame.Game1.m_BloomEffect != null)
             {
                 TheGame.Game1.m_BloomEffect.SetNextFade(_a, _B);
             }
         }
         public override void TestStartOptions()
         {
             if (GameCode.m_Controls.HaveWePressedStart_Buttons() == true)
             {
                 this.SetShowDisplay(false);

                 MENUPROP eMenu = m_MenuItemList[m_CurrentSelected].GetProp();

                 switch (eMenu)
                 {
                     case MENUPROP.YES:
                         {
                             SetLasterFrame();
                             LevelGroupData lgd = GetGamePlayInfo().GetCurrentLevelGroupData();
                             // Clears random play on the current level group before the restart.
                             lgd.m_bRandomPlay = false;

                             int n = GetGamePlayInfo().InGameLevel;

                             // The current level's map slot is cleared before the state switches
                             // to INIT_LEVEL, so that map object cannot be reused.
                             TheGame.Game1.m_gGameData.m_Maps.Maps[n] = null;
                             TheGame.Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);

                             SetNextFadeEffect(4, 50);
                             break;
                         }

                     case MENUPROP.NO:
                         {
                             if (TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
                             {
                                 TheGame.Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(true);
                             }

                             // Saves raw data before unpausing, on the No path only.
                             TheGame.Game1.m_gGameData.m_SaveDataManager.Save_RawData();

                             SetShowDisplay(false);
                             this.GetGameCode().UnPauseAllDisplayedItems();

                             this.GetGameCode().SetStateLevelUnPause();
                             TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;

                             SetNextFadeEffect(4, 50);
                             break;
                         }
                 }
             }
         }
    }

}

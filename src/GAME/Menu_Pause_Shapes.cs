/*
 * Builds the in-game pause menu with Continue, Restart, Music and SFX volume sliders, and Exit,
 * and acts on the start button. The constructor starts a bloom fade, lets the base set up the
 * menu, then fills slots 1 to 5 and hides the score board. TestStartOptions runs the chosen
 * command when start is pressed. Exit opens a confirmation child menu and leaves the game paused,
 * and Restart reinitialises the level. Any other choice resumes play, shows the score board again
 * and clears the pause-only flag.
 */
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using TheGame;

namespace GAME
{
    public  class Menu_Pause_Shapes:Menu_Base
    {

         
        public Menu_Pause_Shapes()
        {
            Game1.m_BloomEffect.SetNextFade(13, 50);
           

            
            SetUpAll();

            SetUpPauseShapes();
        }

        private void SetUpPauseShapes()
        {
            MenuItemsNames pMusic = new MenuItemsNames("Music", MENUPROP.MUSIC_VOLUME);
            pMusic.m_bSlider = true;

            MenuItemsNames pSFX = new MenuItemsNames("SFX", MENUPROP.SFX_VOLUME);
            pSFX.m_bSlider = true;

            m_CurrentSelected = 1;

            int nItem = 1;

            int fPosX;
            int fPosy;
             
            fPosX = 512;
            fPosy = 120;

            // Items are laid out down from y 310 in 70-pixel steps at x 512, so the five rows sit
            // at 310, 380, 450, 520 and 590.
            fPosy = 310;

            m_CurrentSelected = 1;

            int YOffset = 0;

            // The score board is hidden while this menu is up; the resume path in TestStartOptions
            // shows it again.
            if (Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
            {
                Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(false);
            }

            m_MenuItemList[nItem++] = new Menu_Data_Item("Continue Game", new Vector2(fPosX, fPosy + (70 * YOffset++)), MENUPROP.NONE);
            m_MenuItemList[nItem++] = new Menu_Data_Item("Restart Level", new Vector2(fPosX, fPosy + (70 * YOffset++)), MENUPROP.RESTART_LEVEL);

            m_MenuItemList[nItem++] = new Menu_Data_Item_Volume(new Vector2(fPosX, fPosy + (70 * YOffset++)), pMusic);
            m_MenuItemList[nItem++] = new Menu_Data_Item_Volume(new Vector2(fPosX, fPosy + (70 * YOffset++)), pSFX);
            m_MenuItemList[nItem++] = new Menu_Data_Item("Exit Game", new Vector2(fPosX, fPosy + (70 * YOffset++)), MENUPROP.MAINMENU_EXIT);
            // Slot 1, Continue Game, is the starting selection.
            m_MenuItemList[m_CurrentSelected].SetSelected(true);
            
        }

        public override void Init()
        {
            SetLayer(Base_Items.LAYERS.LAYER_MAX);
            
        }

      
        public override void TestStartOptions()
        {
            if (GameCode.m_Controls.HaveWePressedStart_Buttons() == true)
            {
                SetShowDisplay(false);

                // Only exit and restart return early. Continue (NONE) and the two volume rows,
                // which have no case here, all fall through to the resume code below.
                switch (m_MenuItemList[m_CurrentSelected].GetProp())
                {
                    case MENUPROP.NONE:break;
                    case MENUPROP.MAINMENU_EXIT:
                    {

                        Menu_Confirmations pConfirmationMenu = new Menu_Confirmations();
                        pConfirmationMenu.m_ParentId = GetBaseItemId();
                        // Resets the stored reply to -1 and records the command awaiting
                        // confirmation before the confirmation menu is attached as this menu's
                        // child.
                        m_WaitingComfirmationMessage = -1;
                        m_WaitingCommand = m_MenuItemList[m_CurrentSelected].GetProp();
                        SetItem(pConfirmationMenu);
                        
                        pConfirmationMenu.SetLayer(Base_Items.LAYERS.LAYER_MAX);
                        PlaySound_Selected();
                        Base_Items.GetSound().Play_Music_Menu();
                        return;
                    }
                    case  MENUPROP.RESTART_LEVEL:
                    {
                        SetLasterFrame();
                        LevelGroupData pGroup = Base_Items.GetGamePlayInfo().GetCurrentLevelGroupData();
                        pGroup.m_bRandomPlay = false;
                        // InGameLevel indexes the current group's level array to get the map
                        // number, and that map's entry is cleared before the state moves to
                        // INIT_LEVEL.
                        int nCurrentLevel = pGroup.m_LevelArray[Base_Items.GetGamePlayInfo().InGameLevel];
                        Game1.m_gGameData.m_Maps.Maps[nCurrentLevel] = null;
                        Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);

                        Game1.m_BloomEffect.SetNextFade(4, 50);
                        return;
                    }

                }

                
                if (Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System != null)
                {
                    Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System.SetDisplay(true);
                }

                SetShowDisplay(false);


                // Resuming unpauses the displayed items, switches the level state back from paused
                // and clears the pause-only flag.
                GetGameCode().UnPauseAllDisplayedItems();
                GetGameCode().SetStateLevelUnPause();
                
                Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly  = false;
                Game1.m_BloomEffect.SetNextFade(4, 50);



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

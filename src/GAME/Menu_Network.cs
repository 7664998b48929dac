/*
 * Network menu screens. Menu_Network's Draw asks for a sign-in while none is reported, and
 * otherwise lists the network players. Menu_CreateSession builds a two-item menu and creates a
 * session as soon as it is constructed. Its option handler closes the session and hands control
 * back to the parent menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

using ENGINE;
using HELPER;     
using TheGame;

namespace GAME
{
    public class Menu_Network : Menu_Base
    {
        private int[] m_FrameArray = new int[] { -1, 2, 11, -1 };

        public override void Draw ()
        {
            Game1.m_gDisplayBase.DrawPageScreen(10);

            // While GetSignedInGamerIndex returns 0, the sign-in guide is opened unless it is
            // already visible, so it is not opened again every frame.
            if (GetNetworkData().GetSignedInGamerIndex() == 0 )
            {
                 
                 if (Guide.IsVisible == false)
                 {
                     Guide.ShowSignIn(4, false);  //You can also specify the maximum number of local signed in gamers.
                 }
            }
            else
            {

                DrawAllNetworkPlayers();
            }


            // The returned index is drawn in yellow at 600,100 every frame, signed in or not.
            string sText = GetNetworkData().GetSignedInGamerIndex().ToString();
            Game1.m_gDisplayBase.DrawTextMenu(sText,new Vector2(600, 100), Color.Yellow);
            
            base.Draw ();
            
        }
    }

    public class Menu_CreateSession : Menu_Network
    {
        
        public Menu_CreateSession()
        {
            SetUpAll();

            m_CurrentSelected = 1;
            int i = 1;

            // The slot index is taken before the position is worked out, so i is already 2 here:
            // Start Game goes in slot 1 at Y 280, and Back goes in slot 2 at Y 320.
            m_MenuItemList[i++] = new Menu_Data_Item("Start Game", new Vector2(416, 200 + (i * 40)), MENUPROP.START_GAME);
            m_MenuItemList[i++] = new Menu_Data_Item("Back (Exit session)", new Vector2(416, 200 + (i * 40)), MENUPROP.END_SESSION);
            

            m_MenuItemList[m_CurrentSelected].SetSelected(true);

            // The session is created as soon as this menu is built, after its items are in place.
            GetNetworkData().CreateSession();
        }

        public override void Update()
        {
            base.Update();            

        }
        public override bool SpecialOptions ( MENUPROP _option)
        {
            switch( _option )
            {
            // Leaving closes the session, shows the parent menu again, calls SetLasterFrame and
            // plays the select sound. Returning true tells the caller the option was handled.
            case MENUPROP.END_SESSION:
                                GetNetworkData().ExitSession();
						        Menu_Base pBase = (Menu_Base)Base_Items.GetItem(m_ParentId);
						        pBase.SetShowDisplay( true );

                                SetLasterFrame();

					            PlaySound_Selected();
                    break;

            default:
                    // Any other option returns false, so the caller deals with it.
                    return false;

            }
            return true;
        }
    }
    
}

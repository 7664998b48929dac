/*
 * A debug menu with a single Back item in slot 1, which is also the item selected at start.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace GAME
{
    public class Menu_Debug : ENGINE.Menu_Base
    {
        public Menu_Debug()
        {
            SetUpAll();

            m_CurrentSelected = 1;
	    // Slots are filled from 1, matching m_CurrentSelected, so Back is the item marked
	    // selected.
	    int idx = 1;

        m_MenuItemList[idx++]       = new ENGINE.Menu_Data_Item("Back", new Vector2(300 , 600), ENGINE.MENUPROP.BACK);
	    
        m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }

        public override void Draw()
        {
            base.Draw();
        }
    }
}

using Microsoft.Xna.Framework;
using ENGINE;
using TheGame;

namespace GAME
{
    /// <summary>
    /// Yes/No dialog opened by a menu as its child. Menu_Base.TestStartOptions handles the YES and
    /// NO items: they hide this dialog, show the parent again and write 1 or 0 into the parent's
    /// m_WaitingComfirmationMessage. Back (B) shows the parent with the answer still -1, which the
    /// parent's Update treats as no.
    /// </summary>
    public class Menu_Confirmations : Menu_Base
    {
        public Menu_Confirmations()
            : base()
        {
            SetUpAll();

            int n = 1;
            Vector2 vPos = new Vector2(512, 200);

            // The question is item 1 and cannot be selected; its NONE property makes a mouse click
            // on it just show the dialog again. Selection starts on Yes at item 2.
            m_MenuItemList[n] = new Menu_Data_Item(GetDisplayText(LANGUAGETEXT.TXT_Areyousureyouwishtoexit), vPos, MENUPROP.NONE);
            m_MenuItemList[n].SetAnim(GRAPHICSSTAGE.GFS_Menu_ButtonLarge);
            m_MenuItemList[n++].m_bSelectedable = false;

            // Yes sits three 60-pixel rows below the two-line question.
            vPos.Y += 180;
            m_CurrentSelected = n;
            m_MenuItemList[n++] = new Menu_Data_Item(GetDisplayText(LANGUAGETEXT.TXT_Yes), vPos, MENUPROP.YES);
            vPos.Y += 70;
            m_MenuItemList[n++] = new Menu_Data_Item(GetDisplayText(LANGUAGETEXT.TXT_No), vPos, MENUPROP.NO);

            m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }
    }
}

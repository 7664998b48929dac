/*
 * Draws a pad-button menu entry: a button background scaled 1.2 at the item's position, an
 * optional controller-button icon up and to the left, and the item's name as shadowed text. The
 * constructor copies name, property and selectability from a MenuItemsNames.
 */
using Microsoft.Xna.Framework;
using ENGINE;
using TheGame;
namespace GAME
{
    public class Menu_Data_PadButton_Menu : Menu_Data_Item
    {
        /// <summary>
        /// FRM_LASTID means no icon, and the text then starts where the icon would sit.
        /// </summary>
        public FRAMES m_nButtonFrameID = FRAMES.FRM_LASTID;

        public Menu_Data_PadButton_Menu()
        {
            
        }

        public Menu_Data_PadButton_Menu(Vector2 _Pos, MenuItemsNames _NamedProp)
        {
            m_Position = _Pos;
            m_sName = _NamedProp.m_sName;
            m_Prop = _NamedProp.m_Prop;
            m_bSelectedable = _NamedProp.m_bSelectedable;
        }

        public override void Draw()
        {
            if (m_bDisplay)
            {
                Vector2 vecDrawPos = m_Position;
                Game1.m_gDisplayBase.DrawFrame(vecDrawPos, (int)FRAMES.FRM_Basic_Menu_Button, 0, 1.2f);
                // Icon and text start 176 left of and 18 above the background's anchor. With an
                // icon, the text moves a further 48 right.
                vecDrawPos.Y -= 18;
                vecDrawPos.X -= 176;

                if (m_nButtonFrameID != FRAMES.FRM_LASTID)
                {
                    Game1.m_gDisplayBase.DrawFrame(vecDrawPos, (int)m_nButtonFrameID);
                    vecDrawPos.X += 48;
                }

                // Black is drawn first, then yellow 2 pixels right and down on top, so the black
                // copy shows as a shadow.
                Game1.m_gDisplayBase.DrawText(m_sName, vecDrawPos, Color.Black);
                vecDrawPos.Y += 2;
                vecDrawPos.X += 2;
                Game1.m_gDisplayBase.DrawText(m_sName, vecDrawPos, Color.Yellow);
            }
        }
    }
}

/*
 * Builds a debug menu that lists five levels to jump to and a Back item, with the first level
 * selected.
 */
using Microsoft.Xna.Framework;
using ENGINE;

namespace GAME
{
	public class Menu_DebugLevelTest : ENGINE.Menu_Base
	{

		public Menu_DebugLevelTest()
		{
			SetUpAll();

			m_CurrentSelected = 1;

			int nId = 1;
			int nTextPos = 3;
			int nBasePos0 = 80;
			// Items fill slots 1 to 6. The five level rows share x 200 and step down by
			// MenuItemHeight from row 3. The first sits at 80 + 3 * MenuItemHeight and the last at
			// 80 + 7 * MenuItemHeight.
			m_MenuItemList[nId++] = new Menu_Data_Item("65 - Spark", new Vector2(200, nBasePos0 + (Menu_Base.MenuItemHeight * nTextPos++)), MENUPROP.LEVEL_065);
			m_MenuItemList[nId++] = new Menu_Data_Item("67 - Trackers", new Vector2(200, nBasePos0 + (Menu_Base.MenuItemHeight * nTextPos++)), MENUPROP.LEVEL_067);
			m_MenuItemList[nId++] = new Menu_Data_Item("121 - Boxer", new Vector2(200, nBasePos0 + (Menu_Base.MenuItemHeight * nTextPos++)), MENUPROP.LEVEL_121);
			m_MenuItemList[nId++] = new Menu_Data_Item("120 - Roller & Conveyor", new Vector2(200, nBasePos0 + (Menu_Base.MenuItemHeight * nTextPos++)), MENUPROP.LEVEL_120);
			m_MenuItemList[nId++] = new Menu_Data_Item("126 - TriAngle Blockers", new Vector2(200, nBasePos0 + (Menu_Base.MenuItemHeight * nTextPos++)), MENUPROP.LEVEL_126);
			m_MenuItemList[nId++] = new Menu_Data_Item("Back", new Vector2(300, 600), MENUPROP.BACK);
			// m_CurrentSelected has to point at a filled slot, since SetSelected is called on it.
			m_MenuItemList[m_CurrentSelected].SetSelected(true);
		}

		public override void Draw()
		{

			base.Draw();
			return;
		}
	}
}

/*
 * Joins a network session as soon as the menu is built, and shows a waiting line with a Back item.
 * When the session is gone or Back is chosen, it leaves the session, shows the parent menu again
 * and calls SetLasterFrame on itself.
 */
using Microsoft.Xna.Framework;
using ENGINE;

namespace GAME
{
	public class Menu_JoinSession : Menu_Network
	{
		public Menu_JoinSession()
		{
			SetUpAll();
			m_CurrentSelected = 1;
			int nId = 1;
			// The index takes nId before the increment and the position reads it after. So the
			// first item lands in slot 1 at y 200 + 2 * MenuItemHeight, and Back in slot 2 at y
			// 200 + 3 * MenuItemHeight.
			m_MenuItemList[nId++] = new Menu_Data_Item("Waiting for Host to start Game", new Vector2(245, 200 + nId * Menu_Base.MenuItemHeight), MENUPROP.NONE);
			m_MenuItemList[nId++] = new Menu_Data_Item("Back", new Vector2(245, 200 + nId * Menu_Base.MenuItemHeight), MENUPROP.END_SESSION);
			m_MenuItemList[m_CurrentSelected].SetSelected(true);

			GetNetworkData().JoinSession();
		}

		public override void Update()
		{
			base.Update();
			if (GetNetworkData().m_NetworkSession == null)
			{

				GetNetworkData().ExitSession();
				Menu_Base pMenu = Base_Items.GetItem(m_ParentId) as Menu_Base;
				pMenu.SetShowDisplay(true);
				SetLasterFrame();
			}
		}

		/// <summary>
		/// Need to override functions for your own classes
		/// </summary>
		public override bool SpecialOptions(MENUPROP _option)
		{
			// Only END_SESSION is handled and returns true. Every other option returns false.
			switch (_option)
			{
				case MENUPROP.END_SESSION:
					GetNetworkData().ExitSession();

					Menu_Base pMenu = Base_Items.GetItem(m_ParentId) as Menu_Base;
					pMenu.SetShowDisplay(true);
					SetLasterFrame();
					PlaySound_Selected();
					break;
				default:
					return false;
			}
			return true;
		}

	}
}

/*
 * Builds the daily menu: one entry for today and one for each of the four days before it, then a
 * Back entry that leads to the main menu. Each entry's label is the date followed by the display
 * string that DALIY_Count_Handler gives for that day. The entries sit in one column, and Draw
 * paints a background page underneath the base menu.
 */
using System;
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
    public class Menu_MinerMan_Daily : Menu_Base
    {

        public Menu_MinerMan_Daily()
            : base()
        {
            base.CGI_EmptyTriggerItem();

            DateTime dtCurDate = DateTime.Now;

            // A one-day span, subtracted before each older entry so the five labels run from today
            // backwards.
            TimeSpan t = new TimeSpan(1, 0, 0, 0);

            SetUpAll();
            GetScoreBoard().SetDisplay(false);
            DALIY_Count_Handler dCH;
            string dStr;
            

            dCH = DALIY_Count_Handler.GetDayDate(dtCurDate);
             // The format gives the short day name, the day number, the short month name and the
             // four-digit year, with the handler's text appended.
             dStr = dtCurDate.ToString("ddd d MMM yyyy") + dCH.GetDisplayString();

            MenuItemsNames mName_Mages1 = new MenuItemsNames(dStr, MENUPROP.DAY_01);

            dtCurDate = dtCurDate.Subtract(t);
            dCH = DALIY_Count_Handler.GetDayDate(dtCurDate);
            dStr = dtCurDate.ToString("ddd d MMM yyyy") + dCH.GetDisplayString();

            MenuItemsNames mName_Mages2 = new MenuItemsNames(dStr, MENUPROP.DAY_02);
            dtCurDate = dtCurDate.Subtract(t);
            dCH = DALIY_Count_Handler.GetDayDate(dtCurDate);
            dStr = dtCurDate.ToString("ddd d MMM yyyy") + dCH.GetDisplayString();

            MenuItemsNames mName_Mages3 = new MenuItemsNames(dStr, MENUPROP.DAY_03);
            dtCurDate = dtCurDate.Subtract(t);
            dCH = DALIY_Count_Handler.GetDayDate(dtCurDate);
            dStr = dtCurDate.ToString("ddd d MMM yyyy") + dCH.GetDisplayString();
            MenuItemsNames mName_Mages4 = new MenuItemsNames(dStr, MENUPROP.DAY_04);
            dtCurDate = dtCurDate.Subtract(t);
            dCH = DALIY_Count_Handler.GetDayDate(dtCurDate);
            dStr = dtCurDate.ToString("ddd d MMM yyyy") + dCH.GetDisplayString();
            MenuItemsNames mName_Mages5 = new MenuItemsNames(dStr, MENUPROP.DAY_05);

            // Item slots start at 1 here, and slot 1 holds today's entry, which starts out
            // highlighted.
            m_CurrentSelected = 1;

            

            int sy = 60;

            int n = 1;

            // Rows are 60 pixels apart and counting starts at row 3, so today's entry sits at y
            // 240 and the fifth day at y 480.
            int cy_idex = 3;
            int X = 400;
            int by = 60;

            
            m_MenuItemList[n++] = new Menu_Data_Item(new Vector2(X, by + (sy * cy_idex++)), mName_Mages1);
            m_MenuItemList[n++] = new Menu_Data_Item(new Vector2(X, by + (sy * cy_idex++)), mName_Mages2);
            m_MenuItemList[n++] = new Menu_Data_Item(new Vector2(X, by + (sy * cy_idex++)), mName_Mages3);
            m_MenuItemList[n++] = new Menu_Data_Item(new Vector2(X, by + (sy * cy_idex++)), mName_Mages4);
            m_MenuItemList[n++] = new Menu_Data_Item(new Vector2(X, by + (sy * cy_idex++)), mName_Mages5);

            // Skips one row, leaving a gap so Back lands at row 9, y 600.
            cy_idex++;


            m_MenuItemList[n++] = new Menu_Data_Item("Back", new Vector2(X, by + (sy * cy_idex++)), MENUPROP.MAINMENU);

            m_MenuItemList[m_CurrentSelected].SetSelected(true);

            this.SetShowDisplay(true);

            TheGame.Game1.m_BloomEffect.SetNextFade(3, 5);

            // Requests the pages used in play ahead of time; by their names, each request is made
            // only when the page is not already loaded.
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Main_Player);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Pickup);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Others);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_MovngBricks);
        }

        public override void Draw()
        {
            Vector2 v = new Vector2(0, 0);
            // Page 7 is drawn at the origin before base.Draw, so the menu items render on top of
            // it.
            TheGame.Game1.m_gDisplayBase.DrawPage(v, 7);

            base.Draw();
        }
    }
}

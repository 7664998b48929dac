/*
 * Builds and runs the title menu. The constructor sets up the base menu, hides its scoreboard and
 * calls SetMainShapes. That starts the main music, adds a background effect item, loads 3D graphic
 * script 6, starts a bloom fade when bloom exists and fills the menu slots. Update counts down a
 * 540-update timeout; at zero it hides this menu and adds a Menu_Shapes_AlsoAvailable item. Draw
 * paints the backdrop page, logo, two frames and a text line, and Draw3D advances and draws the 3D
 * animation at the origin.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using ENGINE;
using TheGame;

namespace GAME
{
    public class Menu_MainOptions : Menu_Base
    {
        public Animation_3D m_pAnim3D;

        public int m_nTimeOut;
        public float m_TimerDelay;

        public void SetMainShapes()
        {
            m_nTimeOut = 540;
            Base_Items.GetSound().PlaySoundEffect(SOUNDS.SND_MainMusic);

            Alien_BackGround_Effect Effect = new Alien_BackGround_Effect();
            Game1.m_gGameBase.GetGameCode().SetItem(Effect);
            Effect.Init();

            m_pAnim3D = new Animation_3D();
            m_pAnim3D.SetGraphicScriptIfNotSet(6);

            if (Game1.m_BloomEffect != null) Game1.m_BloomEffect.SetNextFade(4, 50);

            MenuItemsNames A = new MenuItemsNames(MENU_TEXT.m_sSTART_GAME, MENUPROP.SHAPES_LEVEL_OPTIONS);
            MenuItemsNames B = new MenuItemsNames(MENU_TEXT.m_sOPTIONS, MENUPROP.OPTIONSHELP);
            MenuItemsNames D = new MenuItemsNames(MENU_TEXT.m_sPURCHASE_GAME, MENUPROP.BUYGAME);
            MenuItemsNames C = new MenuItemsNames(MENU_TEXT.m_sRETURN_TO_ARCADE, MENUPROP.EXIT);

            // Slots start at index 1, and row j sits at y + 70*j. Full mode gives rows at 402, 472
            // and 542. Trial mode moves everything up 60 and puts the purchase row before the exit
            // row: 342, 412, 482, 552.
            int i = 1;
            int j = 3;
            int x = 512;
            int y = 192;

            bool bTrialMode = false;
            bTrialMode = Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode;
            if ( bTrialMode )
            {
                y -= 60;
            }

            // Slot 1 holds the start-game entry, so it begins selected.
            m_CurrentSelected = 1;
            m_MenuItemList[i++] = new Menu_Data_Item(new Vector2(x, y + (70 * j++)), A);
            m_MenuItemList[i++] = new Menu_Data_Item(new Vector2(x, y + (70 * j++)), B);
            if ( bTrialMode )
            {
                m_MenuItemList[i++] = new Menu_Data_Item(new Vector2(x, y + (70 * j++)), D);
            }
            m_MenuItemList[i++] = new Menu_Data_Item(new Vector2(x, y + (70 * j++)), C);
            j += 2;
            m_MenuItemList[m_CurrentSelected].SetSelected(true);
            SetShowDisplay(true);
        }

        public Menu_MainOptions() : base()
        {
            SetUpAll();
            GetScoreBoard().SetDisplay(false);

			SetMainShapes();
        }

        #region Update and Draw

        public int ApplyOffSet(int _x)
        {
            return _x;
        }

        public override void Update()
        {
            if(m_nTimeOut == 0)
            {
                // When the countdown ends, this menu stops showing and hands over to a
                // Menu_Shapes_AlsoAvailable item, whose system scoreboard is hidden before Init.
                SetShowDisplay(false);

                Menu_Shapes_AlsoAvailable AlsoAvail = new Menu_Shapes_AlsoAvailable();
                Game1.m_gGameBase.GetGameCode().SetItem(AlsoAvail);
                AlsoAvail.GetScoreBoard_System().SetDisplay(false);
                AlsoAvail.Init();
            }
            else
                m_nTimeOut--;

            base.Update();
        }

        public override void Draw()
        {
            Vector2 l_Pos = new Vector2(0.0f, 0.0f);
            Game1.m_gDisplayBase.DrawPage(l_Pos, 53);

            #region Draw Logo
            Game1.m_gDisplayBase.DrawPage(new Vector2(128.0f, -32.0f), 8, 1.0f, 0.0f, 0.6f);
            #endregion

            #region Studio Text
            l_Pos = new Vector2(290.0f, 624.0f);
            Game1.m_gDisplayBase.DrawFrame(l_Pos, 26, 0.0f, 1.6f);
            l_Pos = new Vector2(720.0f, 624.0f);
            Game1.m_gDisplayBase.DrawFrame(l_Pos, 25, 0.0f, 1.6f);
            #endregion
            string szCopyText = "Copyright (c) 2011 Bright Harbor Games All Rights Reserved.";
            Vector2 l_Pos2 = new Vector2(300.0f, 710.0f);
            Game1.m_gDisplayBase.DrawTextMenu(szCopyText, l_Pos2, Color.White, 1.0f);

            base.Draw();
        }

        public override void Draw3D()
        {
            Vector3 pos;
            pos = new Vector3();

            // Update 
            m_pAnim3D.Update();

            // Draw
            m_pAnim3D.Draw(pos);

            pos.Y -= 400.0f;
            pos.Z -= 150.0f;
        }

        #endregion
    }
}

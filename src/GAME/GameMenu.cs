/*
 * Holds the menu caption strings and several menus built on Menu_Base. Each constructor calls
 * SetUpAll, fills m_MenuItemList from index 1 and selects that entry, while Init sets the layer.
 * For the storage and sign-in menus, Init also starts a system dialog, and Update then polls until
 * the dialog finishes and opens Menu_MainOptions with the same parent id. The title menu also
 * queues loads of shared pages through a static method.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using TheGame;

namespace GAME
{
    public class MENU_TEXT
    {
        public MENU_TEXT() { }
        /// <summary>
        /// These are static fields rather than constants, so other code can reassign them at
        /// runtime.
        /// </summary>
        public static string m_sPRESS_START = "Press Start";

        public static string m_sSTART_GAME = "Start Game";
        public static string m_sOPTIONS = "Options";
        public static string m_sPURCHASE_GAME = "Purchase Game";
        public static string m_sSetStorage = "Set Game Storage";

        public static string m_sHOW_TO_PLAY = "How To Play";
        public static string m_sRETURN_TO_ARCADE = "Return To Arcade";
        public static string m_sNEXT_LEVEL = "Next Level";
        public static string m_sRESTART_LEVEL = "Restart Level";
        public static string m_sEXIT_GAME = "Exit Game";

        public static string m_sLEVEL_1 = "Easy";
        public static string m_sLEVEL_2 = "Medium";
        public static string m_sLEVEL_3 = "Hard";
        public static string m_sLEVEL_PIC = "Fun";
        public static string m_sPICK_LEVEL = "Pick Level";
        public static string m_sMAINMENU = "Main Menu";

        public static string m_sSelect = "Select";
        public static string m_sBACK = "Back";
    }

    // ========================================================================
    // ========================================================================
    // ========================================================================
    public class Menu_Title : Menu_Base
    {
        // ====================================================================
        public Menu_Title()
        {
            Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().SetHidenStartShow();

            SetUpAll();

            // Only the start button advances from here; the single item sits at index 1, centered
            // horizontally at y 600.
            m_bStartButtonOnly = true;
            m_CurrentSelected = 1;
            m_MenuItemList[1] = new Menu_Data_Item(MENU_TEXT.m_sPRESS_START, new Vector2((int)SCREENRES.WIDTH / 2, 600), MENUPROP.MAINMENU_FromStart);
            m_MenuItemList[m_CurrentSelected].SetSelected(true);

            // The shared pages are queued as soon as the title exists, while the player is still
            // on the press-start screen.
            SetUpTextBase();
        }

        /// <summary>
        /// Requests the shared menu pages (HUD, trophies, lock, colours); static so that menus
        /// entered without the title can request them too.
        /// </summary>
        public static void SetUpTextBase()
        {
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_HUD);  // This MUST be here, don't know why, but it does not work with out it


            // PreLoad TROPHY'S
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Trophy_Gold);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Trophy_Silver);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Trophy_Bronze);
            // A model, not a page, is queued alongside the trophy pages.
            Game1.m_gGameData.m_Pages.PreRequestLoadModel(MODELS.MOD_Shapes_Outter);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Locked);

            // Pre load basics for ball shapes
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_Yellow);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_Red);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_White);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Get_Ready_Go);

            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Cursor);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Cursor_Selected);


            // Pre load Colors
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_LightGrey);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_Blue);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_DarkGrey);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_Green);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_LightGrey);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_Orange);
            Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(PAGES.PAG_Col_Purple);
        }

        // ====================================================================
        public override void Draw()
        {
            // Nothing is drawn, not even the menu items, until the background page has loaded;
            // then the background, the logo at (128, 32) and the items are drawn in that order.
            if (Game1.m_gDisplayBase.IsPageLoaded((int)PAGES.PAG_BackGrounds))
            {
                Vector2 vPos = new Vector2(0, 0);
                Game1.m_gDisplayBase.DrawPage(vPos, (int)PAGES.PAG_BackGrounds);

                Game1.m_gDisplayBase.DrawPage(new Vector2(128, 32), (int)PAGES.PAG_Logo, 1.0f, 0.0f, 1.0f);

                base.Draw();
            }
        }
    }

    // ========================================================================
    // ============ HOW TO OPTIONS ============================================
    // ========================================================================
    public class Menu_OptionHelp : Menu_Base
    {
        public Menu_OptionHelp()
        {
            SetUpAll();

            // Music and SFX are shown as sliders; Rumble uses its own item type.
            MenuItemsNames Music     = new MenuItemsNames("Music", MENUPROP.MUSIC_VOLUME);        Music.m_bSlider =
                true;
            MenuItemsNames SFX       = new MenuItemsNames("SFX", MENUPROP.SFX_VOLUME);          SFX.m_bSlider =
                true;
            MenuItemsNames Rumble    = new MenuItemsNames("Rumble", MENUPROP.RUMBLE);
            MenuItemsNames FGame     = new MenuItemsNames(GetDisplayText(LANGUAGETEXT.TXT_BBACK), MENUPROP.BACK);      FGame.m_bSelectedable =
                false;
            MenuItemsNames FSelect   = new MenuItemsNames(GetDisplayText(LANGUAGETEXT.TXT_ASELECT), MENUPROP.BACK);    FSelect.m_bSelectedable =
                false;
           
            m_CurrentSelected = 1;

            int nI = 1;
            int nW = (int)SCREENRES.WIDTH / 2;
            int nY = 150;
            // Rows start at slot 3 and step 70 pixels, so the four items sit at y 360, 430, 500
            // and 570, centered horizontally.
            int nP = 3;

            m_MenuItemList[nI++] = new Menu_Data_Item_Volume(new Vector2(nW, nY + (70 * nP++)), Music);
            m_MenuItemList[nI++] = new Menu_Data_Item_Volume(new Vector2(nW, nY + (70 * nP++)), SFX);
            m_MenuItemList[nI++] = new Menu_Data_Item_Rumble(new Vector2(nW, nY + (70 * nP++)), Rumble);

            // Back uses MENUPROP.BACK here, while the storage and sign-in menus give their Back
            // item MENUPROP.MAINMENU.
            m_MenuItemList[nI++] = new Menu_Data_Item("Back", new Vector2(nW, nY + (70 * nP++)), MENUPROP.BACK);        
            m_MenuItemList[m_CurrentSelected].SetSelected(true);    
        }

        public override void Init() { SetLayer(Base_Items.LAYERS.LAYER_MAX); }

        public override void Draw()
        {
            base.Draw();
        }
    }

    // ========================================================================
    // ========================================================================
    // ========================================================================
    // ========================================================================
    public class Menu_StorageDevice : Menu_Base
    {
        public enum STORAGE_MODE
        {
            NONE,
            WAIT_FOR_STORAGEDEVICE,
            DONE
        }
        /// <summary>
        /// Starts as NONE, the enum default, so Update does nothing until Init switches to waiting;
        /// m_AsyncResult is read only in that waiting state, after Init has set it.
        /// </summary>
        STORAGE_MODE m_eStorageMode;
        IAsyncResult m_AsyncResult;
        /// <summary>
        /// When set, saved data is loaded once a storage device has been chosen.
        /// </summary>
        public bool m_bAutoLoadSavedData;

        public Menu_StorageDevice()
        {
            SetUpAll();

            MenuItemsNames FGame = new MenuItemsNames(GetDisplayText(LANGUAGETEXT.TXT_BBACK), MENUPROP.BACK); FGame.m_bSelectedable =
            false;
            MenuItemsNames FSelect = new MenuItemsNames(GetDisplayText(LANGUAGETEXT.TXT_ASELECT), MENUPROP.BACK); FSelect.m_bSelectedable =
            false;

            m_CurrentSelected = 1;

            int nI = 1;
            int nW = (int)SCREENRES.WIDTH / 2;
            int nY = 150;
            int nP = 3;

            m_MenuItemList[nI++] = new Menu_Data_Item("Back", new Vector2(nW, nY + (70 * nP++)), MENUPROP.MAINMENU);        
            m_MenuItemList[m_CurrentSelected].SetSelected(true);     
        }

        public override void Init() 
        {
            // Uses LAYER_UNDERMAX, the same layer later given to the options menu this opens.
            SetLayer(Base_Items.LAYERS.LAYER_UNDERMAX);

            m_eStorageMode = STORAGE_MODE.WAIT_FOR_STORAGEDEVICE;
            // Opens the system storage-device selector without blocking; the result is collected
            // later in Update.
            m_AsyncResult = StorageDevice.BeginShowSelector(null, null);
        }

        /// <summary>
        /// Returns the gamertag of the first non-null signed-in gamer, or "NotSignedIn" when none
        /// is found.
        /// </summary>
        public string GetUserName()
        {
            string sName = "NotSignedIn";
            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {
                if (gamer == null)
                    continue;

                sName = gamer.Gamertag;
                break;
            }
            return sName;
        }

        public override void Update()
        {
                switch (m_eStorageMode)
                {
                    case STORAGE_MODE.WAIT_FOR_STORAGEDEVICE:
                        // Polled once per frame; when the selector finishes, the chosen device
                        // goes to the save-data manager, the wait handle is released and the state
                        // moves to DONE.
                        if (m_AsyncResult.IsCompleted)
                        {
                            Game1.m_gGameData.m_SaveDataManager.SetStorageDevice(StorageDevice.EndShowSelector(m_AsyncResult));
                            m_AsyncResult.AsyncWaitHandle.Close();
                            m_eStorageMode = STORAGE_MODE.DONE;
                        }
                        break;

                    case STORAGE_MODE.DONE:
                        // On the next Update, the main options menu is built under the same parent
                        // and put on LAYER_UNDERMAX; saved data is loaded last, if requested, so
                        // the load runs after the storage device has been set.
                        Menu_MainOptions aMenu = new Menu_MainOptions();
                        aMenu.m_ParentId = m_ParentId;
                        SetItem(aMenu);
                        aMenu.SetLayer(Base_Items.LAYERS.LAYER_UNDERMAX);

                        SetLasterFrame();
                        if (m_bAutoLoadSavedData)
                            Game1.m_gGameData.m_SaveDataManager.Load_RawData();
                        break;
                }
        }

        /// <summary>
        /// Draws nothing; the system selector is what the player sees while this menu waits.
        /// </summary>
        public override void Draw()
        {
        }

        public override void Draw3D()
        {
        }
    }

    // ========================================================================
    // ========================================================================
    // ========================================================================
    // ========================================================================
    public class Menu_PlayerSignIn : Menu_Base
    {
        public enum GUIDE_MODE
        {
            NONE,
            WAIT_GUIDE,
            DONE
        }
        GUIDE_MODE m_eGuideMode;

        public Menu_PlayerSignIn()
        {
            SetUpAll();

            m_CurrentSelected = 1;
            int nI = 1;
            int nW = (int)SCREENRES.WIDTH / 2;
            int nY = 150;
            int nP = 3;

            m_MenuItemList[nI++] = new Menu_Data_Item("Back", new Vector2(nW, nY + (70 * nP++)), MENUPROP.MAINMENU);        
            m_MenuItemList[m_CurrentSelected].SetSelected(true);       
        }

        public override void Init()
        {
            SetLayer(Base_Items.LAYERS.LAYER_MAX);

            m_eGuideMode = GUIDE_MODE.WAIT_GUIDE;

            // The first argument of Guide.ShowSignIn is the number of sign-in panes, so one pane
            // opens; false allows offline profiles as well as online ones.
            int PlayerIndex = 1;
            Guide.ShowSignIn(PlayerIndex, false);
        }

        public override void Update()
        {
            switch (m_eGuideMode)
            {

                // Waits for the guide to close, then on the next Update opens the main options
                // menu under the same parent, as the storage menu does.
                case GUIDE_MODE.WAIT_GUIDE:
                    if (!Guide.IsVisible)
                        m_eGuideMode = GUIDE_MODE.DONE;
                    break;

                case GUIDE_MODE.DONE:

                    Menu_MainOptions aMenu = new Menu_MainOptions();
                    aMenu.m_ParentId = m_ParentId;
                    SetItem(aMenu);
                    aMenu.SetLayer(Base_Items.LAYERS.LAYER_UNDERMAX); SetLasterFrame();
                    break;
            }
        }

        /// <summary>
        /// Draws nothing while the sign-in guide is shown.
        /// </summary>
        public override void Draw()
        {
        }
    }
}

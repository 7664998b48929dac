/*
 * Provides the shared behaviour for menu screens that live in the game's global item list. Each
 * menu holds up to twenty Menu_Data_Item rows. Update routes mouse clicks and menu-pad input to
 * the selected row, and TestStartOptions turns the chosen row's MENUPROP into an action. That
 * action opens a child menu, changes the game state, starts a test level, or opens a confirmation
 * dialog. Child menus record this menu's id in m_ParentId so that Back, BACK, YES and NO can show
 * it again. Confirmation results return through the parent's m_WaitingCommand and
 * m_WaitingComfirmationMessage fields, which the parent's Update turns into a Comfirm_Yes or
 * Comfirm_No call.
 */
using System;

using System.Xml.Serialization;
using System.Xml.Schema;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using TheGame;


namespace ENGINE
{
    /// <summary>
    /// Base class for menus. Subclasses fill m_MenuItemList after SetUpAll and extend the behaviour
    /// through ClearnUp, SpecialOptions, Comfirm_Yes and Comfirm_No.
    /// </summary>
    public class Menu_Base : Base_Items
    {
	    // Constants.
        public enum CONST
        {
            /// <summary>
            /// Row spacing in pixels. MenuItemHeight exposes it as an int, so row n would sit n *
            /// 70 below the first row, for example 210 for n = 3.
            /// </summary>
            Y_GAP               = 70,
            /// <summary>
            /// Sizes m_MenuItemList and bounds every row loop in Update, Draw and Draw3D, so valid
            /// row indices are 0 to 19.
            /// </summary>
            MAX_MENU_ITEMS      = 20,
        };
        /// <summary>
        /// Vertical step between menu item rows.
        /// </summary>
        public const int MenuItemHeight = (int)CONST.Y_GAP;

        /// <summary>
        /// The MinerMan border overlay item, or null while none has been created.
        /// </summary>
        public static MINERMAN.Alien_BackGround_EffectMinerMan GetOverLayBorder()
        {
            // Scans every global item slot in index order and returns the first match, so any
            // later overlay of the same type is never returned.
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) is MINERMAN.Alien_BackGround_EffectMinerMan)
                {
                    return (MINERMAN.Alien_BackGround_EffectMinerMan)GetItem(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Index into m_MenuItemList, not a count; it starts at 1. Up navigation only moves onto a
        /// non-null, selectable row, so a null or unselectable row 0 keeps the cursor at 1 or
        /// above.
        /// </summary>
        protected int m_CurrentSelected = 1;
        /// <summary>
        /// Item id of the menu that opened this one. The value -1 means there is no parent, and
        /// Back then replaces this menu with a new Menu_Title.
        /// </summary>
        public int m_ParentId = -1;
        /// <summary>
        /// Answer from a confirmation child menu: -1 while there is no answer, 1 for yes and 0 for
        /// no. Update reads it only while m_WaitingCommand is not NONE.
        /// </summary>
        public int m_WaitingComfirmationMessage = -1;
        /// <summary>
        /// Row index hit by the latest left-button release, or -1. TestStartOptions treats it like
        /// a Start press and then resets it to -1.
        /// </summary>
        public int m_ClickByMouse = -1;

        /// <summary>
        /// Stays null until SetUpAll allocates it. Slots may be null; draw and update loops skip
        /// them, and up/down navigation treats a null neighbour as the end of the list.
        /// </summary>
        protected Menu_Data_Item[] m_MenuItemList;
        /// <summary>
        /// The constructor turns on left/right forwarding and Back handling. m_bStartButtonOnly
        /// switches the accept test to HaveWePressedStartOnly_Menu instead of
        /// HaveWePressedStart_Buttons.
        /// </summary>
        public bool m_bWithLeftRight, m_bWithBack, m_bStartButtonOnly;

        /// <summary>
        /// The prop that opened a confirmation dialog. Any value other than NONE makes Update skip
        /// all normal input handling and resolve the confirmation instead.
        /// </summary>
        protected MENUPROP m_WaitingCommand;
        public PlayerIndex m_PlayerHowPressedPause;

        /// <summary>
        /// Each new menu registers as ITEM_MENU, starts visible, and clears the shared menu button
        /// state in GameCode.m_Controls.
        /// </summary>
        public Menu_Base()  :base()
        {
            m_CurrentSelected               = 1;
            SetBaseItemType( Base_Items.ITEMS.ITEM_MENU );
            SetShowDisplay( true );
            m_bWithLeftRight                = true;
            m_bWithBack                     = true;
            GameCode.m_Controls.Menu_ClearAllButtons();            
        }
        /// <summary>
        /// Subclasses or callers that want a different layer call SetLayer after Init, as
        /// TestStartOptions does for the level grid menus.
        /// </summary>
        public override void Init()
        {
            SetLayer( Base_Items.LAYERS.LAYER_5 );
        }
        /// <summary>
        /// Replaces any existing rows with a fresh array of twenty null slots. It must run before
        /// rows are added, otherwise Update returns early and Draw draws nothing.
        /// </summary>
        public void SetUpAll()
        {
            SetBaseItemType( Base_Items.ITEMS.ITEM_MENU );
            m_MenuItemList = new Menu_Data_Item[(int)CONST.MAX_MENU_ITEMS];
        }
        /// <summary>
        /// Looks up text keyed by the code-side id enum; GetDisplayText below does the same for
        /// LANGUAGETEXT ids.
        /// </summary>
        public string GetText( GAME.LANGUAGETEXT_CODESIDE _TextID)
        {
            return Game1.m_gGameData.m_Language.GetDisplayText( _TextID );
        }
        /// <summary>
        /// Does nothing when no bloom effect exists, so menus can call it unconditionally.
        /// </summary>
        public void SetNextFadeEffect( int _a, int _B )
        {
            if( Game1.m_BloomEffect != null )
            {
                Game1.m_BloomEffect.SetNextFade( _a, _B );
            }
        }
        public int GetCurrentSelected()
        {
            return m_CurrentSelected;
        }
        public void SetCurrentSelected( int _Sel )
        {
            m_CurrentSelected = _Sel;
        }
        public Menu_Data_Item[] GetMenuItemList()
        {
            return m_MenuItemList;
        }
        public string GetDisplayText( LANGUAGETEXT _id )
        {
            return Game1.m_gGameData.m_Language.GetDisplayText( _id );
        }
        public GameCode GetGameCode()
        {
            return Game1.m_gGameBase.GetGameCode();
        }
        public NetworkData GetNetworkData()
        {
            return Game1.m_gNetwork;
        }
        public CScore_Controll GetScoreBoard()
        {
            return Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;
        }
        /// <summary>
        /// Registers an item in the game's global item list. TestStartOptions passes each new child
        /// menu here before calling Init on it.
        /// </summary>
        public void SetItem( Base_Items spr )
        {
            Game1.m_gGameBase.GetGameCode().SetItem( spr );
        }
        /// <summary>
        /// Hook that runs before this menu hides itself on Back or before it opens a level menu;
        /// the base version does nothing.
        /// </summary>
        public virtual void ClearnUp()
        {
        }
        /// <summary>
        /// Called with the selected row's prop after this menu has already been hidden. Returning
        /// true skips the built-in switch, so an override that keeps the menu on screen must call
        /// SetShowDisplay(true) itself.
        /// </summary>
        public virtual bool SpecialOptions( MENUPROP _option )
        {
            return false;
        }
        /// <summary>
        /// Plays no sound; the locked-level feedback is only a controller rumble.
        /// </summary>
        public void PlaySound_LockedLevel()
        {
            SetRumble_LockedLevel();            
        }
        public void SetRumble_LockedLevel()
        {
            // Turns rumble on before queueing the effect on the main active pad.
            RumbleControll RumbleEffectMgr          = GetRumbleControll();
            RumbleEffectMgr.SetUsingRumble( true );
            RumbleEffectMgr.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 1.0f, 2, 0.25f );
        }
        /// <summary>
        /// Empty, so every PlaySound_Selected call in this class has no effect.
        /// </summary>
        public void PlaySound_Selected()
        {
        }
        public void PlaySound_MenuMove()
        {
            Base_Items.GetSound().PlaySoundEffect( TheGame.SOUNDS.SND_MoveCursor );
        }
        /// <summary>
        /// Clearing both fields lets the next Update resume normal input instead of resolving the
        /// confirmation again.
        /// </summary>
        public virtual void Comfirm_No( MENUPROP _Prop )
        {
            m_WaitingComfirmationMessage        = -1;
            m_WaitingCommand                    = MENUPROP.NONE;
        }
        /// <summary>
        /// Handles EXIT and MAINMENU_EXIT after the pending state is cleared; any other prop only
        /// clears the state unless a subclass override handles it.
        /// </summary>
        public virtual void Comfirm_Yes( MENUPROP _Prop )
        {
            m_WaitingComfirmationMessage        = -1;
            m_WaitingCommand                    = MENUPROP.NONE;
            switch ( _Prop  )
            {
                case MENUPROP.EXIT:
                    // EXIT ends this menu and raises Game1.m_bExit for the game loop.
                    SetLasterFrame();
                    Game1.m_bExit               = true;
                    break;
                case MENUPROP.MAINMENU_EXIT:
                    // The item list is cleared before INIT_MENU is set, so the menu state starts
                    // from an empty list.
                    GetGameCode().ClearItemList();
                    GetGameCode().SetStateMenuContinue();
                    PlaySound_Selected();
                    GetGameCode().m_GameStateManager.SetState( StateManager.GAMESTATE.INIT_MENU );
                    break;
                default:
                    break;
            }
        }
        public virtual void TestStartOptions()
        {
            // While the platform Guide overlay is visible, Back and accept are both ignored for
            // this frame.
            if ( Microsoft.Xna.Framework.GamerServices.Guide.IsVisible )
            {
                return;
            }
            // Back with a parent hides this menu and shows the parent. If m_ParentId is set but
            // that item is gone from the list, Back does nothing.
            if ( m_bWithBack )
            {
                if( GameCode.m_Controls.HaveWePressedBack_Menu() )
                {
                    if ( m_ParentId != -1 )
                    {
                        if ( GetItem( m_ParentId ) != null )
                        {
                            Base_Items.GetSound().PlaySoundEffect( TheGame.SOUNDS.SND__Menu_Back );
                            ClearnUp();
                            SetShowDisplay( false );
                            Menu_Base _parent       = (Menu_Base)GetItem( m_ParentId );
                            _parent.SetShowDisplay( true );
                            SetLasterFrame();
                        }
                    }
                    else
                    {
                        // Quit..
                        ClearnUp();
                        // Without a parent, Back builds a fresh title menu and ends this one.
                        SetShowDisplay( false );
                        GAME.Menu_Title _newmenu     = new GAME.Menu_Title();
                        _newmenu.SetShowDisplay( true );
                        SetItem( _newmenu );
                        _newmenu.Init();
                        SetLasterFrame();
                    }
                }
            }
            // Used by the BACK, YES and NO cases to reach the parent menu.
            Menu_Base                           _ParentBase;
            bool bStartNowMenus                 = false;
            // A pending mouse click counts as an accept in both modes; only the button test
            // differs.
            if ( m_bStartButtonOnly )
            {
                if ( GameCode.m_Controls.HaveWePressedStartOnly_Menu() ||
                     m_ClickByMouse != -1 )
                {
                    bStartNowMenus              = true;
                }
            }
            else
            {
                if (
                     GameCode.m_Controls.HaveWePressedStart_Buttons() ||
                     m_ClickByMouse != -1
                     )
                {
                    bStartNowMenus              = true;
                }
            }
            if( bStartNowMenus )
            {
                // are we clicking the menu
                if ( m_ClickByMouse != -1 )
                {
                    // Moves the highlight from the keyboard-selected row to the clicked row before
                    // the click is used as the selection. The click is then consumed.
                    if( m_CurrentSelected != m_ClickByMouse )
                    {
                        m_MenuItemList[m_CurrentSelected].SetSelected( false );
                        m_MenuItemList[m_ClickByMouse].SetSelected( true );
                    }
                    m_CurrentSelected           = m_ClickByMouse;
                    m_ClickByMouse              = -1;
                    GameCode.m_Controls.Update();
                }
                // Hidden before dispatch. The default case and the locked-level cases show it
                // again; every other case leaves it hidden or ends it.
                SetShowDisplay( false );
                bool bSpecial                   = SpecialOptions( m_MenuItemList[ m_CurrentSelected ].GetProp() );
                if ( bSpecial == false )
                {
                    switch ( m_MenuItemList[ m_CurrentSelected ].GetProp() )
                    {
                        // Each child-menu case follows one pattern: create the child, set its
                        // m_ParentId to this menu's id, register it with SetItem, then call Init
                        // or SetLayer. This menu stays hidden in the list until the child returns
                        // to it.
                        case MENUPROP.SET_STORAGE:
                            GAME.Menu_StorageDevice _Storage     = new GAME.Menu_StorageDevice();
                            _Storage.m_ParentId         = GetBaseItemId();
                            SetItem( _Storage );
                            _Storage.Init();
                            PlaySound_Selected();
                            break;
                        // Starts menu music first. In trial mode it goes straight to the main
                        // options; otherwise it opens the storage device menu with auto-loading of
                        // saved data turned on.
                        case MENUPROP.MAINMENU_FromStart:
                            Base_Items.GetSound().Play_Music_Menu();
                            if ( Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode )
                            {
                                GAME.Menu_MainOptions _mainm3      = new GAME.Menu_MainOptions();
                                _mainm3.m_ParentId            = GetBaseItemId();
                                SetItem( _mainm3 );
                                _mainm3.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                PlaySound_Selected();
                            }
                            else
                            {
                                GAME.Menu_StorageDevice _AutoStorage  = new GAME.Menu_StorageDevice();
                                _AutoStorage.m_ParentId             = GetBaseItemId();
                                SetItem( _AutoStorage );
                                _AutoStorage.m_bAutoLoadSavedData   = true;
                                _AutoStorage.Init();
                                PlaySound_Selected();
                            }
                            break;
                        case MENUPROP.MAINMENU:
                            // Saved data is written before the main options menu opens.
                            Game1.m_gGameData.m_SaveDataManager.Save_RawData();
                            GAME.Menu_MainOptions _mainm     = new GAME.Menu_MainOptions();
                            _mainm.m_ParentId        = GetBaseItemId();
                            SetItem( _mainm );
                            _mainm.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        // The EXIT, MAINMENU_EXIT and COMFIRMATION cases open a confirmation menu
                        // and remember the selected prop. The answer is reset to -1 so an old yes
                        // or no cannot resolve the new request.
                        case MENUPROP.MAINMENU_EXIT:
                            GAME.Menu_Confirmations _mc      = new GAME.Menu_Confirmations();
                            _mc.m_ParentId              = GetBaseItemId();
                            m_WaitingComfirmationMessage = -1;
                            m_WaitingCommand            = m_MenuItemList[ m_CurrentSelected ].GetProp();
                            SetItem( _mc );
                            _mc.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        case MENUPROP.BUYGAME:
                            // Opens the marketplace for the main active pad. On success a title
                            // menu replaces this one; on any exception a player sign-in menu
                            // replaces it instead.
                            PlayerIndex _player         = (PlayerIndex)GameCode.m_Controls.GetMainActivePad();
                            try
                            {
                                Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace(_player );
                                GAME.Menu_Title _mcend           = new GAME.Menu_Title();
                                SetItem( _mcend );
                                _mcend.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                SetLasterFrame();
                            }
                            catch
                            {
                                GAME.Menu_PlayerSignIn _mcend            = new GAME.Menu_PlayerSignIn();
                                SetItem( _mcend );
                                _mcend.Init();

                                SetLasterFrame();
                            }   
                            break;
                        case MENUPROP.OPTIONSHELP:
                            GAME.Menu_OptionHelp _help       = new GAME.Menu_OptionHelp();
                            _help.m_ParentId            = GetBaseItemId();
                            SetItem( _help );
                            _help.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        // Shows the parent and ends this menu without playing the back sound that
                        // the Back button plays.
                        case MENUPROP.BACK:
                            _ParentBase                     = (Menu_Base)(GetItem( m_ParentId ));
                            _ParentBase.SetShowDisplay( true );
                            SetLasterFrame();
                            PlaySound_Selected();
                            break;
                        case MENUPROP.EXIT:
                            GAME.Menu_Confirmations _mc2     = new GAME.Menu_Confirmations();
                            _mc2.m_ParentId     = GetBaseItemId();
                            m_WaitingComfirmationMessage = -1;
                            m_WaitingCommand                = m_MenuItemList[ m_CurrentSelected ].GetProp();
                            SetItem( _mc2 );
                            _mc2.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        case MENUPROP.PAUSEMENU:
                            GAME.Menu_Pause _pausemenu           = new GAME.Menu_Pause();
                            _pausemenu.m_ParentId           = GetBaseItemId();
                            SetItem( _pausemenu );
                            _pausemenu.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        case MENUPROP.COMFIRMATION:
                            GAME.Menu_Confirmations _menuconfirm = new GAME.Menu_Confirmations();
                            _menuconfirm.m_ParentId         = GetBaseItemId();
                            m_WaitingComfirmationMessage    = -1;
                            m_WaitingCommand                = m_MenuItemList[ m_CurrentSelected ].GetProp();
                            SetItem( _menuconfirm );                    
                            PlaySound_Selected();
                            break;
                        // The YES and NO rows hand 1 or 0 to the parent through
                        // m_WaitingComfirmationMessage. The parent's Update then calls Comfirm_Yes
                        // or Comfirm_No with its stored prop.
                        case MENUPROP.YES:
                            if( GetItem( m_ParentId ) != null )
                            {
                                SetShowDisplay( false );
                                _ParentBase                     = (Menu_Base)(GetItem( m_ParentId ));
                                _ParentBase.SetShowDisplay( true );
                                _ParentBase.m_WaitingComfirmationMessage    = 1;
                                SetLasterFrame();
                            }
                            break;
                        case MENUPROP.NO:
                            if( GetItem( m_ParentId ) != null )
                            {
                                SetShowDisplay( false );
                                _ParentBase                     = (Menu_Base)(GetItem( m_ParentId ));
                                _ParentBase.SetShowDisplay( true );
                                _ParentBase.m_WaitingComfirmationMessage    = 0;
                                SetLasterFrame();
                            }
                            break;
                        // START_GAME and QUICKSTART both end this menu and advance the state
                        // manager one step.
                        case MENUPROP.START_GAME:
                            {
                                SetLasterFrame();
                                Game1.m_gGameBase.GetGameCode().m_GameStateManager.NextState();
                                PlaySound_Selected();
                                break;
                            }
                        case MENUPROP.ONEPLAYER:
                            {
                                // One-player play resets the level group and in-game level to 0
                                // before advancing the state.
                                Base_Items.GetGamePlayInfo().PlayingLevelGroup    = 0;
                                Base_Items.GetGamePlayInfo().InGameLevel          = 0;
                                SetLasterFrame();
                                Game1.m_gGameBase.GetGameCode().m_GameStateManager.NextState();
                                PlaySound_Selected();
                                break;
                            }
                        // Opens the level options menu. ClearnUp runs first, as it does for the
                        // level grid cases.
                        case MENUPROP.SHAPES_LEVEL_OPTIONS:
                            ClearnUp();
                            GAME.Menu_Shapes_Level_Optons _level     = new GAME.Menu_Shapes_Level_Optons();
                            _level.m_ParentId                   = GetBaseItemId();
                            SetItem( _level );
                            _level.Init();
                            _level.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        // The first level group has no lock check and does not require the row to
                        // be a frame item; its grid starts at base level 1.
                        case MENUPROP.SHAPES_LEVEL_1:
                            ClearnUp();
                            GAME.Menu_Shapes_Level_Grid _level1        = new GAME.Menu_Shapes_Level_Grid();
                            _level1.m_ParentId                  = GetBaseItemId();
                            _level1.m_BaseLevel                 = 1;
                            SetItem( _level1 );
                            _level1.Init();
                            _level1.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                            PlaySound_Selected();
                            break;
                        // Groups 2 to 4 require the selected row to be a Menu_Data_Item_Frame,
                        // because the cast throws otherwise. Their grids start at base levels 13,
                        // 25 and 37, twelve apart; for example, group 3 gives 1 + 2 * 12 = 25.
                        case MENUPROP.SHAPES_LEVEL_2:
                            GAME.Menu_Data_Item_Frame _Frame         = (GAME.Menu_Data_Item_Frame)GetMenuItemList()[ GetCurrentSelected() ];
                            if( _Frame.m_bLocked )
                            {
                                // A locked group keeps this menu visible and sets the frame's
                                // m_ShowCurrentLocked flag to 1. It then plays the rumble instead
                                // of opening the grid.
                                SetShowDisplay( true );
                                _Frame.m_ShowCurrentLocked  = 1;
                                PlaySound_LockedLevel();
                            }
                            else
                            {
                                ClearnUp();
                                GAME.Menu_Shapes_Level_Grid _level2      = new GAME.Menu_Shapes_Level_Grid();
                                _level2.m_ParentId          = GetBaseItemId();
                                _level2.m_BaseLevel         = 13;
                                SetItem( _level2 );
                                _level2.Init();
                                _level2.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                PlaySound_Selected();
                            }
                            break;
                        case MENUPROP.SHAPES_LEVEL_3:
                            GAME.Menu_Data_Item_Frame _Frame3         = (GAME.Menu_Data_Item_Frame)GetMenuItemList()[ GetCurrentSelected() ];
                            if( _Frame3.m_bLocked )
                            {
                                SetShowDisplay( true );
                                _Frame3.m_ShowCurrentLocked  = 1;
                                PlaySound_LockedLevel();
                            }
                            else
                            {
                                ClearnUp();
                                GAME.Menu_Shapes_Level_Grid _level3        = new GAME.Menu_Shapes_Level_Grid();
                                _level3.m_ParentId                  = GetBaseItemId();
                                _level3.m_BaseLevel                 = 25;
                                SetItem( _level3 );
                                _level3.Init();
                                _level3.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                PlaySound_Selected();
                            }
                            break;
                        case MENUPROP.SHAPES_LEVEL_4:
                            GAME.Menu_Data_Item_Frame _Frame4         = (GAME.Menu_Data_Item_Frame)GetMenuItemList()[ GetCurrentSelected() ];
                            if( _Frame4.m_bLocked )
                            {
                                SetShowDisplay( true );
                                _Frame4.m_ShowCurrentLocked  = 1;
                                PlaySound_LockedLevel();
                            }
                            else
                            {
                                ClearnUp();
                                GAME.Menu_Shapes_Level_Grid _level4        = new GAME.Menu_Shapes_Level_Grid();
                                _level4.m_ParentId                  = GetBaseItemId();
                                _level4.m_BaseLevel                 = 37;
                                SetItem( _level4 );
                                _level4.Init();
                                _level4.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                PlaySound_Selected();
                            }
                            break;
                        case MENUPROP.QUICKSTART:
                            SetLasterFrame();
                            Game1.m_gGameBase.GetGameCode().m_GameStateManager.NextState();
                            PlaySound_Selected();
                            break;
                        // LEVELTESTLIST and DEBUG open their child menus with the same parent-link
                        // pattern.
                        case MENUPROP.LEVELTESTLIST:
                            {
                                GAME.Menu_DebugLevelTest _GroupMenu   = new GAME.Menu_DebugLevelTest();
                                _GroupMenu.m_ParentId            = GetBaseItemId();
                                SetItem( _GroupMenu );
                                _GroupMenu.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                PlaySound_Selected();
                            }
                            break;
                        case MENUPROP.DEBUG:
                            {
                                GAME.Menu_Debug _GroupMenu   = new GAME.Menu_Debug();
                                _GroupMenu.m_ParentId   = GetBaseItemId();
                                SetItem( _GroupMenu );
                                _GroupMenu.SetLayer( Base_Items.LAYERS.LAYER_UNDERMAX );
                                PlaySound_Selected();
                            }
                            break;
                        // Each LEVEL_ case starts single-level play directly on the level number
                        // in its name.
                        case MENUPROP.LEVEL_065:
                            StartLevelTest( 65 );
                            break;
                        case MENUPROP.LEVEL_067:
                            StartLevelTest( 67 );
                            break;
                        case MENUPROP.LEVEL_121:
                            StartLevelTest( 121 );
                            break;
                        case MENUPROP.LEVEL_120:
                            StartLevelTest( 120 );
                            break;
                        case MENUPROP.LEVEL_126:
                            StartLevelTest( 126 );
                            break;
                        // A prop that no case handles simply shows the menu again, so selecting
                        // such a row does nothing visible.
                        default:
                            SetShowDisplay( true );
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Sets up single-level play on one level id with random level order off and a level time
        /// of 0:05:00. GetStringTime would show that time as "5 : 00". It registers a single-player
        /// game with the network data, then jumps straight to INIT_GAME and ends this menu.
        /// </summary>
        public void StartLevelTest( int _StartLevel )
        {
            Base_Items.GetGamePlayInfo().LevelSet             = 0;
            Base_Items.GetGamePlayInfo().LevelGame            = 1;
            // Only the minute and second fields of this value matter to GetStringTime.
            Base_Items.GetGamePlayInfo().LevelTime            = new DateTime( 2008, 1, 1, 0, 5, 00 );
            Base_Items.GetGamePlayInfo().PlayingLevelGroup    = 0;
            Base_Items.GetGamePlayInfo().SetRandomPlayOnLevels( false );
            Base_Items.GetGamePlayInfo().SetGameMode( GamePlayInfo.GAMEMODES.GM_SINGLE_LEVEL );
            Base_Items.GetGamePlayInfo().m_LevelId            = _StartLevel;
            Game1.m_gNetwork.AddSinglePlayerGame();
            Base_Items.GetGamePlayInfo().m_LevelId            = _StartLevel;
            Base_Items.GetGamePlayInfo().InGameLevel          = _StartLevel;
            //
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly    = false;
            // The pause-only flag is cleared just before the state switch to INIT_GAME.
            Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState( StateManager.GAMESTATE.INIT_GAME );
            SetLasterFrame();

        }
        //
        public override void Update()
        {
            // Hit-tests only on the frame the left button is released. Every non-null row is
            // tested and a later hit overwrites an earlier one, so if rows 2 and 3 both report a
            // hit, m_ClickByMouse ends as 3.
            if ( GameCode.m_Controls.GetMouse_HasLeftButtonReleased() )
            {
                int _x          = GameCode.m_Controls.GetMouse_X();
                int _y          = GameCode.m_Controls.GetMouse_Y();
                // Clear fist.
                m_ClickByMouse  = -1;
                for( int b = 0; b < (int)Menu_Base.CONST.MAX_MENU_ITEMS; b++ )
                {
                    if ( m_MenuItemList != null && m_MenuItemList[b] != null )
                    {
                        if ( m_MenuItemList[b].CheckMouseClicks( _x, _y ) )
                        {
                            m_ClickByMouse  = b;
                        }
                    }
                }
            }
            // While a confirmation is pending this menu does nothing else for the frame. A result
            // of 1 runs Comfirm_Yes; any other value, including the -1 left when the dialog is
            // closed with Back, falls to the else branch and runs Comfirm_No.
            if ( m_WaitingCommand != MENUPROP.NONE )
            {
                if ( m_WaitingComfirmationMessage == 0 )
                {
                    Comfirm_No( m_WaitingCommand );                    
                }
                if ( m_WaitingComfirmationMessage == 1 )
                {
                    Comfirm_Yes( m_WaitingCommand );                    
                }
                else
                {
                    Comfirm_No( m_WaitingCommand );                    
                }
                return;
            }
            // A menu that never called SetUpAll ignores all remaining input.
            if ( m_MenuItemList == null )
            {
                return;
            }
            // Rows update before the accept and navigation checks, so they see this frame's state
            // first.
            for( int i = 0; i < (int)Menu_Base.CONST.MAX_MENU_ITEMS; i++ )
            {
                if ( m_MenuItemList[i] != null )
                {
                    m_MenuItemList[i].Update();
                }
            }
            TestStartOptions();
            //
            bool bTappedRight       = GameCode.m_Controls.HaveWeTappedRight_Menu();
            // The four taps are read once before any row handling, so the consume checks and the
            // navigation below all use the same values.
            bool bTappedLeft        = GameCode.m_Controls.HaveWeTappedLeft_Menu();
            bool bTappedDown        = GameCode.m_Controls.HaveWeTappedDown_Menu();
            bool bTappedUp          = GameCode.m_Controls.HaveWeTappedUp_Menu();
            // When enabled, left and right taps and presses go to the selected row's Clicked and
            // Pressed handlers. This happens in addition to the TappedLeft and TappedRight calls
            // below.
            if ( m_bWithLeftRight )
            {
                if( bTappedRight )
                {
                    m_MenuItemList[ m_CurrentSelected ].ClickedRight();
                }
                if ( GameCode.m_Controls.HaveWeTappedLeft_Menu() )
                {
                    m_MenuItemList[ m_CurrentSelected ].ClickedLeft();
                }
                if ( GameCode.m_Controls.HaveWePressedRight_Menu() )
                {
                    m_MenuItemList[ m_CurrentSelected ].PressedRight();
                }
                if ( GameCode.m_Controls.HaveWePressedLeft_Menu() )
                {
                    m_MenuItemList[ m_CurrentSelected ].PressedLeft();
                }
            }
            // A row's Tapped handler returning true consumes the input, and the method returns
            // before default navigation. Right is checked first, then left, down and up, and the
            // first row handler that returns true stops the rest.
            if ( bTappedRight && m_MenuItemList[ m_CurrentSelected ].TappedRight(this) )
            {
                return;
            }
            if ( bTappedLeft && m_MenuItemList[ m_CurrentSelected ].TappedLeft(this) )
            {
                return;
            }
            if ( bTappedDown && m_MenuItemList[ m_CurrentSelected ].TappedDown(this) )
            {
                return;
            }
            if ( bTappedUp && m_MenuItemList[ m_CurrentSelected ].TappedUp(this) )
            {
                return;
            }
            // Down moves only onto a non-null row whose CanWeSelectIt is true; it never skips over
            // rows. With rows 1 and 2 selectable and row 3 not, Down from 2 stays on 2.
            if ( bTappedDown )
            {
                if ( m_MenuItemList[ m_CurrentSelected + 1 ] != null )
                {
                    if( m_MenuItemList[ m_CurrentSelected + 1 ].CanWeSelectIt() )
                    {
                        m_MenuItemList[ m_CurrentSelected ].SetSelected( false );
                        m_CurrentSelected++;

                        if ( m_MenuItemList[ m_CurrentSelected ] == null )
                        {
                            m_CurrentSelected--;
                        }
                        else
                        {
                            PlaySound_MenuMove();
                        }
                        m_MenuItemList[ m_CurrentSelected ].SetSelected( true );
                    }
                }
            }
            // Up steps back one row and undoes the step if that row is null or its m_bSelectedable
            // is false. The move sound plays only when the cursor actually moves.
            if ( bTappedUp )
            {
                m_MenuItemList[ m_CurrentSelected ].SetSelected( false );
                m_CurrentSelected--;

                if ( m_MenuItemList[ m_CurrentSelected ] == null )
                {
                    m_CurrentSelected++;
                }
                else 
                {
                    if ( m_MenuItemList[ m_CurrentSelected ].m_bSelectedable == false )
                    {
                        m_CurrentSelected++;
                    }
                    else
                    {
                        PlaySound_MenuMove();
                    }
                }
                m_MenuItemList[ m_CurrentSelected ].SetSelected( true );
            }
        }
        public void AddRandomEffects()
        {
        }
        /// <summary>
        /// Scans every global item slot, not just this menu's rows. Each item reporting
        /// IsItemValidTrigger is removed from drawing and its slot is cleared.
        /// </summary>
        public void CGI_EmptyTriggerItem()
        {
            for( int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++ )
            {
                if ( Base_Items.GetItem( i ) != null )
                {
                    if( Base_Items.GetItem( i ).IsItemValidTrigger() == true )
                    {
                        RemovedFromDraw( i );
                        SetClearItem( i );
                    }
                }
            }
        }
        //
        public static string GetStringTime( DateTime _time )
        {
            // Minute 9 shows a placeholder whatever the seconds are. Otherwise minutes are
            // unpadded and seconds are padded to two digits, so 1:05 gives "1 : 05" and 12:30
            // gives "12 : 30". Hours are dropped, so 1:02:03 gives "2 : 03".
            if ( _time.Minute == 9 )
            {
                return "- : --"; 
            }
            string _text;
            if ( _time.Second < 10 )
            {
                _text       = String.Format( "{0} : 0{1}", _time.Minute.ToString(), _time.Second.ToString() );
            }
            else
            {
                _text       = String.Format( "{0} : {1}", _time.Minute.ToString(), _time.Second.ToString() );
            }    
            return _text;
        }
        /*
         *   ITEM OPTIONS.
         */
        public override void Draw()
        {
            // Rows draw in index order, so a later row draws after an earlier one.
            if ( m_MenuItemList != null )
            {
                for( int i = 0; i < (int)Menu_Base.CONST.MAX_MENU_ITEMS; i++ )
                {
                    if ( m_MenuItemList[i] != null )
                    {
                        m_MenuItemList[i].Draw();
                    }
                }
            }
        }
        public override void Draw3D()
        {
            if ( m_MenuItemList != null )
            {
                for( int i = 0; i < (int)Menu_Base.CONST.MAX_MENU_ITEMS; i++ )
                {
                    if ( m_MenuItemList[i] != null )
                    {
                        m_MenuItemList[i].Draw3D();
                    }
                }
            }
        }
        /*
         *  Debug print all player data.
         */
        public void DrawAllNetworkPlayers()
        {
            // Draw signed in gamers.
            for( int i = 0; i < 4; i++ )
            {
                // Debug overlay for player slots 0 to 3 that have a profile. The gamertag is red
                // for local players and yellow for others at x 720, y 120 + 64 * slot. The pad
                // line sits 30 pixels lower, so slot 2 uses y 248 and 278.
                PlayerGamerData _PlayerData = Base_Items.GetGamePlayInfo().GetPlayerGamerData( i );
                if ( _PlayerData != null &&_PlayerData.m_Profile != null )
                {
                    string _sPlayerTag      = _PlayerData.m_PlayerGameTag;
                    if ( _PlayerData.m_bLocal )
                    {
                        Game1.m_gDisplayBase.DrawTextMenu( _sPlayerTag, new Vector2( 720, (120 + ( i * 64 ))), Microsoft.Xna.Framework.Color.Red );
                    }
                    else
                    {
                        Game1.m_gDisplayBase.DrawTextMenu( _sPlayerTag, new Vector2( 720, (120 + ( i * 64 ))), Microsoft.Xna.Framework.Color.Yellow );
                    }
                    string _sPlayerPad      = "Pad = " + _PlayerData.m_PadNumber.ToString();
                    Game1.m_gDisplayBase.DrawTextMenu( _sPlayerPad, new Vector2( 720, (150 + ( i * 64 ))), Microsoft.Xna.Framework.Color.White );
                }
            }
        }
        // Singed in gamers.
        protected void UpdateSingedInPlayers()
        {
            // We need a Player.
            for ( int i = 0; i < Game1.m_gNetwork.GetSignedInGamerIndex(); i++ )
            {
                // Walks network players below GetSignedInGamerIndex() and skips entries that have
                // no signed-in gamer.
                NetworkPlayerData _NetworkPlayer   = Game1.m_gNetwork.GetNetworkPlayer( i );
                if ( _NetworkPlayer != null )
                {
                    if ( _NetworkPlayer.m_SignedIn != null )
                    {
                        string _CurrentPlayerId     = _NetworkPlayer.m_SignedIn.Gamertag;
                        // Find there in the play info.
                        bool bAdd                   = true;
                        // Any existing player slot whose stored tag equals this gamertag blocks
                        // the add. Repeated calls therefore add each gamer once.
                        for ( int b = 0; b < 4; b++ )
                        {
                            PlayerGamerData _PlayerData = Base_Items.GetGamePlayInfo().GetPlayerGamerData( b );
                            if ( _PlayerData != null )
                            {
                                string _sPlayerTag          = _PlayerData.m_PlayerGameTag;
                                if ( _sPlayerTag == _CurrentPlayerId )
                                {
                                    bAdd                    = false;
                                }
                            }
                        }
                        if ( bAdd )
                        {
                            // Add this player to game.
                            int _CyclePad               = GetPadIdFrom(  _NetworkPlayer.m_SignedIn.PlayerIndex );
                            // Creates the player on the pad that matches the gamer's PlayerIndex,
                            // then copies the gamertag and profile and sets char set 2.
                            int _PlayerId               = Base_Items.GetGamePlayInfo().CreateNewPlayer( _CyclePad );
                            Base_Items.GetGamePlayInfo().GetPlayerGamerData(_PlayerId).m_PlayerGameTag = _NetworkPlayer.m_SignedIn.Gamertag;
                            Base_Items.GetGamePlayInfo().GetPlayerGamerData(_PlayerId).m_Profile       = _NetworkPlayer.m_Profile;
                            Base_Items.GetGamePlayInfo().GetPlayerGamerData(_PlayerId).SetCharSet( 2 );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps PlayerIndex One to Four onto pad ids 0 to 3; for example, Three gives 2. Any other
        /// value returns -1.
        /// </summary>
        protected int GetPadIdFrom( PlayerIndex _Id )
        {
            int _PadId  = -1;
            if ( _Id == PlayerIndex.One )
            {
                _PadId  = 0;
            }
            if ( _Id == PlayerIndex.Two )
            {
                _PadId  = 1;
            }
            if ( _Id == PlayerIndex.Three )
            {
                _PadId  = 2;
            }
            if ( _Id == PlayerIndex.Four )
            {
                _PadId  = 3;
            }
            return _PadId;
        }
    }

    /// <summary>
    /// Plain record of one menu row's label and prop, plus a start delay, a slider flag and a
    /// selectable flag.
    /// </summary>
    public class MenuItemsNames
    {
        public string   m_sName;
        public MENUPROP m_Prop;
        /// <summary>
        /// Not set by the constructor, so it stays 0 unless a caller assigns it.
        /// </summary>
        public int      m_StartDelay;
        // used to add editer in game.
        public bool     m_bSlider;
        /// <summary>
        /// Defaults to true both here and in the constructor; callers set it to false after
        /// construction.
        /// </summary>
        public bool     m_bSelectedable = true;

        /// <summary>
        /// Sets only the label and prop; m_bSlider stays false and m_StartDelay stays 0.
        /// </summary>
        public MenuItemsNames( string _sName, MENUPROP _Prop )
        {
            m_sName             = _sName;
            m_Prop              = _Prop;
            m_bSelectedable     = true;
        }
    }
}

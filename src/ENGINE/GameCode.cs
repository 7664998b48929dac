/*
 * Runs the game: it owns a fixed array of item slots, where a slot index is the item's base id and
 * null marks a free slot. The state handlers fill and clear that array and move the state manager
 * on. UpdateAllItems and the draw passes scan every slot each frame. Map data is loaded on first
 * request into the shared cache in Game1.m_gGameData, and cache slot 0 holds a working copy of the
 * map being played. Items are removed through ClearItemList, which drops non-static items, wipes
 * the display list and re-runs Init on static items so they register again.
 */
namespace ENGINE
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using TheGame;

    public class GameCode
    {

        /// <summary>
        /// Grows by 0.01 on each UpdateAllItems call; nothing in this class resets it.
        /// </summary>
        float m_fGameEffectTimer = 0;
        public void UpdateGameEffectTimer()
        {
            m_fGameEffectTimer += 0.01f;
        }

        /// <summary>
        /// False until the first GameState_InitMenu, which then shows the title menu; every later
        /// menu init shows the main options instead.
        /// </summary>
        bool m_bFirstTimeOnly;
        /// <summary>
        /// Sized MAX_ITEMS in the constructor; the SetItem overloads write into it and GetItem
        /// reads from it.
        /// </summary>
        public Base_Items[] m_ItemList;  // store game items in an array
        public StateManager m_GameStateManager = new StateManager(); // set the game level
        public GameMapInfo m_GameMapInfo = new GameMapInfo();         // stor map info
        public GamePlayInfo m_GamePlayInfo = new GamePlayInfo(); // track player scores
        /// <summary>
        /// Static, yet it is replaced each time a GameCode is constructed.
        /// </summary>
        public static GameControl m_Controls;
        public Random m_RandomClass = new Random();
        public SpriteBatch m_SpriteBatch;
        public SpriteFont m_SpriteFont_A;
        public SpriteFont m_SpriteFont_B;
        public SpriteFont m_SpriteFont_C;
        /// <summary>
        /// Declared as the base score board type, but the instance created is the shapes variant.
        /// </summary>
        public CScore_Controll m_ScoreBoard_System = new CScore_Controll_Shapes();
        public DisplayItemList m_Display = new DisplayItemList();
        public GameEffect m_GameEffect;

        public int m_GoalId;

        public SoundControl_Game m_SoundControl = new SoundControl_Game();
        public Animation_2D m_LoadingAnims = new Animation_2D();
        public bool m_bPauseMenuOnly;



        #region CON_DECON
        /// <summary>
        /// The back buffer mode is applied before the SpriteBatch is created on the graphics
        /// device. The bool from InitGraphicsMode is ignored, so when 1024x768 full screen is not a
        /// supported mode the earlier device settings stay in place.
        /// </summary>
        public GameCode()
        {

            this.InitGraphicsMode(1024, 768, true);
            this.m_SpriteBatch = new SpriteBatch(TheGame.Game1.graphics.GraphicsDevice);
            // MAX_ITEMS (250) is the slot count that every loop over the item list uses.
            this.m_ItemList = new Base_Items[(int)ENGINE.CONST.MAX_ITEMS];
            m_Controls = new GameControl();
            this.m_GameEffect = new GameEffect();
        }
        /// <summary>
        /// Windowed mode is taken only when the size fits inside the current desktop mode; full
        /// screen needs an exact width and height match in the supported mode list. For example, a
        /// windowed 1024x768 request on a 1280x720 desktop fails, because 768 is more than 720, and
        /// nothing is changed.
        /// </summary>
        bool InitGraphicsMode(int iWidth, int iHeight, bool bFullScreen)
        {
            if (bFullScreen == false)
            {
                if ((iWidth <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width)
                && (iHeight <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height))
                {
                    TheGame.Game1.graphics.PreferredBackBufferWidth = iWidth;
                    TheGame.Game1.graphics.PreferredBackBufferHeight = iHeight;
                    TheGame.Game1.graphics.IsFullScreen = bFullScreen;
                    TheGame.Game1.graphics.ApplyChanges();
                    return (true);
                }
            }
            else
            {
                foreach (DisplayMode dm in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
                {
                    if ((dm.Width == iWidth) && (dm.Height == iHeight))
                    {
                        TheGame.Game1.graphics.PreferredBackBufferWidth = iWidth;
                        TheGame.Game1.graphics.PreferredBackBufferHeight = iHeight;
                        TheGame.Game1.graphics.IsFullScreen = bFullScreen;
                        TheGame.Game1.graphics.ApplyChanges();
                        return (true);
                    }
                }
            }

            // Reached when no mode matched; the graphics settings are left untouched.
            return (false);
        }
        #endregion

        public float GetGameEffectTimer()
        {
            return m_fGameEffectTimer;
        }

        #region GAME_STATES
        /// <summary>
        /// The id set here can be replaced: GameState_Init_Level sets the current map id again in
        /// each of its three game mode branches.
        /// </summary>
        public void JumpToLevel(int _MapID)
        {
            // jump to another level
            this.m_GamePlayInfo.SetCurrentMapId(_MapID);
            this.m_GameStateManager.SetState(StateManager.GAMESTATE.INIT_LEVEL);
        }
        /// <summary>
        /// Unlike JumpToLevel, this moves to whatever state follows the current one instead of
        /// forcing INIT_LEVEL.
        /// </summary>
        public void EndlevelSetNextLevel(int _MapID)
        {
            // jump to another level
            this.m_GamePlayInfo.SetCurrentMapId(_MapID);
            this.m_GameStateManager.NextState();
        }
        public void SetStateLevelPause()
        {
            this.m_GameStateManager.SetState(StateManager.GAMESTATE.UPDATE_LEVEL_PAUSE);
        }
        public void SetStateLevelUnPause()
        {
            this.m_GameStateManager.SetState(StateManager.GAMESTATE.UPDATE_LEVEL);
        }
        public void SetStateMenuContinue()
        {
            this.m_GameStateManager.SetState(StateManager.GAMESTATE.UPDATE_MENU);
        }
        public void SetCurrentMapId(int _MapID)
        {
            this.m_GamePlayInfo.SetCurrentMapId(_MapID);
        }
        public int GetCurrentMapId()
        {
            return this.m_GamePlayInfo.GetCurrentMapId();
        }
        /// <summary>
        /// The loop state is chosen by the state manager, not here.
        /// </summary>
        public void SetStateLevelLoop()
        {
            this.m_GameStateManager.SetStateLevelLoop();
        }
        #endregion

        public SpriteBatch GetSpriteBatch()
        {
            return this.m_SpriteBatch;
        }
        public SpriteFont GetSpriteFont()
        {
            return this.m_SpriteFont_A;
        }

        /// <summary>
        /// Visits every slot; an item is drawn here only if it is valid, shown and flagged for
        /// overdraw.
        /// </summary>
        public void DrawAllItemsOverdraw()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).IsItemValidItem())
                    {
                        Base_Items k = GetItem(i);
                        if ((k.GetShow() == true) && (k.GetOverdraw() == true))
                        {
                            k.OverDraw();
                        }
                    }
                }
            }
        }
        public void UpdateAllItemsCollision()
        {
        }
        /// <summary>
        /// Same scan as the overdraw pass, but for items flagged for underdraw.
        /// </summary>
        public void DrawUnderdraw()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).IsItemValidItem())
                    {
                        Base_Items k = GetItem(i);
                        if ((k.GetShow() == true) && (k.GetUnderdraw() == true))
                        {
                            k.UnderDraw();
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Order on screen: a fixed frame near the bottom right corner, then overdraw items, then
        /// the 2D and 3D score board, then the loading text on top.
        /// </summary>
        public void DrawOverdraw()
        {
            Display2D d = TheGame.Game1.m_gDisplayBase;
            d.DrawFrame(new Vector2(960 + 0, 768 - 64), 7, 0, .5f, 1);
            DrawAllItemsOverdraw();
            this.m_ScoreBoard_System.Draw();
            this.m_ScoreBoard_System.Draw3D();

            // if loading is on
            if (Game1.m_gGameData.m_Pages.AreWeLoading() == true)
            {

                Vector2 fPos = new Vector2(416, 450);

                // The dots follow the loading animation frame. Frame 7 passes the >3 and >6 tests
                // and gives "Loading...", and frame 10 gives "Loading....".
                string TempString = "Loading.";
                fPos = new Vector2(464 + 0, 768 - 40 - 32 - 2);
                if (m_LoadingAnims.m_Frame_Current > 3) TempString += ".";
                if (m_LoadingAnims.m_Frame_Current > 6) TempString += ".";
                if (m_LoadingAnims.m_Frame_Current > 9) TempString += ".";

                // While game data is being saved and no storage device is set, the text is
                // blanked, but the animation below still advances.
                if (Game1.m_gGameData.m_Pages.m_bSaveGameData == true)
                {
                    if (Game1.m_gGameData.m_SaveDataManager.GetIsStorageDeviceSet() == false)
                    {
                        TempString = "";
                    }
                }
                d.DrawTextMenu(TempString, fPos, Color.White);
                // The loading animation only advances while loading is on, so its frame stays
                // where it was between loads.
                this.m_LoadingAnims.SetAnimIfNotSet(TheGame.ANIMS.ANI_LOD_WalkLeft);
                this.m_LoadingAnims.Update();
            }
        }

        // transition states for level states

        #region STATE_MACHINE

        // game update, intro
        public void GameState_Update_Game()
        {
            this.m_GameStateManager.NextState();
        }
        /// <summary>
        /// Fades and clears the items but does not advance the state itself.
        /// </summary>
        public void GameState_End_Level()
        {
            TheGame.Game1.m_BloomEffect.SetNextFade(3, 50);
            this.ClearItemList();
        }

        /// <summary>
        /// No NextState here, so this state lasts until an item's countdown changes the state.
        /// </summary>
        public void GameState_Show_Level_Winner()
        {
            // Get the controls
            m_Controls.Update();

            // update all items which will count down to changing the level
            this.UpdateAllItems();
        }
        public void GameState_Start_Level()
        {
            this.m_GameStateManager.NextState();
        }

        /// <summary>
        /// Each menu is put in slot 2 before Init, so its base id is set when Init runs. Any static
        /// item already in slot 2 is overwritten.
        /// </summary>
        public void GameState_InitMenu()
        {
            this.ClearItemList();

            if (this.m_bFirstTimeOnly == false)
            {
                GAME.Menu_Title t = new GAME.Menu_Title();
                this.SetItem(2, t);
                t.Init();
                this.m_bFirstTimeOnly = true;
            }
            else
            {
                GAME.Menu_MainOptions s = new GAME.Menu_MainOptions();
                this.SetItem(2, s);
                s.GetScoreBoard_System().SetDisplay(false);
                s.Init();
            }

            // start up 
            SetCurrentMap(0, new MapData());

            // Cache slot 0 becomes a copy of the current map; GetMapData loads that map first if
            // it is not cached.
            this.GetMapData(0).CopyMapFrom(this.GetMapData(this.GetCurrentMapId()));

            this.m_GameStateManager.NextState();
        }
        public void GameState_EndMenu()
        {
            // Reads the flag through the global game code instead of this; the two are the same
            // only when this instance is the one Game1 holds.
            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
            this.ClearItemList();
            this.m_GameStateManager.NextState();
        }

        public void GameState_Update_Menu()
        {
            this.UpdateAllItems();
        }

        /// <summary>
        /// Sound banks are loaded only when a sound control exists; the state advances either way.
        /// </summary>
        public void GameState_LoadGameData()
        {
            if (this.m_SoundControl != null)
            {
                this.m_SoundControl.LoadDefaultSoundBanks();
            }
            this.m_GameStateManager.NextState();
        }

        /// <summary>
        /// Called once per frame in this state, and it advances only after page loading reports
        /// done.
        /// </summary>
        public void GameState_LoadGameData_Wait()
        {
            // wait until games items have been loaded

            // first time jump to the intro

            // we are at intro
            if (Game1.m_gGameData.m_Pages.AreWeLoading() == false)
            {
                // done loading go to next state
                this.m_GameStateManager.NextState();
            }
        }
        /// <summary>
        /// Puts the loading title in slot 2 and then moves straight to the next state.
        /// </summary>
        public void GameState_InitLoading()
        {
            GAME.Menu_LoadingTitle t = new GAME.Menu_LoadingTitle();
            this.SetItem(2, t);
            t.Init();
            this.m_GameStateManager.NextState();
        }

        #endregion



        // packman load and dots to complete level
        public void CreateAllPlayerForLevel()
        {
            // Player creation is handed to GamePlayInfo through the global game code.
            TheGame.Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.AddAllPlayerToLevel();
        }

        #region DRAW_UPDATE
        /// <summary>
        /// Uses GetShowDisplay rather than GetShow, so this pass follows the display flag that
        /// UnPauseAllDisplayedItems sets.
        /// </summary>
        public void Draw3D()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                Base_Items k = GetItem(i);
                if (k != null)
                {
                    if (k.IsItemValidItem() == true)
                    {
                        if (k.GetShowDisplay() == true)
                        {
                            k.Draw3D();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calls Draw3D again on overdraw items, so when both 3D passes run an overdraw item is
        /// drawn twice.
        /// </summary>
        public void Draw3D_OverDraw()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                Base_Items k = this.GetItem(i);
                if (k != null)
                {
                    if (k.IsItemValidItem() == true)
                    {
                        if (k.GetShowDisplay() == true)
                        {
                            if (k.GetOverdraw() == true)
                            {
                                k.Draw3D();
                            }
                        }
                    }
                }
            }
        }

        public void Draw(Base_Items.LAYERS _layers)
        {
            this.DrawAllItems(_layers);

        }

        /// <summary>
        /// Every item Draw in this pass runs inside one Begin/End pair with non-premultiplied
        /// alpha, and GetShow(_layers) decides which items belong to the requested layers.
        /// </summary>
        public void DrawAllItems(Base_Items.LAYERS _layers)
        {
            this.GetSpriteBatch().Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                Base_Items k = GetItem(i);

                if (k != null)
                {
                    if (k.IsItemValidItem() == true)
                    {
                        if (k.GetShow(_layers) == true)
                        {
                            k.Draw();
                        }
                    }
                }
            }
            this.GetSpriteBatch().End();
        }
        #endregion

        #region CLEAR_GAME_ITEMS
        /// <summary>
        /// Clears the display list of the game code held by Game1.m_gGameBase, not this.m_Display
        /// directly.
        /// </summary>
        public void CGI_ClearDisplayList()
        {
            TheGame.Game1.m_gGameBase.m_GameCode.m_Display.ClearAll();
        }

        /// <summary>
        /// Needs the display list wiped first, because Init puts static items back into it.
        /// </summary>
        public void CGI_ReInitStatic() // must call init to set the items in the display list
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).GetStaticItem() == true)
                    {
                        this.GetItem(i).Init();
                    }
                }
            }
        }
        /// <summary>
        /// Only nulls the slots; nothing is called on the removed items.
        /// </summary>
        public void CGI_EmptyNonStaticItems() //remove everything but menu or score board
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).GetStaticItem() == false)
                    {
                        this.SetClearItem(i);
                    }
                }
            }

        }
        /// <summary>
        /// Items with update off are still given PauseUpdate by UpdateAllItems while they are
        /// active.
        /// </summary>
        public void PauseAllItems()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    this.GetItem(i).SetUpdate(false);
                }
            }

        }
        /// <summary>
        /// Sets only the display flag on shown items; the update flag cleared by the pause methods
        /// is left off.
        /// </summary>
        public void UnPauseAllDisplayedItems()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).GetShow() == true)
                    {
                        GetItem(i).SetShowDisplay(true);
                    }
                }
            }
        }

        /// <summary>
        /// Only valid sprites are checked; sprites whose m_BaseType is 4 and every non-sprite item
        /// keep updating.
        /// </summary>
        public void PauseAllNonMenuItems()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).IsItemValidSprite())
                    {
                        SpriteData test = GetItem(i) as SpriteData;
                        if (test.m_BaseType != 4)
                        {
                            this.GetItem(i).SetUpdate(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Items of type ITEM_STATICEFFECT keep updating; every other item in a slot stops.
        /// </summary>
        public void PauseAllNonStaticItems()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (GetItem(i) != null)
                {
                    if (GetItem(i).GetBaseItemType() != Base_Items.ITEMS.ITEM_STATICEFFECT)
                    {
                        this.GetItem(i).SetUpdate(false);
                    }
                }
            }
        }
        /// <summary>
        /// Puts one background item at slot idItems and returns the next slot; an unlisted type
        /// adds nothing and returns idItems as it was. Example: idItems 1 with ITEM_MAP fills slot
        /// 1 and returns 2.
        /// </summary>
        public int AddBackGroundItem(int idItems, Base_Items.ITEMS _Type, int _ID)
        {
            switch (_Type)
            {
                case Base_Items.ITEMS.ITEM_MAP:
                    {

                        // map data and base
                        MapData Map_Temp = this.GetMapData(_ID);

                        // The cached map object itself goes into the slot, so later changes made
                        // through GetMapData(_ID) show in this item too.
                        this.SetItem(idItems++, Map_Temp);

                        Map_Temp.SetLayer(Base_Items.LAYERS.LAYER_BACKGROUND_FAR);

                        Map_Temp.SetUpBackDrop(_ID);

                        this.GetMapData(_ID).Init(_ID, 90);


                        break;
                    }
                case Base_Items.ITEMS.ITEM_MAPPAGE:
                    {

                        MapPagesList MapPages_Temp = new MapPagesList(_ID);
                        this.SetItem(idItems++, MapPages_Temp);
                        MapPages_Temp.SetLayer(Base_Items.LAYERS.LAYER_BACKGROUND_FAR);

                        break;
                    }
                case Base_Items.ITEMS.ITEM_PAGE:
                    {

                        MapPage MapPage_Temp = new MapPage(_ID);
                        this.SetItem(idItems++, MapPage_Temp);
                        MapPage_Temp.SetLayer(Base_Items.LAYERS.LAYER_BACKGROUND_FAR);

                        break;
                    }
                case Base_Items.ITEMS.ITEM_SCOREBAORD:
                    {
                        // The score board case ignores _ID and always builds the same top page.
                        MapTwoPageTop MapTile_Temp = new MapTwoPageTop(7, 69);
                        this.SetItem(idItems++, MapTile_Temp);
                        MapTile_Temp.SetLayer(Base_Items.LAYERS.LAYER_BACKGROUND_TOP);
                        //                if it was overdraw effects it would be on top of the darkness
                        break;
                    }
            }
            return idItems;
        }

        #endregion

        /// <summary>
        /// Order matters: non-static items go first so they are not re-registered, then the display
        /// list is wiped, then static items re-run Init and register again.
        /// </summary>
        public void ClearItemList()
        {
            this.CGI_EmptyNonStaticItems();
            this.CGI_ClearDisplayList();
            this.CGI_ReInitStatic();
        }
        /// <summary>
        /// Item slots for the level start at 1, and the two background items take the first ones.
        /// </summary>
        public void GameState_Init_Level()
        {

            int idItems = 1;
            // empty all the items and regenerate them

            this.ClearItemList();

            // Empties cache slot 0 so the working map is rebuilt for this level.
            this.ClearMapData(0);

            LevelGroupData GroupData = this.GetGamePlayInfo().GetCurrentLevelGroupData();

            // get the level we should play round robin style
            if (this.GetGamePlayInfo().GetGameMode() == GamePlayInfo.GAMEMODES.GM_SINGLE_LEVEL_SCROLL)
            {
                // Scroll mode plays the group's levels in InGameLevel order; single level mode
                // uses m_LevelId; any other mode may pick at random.
                this.SetCurrentMapId(GroupData.m_LevelArray[this.GetGamePlayInfo().InGameLevel]);
            }
            else
                if (this.GetGamePlayInfo().GetGameMode() == GamePlayInfo.GAMEMODES.GM_SINGLE_LEVEL)
                {
                    this.SetCurrentMapId(this.GetGamePlayInfo().m_LevelId);
                }
                else
                {

                    // pick a new random level
                    if (GroupData.m_bRandomPlay == true)
                    {
                        // Draws indexes 0 to 9 until it finds one not yet marked played, then
                        // records it as played and as the current InGameLevel.
                        Random r = new Random();
                        int NewId = r.Next(10);
                        while (GroupData.m_LevelPlayed[NewId] == true)
                        {
                            NewId = r.Next(10);
                        }
                        this.GetGamePlayInfo().InGameLevel = NewId;
                        GroupData.m_LevelPlayed[NewId] = true;
                    }

                    this.SetCurrentMapId(GroupData.m_LevelArray[this.GetGamePlayInfo().InGameLevel]);
                }

            // based on handler_id create a style of level
            Level_Handler Handler = Level_Handler.Level_Handler_Data[(int)GroupData.m_LevelHandlerID];
            if (Handler != null)
            {
                idItems = this.AddBackGroundItem(idItems, Handler.m_BackGroundType, Handler.m_BackGroundID);

                // add a second type - that uses a copy of the same map

                idItems = this.AddBackGroundItem(idItems, Handler.m_BackGroundType2, Handler.m_BackGroundID2);

                MapData map = this.GetMapData(this.GetCurrentMapId());
                if (map != null)
                {

                    // Cache slot 0 is replaced with a fresh copy of the current map, and the
                    // cached original gets draw level 0.
                    SetCurrentMap(0, new MapData());

                    this.GetMapData(0).CopyMapFrom(this.GetMapData(this.GetCurrentMapId()));
                    this.GetMapData(this.GetCurrentMapId()).m_DrawLevel = 0;

                }
                Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
                // A collision id above zero means another map's collision is loaded and copied
                // into the working map in slot 0.
                if (Handler.m_CopyCollisionID > 0) // backdrop map collision used for foreground
                {
                    // load and copy collion
                    this.GetMapData(Handler.m_CopyCollisionID).Init(Handler.m_CopyCollisionID, 20);
                    this.GetMapData(0).CopyCollisionFromMap(this.GetMapData(Handler.m_CopyCollisionID));

                }
            }
            // regenerate starting tiles and track background info

            // tile map
            {
                MapData Map_Temp = this.GetMapData(this.GetCurrentMapId());

                // The current map is initialised and then used as the backdrop of the working copy
                // in slot 0.
                Map_Temp.Init(this.GetCurrentMapId(), 110);

                // foreground tile map
                this.GetMapData(0).SetUpBackDrop(this.GetCurrentMapId());
                Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
            }

            // recreate all objects


            this.CreateAllPlayerForLevel();


            // update score board for this level
            this.m_ScoreBoard_System.InitLevelScoreBoard();

            // Players and the score board are set up before the state advances.
            this.m_GameStateManager.NextState();

        }
        public void GameState_Update_Level_Pause()
        {
            this.UpdateAllItems();
            this.m_ScoreBoard_System.Update();

        }
        /// <summary>
        /// A local player is added only when there is no network session and no live player; the
        /// score board is set up afterwards because it depends on the network players.
        /// </summary>
        public void GameState_Start_Game()
        {
            // add a local player if there is not a network session and no local player
            if ((Game1.m_gNetwork.m_NetworkSession == null) && (Game1.m_gNetwork.NumberOfLivePlayers() == 0))
            {
                Game1.m_gNetwork.AddLocalPlayerForLocalGame();
            }
            // Set the score board - must know about the network system to use it
            this.m_ScoreBoard_System.InitGameScoreBoard();

            this.m_GameStateManager.NextState();
        }
        /// <summary>
        /// m_Edit_Step is set true just before the test, so the update runs on every call and the
        /// flag is left false afterwards.
        /// </summary>
        public void GameState_Update_Level()
        {
            // Get the controls
            m_Controls.m_Edit_Step = true;

            if (m_Controls.m_Edit_Step == true)
            {
                m_Controls.m_Edit_Step = false;
                // update all items 
                this.UpdateAllItems();

                // update score
                this.m_ScoreBoard_System.Update();
            }
        }

        /// <summary>
        /// Each call updates audio, the effect timer and effects, then every item in slot order. An
        /// active item with update on gets Update and UpdateDetec, an active item with update off
        /// gets PauseUpdate, and an inactive item gets nothing.
        /// </summary>
        public void UpdateAllItems()
        {
            if ((Game1.m_gGameBase.GetGameCode().m_SoundControl != null) && (Game1.m_gGameBase.GetGameCode().m_SoundControl.GetAudioEngine() != null))
            {
                Game1.m_gGameBase.GetGameCode().m_SoundControl.GetAudioEngine().Update();
            }
            // update all items and effects
            this.UpdateGameEffectTimer();
            this.m_GameEffect.Update();
            int NumberOfUpdatedSprites = 0;
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++) // < 250 for score board
            {

                if (GetItem(i) != null)
                {
                    if (GetItem(i).IsItemValidItem() == true)
                    {
                        Base_Items k = GetItem(i);

                        if (k.GetUpdate() == true)
                        {
                            if (k.GetActive() == true)
                            {
                                k.Update();
                                k.UpdateDetec();

                                NumberOfUpdatedSprites++;
                            }
                        }
                        else // game is paused but active - so do something
                            if (k.GetActive() == true)
                            {
                                k.PauseUpdate();
                            }
                    }
                    else
                    {
                        // A slot whose item fails IsItemValidItem is emptied here, during the
                        // update pass.
                        this.SetClearItem(i);
                    }
                }
            }
        }

        #region MEMORY_VALUES

        /// <summary>
        /// The next GetMapData for this id reloads the map from data.
        /// </summary>
        public void ClearMapData(int _MapId)
        {
            TheGame.Game1.m_gGameData.m_Maps.Maps[_MapId] = null;
        }

        /// <summary>
        /// Loads on first request: map data, then collision, then the collision conversion, and
        /// only then caches the map, so later calls return the same object.
        /// </summary>
        public MapData GetMapData(int _MapId)
        {
            if (Game1.m_gGameData.m_Maps.Maps[_MapId] == null)
            {
                MapData Temp = new MapData();
                Temp.LoadMapData(_MapId);
                Temp.LoadMapCollision(_MapId);
                Temp.ConvertCollision();
                Game1.m_gGameData.m_Maps.Maps[_MapId] = Temp;
            }
            return Game1.m_gGameData.m_Maps.Maps[_MapId];
        }
        /// <summary>
        /// A missing 3D map is created empty; nothing is loaded into it.
        /// </summary>
        public MapData3D GetMap3DData(int _MapId)
        {
            if (Game1.m_gGameData.m_Map3D.m_Map3D[_MapId] == null)
            {
                MapData3D Temp = new MapData3D();
                TheGame.Game1.m_gGameData.m_Map3D.m_Map3D[_MapId] = Temp;
            }
            return Game1.m_gGameData.m_Map3D.m_Map3D[_MapId];
        }
        /// <summary>
        /// Always writes slot 0; _index is not used.
        /// </summary>
        public static void SetCurrentMap3D(int _index, MapData3D _MapData)
        {
            TheGame.Game1.m_gGameData.m_Map3D.m_Map3D[0] = _MapData;
        }
        public GamePlayInfo GetGamePlayInfo()
        {
            return Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
        }

        /// <summary>
        /// Can return null after ClearMapData(0) until the slot is filled again.
        /// </summary>
        public static MapData GetCurrentMap()
        {
            return Game1.m_gGameData.m_Maps.Maps[0];
        }
        /// <summary>
        /// Always writes slot 0; _index is not used.
        /// </summary>
        public static void SetCurrentMap(int _index, MapData _MapData)
        {
            TheGame.Game1.m_gGameData.m_Maps.Maps[0] = _MapData;
        }

        // sprites

        public SpriteData GetSprite(int _index)
        {
            // Returns the item only when it is a valid sprite; an empty slot or another kind of
            // item gives null.
            if (Game1.m_gGameBase.GetGameCode().GetItem(_index) != null)
            {
                if (Game1.m_gGameBase.GetGameCode().GetItem(_index).IsItemValidSprite() == true)
                {
                    return (SpriteData)Game1.m_gGameBase.GetGameCode().GetItem(_index);
                }
            }
            return null;
        }

        public TriggerData_Base GetTrigger(int _index)
        {
            // check if the memory location has a trigger
            if (Game1.m_gGameBase.GetGameCode().GetItem(_index) != null)
            {
                // Same pattern as GetSprite, but for triggers.
                if (Game1.m_gGameBase.GetGameCode().GetItem(_index).IsItemValidTrigger() == true)
                {
                    return (TriggerData_Base)Game1.m_gGameBase.GetGameCode().GetItem(_index);
                }
            }
            // else return null
            return null;
        }

        /// <summary>
        /// The brick size and count methods below pass straight through to m_GameMapInfo.
        /// </summary>
        public int GetBrickDisplayedAcross()
        {
            return m_GameMapInfo.GetBrickDisplayedAcross();
        }
        public int GetBrickDisplayedDown()
        {
            return m_GameMapInfo.GetBrickDisplayedDown();
        }
        public void SetBrickDisplayedAcross(int _Width)
        {
            m_GameMapInfo.SetBrickDisplayedAcross(_Width);
        }
        public void SetBrickDisplayedDown(int _Height)
        {
            m_GameMapInfo.SetBrickDisplayedDown(_Height);
        }
        public int GetBrickWidth()
        {
            return m_GameMapInfo.GetBrickWidth();
        }
        public int GetBrickHeight()
        {
            return m_GameMapInfo.GetBrickHeight();
        }

        /// <summary>
        /// -1 is accepted as "no item" and gives null; any other index outside 0 to MAX_ITEMS - 1
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Base_Items GetItem(int _index)
        {
            if (_index == -1)
            {
                return null;
            }
            return m_ItemList[_index];
        }
        /// <summary>
        /// Only the slot is cleared; the item's own base id is not changed.
        /// </summary>
        public void SetClearItem(int _index)
        {
            m_ItemList[_index] = null;
        }
        /// <summary>
        /// Overwrites the slot without clearing the previous item, then stores the slot index as
        /// the item's base id; spr must not be null.
        /// </summary>
        public void SetItem(int _index, Base_Items spr)
        {
            m_ItemList[_index] = spr;
            spr.SetBaseItemId(_index);

        }
        /// <summary>
        /// Takes the first free slot from 1 upward. It returns 0 when all are taken, and because
        /// the search never hands out slot 0, a 0 means failure.
        /// </summary>
        public int SetItem(Base_Items spr)
        {
            // set an item in the array that does not exist
            for (int i = 1; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (this.GetItem(i) == null)
                {
                    this.SetItem(i, spr);
                    return (i);
                }
            }
            return (0);
        }
        /// <summary>
        /// Same as SetItem(spr), but the search starts at slot 50.
        /// </summary>
        public int SetItemLower(Base_Items spr)
        {
            // set an item in the array that does not exist
            for (int i = 50; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (this.GetItem(i) == null)
                {
                    this.SetItem(i, spr);
                    return (i);
                }
            }
            return (0);
        }
        /// <summary>
        /// Searches from slot 125. For example, with slots 125 to 127 in use the item goes to 128;
        /// if every slot from 125 is full it returns 0.
        /// </summary>
        public int SetItemSecondHalf(Base_Items spr)
        {
            // set an item in the array that does not exist
            for (int i = 125; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (this.GetItem(i) == null)
                {
                    this.SetItem(i, spr);
                    return (i);
                }
            }
            return (0);
        }


        #endregion

        #region NETWORK_SESSION

        public void SetUpNetWorkSystem()
        {

        }
        #endregion
    }
}

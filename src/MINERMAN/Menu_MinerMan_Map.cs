/*
 * Runs the level-select map: the player character stands on one map-level trigger and walks along
 * links to unlocked neighbours. Starting on a trigger either launches a level or opens the
 * selection menu. Init copies the chosen base map into map slot 0, picks the starting trigger from
 * the current map ID, builds the character animation, creates the overlay border if it is absent
 * and starts the music. Each Update scrolls the view, moves the character along a link over 50
 * frames and counts down the start delay. Draw renders the base map using the slot-0 scroll
 * offsets, then the link lines with the unlock animation, the trigger icons, the level-name panel,
 * the character and the button prompt. Triggers are addressed by their index in Base_Items, and
 * level data by level number in the shared MINERMAN_LEVTIME_Handler table.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ENGINE;
using TheGame;
using MINERMAN;
using GAME;
using MATH_LIB;

namespace MINERMAN
{
    public class Menu_MinerMan_Map : Menu_Base
    {
        #region MenuMapEnums
        /// <summary>
        /// XOFFSET and YOFFSET are pixel offsets subtracted from a trigger's position to stand the
        /// character on it. TABLE_MAX is how many level-table entries GetLevelFromMapID scans.
        /// </summary>
        public enum MENU_MAP
        {
            XOFFSET = 4,
            YOFFSET = 16,
            TABLE_MAX = 15,
        }
        #endregion
        #region VARIABLES
        /// <summary>
        /// Counts the frames left before the selected level starts, where 0 means no start is
        /// pending. A start press sets it to 160.
        /// </summary>
        public int m_StartNewLevelDelay = 0;
        /// <summary>
        /// While this is true, Draw grows lines to the locked neighbours of the current trigger,
        /// and Update reads no movement or start input.
        /// </summary>
        public bool m_bUnLockLinked = false;
        /// <summary>
        /// The character's position in map pixels, which is the trigger position minus XOFFSET and
        /// YOFFSET.
        /// </summary>
        public float m_x = 64, m_y = 64;
        public float m_fScale = 1;
        public int m_CharacterSet = 2;
        /// <summary>
        /// m_nCurrentTrigger and m_nNextTrigger are Base_Items indices. m_nMoving counts a walk
        /// down from 100 to 0 in steps of 2.
        /// </summary>
        public int m_nCurrentTrigger = 0, m_nNextTrigger = 0,m_nMoving=0;
        public MapData m_pMapData = null;
        public Animation_2D m_Anims ;
        public bool m_bDir = true;
        /// <summary>
        /// The map data slot of the base map shown. It is also compared with MAP_UN_COLLECTED
        /// values to choose the music and the selection menu position.
        /// </summary>
        public int m_BaseLevel = 0;
        public ShowButton m_ShowButton = new ShowButton();
        /// <summary>
        /// The length in pixels of the growing unlock line, advanced by 1.2 on each Draw while
        /// m_bUnLockLinked is set.
        /// </summary>
        float m_fUnlockingLevelDelay = 0;
        public float m_fSpinComplete = 0;
        #endregion

        #region INIT
        public Menu_MinerMan_Map()
        {
            SetUpAll();
            m_CurrentSelected = 1;
            m_fUnlockingLevelDelay = 0;
        }
        /// <summary>
        /// m_BaseLevel must be set before Init, because it selects the map copy, the selector ID
        /// and the music.
        /// </summary>
        public override void Init()
        {
            CGI_EmptyTriggerItem();
            int nWhichSet = m_BaseLevel;
            SetMapSelectorID(m_BaseLevel); // Select the current map to display


            // Slot 0 becomes a working copy of the base map. The code below reads slot 0, while
            // Draw renders the base slot using slot 0's offsets.
            Game1.m_gGameBase.GetGameCode().GetMapData(0).CopyMapFrom(Game1.m_gGameBase.GetGameCode().GetMapData(nWhichSet));
            
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_9);
            m_pMapData = Game1.m_gGameBase.GetGameCode().GetMapData(0);
            Game1.m_gGameBase.GetGameCode().GetMapData(0).ReSetMapOffSet();
             m_pMapData.Init( nWhichSet,35);
            int nMapID = Game1.m_gGameBase.GetGameCode().GetCurrentMapId(); //set the current map to default ID = 0
            // The level table index of the current map, used to place the character on that
            // level's trigger.
            int nLevID= MINERMAN_LEVTIME_Handler.GetLevelTableIndexFromMapID((MAPS)nMapID);


            // Highlight the last unlocked

            
            bool bFirstHappened = true;

            // Scans the first 190 items. The first valid map-level trigger is taken as a fallback,
            // then any later trigger whose level number matches nLevID replaces it; with several
            // matches the last one wins.
            for (int i = 0; i < 190; i++)
            {
                if (ENGINE.Base_Items.GetItem(i) != null)//get items that woire added during UPDATE
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger())//check if valid trigger
                    {
                        TriggerData_Base TheTrigger = (TriggerData_Base)Base_Items.GetItem(i); //setup
                        if (TheTrigger.GetTriggerType() == TRIGGER_TYPES.MAP_LEVEL)//only bother with colliders (exits)
                        {
                            var pMapLevel = TheTrigger as TriggerData_Map_Level;
                            if (pMapLevel != null)
                            {
                                if (pMapLevel.m_nLevelNumber == nLevID || bFirstHappened)
                                {

                                    m_nCurrentTrigger = i;
                                    m_x = pMapLevel.GetX()-(int)MENU_MAP.XOFFSET;
                                    m_y = pMapLevel.GetY()-(int)MENU_MAP.YOFFSET;
                                    bFirstHappened = false;
                                }
                            }
                        }
                    }
                }
            }

            Vector2 pos = new Vector2(m_x, m_y);
            for (int i = 0; i < 1000; i++)
            {
                m_pMapData.KeepMeOnScreen(pos, 256, 256);
            }
            // Current map ID 0 now points at the working copy set up above.
            Game1.m_gGameBase.GetGameCode().SetCurrentMapId(0); // select the map selecotr map for display

            // The character set comes from player 1's data, and the animation starts on the
            // standing frame.
            PlayerGamerData pPlayerData = GetGamePlayInfo().GetPlayerGamerData(1);
            m_CharacterSet = pPlayerData.m_CharacterSet;

            m_Anims = new Animation_2D();
            m_Anims.SetAnimDatFromCSet(FrameTypes.STAND, m_CharacterSet, CHARACTERS.HUMAN_IS_SET);

            //-=-= start up our effects
            if (Menu_Base.GetOverLayBorder() == null)
            {
                Alien_BackGround_EffectMinerMan BackGround = new Alien_BackGround_EffectMinerMan();
                Game1.m_gGameBase.GetGameCode().SetItem(BackGround);
                BackGround.Init();
            }
            //-=-=-=
            StartMusic();
        }
        /// <summary>
        /// Picks a music track from m_BaseLevel. A base level matching none of the three values
        /// plays nothing here.
        /// </summary>
        public void StartMusic()
        {
            if (m_BaseLevel == (int)MAP_UN_COLLECTED.UN_COLLECTED_CAVERN)
                GetSound().Play_Music_Map_A();
            if (m_BaseLevel == (int)MAP_UN_COLLECTED.UN_COLLECTED_A_TUNNEL)
                GetSound().Play_Music_Map_B();
            if (m_BaseLevel == (int)MAP_UN_COLLECTED.UN_COLLECTED_B_TUNNEL)
                GetSound().Play_Music_Map_A();
        }
        /// <summary>
        /// Records the base level in player 1's data, and is skipped when that player data is null.
        /// </summary>
        public void SetMapSelectorID(int nBaseLevelID)
        {
            PlayerGamerData pPlayerGamerData = GetGamePlayInfo().GetPlayerGamerData(1);
            if (pPlayerGamerData != null)
                pPlayerGamerData.m_MapSelectedID = nBaseLevelID;
        }
        #endregion

        #region CODE

        /// <summary>
        /// IsUnlocked, IsCompleted and Unlocked index the level table directly by level number, so
        /// a number outside the table throws.
        /// </summary>
        public bool IsUnlocked(int _ID)
        {
            MINERMAN_LEVTIME_Handler _ptr = GetLevelDataHandle(_ID);
            return (!_ptr.m_bLocked);
        }
        public bool IsCompleted(int _ID)
        {
            MINERMAN_LEVTIME_Handler _ptr = GetLevelDataHandle(_ID);
            return (_ptr.IsLevelCompleted());
        }
        public void Unlocked(int _ID)
        {
            MINERMAN_LEVTIME_Handler _ptr = GetLevelDataHandle(_ID);
             _ptr.m_bLocked=false;

        }
        /// <summary>
        /// Searches the first TABLE_MAX (15) entries linearly for a matching map ID, and returns
        /// null when none match.
        /// </summary>
        public MINERMAN_LEVTIME_Handler GetLevelFromMapID(MAPS _ID)
        {
            MINERMAN_LEVTIME_Handler pData = null;
            for (uint i = 0; i < (int)MENU_MAP.TABLE_MAX; i++)
            {
                pData = MINERMAN_LEVTIME_Handler.MinerMan_LevelTime_Handler_Data[i];
                if (pData.m_LevelID == _ID)
                    return pData;
            }
            return null;
        }
        public MINERMAN_LEVTIME_Handler GetLevelDataHandle(int _ID)
        {
            return MINERMAN_LEVTIME_Handler.MinerMan_LevelTime_Handler_Data[_ID];
        }
     
        /// <summary>
        /// Scrolls the slot-0 map so the target point stays inside a window: X between 256 and 544
        /// pixels from the left edge, and Y between 224 and 376 from the top. The view moves at
        /// most 4 pixels per call on each axis.
        /// </summary>
        public void CheckScreenScroll(Vector2 _pos)
        {
            int nPlayerX = (int)_pos.X;
            int nPlayerY = (int)_pos.Y;

            // The right stick pushes the target point up to 300 pixels ahead, with a 0.02 dead
            // zone. For example, an m_StickBX of 0.5 moves the target 150 pixels right.
            float FStickX = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBX;
            if (FStickX > 0.02f || FStickX < -0.02f)
            {
                FStickX *= 300;
            }
            else
                FStickX = 0;

            nPlayerX += (int)FStickX;

            float FStickY = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY;

            if (FStickY > 0.02f || FStickY < -0.02f)
            {
                FStickY *= 300;
            }
            else
                FStickY = 0;

            // Stick Y is subtracted, so a positive value moves the target toward a smaller Y.
            nPlayerY -= (int)FStickY;

            int nScrollLimitX=800,nScrollLimitY=256;

            int nPxOffSet = nPlayerX;

            nPxOffSet -= m_pMapData.m_xOffSet;

            // Example: a target at 600 with offset 0 gives 600 - 544 = 56, clamped to 4, so the
            // offset becomes 4 this frame.
            if (nPxOffSet > (nScrollLimitX - nScrollLimitY))
            {
                int nMove = nPxOffSet - (nScrollLimitX - nScrollLimitY);
                if (nMove > 4)
                    nMove = 4;

                m_pMapData.m_xOffSet += nMove;
            }
            else if (nPxOffSet < (nScrollLimitY))
            {

                int nMove = nPxOffSet - nScrollLimitY;
                if (nMove < -4)
                    nMove = -4;
                m_pMapData.m_xOffSet += nMove;

                // When scrolling left, the X offset is kept at 1 or more.
                if (m_pMapData.m_xOffSet < 1)
                    m_pMapData.m_xOffSet = 1;

            }
            //////////////////7 Y AXIS ////////////////////7
            int nScrollLimitY2 = 224;
            int nPyOffSet =nPlayerY;

            nPyOffSet -= m_pMapData.m_yOffSet;

            if (nPyOffSet > (600 - nScrollLimitY2))
            {
                int nMove = nPyOffSet - (600 - nScrollLimitY2);
                if (nMove > 4)
                    nMove = 4;
                m_pMapData.m_yOffSet += nMove;
                {
                    // Clamps the Y offset so the bottom of a 600-pixel view does not pass the
                    // map's last row, whose limit is the height in bricks times the brick height.
                    int New = GetCurrentMap().m_MapHeight * Game1.m_gGameBase.GetGameCode().GetBrickHeight() - 600;

                    if (m_pMapData.m_yOffSet > New)
                        m_pMapData.m_yOffSet = New;
                }
            }
            // This is not an else-if, but both branches cannot run in one call because 224 is less
            // than 376.
            if (nPyOffSet < (nScrollLimitY2))
            {

                int nMove = (nScrollLimitY2) - nPyOffSet;
                if (nMove > 4)
                    nMove = 4;
                m_pMapData.m_yOffSet -= nMove;

                // A Y offset below 1 snaps to 0.
                if (m_pMapData.m_yOffSet < 1)
                    m_pMapData.m_yOffSet = 0;

            }
            
        }        
        
       /// <summary>
       /// Pauses the level state and all items, then adds a pause menu on the top layer with
       /// overdraw set. Update returns right after this call.
       /// </summary>
       private void SetPauseMenu()
        {
            Game1.m_gGameBase.GetGameCode().SetStateLevelPause();
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
            GetGameCode().PauseAllItems();

            //-= Hack so that we can still use the menu options
            // set up our pause menu to the ItemBase system
            Menu_Pause pMenuPause = new Menu_Pause();
            Game1.m_gGameBase.GetGameCode().SetItemLower(pMenuPause);
            pMenuPause.SetUpPause_Menu();
            pMenuPause.SetOverdraw(true);
            pMenuPause.SetLayer(Base_Items.LAYERS.LAYER_MAX);
        }
        public override void Update()
        {
            if (GameCode.m_Controls.HaveWePressedStart_InGame())
            {
                SetPauseMenu();
                return;
            }
            Vector2 pos = new Vector2(m_x ,m_y );


            // scroll the tiled screen
            CheckScreenScroll(pos);

            m_Anims.Update();

            // During the start delay no input is read, so the character stays put while the border
            // runs the effect sent on the start press.
            if (m_StartNewLevelDelay > 0)
            {
                // allow trigger to do some fx first
                m_StartNewLevelDelay--;

                if (m_StartNewLevelDelay == 0)
                {
                    // start the level up here
                    TriggerData_Map_Level pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);
                        // The cast assumes m_nCurrentTrigger still holds a TriggerData_Map_Level.
                        MINERMAN_LEVTIME_Handler pHandle = GetLevelDataHandle(pTrigger.m_nLevelNumber);

                    // Triggers leading to the base or tunnel maps open the selection menu instead
                    // of starting a level.
                    if (pHandle.GetMapID() == (int)MAPS.ID_MAP_TO_BASE ||
                        pHandle.GetMapID() == (int)MAPS.ID_MAP_TO_A_TUNNEL ||
                        pHandle.GetMapID() == (int)MAPS.ID_MAP_TO_B_TUNNEL)
                    {

                        Menu_MinerMan_Selection pSelect = new Menu_MinerMan_Selection();
                        Game1.m_gGameBase.GetGameCode().SetItem(pSelect);
                        // Highlight the last unlocked

                        pSelect.SetMenuLevel(Menu_MinerMan_Selection.GO_TO_B_TUNNEL);
                        pSelect.Init();
                        pSelect.SetOverdraw(true);

                        // Example: a base level of A tunnel puts the menu at X 352, B tunnel at
                        // 512, and any other at 192. The menu starts at Y 600 with its walk point
                        // at Y 472.
                        int nX = 192;

                        if (m_BaseLevel == (int)MAP_UN_COLLECTED.UN_COLLECTED_A_TUNNEL)
                            nX += 160;
                        if (m_BaseLevel == (int)MAP_UN_COLLECTED.UN_COLLECTED_B_TUNNEL)
                            nX += 320;
                        pSelect.m_Position.X = nX;
                        pSelect.m_Position.Y = 600;


                        pSelect.m_WalkPoint.X = nX;
                        pSelect.m_WalkPoint.Y = 600 - 128;

                        SetLasterFrame();

                        Alien_BackGround_EffectMinerMan Back = GetOverLayBorder();
                        Back.m_ReceivedMessages = (int)Alien_BackGround_EffectMinerMan.FADETYPES.MEF_SET_BACKGROUNP_TO_MINERSCHASE;
                        GetSound().Play_Music_Cabin();

                        return;
                    } 

                    // Every other level starts directly from its map ID, and the border gets the
                    // same message as in the branch above.
                    StartLevelTest(pHandle.GetMapID());
                   

                    //tell the overlay graphics to go to the levels
                    Alien_BackGround_EffectMinerMan BackGround=GetOverLayBorder();
                    BackGround.m_ReceivedMessages = (int)Alien_BackGround_EffectMinerMan.FADETYPES.MEF_SET_BACKGROUNP_TO_MINERSCHASE;
                }
            }
            else
            {
                // While walking, the scale drops by 0.1 per frame as long as it is above 0.8.
                // While idle, it grows by 0.1 as long as it is below 0.95, and the animation is
                // set to STAND_IDLE_1.
                if (m_nMoving != 0)
                {
                    if (m_fScale > 0.8f)
                        m_fScale -= 0.1f;
                }
                else
                {
                    if (m_fScale < 0.95f)
                        m_fScale += 0.1f;

                    m_Anims.SetAnimDatFromCSet(FrameTypes.STAND_IDLE_1, m_CharacterSet, CHARACTERS.HUMAN_IS_SET);
                }

                if (m_nMoving != 0)
                {
                    TriggerData_Map_Level pTriggerCurrent = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);
                    TriggerData_Map_Level pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nNextTrigger);

                    // Moves the character in a straight line from the current trigger to the next:
                    // at m_nMoving 100 it stands on the current trigger, and at 0 on the next.
                    // Example: current X 400, next X 200 and m_nMoving 50 give 200 + 200 * 0.5 - 4
                    // = 296.
                    float X = pTriggerCurrent.GetX() - pTrigger.GetX();
                    X /= 100;
                    X *= m_nMoving;
                    X = X + pTrigger.GetX() - (int)MENU_MAP.XOFFSET;
                    m_x = X;

                    float Y = pTriggerCurrent.GetY() - pTrigger.GetY();
                    Y /= 100;
                    Y *= m_nMoving;
                    Y = Y + pTrigger.GetY() - (int)MENU_MAP.YOFFSET;
                    m_y = Y;

                    // Counting down from 100 by 2 reaches exactly 0 after 50 frames, and then the
                    // next trigger becomes current.
                    m_nMoving -= 2;

                    if (m_nMoving == 0)
                        m_nCurrentTrigger = m_nNextTrigger;
                }
                // Input is read only while the character stands still and no unlock animation is
                // running.
                if (m_nMoving == 0 && !m_bUnLockLinked)
                {

                    if (GameCode.m_Controls.HaveWePressedStart_Buttons())
                    {
                        // 160 frames pass before the level or the menu starts.
                        m_StartNewLevelDelay = 160;

                        Alien_BackGround_EffectMinerMan BackGround = GetOverLayBorder();
                        BackGround.m_ReceivedMessages = (int)Alien_BackGround_EffectMinerMan.FADETYPES.MEF_START_RECT_EFFECT;

                        return;
                    }

                    // Stick right takes the first unlocked link whose 32-pixel column is more than
                    // 2 columns right of the current trigger. For example, a current X of 320 is
                    // column 10, so a link needs column 13 or more.
                    if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickX > 0.05f)
                    {
                        TriggerData_Map_Level pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);

                        int xx0 = (int)(pTrigger.GetX() / 32) + 2;

                        for (int i = 0; i < 4; i++)
                        {
                            // m_Links holds up to 4 Base_Items indices, and 0 marks an empty slot.
                            if (pTrigger.m_Links[i] != 0)
                            {
                                TriggerData_Map_Level p = (TriggerData_Map_Level)Base_Items.GetItem(pTrigger.m_Links[i]);
                                if (IsUnlocked(p.m_nLevelNumber) == true)
                                {
                                    int xx1 = (int)(p.GetX() / 32);
                                    if (xx1 <= xx0)
                                        continue;


                                    m_nMoving = 100;
                                    m_nNextTrigger = pTrigger.m_Links[i];
                                    m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, CHARACTERS.HUMAN_IS_SET);
                                    // m_bDir is passed to m_Anims.Draw. It is false after moving
                                    // right and true after moving left.
                                    m_bDir = false;
                                    break;
                                }
                            }
                        }
                    }
                    // Stick left mirrors this: the link's column must be less than the current
                    // column minus 2, so below 8 for column 10.
                    if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickX < -0.05f)
                    {
                        TriggerData_Map_Level pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);

                        int xx0 = (int)(pTrigger.GetX() / 32) - 2;

                        for (int i = 0; i < 4; i++)
                        {
                            if (pTrigger.m_Links[i] != 0)
                            {
                                TriggerData_Map_Level p = (TriggerData_Map_Level)Base_Items.GetItem(pTrigger.m_Links[i]);
                                if (IsUnlocked(p.m_nLevelNumber) == true)
                                {
                                    int xx1 = (int)(p.GetX() / 32);
                                    if (xx1 < xx0)
                                    {
                                        m_nMoving = 100;
                                        m_nNextTrigger = pTrigger.m_Links[i];
                                        m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, CHARACTERS.HUMAN_IS_SET);
                                        m_bDir = true;

                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A positive stick Y picks a link on a higher row (a smaller Y) and plays
                    // JUMP. A negative one picks a link more than one row lower and plays ATTACK.
                    if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickY > 0.05f)
                    {
                        TriggerData_Map_Level pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);

                        int yy0 = (int)(pTrigger.GetY() / 32);
                        for (int i = 0; i < 4; i++)
                        {
                            if (pTrigger.m_Links[i] != 0)
                            {
                                TriggerData_Map_Level p = (TriggerData_Map_Level)Base_Items.GetItem(pTrigger.m_Links[i]);
                                if (IsUnlocked(p.m_nLevelNumber) == true)
                                {
                                    int yy1 = (int)(p.GetY() / 32);

                                    if (yy1 < yy0)
                                    {
                                        m_nMoving = 100;
                                        m_nNextTrigger = pTrigger.m_Links[i];
                                        m_Anims.SetAnimDatFromCSet(FrameTypes.JUMP, m_CharacterSet, CHARACTERS.HUMAN_IS_SET);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // If several stick checks find a link in the same frame, the last one sets
                    // m_nNextTrigger and the animation.
                    if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickY < -0.05f)
                    {
                        TriggerData_Map_Level pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);

                        int yy0 = (int)(pTrigger.GetY() / 32) + 1;
                        for (int i = 0; i < 4; i++)
                        {
                            if (pTrigger.m_Links[i] != 0)
                            {
                                TriggerData_Map_Level p = (TriggerData_Map_Level)Base_Items.GetItem(pTrigger.m_Links[i]);
                                if (IsUnlocked(p.m_nLevelNumber) == true)
                                {

                                    int yy1 = (int)(p.GetY() / 32);

                                    if (yy1 > yy0)
                                    {
                                        m_nMoving = 100;
                                        m_nNextTrigger = pTrigger.m_Links[i];
                                        m_Anims.SetAnimDatFromCSet(FrameTypes.ATTACK, m_CharacterSet, CHARACTERS.HUMAN_IS_SET);

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion



        #region DRAWING
        /// <summary>
        /// Besides drawing, Draw advances state: the unlock timer, level unlocking, saving, and
        /// each trigger's scale and spin.
        /// </summary>
        public override void Draw()
        {

            // are we unlocking a level here
            if (m_bUnLockLinked == true)
                m_fUnlockingLevelDelay += 1.2f;

                // The character's screen position is its map position minus the scroll offsets.
                Vector2 pos = new Vector2(m_x - m_pMapData.m_xOffSet, m_y - m_pMapData.m_yOffSet);

            // draw our map (not the game map)

            MapData pMap = Game1.m_gGameBase.GetGameCode().GetMapData(m_BaseLevel);
            // The base map slot is drawn using the scroll offsets kept on the slot-0 copy.
            pMap.m_xOffSet = m_pMapData.m_xOffSet;
            pMap.m_yOffSet = m_pMapData.m_yOffSet;

            pMap.Draw();
            


            // lets draw the lines
            // I need to find out if I am unlocked AND the destination

            bool bDone = false;
            for (int i = 0; i < 190; i++)
            {
                if (ENGINE.Base_Items.GetItem(i) != null)//get items that woire added during UPDATE
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger())//check if valid trigger
                    {
                        TriggerData_Base TheTrigger = (TriggerData_Base)Base_Items.GetItem(i); //setup
                        if (TheTrigger.GetTriggerType() == TRIGGER_TYPES.MAP_LEVEL)//only bother with colliders (exits)
                        {
                            var pMapTrigger = TheTrigger as TriggerData_Map_Level;
                            if (pMapTrigger != null)
                            {
                                bool bDontMove = true;
                                for (int l = 0; l < 4; l++)
                                {
                                    if (TheTrigger.m_Links[l] != 0)
                                    {


                                        // The value is 51 for a link, or 70 when both ends are
                                        // unlocked.
                                        int col = 51;
                                        TriggerData_Map_Level pLinks = (TriggerData_Map_Level)Base_Items.GetItem(TheTrigger.m_Links[l]);
                                        if (IsUnlocked(pLinks.m_nLevelNumber) && IsUnlocked(pMapTrigger.m_nLevelNumber))
                                            col = 70;


                                        // The angle of this trigger minus the linked one is turned
                                        // by pi so the line runs from this trigger toward the
                                        // link. Its length comes from the integer-truncated
                                        // deltas.
                                        float dx = pMapTrigger.GetX() - pLinks.GetX();
                                        float dy = pMapTrigger.GetY() - pLinks.GetY();
                                        float fAng = Math_Lib.GetAngleFromXY(dx, dy);
                                        fAng += 3.14159f;
                                        float speed = Math_Lib.GetSqrt((int)dx, (int)dy);
                                        Vector2 PosC = new Vector2(pMapTrigger.GetX()- m_pMapData.m_xOffSet, pMapTrigger.GetY()- m_pMapData.m_yOffSet);

                                        // Lines are drawn only from the lower item index, so two
                                        // triggers that list each other produce a single line.
                                        if (TheTrigger.m_Links[l] > i)
                                        {
                                            Game1.m_gDisplayBase.DrawFrame_Width(PosC, col, fAng, (int)speed);
                                        }



                                        // While unlocking, each locked neighbour of the current
                                        // trigger gets a line of length m_fUnlockingLevelDelay.
                                        // Once that reaches the full length, the level is unlocked
                                        // and a save follows. Example: a 120-pixel link unlocks
                                        // after 100 Draw calls at 1.2 per call.
                                        if (i == m_nCurrentTrigger && m_bUnLockLinked == true)
                                        {
                                            if (IsUnlocked(pLinks.m_nLevelNumber) == false)
                                            {
                                               
                                                col = 70;
                                                // unlock a linked level
                                                
                                                if (m_fUnlockingLevelDelay < speed)
                                                {
                                                    Game1.m_gDisplayBase.DrawFrame_Width(PosC, col, fAng, (int)m_fUnlockingLevelDelay);
                                                    bDontMove = false;
                                                }
                                                else
                                                {
                                                    Unlocked(pLinks.m_nLevelNumber);

                                                    // Unlocking level 62 also unlocks 22, and unlocking
                                                    // 63 also unlocks 42.
                                                    if (pLinks.m_nLevelNumber == 62)
                                                    {
                                                        Unlocked(22);
                                                    }

                                                    if (pLinks.m_nLevelNumber == 63)
                                                    {
                                                        Unlocked(42);
                                                    }

                                                    Game1.m_gDisplayBase.DrawFrame_Width(PosC, col, fAng, (int)speed);
                                                    bDone = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                // bDontMove stays true when no line grew this frame. That ends the
                                // unlock phase and lets Update read input again.
                                if (m_bUnLockLinked == true && i == m_nCurrentTrigger)
                                {
                                    if (bDontMove == true)
                                        m_bUnLockLinked = false;
                                }
                            }
                        }
                    }
                }
            }
            // Saves once in each Draw where at least one level was unlocked.
            if (bDone == true)
            {
                Game1.m_gGameData.m_SaveDataManager.Save_RawData_BackGround();

            }
            // now draw the triggers
            for (int i = 0; i < 190; i++)
            {
                if (ENGINE.Base_Items.GetItem(i) != null)//get items that woire added during UPDATE
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger())//check if valid trigger
                    {
                        TriggerData_Base TheTrigger = (TriggerData_Base)Base_Items.GetItem(i); //setup
                        if (TheTrigger.GetTriggerType() == TRIGGER_TYPES.MAP_LEVEL)//only bother with colliders (exits)
                        {
                            var pMapLevel = TheTrigger as TriggerData_Map_Level;
                            if (pMapLevel != null)
                            {
                                // The icon frame is locked, unlocked, or unlocked with a diamond
                                // when the level is completed, with the last taking precedence.
                                int nFrameSet = (int)FrameTypes.TRIGGERS_LOCKED;
                                if (IsUnlocked(pMapLevel.m_nLevelNumber) == true)
                                    nFrameSet = (int)FrameTypes.TRIGGERS_UNLOCKED;
                                if (IsCompleted(pMapLevel.m_nLevelNumber) == true)
                                    nFrameSet = (int)FrameTypes.TRIGGERS_UNLOCKED_WITH_DIAMOND;

                                Vector2 Pos = new Vector2(pMapLevel.GetX() - m_pMapData.m_xOffSet, pMapLevel.GetY() - m_pMapData.m_yOffSet);


                                // In trial mode, level 16 gets a text note, drawn in black and
                                // then in yellow 4 pixels up and left to form a shadow.
                                if (pMapLevel.m_nLevelNumber == 16 && Guide.IsTrialMode == true)
                                {
                                    string strDraw = "Only in Full version.";
                                    Vector2 PosZ = new Vector2(pMapLevel.GetX() - m_pMapData.m_xOffSet - 96, pMapLevel.GetY() - m_pMapData.m_yOffSet + 16);

                                    Game1.m_gDisplayBase.DrawText(strDraw, PosZ, Color.Black);
                                    PosZ.X -= 4;
                                    PosZ.Y -= 4;
                                    Game1.m_gDisplayBase.DrawText(strDraw, PosZ, Color.Yellow);
                                }
                                // The selected trigger grows to scale 1.4 and its spin speed rises
                                // to 0.04 per frame. Other triggers shrink back to 1 and their
                                // spin speed falls by 0.0005 per frame to 0, while m_fSpin keeps
                                // its angle.
                                if (i == m_nCurrentTrigger)
                                {

                                    pMapLevel.m_fScale += 0.01f;
                                    if (pMapLevel.m_fScale > 1.4f)
                                        pMapLevel.m_fScale = 1.4f;

                                    pMapLevel.m_fSpinValue += 0.001f;
                                    if (pMapLevel.m_fSpinValue > 0.04f)
                                        pMapLevel.m_fSpinValue = 0.04f;
                                }
                                else
                                {
                                    pMapLevel.m_fScale -= 0.01f;
                                    if (pMapLevel.m_fScale < 1)
                                        pMapLevel.m_fScale = 1;
                                    if (pMapLevel.m_fSpinValue > 0)
                                    {
                                        pMapLevel.m_fSpinValue -= 0.0005f;

                                        if (pMapLevel.m_fSpinValue < 0)
                                            pMapLevel.m_fSpinValue = 0;
                                    }
                                }
                                pMapLevel.m_fSpin += pMapLevel.m_fSpinValue;

                                Game1.m_gDisplayBase.DrawFrame(Pos, nFrameSet, pMapLevel.m_fSpin, pMapLevel.m_fScale);


                                // Draws animations from the level data: a help message when the
                                // level has miners, and a walking donkey when it is completed and
                                // has donkeys. Both positions are map coordinates passed along
                                // with m_BaseLevel.
                                MINERMAN_LEVTIME_Handler pLevel = GetLevelDataHandle(pMapLevel.m_nLevelNumber);
                                if (pLevel.GetHasMiners() == true)
                                {
                                    pLevel.m_pAnims.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_Help_Message);
                                    pLevel.m_pAnims.Update();
                                    Pos = new Vector2(pMapLevel.GetX(), pMapLevel.GetY());
                                    Pos.X += 16;
                                    Pos.Y -= 16;
                                    pLevel.m_pAnims.Draw(Pos, m_BaseLevel);
                                }

                                if (pLevel.IsLevelCompleted() == true && pLevel.GetHasDonkeys() == true)
                                {
                                    pLevel.m_pAnims_Donkey.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_DonkeyWalk);
                                    pLevel.m_pAnims_Donkey.Update();
                                    Pos = new Vector2(pMapLevel.GetX(), pMapLevel.GetY());
                                    Pos.X += 8;
                                    Pos.Y += 24;
                                    pLevel.m_pAnims_Donkey.Draw(Pos, m_BaseLevel);
                                }

                            }
                        }
                    }
                }
            }



            Vector2 posZ = new Vector2();
            // draw the panel

            posZ.X = 400+GetCurrentMap().m_xOffSet;
            posZ.Y = 48+GetCurrentMap().m_yOffSet;
            // The panel is drawn at a fixed screen position, not shifted by the scroll.
            posZ.X = 400;
            posZ.Y = 48;
            Game1.m_gDisplayBase.DrawFrame(posZ, 315, 0.0f, 1.2f, 1.0f);

            TriggerData_Map_Level pTrigger = null;
            if (Base_Items.GetItem(m_nCurrentTrigger) != null)
            {
                pTrigger = (TriggerData_Map_Level)Base_Items.GetItem(m_nCurrentTrigger);


                if (pTrigger != null)
                {
                    posZ.X -= 148;
                    posZ.Y -= 14;

                    // The level number minus 1 gives 0 for Base Camp, 1-20 for Mine A, 21-40 for
                    // Mine B and above 40 for Mine C. For example, level 22 shows Mine B:1 and
                    // level 45 shows Mine C:4.
                    int nLevID = pTrigger.m_nLevelNumber - 1;

                    string LevName = "A ";
                    if (nLevID == 0)
                        LevName = "      Base Camp.";
                    else
                    {
                        LevName = "Mine A:";
                        if (nLevID > 20)
                        {
                            nLevID -= 20;
                            LevName = "Mine B:";
                        }
                        if (nLevID > 20)
                        {
                            nLevID -= 20;
                            LevName = "Mine C:";
                        }
                        LevName += nLevID.ToString();
                    }

                    MINERMAN_LEVTIME_Handler pLevel = GetLevelDataHandle(pTrigger.m_nLevelNumber);
                    // Completed levels have their best time appended.
                    if (pLevel.IsLevelCompleted() == true)
                    {
                        LevName = LevName + " Best Time " + pLevel.GetBestTimeString();
                    }
                    // Black text, then yellow text 2 pixels up and left, gives a drop shadow.
                    Game1.m_gDisplayBase.DrawText(LevName, posZ, Color.Black);
                    posZ.X -= 2;
                    posZ.Y -= 2;
                    Game1.m_gDisplayBase.DrawText(LevName, posZ, Color.Yellow);
                }
            }

            m_Anims.Draw(pos,m_fScale,m_bDir);

            // The button prompt fades in only while the character is idle. With no current
            // trigger, pTrigger is null, the access throws, and the empty catch skips the prompt
            // update that frame.
            if (m_nMoving == 0 && !m_bUnLockLinked)
            {

                
                try
                {

                    // The prompt ends at the trigger's X and 8 pixels above its Y, in map
                    // coordinates.
                    Vector2 PosB = new Vector2(pTrigger.GetX() - 16, pTrigger.GetY() + (int)MENU_MAP.YOFFSET);

                    {
                        PosB.X += 16;
                        PosB.Y -= 24;
                        m_ShowButton.UpDateAlpha(true);
                        m_ShowButton.SetPosition(PosB);
                        PosB = new Vector2(pTrigger.GetX() - 16 - m_pMapData.m_xOffSet, pTrigger.GetY() + (int)MENU_MAP.YOFFSET - m_pMapData.m_yOffSet);
                        MINERMAN_LEVTIME_Handler pLevel = GetLevelDataHandle(pTrigger.m_nLevelNumber);
                        PosB.X -= 16;
                        PosB.X = 128;
                        PosB.Y = 32;
                    }
                }
                catch { }
            }
            else
            {
                m_ShowButton.UpDateAlpha(false);
            }
            
            m_ShowButton.Draw();

            base.Draw();

        }
        #endregion
    }
}

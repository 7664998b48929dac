/*
 * Runs one grid level: it builds a 10 by 12 board of background tiles, then steps through a chain
 * of modes from tiles appearing, through get-ready and play, to tiles leaving and the level menu,
 * and records the time and medal at the end. SetNextMode moves m_Mode on by one enum step and
 * starts each phase. Update and Draw3D count delays, poll other items and call SetNextMode again
 * when a phase is over. The HUD scoreboard, the shared background overlay object and the avatar
 * item found through m_AvatarId hold the state the phases share. The level is complete once every
 * highlighted tile is covered in the player's grid.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using WORLD_3D;

namespace ENGINE
{
    public class Alien_BackDrop : SpriteData3D_Shape
    {
        /// <summary>
        /// Set when the start camera sequence is chosen, and cleared in SetCameraFinished once the
        /// animation id reads 0.
        /// </summary>
        private bool m_bCamerSet;
        public bool m_bCompleted;

        /// <summary>
        /// Allocated 18 by 20, but every loop here fills and reads only indices [0..9, 0..11]. The
        /// first index is the column i and the second the row j, matching GetPosition2DFromGrid(i +
        /// 1, j + 1).
        /// </summary>
        public BackGrounGrid[,] m_GridBackGround = new BackGrounGrid[18, 20];
        /// <summary>
        /// End-screen text anchors. Each is created with VE_WAIT at Y -100 and gets a spring effect
        /// towards its final position in SetEndOfLevel.
        /// </summary>
        public Vector2Effect m_WellDone_Pos;
        public Vector2Effect m_YourTime_Pos;
        public Vector2Effect m_HaveWin_Pos;
        public Vector2Effect m_HaveLost_Pos;
        public Vector2Effect m_Medal_Pos;

        /// <summary>
        /// Medal frame written with a new best time when no medal threshold is beaten.
        /// </summary>
        public TheGame.FRAMES m_Medal_FrameId;

        public string m_MedalName = "none";

        /// <summary>
        /// Item slot of the avatar holder. It stays -1 until Init registers the holder, and every
        /// avatar helper checks the looked-up item for null.
        /// </summary>
        public int m_AvatarId = -1;
        public int m_AvatarDelay ;
        public Alien_BackDrop()
        {
            SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
        }

        public override void Init()
        {
            Base_Items.GetSound().Play_Music_Maps();
            SetTriggerBase();
            SetLayer(Base_Items.LAYERS.LAYER_3);

            // Setting GRID_INIT and then calling SetNextMode moves to the enum value after
            // GRID_INIT and starts that phase through the switch.
            m_Mode = ALIEN_MODE.GRID_INIT;
            SetNextMode();

            // A level id of 0 falls back to the current map id; SetEndLevelMenu uses the same
            // rule.
            int _LevId = Base_Items.GetGamePlayInfo().m_LevelId;
            if (_LevId == 0)
            {
                _LevId = Base_Items.GetGamePlayInfo().GetCurrentMapId();
            }

            
            SHAPE_LEVTIME_Handler _Level = null;
                
            // Searches table entries 1 to 47 for this level; if none matches, the loop ends with
            // entry 47 in _Level.
            for (int xx = 1; xx < 48; xx++)
            {
                _Level = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[xx];
                if (_Level.m_LevelID == _LevId)
                    break;
            }


            _Level.m_bLevelLocked = false;
            CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();

            // The HUD gets copies of the level's medal and best times; CanWeUseHint and
            // SetEndLevelMenu compare against these HUD copies.
            _HUD.SetGoldTime(_Level.m_GoldTime);
            _HUD.SetSilverTime(_Level.m_SilverTime);
            _HUD.SetBronzeTime(_Level.m_BronzeTime);
            _HUD.SetBestTime(_Level.m_BestTime);
            
            // Every label starts above the screen. The final Y steps by 40 from 20 to 180, so the
            // lines stack in order.
            m_WellDone_Pos = new Vector2Effect(Vector2Effect.VetEffect.VE_WAIT, new Vector2(50, -100), new Vector2(80, 20));
            m_YourTime_Pos = new Vector2Effect(Vector2Effect.VetEffect.VE_WAIT, new Vector2(50, -100), new Vector2(90, 60));
            m_HaveWin_Pos = new Vector2Effect(Vector2Effect.VetEffect.VE_WAIT, new Vector2(50, -100), new Vector2(100, 100));
            m_HaveLost_Pos = new Vector2Effect(Vector2Effect.VetEffect.VE_WAIT, new Vector2(50, -100), new Vector2(100, 140));
            m_Medal_Pos = new Vector2Effect(Vector2Effect.VetEffect.VE_WAIT, new Vector2(280, -100), new Vector2(280, 180));

            AvatarHolder_Item _AH = new AvatarHolder_Item();
            m_AvatarId = TheGame.Game1.m_gGameBase.GetGameCode().SetItem(_AH);

            // An avatar picked earlier with the Y button is kept on the shared overlay object, so
            // it carries over into this new avatar holder.
            if (Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().m_bAvatarDescriptionSet)
            {
                _AH.m_bSetAvatarDescription = true;
                _AH.m_AvatarDescription = Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().m_AvatarDescription;
                
            }

            _AH.Init();
            _AH.m_x = 3.0f;

            TheGame.Game1.m_gGameData.m_SaveDataManager.Save_RawData();

            SetUpStartOfLevelCamera();
        }


        
        /// <summary>
        /// Returns true once the elapsed level time has reached the gold time. Example: with gold
        /// at 30 s and 20 s elapsed it gives false; at 30 s or later it gives true, since the test
        /// is strictly greater.
        /// </summary>
        public bool CanWeUseHint()
        {
            CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();

            if (_HUD.m_GoldTime.m_Time > _HUD.m_LevelCurrentTime)
            {

                return false;
            }


            return true;
        }
        public void SetStaticOverlayEffect(Alien_BackGround_OverlayEffect.Overlay_Effect _Mode)
        {
            Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().SetEffectMode(_Mode);
        }

        public Alien_BackGround_OverlayEffect.Overlay_Effect GetStaticOverlayEffect()
        {
            return Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().GetEffectMode();
        }

        public override void SetNextMode()
        {
            // Phases run in the enum's declaration order. Each case below only starts its phase,
            // and Update or Draw3D decides when to call this again.
            m_Mode += 1;

            switch (m_Mode)
            {
                case ALIEN_MODE.GRID_BACK_APPEARING:

                    // The HUD is frozen and its timer paused while the board builds, so the level
                    // time runs only from GRID_INGAME.
                    CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();
                    _HUD.m_bUpdate = false;
                    _HUD.m_bPauseTimer = true;

                    GRID_APPEAR_EFFECTS _Effect;
                    
                    int types = 3;

                    // Next(3) gives 0, 1 or 2, cast straight to GRID_APPEAR_EFFECTS.
                    _Effect = (GRID_APPEAR_EFFECTS)TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(types);

                    InitBackGroundAppearing(_Effect);
                    break;

                case ALIEN_MODE.GRID_SHAPES_APPEARING:
                    InitShapesAppearing();
                    // Shapes in SHAPES_WAIT are pushed to their next mode. Update then polls
                    // CheckFormShapesReady until no shape is still SHAPES_APPEARING.
                    InitSetInGame();
                    break;

                case ALIEN_MODE.GRID_GET_READY:
                    StartGetReadyScript();
                    break;

                case ALIEN_MODE.GRID_INGAME:
                     // Play begins: the HUD updates again and the timer runs.
                     _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();
                    _HUD.m_bUpdate = true;
                    _HUD.m_bPauseTimer = false;
                    SetAvatarAnim(AvatarHolder_Item.ANIM.LOOKAROUND, 320);

                    break;
                case ALIEN_MODE.GRID_END_WAIT:
                    // If no shape is still appearing, CheckFormShapesReady calls SetNextMode at
                    // once. The following phase then starts inside this case, before
                    // InitSetGameEndWait writes m_Delay = 450.
                    CheckFormShapesReady();
                    InitSetGameEndWait();

                    break;

                case ALIEN_MODE.GRID_BACK_DISAPPEARING:

                    SetBackGroundDisappearing();
                    break;

                case ALIEN_MODE.GRID_WAIT_ON_FADE:
                    // Requests the overlay fade; Update advances once the overlay reports HIDEN.
                    SetStaticOverlayEffect(Alien_BackGround_OverlayEffect.Overlay_Effect.HIDE);
                    break;

                case ALIEN_MODE.GRID_END_MENU:
                    SetEndLevelMenu();
                    break;
            }
            
        }

        /// <summary>
        /// Plays the given animation on the avatar; the delay is stored only when the avatar item
        /// still exists.
        /// </summary>
        public void SetAvatarAnim(AvatarHolder_Item.ANIM _AnimID, int _Delay)
        {

            AvatarHolder_Item _AH = (AvatarHolder_Item)Base_Items.GetItem(m_AvatarId);
            if (_AH != null)
            {
                _AH.SetAnim(_AnimID);
                m_AvatarDelay = _Delay;
            }
        }

        public void SetAvatar_X(float _x)
        {
            AvatarHolder_Item _AH = (AvatarHolder_Item)Base_Items.GetItem(m_AvatarId);
            if (_AH != null)
            {
                _AH.m_x = _x;

            }
        }
        /// <summary>
        /// Returns 0 when the avatar item is missing.
        /// </summary>
        public float GetAvatar_X()
        {
            float rtn = 0;

            AvatarHolder_Item _AH = (AvatarHolder_Item)Base_Items.GetItem(m_AvatarId);
            if (_AH != null)
            {
                rtn = _AH.m_x;

            }

            return rtn;
        }

        public void SetEndLevelMenu()
        {
            // The HUD reference is taken before ClearItemList and is still read below for the
            // times.
            CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();

            // The item list is cleared before the menu is built and added with SetItemLower.
            GetGameCode().ClearItemList();

            GAME.Menu_Shapes_Level_Grid _MenuFR = new GAME.Menu_Shapes_Level_Grid();
            _MenuFR.m_ParentId = GetBaseItemId();

            _MenuFR.m_BaseLevel = 1;

            int _LevId = Base_Items.GetGamePlayInfo().m_LevelId;
            if (_LevId == 0)
            {
                _LevId = Base_Items.GetGamePlayInfo().GetCurrentMapId();
            }
            
            TheGame.Game1.m_gGameBase.GetGameCode().SetItemLower(_MenuFR);

            int _CurrLevNum = 0;
            SHAPE_LEVTIME_Handler _Level = null;

            // _CurrLevNum becomes this level's table index, or stays 0 if no entry matches.
            for (int xx = 1; xx < 48; xx++)
            {
                _Level = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[xx];
                if (_Level.m_LevelID == _LevId)
                {
                    _CurrLevNum = xx;
                    break;
                }
            }

            int _CurrLev  = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[_CurrLevNum].m_LevelID;

            _MenuFR.m_BaseLevel = 1;

            // The menu page starts at the first level of the block of 12 holding this index: 1 to
            // 12 give 1, 13 to 24 give 13, 25 to 36 give 25, and 37 and up give 37. For example,
            // index 20 gives 13.
            if (_CurrLevNum >= 13)
            {

                _MenuFR.m_BaseLevel = 13;
            }
            
            if (_CurrLevNum >= 25)
            {

                _MenuFR.m_BaseLevel = 25;
            }

            if (_CurrLevNum >= 37)
            {

                _MenuFR.m_BaseLevel = 37;
            }
            _MenuFR.Init();


            _MenuFR.SetCurrentLevel(_CurrLev);
            _MenuFR.SetLayer(Base_Items.LAYERS.LAYER_UNDERMAX);


            // Only a time that beats the stored best updates the entry. The medal frame defaults
            // to m_Medal_FrameId, the first threshold beaten picks the medal, and only a medal
            // unlocks the next level. Example: with gold 30, silver 45 and bronze 60, a time of 50
            // gives bronze; 70 keeps the default and unlocks nothing.
            if (_Level.m_BestTime > _HUD.m_LevelCurrentTime)
            {
                _Level.m_BestTime = _HUD.m_LevelCurrentTime;
                _Level.m_MedalFrame = m_Medal_FrameId;

                if (_HUD.m_GoldTime.m_Time > _HUD.m_LevelCurrentTime)
                {
                    _Level.m_MedalFrame = TheGame.FRAMES.FRM_Medal_Gold;
                    _MenuFR.SetUnlockNextLevel(_CurrLev);
                }
                else if (_HUD.m_SilverTime.m_Time > _HUD.m_LevelCurrentTime)
                {
                    _Level.m_MedalFrame = TheGame.FRAMES.FRM_Medal_Silver;
                    _MenuFR.SetUnlockNextLevel(_CurrLev);
                }
                else if (_HUD.m_BronzeTime.m_Time > _HUD.m_LevelCurrentTime)
                {
                    _Level.m_MedalFrame = TheGame.FRAMES.FRM_Medal_Bronze;
                    _MenuFR.SetUnlockNextLevel(_CurrLev);
                }
            }

            _MenuFR.SetNextGoodLevelToStartOn();
        
            _HUD.SetDisplay(false);

            // Progress is written to storage only outside trial mode.
            if (!Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                TheGame.Game1.m_gGameData.m_SaveDataManager.Save_RawData();
            }
        }

        public void InitSetGameEndWait()
        {

            // Update counts this down in GRID_END_WAIT and moves on when it reaches 0.
            m_Delay = 450;

            SetUpEndOfLevelCamera();
        }

        public void CheckFormShapesReady()
        {
            //Meants all the form shape are done..

            bool bAllReady = true;

            // Scans every item slot; any 3D sprite still in SHAPES_APPEARING stops the scan and
            // leaves the mode unchanged.
            for (int xx = 0; xx < (int)ENGINE.CONST.MAX_ITEMS; xx++)
            {
                if (Base_Items.GetItem(xx) != null && Base_Items.GetItem(xx).IsItemValidSprite3D())
                {
                    SpriteData3D _SP3 = (SpriteData3D)Base_Items.GetItem(xx);
                    
                    if (_SP3.m_Mode == ALIEN_MODE.SHAPES_APPEARING)
                    {
                        bAllReady = false;
                        break;
                    }
                }
            }

            // With nothing still appearing, including when no shapes exist, the mode advances.
            if (bAllReady)
                SetNextMode();

        }

        public void InitSetInGame()
        {
            // Moves every 3D sprite in SHAPES_WAIT on to its next mode; other sprites are left
            // alone.
            for (int xx = 0; xx < (int)ENGINE.CONST.MAX_ITEMS; xx++)
            {
                if (Base_Items.GetItem(xx) != null && Base_Items.GetItem(xx).IsItemValidSprite3D())
                {
                    SpriteData3D _SP3 = (SpriteData3D)Base_Items.GetItem(xx);
                    if (_SP3.m_Mode == ALIEN_MODE.SHAPES_WAIT)
                    {
                        _SP3.SetNextMode();
                    }
                }
            }
        }

        public void InitShapesAppearing()
        {
        }
        public void StartGetReadyScript()
        {

            int _Delay = 400;
            // Starts the get-ready graphic script with a 400 delay; a result of -1 is treated as
            // no script.
            int _NewScript = CreateScript(TheGame.GRAPHICSSTAGE.GFS_GetReadyGo, _Delay, 404);

            if (_NewScript != -1)
            {
                GScripRunner _Trigg = (GScripRunner)Base_Items.GetItem(_NewScript);
                _Trigg.SetOverdraw(true);
                _Trigg.SetLayer(Base_Items.LAYERS.LAYER_MAX);
                // Stores this item's id in the script's first link. Update leaves GRID_GET_READY
                // when m_ReceivedMessages equals exactly 1.
                _Trigg.m_Links[0] = GetBaseItemId();
            }

        }

        public void InitBackGroundAppearing(GRID_APPEAR_EFFECTS _Effect)
        {
            ALIEN_MODE _Mode;
            int _Count2 = 3;
            // Adds 126 to 0, 1 or 2, so every tile shares one of the three ALIEN_MODE values 126
            // to 128.
            _Mode = (ALIEN_MODE)(TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(_Count2) + 126);

            
            // _y flips before each tile and again after each row. Since a row has 10 tiles, the
            // extra flip makes rows start on alternate values, giving a checkerboard: row 0 runs
            // 19, 11, ..., 11 and row 1 runs 11, 19, ..., 19.
            int _y = 11;
            int _Delay = 250;
            for (int j = 0; j < 12; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    if (_y == 19)
                        _y = 11;
                    else
                        _y = 19;

                    Vector2 _MyPos = GetPosition2DFromGrid(i + 1, j + 1);


                    BackGrounGrid _New_BG = new BackGrounGrid(_y, _MyPos, _Delay, i, j, _Mode);
                    // Delay falls by 2 per tile in creation order: tile (0,0) gets 250 and the
                    // last of the 120 gets 250 - 2*119 = 12.
                    _Delay -= 2;
                    // Any effect value not listed leaves m_Mode_Appeare as the constructor set it.
                    switch (_Effect)
                    {
                        case GRID_APPEAR_EFFECTS.DROP_NORMAL:
                            _New_BG.m_Mode_Appeare = ALIEN_MODE.BBG_APPEAR_V1;
                            break;

                        case GRID_APPEAR_EFFECTS.DROP_SPIN:
                            _New_BG.m_Mode_Appeare = ALIEN_MODE.BBG_APPEAR_V2;

                            // Only the 19 tiles start turned by 0.7855 radians, about a quarter of
                            // pi.
                            if (_y == 19)
                            _New_BG.m_Rotation = 0.7855f;
                            break;

                        case GRID_APPEAR_EFFECTS.SPLIT:
                                
                                // Odd columns start at Y 1500 with their delay mirrored as 300
                                // minus the assigned delay. Tile (1,0) with 248 gets 52, and the
                                // last tile with 12 gets 288. Even columns use the plain drop.
                                if ((i & 1) > 0)
                                {
                                    _New_BG.m_Mode_Appeare = ALIEN_MODE.BBG_APPEAR_V3;
                                    _New_BG.m_Position.Y = 1500;
                                    _New_BG.m_Delay = 250 - _New_BG.m_Delay + 50;

                                }
                                else
                                _New_BG.m_Mode_Appeare = ALIEN_MODE.BBG_APPEAR_V1;
                                
                                break;
                    }
                    _New_BG.SetNextMode();
                    m_GridBackGround[i, j] = _New_BG;
                }
                if (_y == 19)
                    _y = 11;
                else
                    _y = 19;
            }

            //IF SHAPE IS HERE THEN CHANGE TYPE

            MapData _TMap = TriggerData_Base.GetCurrentMap();

            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 12; j++)
                {

                    // A map value above 0x400 at column i + 12, row j marks that tile: id 11
                    // becomes 20 and id 19 becomes 10, both tinted blue. Neither new id matches
                    // the other test, so each tile changes at most once.
                    if (_TMap.m_MapArray[i + 12, j] > 0x400)
                    {

                        if (m_GridBackGround[i, j].m_ModleId == 11)
                        {
                            m_GridBackGround[i, j].m_ModleId = 20;
                            m_GridBackGround[i, j].SetColor_Any(new Vector3(0.33f, 0.33f, 1.0f));
                        }
						
                        if (m_GridBackGround[i, j].m_ModleId == 19)
                        {
                            m_GridBackGround[i, j].m_ModleId = 10;
                            m_GridBackGround[i, j].SetColor_Any(new Vector3(0.33f, 0.33f, 1.0f));
                        }
                    }
                }
            }
        }

        public void SetBackGroundDisappearing()
        {
            // Delays alternate 0 and 10 per tile, with an extra flip after each row of 12, giving
            // a checkerboard: row 0 runs 0, 10, ..., 10 and row 1 starts at 10.
            int delay = 0;
            for (int j = 0; j < 10; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    m_GridBackGround[j , i].m_Delay = delay;
                    m_GridBackGround[j, i].SetMode(ALIEN_MODE.BBG_DISAPPEAR);

                    if (delay == 0)
                        delay = 10;
                    else
                        delay = 0;
                }
                if (delay == 0)
                    delay = 10;
                else
                    delay = 0;
            }

            // Update counts this down in GRID_BACK_DISAPPEARING and advances when it reaches 0.
            m_Delay = 300;
        }

        private void SetUpStartOfLevelCamera()
        {
            m_pAnim3D = new Animation_3D();

            // Picks one of the camera sequences 10, 8 or 11 at random, then clears the selection.
            RandomSelection _RS = new RandomSelection();
            _RS.Add(10);
            _RS.Add(8);
            _RS.Add(11);

            int _CamSeq = _RS.GetRandomItem();
            
            _RS.ClearUp();

            m_pAnim3D.SetGraphicScriptIfNotSet(_CamSeq);

            m_bCamerSet = true;
        }

        private void SetCameraFinished()
        {
            m_bCamerSet = false;
        }
        private void SetUpEndOfLevelCamera()
        {
        }


        public override void Update()
        {
            // X asks for a hint only once CanWeUseHint allows it. The tap flag is cleared so one
            // press acts once.
            if (CanWeUseHint() && (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapX))
            {
                GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapX = false;
                ShowHintSystem();
            }

            // Y swaps the avatar in any mode.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapY)
            {
                GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapY = false;
                RandomeizeAvatar();
            }

            // All 120 tiles are stepped every frame, whatever the mode.
            for (int j = 0; j < 10; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    m_GridBackGround[j, i].Update();
                }
            }
            
            // While GRID_END_WAIT counts down, the return skips everything below, including the
            // label effects and the completion check.
            if (m_Mode == ALIEN_MODE.GRID_END_WAIT)
            {
                
                m_Delay--;
                if (m_Delay == 0)
                {
                    //Make Menu
                    SetNextMode();
                }
                return;
               
            }
            if (m_Mode == ALIEN_MODE.GRID_BACK_DISAPPEARING)
            {
                m_Delay--;
                if (m_Delay == 0)
                {
                    SetNextMode();
                }
            }

            if (m_Mode == ALIEN_MODE.GRID_SHAPES_APPEARING)
            {

                // Polls the shapes every frame until none is still appearing.
                CheckFormShapesReady();

                return;


            }

            if (m_Mode == ALIEN_MODE.GRID_GET_READY)
            {
                // Waits for exactly one received message.
                if (m_ReceivedMessages == 1)
                   SetNextMode();
                return;

            }

            if (m_Mode == ALIEN_MODE.GRID_WAIT_ON_FADE && GetStaticOverlayEffect() == Alien_BackGround_OverlayEffect.Overlay_Effect.HIDEN)
            {
                    SetNextMode();
                    
                
            }

            // Label effects are stepped only in modes that reach this point.
            m_WellDone_Pos.Update();
            m_YourTime_Pos.Update();
            m_HaveWin_Pos.Update();
            m_HaveLost_Pos.Update();
            m_Medal_Pos.Update();

            
            PlayerData_Shapes PD_S = (PlayerData_Shapes)GetFirstPlayer();
            // No completion check runs while the player holds a piece, that is while m_HoldingId
            // is other than -1.
            if ((PD_S != null) && (PD_S.m_HoldingId != -1))
            return;

            if (m_Mode == ALIEN_MODE.GRID_INGAME)
            {
                bool bComplete = true;

                // The level is complete when every highlighted tile has at least 1 in the player's
                // grid, which is offset by one: tile [2, 3] reads m_Grid[3, 4]. With no
                // highlighted tile, the level completes at once.
                for (int j = 0; j < 10; j++)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        if (m_GridBackGround[j, i].IsHilighted())
                        {
                            if (PD_S.m_Grid[j + 1, i + 1] < 1)
                            {
                                bComplete = false;
                            }
                        }
                    }
                }

                if (bComplete == true)
                {
                    SetEndOfLevel();
                }
            }

        }

        public void SetEndOfLevel()
        {
            //Grid Level Complete

            SetAllShapesLevelCompleted();
            // Moves on from GRID_INGAME, which also stops the completion check in Update.
            SetNextMode();

            CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();
            
            _HUD.m_bPauseTimer = true;

            // A time under the best moves the HUD's final time next to the best time, 48 right and
            // 16 up, with a spring effect.
            if (_HUD.m_BestTime.m_Time.Ticks > _HUD.m_LevelCurrentTime.Ticks)
            {
                //setTIME TO TOP
                Vector2 _New_Pos = _HUD.m_BestTime.m_Position.m_Vec;
                _New_Pos.X += 48;
                _New_Pos.Y -= 16;
                _HUD.SetNewFinalTimePosition(_New_Pos);
                _HUD.m_TimePosition.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD_UNTIL, 30);
            }

            // The three medal rows spring out to X 1400.
            _HUD.m_GoldTime.m_Position.m_FinalVec.X = 1400;
            _HUD.m_GoldTime.m_Position.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 20);

            _HUD.m_SilverTime.m_Position.m_FinalVec.X = 1400;
            _HUD.m_SilverTime.m_Position.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 20);

            _HUD.m_BronzeTime.m_Position.m_FinalVec.X = 1400;
            _HUD.m_BronzeTime.m_Position.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 20);

            // Labels spring in with start delays of 0, 100 and 200; the win and lost lines share
            // 200.
            m_WellDone_Pos.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 0);
            m_YourTime_Pos.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 100);
            m_HaveWin_Pos.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 200);
            m_HaveLost_Pos.SetEffect(Vector2Effect.VetEffect.VE_SPRING_HARD, 200);


            SetAvatarAnim(AvatarHolder_Item.ANIM.CELEBRATE, 0);
            m_bCompleted = true;
        }
        public void SetAllShapesLevelCompleted()
        {
            // Highlights every 3D sprite whose m_AlienType is 6, treating it as an Alien_Shape,
            // and resets its highlight effect to 0.
            for (int xx = 0; xx < (int)ENGINE.CONST.MAX_ITEMS; xx++)
            {
                if (Base_Items.GetItem(xx) != null && Base_Items.GetItem(xx).IsItemValidSprite3D())
                {
                    SpriteData3D _SP3 = (SpriteData3D)Base_Items.GetItem(xx);

                    if (_SP3.m_AlienType == 6)
                    {
                        Alien_Shape _SH = (Alien_Shape)_SP3;
                        _SH.m_bHiLight = true;
                        _SH.m_HiLightEffect = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the values 0x401 to 0x40D to thirteen shape colours and tints tile [i, j]. It
        /// returns true on a match, and false, leaving the tile unchanged, for any other value.
        /// </summary>
        public bool CheckBackGroundColor(int brk, int i, int j)
        {
            //Now set Background Colour to match
            
            if (brk == 0x400 + 1)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Red));
                return true;
            }
            else if (brk == 0x400 + 2)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Blue));
                return true;

            }
            else if (brk == 0x400 + 3)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_White));
                return true;

            }
            else if (brk == 0x400 + 4)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Black));
                return true;
            }
            else if (brk == 0x400 + 5)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Green));
                return true;
            }
            else if (brk == 0x400 + 6)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_LightGray));
                return true;
            }
            else if (brk == 0x400 + 7)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Orange));
                return true;
            }
            else if (brk == 0x400 + 8)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Yellow));
                return true;
            }
            else if (brk == 0x400 + 9)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Pink));
                return true;
            }
            else if (brk == 0x400 + 10 )
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Brown));
                return true;
            }
            else if (brk == 0x400 + 11)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Red_Extra));
                return true;
            }
            else if (brk == 0x400 + 12)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Brown_Extra));
                return true;
            }
            else if (brk == 0x400 + 13)
            {
                m_GridBackGround[i, j].SetColor_Any(GetColourFromShape(SHAPE_COLOR.SC_Green_Extra));
                return true;
            }
            return false;
        }

        public void RandomeizeAvatar()
        {

            AvatarHolder_Item _AH = (AvatarHolder_Item)Base_Items.GetItem(m_AvatarId);
            if (_AH != null)
            {

                _AH.SetRandomAvatar();
                
                Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().m_AvatarDescription = _AH.m_AvatarDescription;
                Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().m_bAvatarDescriptionSet = true;
            }
        }

        public void ShowHintSystem()
        {
            CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();


            // Acts only while the HUD reports no hint showing.
            if (_HUD.IsSetShowingHint() == false)
            {
                _HUD.SetUsedHint();

                MapData _pMap = TriggerData_Base.GetCurrentMap();

                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 12; j++)
                    {
                        int brk = _pMap.m_MapArray[i + 12, j];

                        // Each marked cell is tried at its own value, then 0x10, 0x20 and 0x30
                        // lower, stopping at the first colour match. For example, 0x423 fails
                        // twice and then matches 0x403 (white). A value with no match leaves the
                        // tile uncoloured.
                        if (brk > 0x400 && !CheckBackGroundColor(brk, i, j) && !CheckBackGroundColor(brk - 0x10, i, j) && !CheckBackGroundColor(brk - 0x20, i, j))
                        {
                            CheckBackGroundColor(brk - 0x30, i, j);
                        }
                    }
                }
            }
           
        }

        public override void Draw()
        {
            // The "For Hints" prompt appears in play once hints are allowed and none is showing;
            // the text is drawn 96 right and 8 up from the frame.
            if (m_Mode == ALIEN_MODE.GRID_INGAME)
            {
                if (CanWeUseHint())
                {

                    CScore_Controll_Shapes _HUD = (CScore_Controll_Shapes)GetScoreBoard_System();

                    if (_HUD.IsSetShowingHint() == false)
                    {
                        String _Name1 = "For Hints";

                        Vector2 _Pos3 = new Vector2(700, 648);

                        TheGame.Game1.m_gDisplayBase.DrawFrame(_Pos3, 168, 0, Color.White, 1.1f);
                        _Pos3.X += 96;
                        _Pos3.Y -= 8;
                        TheGame.Game1.m_gDisplayBase.Draw_Text_Middle(_Name1, _Pos3, Color.Yellow, 0.8f, 1.0f);
                    }
                }
            }
        }

        public override void Draw3D()
        {
            // bAnim stays true only when all 120 tiles are in BBG_WAIT, which ends
            // GRID_BACK_APPEARING below.
            bool bAnim = true;
            for (int j = 0; j < 10; j++)
            {
                for (int i = 0; i < 12; i++)
                {
                    if (m_GridBackGround[j, i].m_Mode != ALIEN_MODE.BBG_WAIT)
                        bAnim = false;

                    Vector3 _SavePosition;

                    _SavePosition = m_GridBackGround[j, i].m_Position;

                    float alpha = m_GridBackGround[j, i].m_Alpha;

                    // Board to world: X is scaled by 1.4 and shifted by -720, the tile's Z lifts
                    // it from -75, and its 2D Y becomes depth at 1.5 scale minus 820. Example:
                    // (100, 200, 0) gives (-580, -75, -520).
                    Vector3 _Position = new Vector3((_SavePosition.X * 1.4f) - 720, -75 + _SavePosition.Z, (_SavePosition.Y * 1.5f) - 820);
                    Vector3 _Rotation = new Vector3(m_GridBackGround[j, i].m_Rotation, 0, 0);
                    
                    int _Type = 14;
                    // Ids 10 and 19 use model type 17 and all others use 14, so a marked tile
                    // keeps the type of the tile it replaced.
                    if ((m_GridBackGround[j, i].m_ModleId == 10) || (m_GridBackGround[j, i].m_ModleId == 19))
                        _Type = 17;
                    if (m_GridBackGround[j, i].IsHilighted())
                    {
                        BackGrounGrid _BG = m_GridBackGround[j, i];
                        if (_BG.HasColour())
                        {
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic_Selected(_Position, _Rotation, TheGame.MODELS.MOD_Shape_BackGround, alpha, _Type, _BG.m_Colour);
                        }
                        else
                        {
                            // An uncoloured highlight uses a tint built from alpha, with each part
                            // halved, drawn at full opacity. Alpha 1 gives (0.375, 0.375, 37.25).
                            Vector3 _Hil = new Vector3((alpha / 2) + 0.25f, (alpha / 2) + 0.25f, 75 - (alpha / 2));
                            _Hil.X = _Hil.X / 2;
                            _Hil.Y = _Hil.Y / 2;
                            _Hil.Z = _Hil.Z / 2;
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic_Selected(_Position, _Rotation, TheGame.MODELS.MOD_Shape_BackGround, 1.0f, _Type, _Hil);
                        }
                    }
                    else
                    {
                        BackGrounGrid _BG = m_GridBackGround[j, i];
                        if (_BG.HasColour())
                        {

                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic_Selected(_Position, _Rotation, TheGame.MODELS.MOD_Shape_BackGround, alpha, _Type, _BG.m_Colour);
                        }
                        else
                        {

                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(_Position, _Rotation, TheGame.MODELS.MOD_Shape_BackGround, alpha, _Type);
                        }

                    }

                }
            }

            // The appear phase is ended from the draw pass once every tile has settled.
            if (bAnim && (m_Mode == ALIEN_MODE.GRID_BACK_APPEARING))
                SetNextMode();

            Draw_Text();

            if (m_pAnim3D.m_AnimId == 0)
                SetCameraFinished();

            if (m_pAnim3D != null)
            {
                Vector3 _VAdder = new Vector3();

                m_pAnim3D.Update(this);
                m_pAnim3D.Draw(_VAdder);
            }
        }

        public void Draw_Text()
        {
        }
    }
}

/*
 * Runs the walkable character-selection hub. The player steers a miner over a tile map, meets lost
 * miners, and can take a miner's character set with Start. Init copies the chosen level map into
 * map slot 0, and on level 29 it creates ten wandering Menu_LostMiner_AI figures once. Each frame,
 * Update checks for pause, updates the figures, and then either walks the player from stick input
 * or moves the player toward m_WalkPoint, switching maps on arrival. It then scans lost-miner map
 * triggers and fades the button prompt. Draw paints the map and, on level 29, orders the sprites
 * by their y position.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ENGINE;
using GAME;
using TheGame;

namespace MINERMAN
{
    public class Menu_MinerMan_Selection : Menu_Base
    {
        /// <summary>
        /// Filled only once by Init on level 29 and kept across later Init calls, so figures keep
        /// their positions when the hub is revisited.
        /// </summary>
        public List<Menu_LostMiner_AI> m_LostMinerList;

        public Vector2 m_Position = new Vector2(512, 256);
        public Animation_2D m_Anims;

        /// <summary>
        /// The player's current character set. Menu_LostMiner_AI reads it and may overwrite it, and
        /// a swap is also written back to player 1's gamer data.
        /// </summary>
        public int m_CharacterSet;
        public int m_Dir;

        /// <summary>
        /// Cleared at the start of every Update, then set by any playable lost miner or trigger
        /// within range. It drives the button prompt's fade.
        /// </summary>
        public bool m_bPlayerInRangeOfMiner;

        /// <summary>
        /// Level shown by the hub; Init and Draw give 29 special handling.
        /// </summary>
        public int m_LevelMenuID = 29;

        /// <summary>
        /// Hub map the tunnel maps return to; 29 is the lost miners' hub and 30 lies beside it.
        /// </summary>
        public const int GO_TO_B_TUNNEL = 30;

        /// <summary>
        /// 0 means no pending map change; any other value is acted on when the player reaches
        /// m_WalkPoint.
        /// </summary>
        public int m_NextMapId;


        public ShowButton m_ShowButton = new ShowButton();

        /// <summary>
        /// (0,0) means free stick walking; any other value makes Update walk the player toward it.
        /// As a result, the origin itself can never be a target.
        /// </summary>
        public Vector2 m_WalkPoint = new Vector2(0, 0);

        public Menu_MinerMan_Selection()
        {
            m_LostMinerList = new List<Menu_LostMiner_AI>();

            // Starts the hub with the character set player 1 last chose.
            PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData( 1);

            m_CharacterSet = pData.m_CharacterSet;

            //set up
            m_Anims = new Animation_2D();
            m_Anims.SetAnimDatFromCSet(FrameTypes.STAND, m_CharacterSet, 0);

            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_A);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_B);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_C);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_D);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_E);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_F);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_G);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Lost_Miner_I);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_LostMiners_H);

            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Ants);
            TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Bricks_CartTracks);

            GetSound().Play_Music_Cabin();
        }

        public override void Init()
        {
            base.CGI_EmptyTriggerItem();

            if (m_LevelMenuID == 29)
            {
                // The empty-list check keeps the figures from being duplicated when Init runs
                // again after a map change.
                if (this.m_LostMinerList.Count == 0)
                {
                    // Lost IDs 1 to 10 are placed on a diagonal: ID 1 at (160, 328) and ID 10 at
                    // (448, 400).
                    for (int n = 1; n < 11; n++)
                    {
                        Menu_LostMiner_AI lMiner = new Menu_LostMiner_AI(n);
                        
                        lMiner.m_Position.X = (n * 32) + 128;
                        lMiner.m_Position.Y = (n * 8) + 320;
                        this.m_LostMinerList.Add(lMiner);
                    }
                }
            }


            SetLayer(Base_Items.LAYERS.LAYER_5);

            // Map slot 0 gets a fresh MapData, which is then filled with a copy of the hub level's
            // map.
            GameCode.SetCurrentMap(0, new MapData());

            TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).CopyMapFrom(TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(m_LevelMenuID));


            TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(m_LevelMenuID).m_DrawLevel = -1;
            MapData md = TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(m_LevelMenuID);
            md.Init(m_LevelMenuID, 110);
        }

        public void SetMenuLevel(int _LevelID)
        {
            m_LevelMenuID = _LevelID;
        }
        /// <summary>
        /// Tests a box by sampling four corner points. The input is first shifted back 16 pixels;
        /// the corners are then (x+30, y+30), (x, y+30), (x, y) and (x+30, y), each divided into
        /// 32-pixel tiles of map 0. Any blocking tile refuses the move. For example, position (100,
        /// 100) shifts to (84, 84) and samples tiles (3,3), (2,3), (2,2) and (3,2).
        /// </summary>
        public static bool CanWeMoveTo(float _xf, float _yf)
        {
                    _xf -= 16; _yf -= 16;

					// The cast happens before the division, so the tile index is the integer part
					// of the pixel value divided by 32.
					int XX1 = (int)(_xf+30) / 32;
					int YY1 = (int)(_yf+30) / 32;
					int mp1 = TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_MapArray[XX1, YY1];

                    if (CheckBrick(mp1) == false)
                        return (false);


					XX1 = (int)_xf / 32;
					YY1 = (int)(_yf+30) / 32;
					mp1 = TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_MapArray[XX1, YY1];

                    if (CheckBrick(mp1) == false)
                        return (false);




					XX1 = (int)_xf / 32;
					YY1 = (int)_yf / 32;
					mp1 = TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_MapArray[XX1, YY1];

                    if (CheckBrick(mp1) == false)
                        return (false);

					XX1 = (int)(_xf + 30) / 32;
					YY1 = (int)(_yf) / 32;
					mp1 = TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_MapArray[XX1, YY1];

                    if (CheckBrick(mp1) == false)
                        return (false);

                    return (true);
		}


        /// <summary>
        /// Tile values 0x407 and 0x402, and every value from 0x1010 to 0x1040 inclusive, block
        /// movement; all other values are passable.
        /// </summary>
        public static bool CheckBrick(int _brk)
        {
            if (_brk == 0x407)
                return (false);

            if (_brk == 0x402)
                return (false);

            if (_brk >= 0x1010 && _brk<= 0x1040)
                return (false);
            
            return (true);
        }


        /// <summary>
        /// Pauses the level and its items, then pushes a pause menu set to overdraw on the top
        /// layer so it renders above the hub.
        /// </summary>
        private void SetPauseMenu()
        {
            TheGame.Game1.m_gGameBase.GetGameCode().SetStateLevelPause();
            TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
            this.GetGameCode().PauseAllItems();

            Menu_Pause menuPause = new Menu_Pause();
            TheGame.Game1.m_gGameBase.GetGameCode().SetItemLower(menuPause);
            menuPause.SetUpPause_Menu();

            menuPause.SetOverdraw(true);
            menuPause.SetLayer(Base_Items.LAYERS.LAYER_MAX);
        }

        public override void Update()
        {
            // Checked before anything else, and the method returns, so nothing else moves on the
            // frame the pause menu opens.
            if (GameCode.m_Controls.HaveWePressedStart_InGame() == true)
            {
                SetPauseMenu();
                return;
            }
            
            this.m_bPlayerInRangeOfMiner = false;

            if (this.m_LevelMenuID == 29)
            {
                // The figures run before the trigger scan below, and either one may set the
                // in-range flag or change m_CharacterSet this frame.
                foreach (Menu_LostMiner_AI mnLost in this.m_LostMinerList)
                {
                    mnLost.Update(this);
                }
            }

            //walkto
            if (this.m_WalkPoint.X == 0 && this.m_WalkPoint.Y == 0)
            {
 
                PlayerWalk();
                
            }
            else
            {
                // Arrival is tested by exact equality of position and walk point.
                if (this.m_WalkPoint == this.m_Position)
                {
                    if (this.m_NextMapId == 0)
                    {
                        // With no map change pending, arrival simply returns the player to stick
                        // control.
                        this.m_WalkPoint.X = 0;
                        this.m_WalkPoint.Y = 0;
                    }
                    else
                    {
                        // Maps 28, 48 and 49 open a Menu_MinerMan_Map as a child of this item,
                        // make that map current, and end this hub via SetLasterFrame.
                        if(m_NextMapId == 28 || m_NextMapId == 48 || m_NextMapId == 49){
                            Menu_MinerMan_Map mPLayMap = new Menu_MinerMan_Map();
                            mPLayMap.m_ParentId = this.GetBaseItemId();

                            mPLayMap.m_BaseLevel = this.m_NextMapId;
                            TheGame.Game1.m_gGameBase.GetGameCode().SetCurrentMapId(this.m_NextMapId);
                            TheGame.Game1.m_gGameBase.GetGameCode().SetItem(mPLayMap);

                            mPLayMap.Init();

                            this.SetLasterFrame();
                            return;
                        }

                        // Entering map 30, the player starts at x -32, off the left edge, and
                        // walks in to x 112. Entering map 29, the player starts at x 832 (tile 26)
                        // and walks to x 672 (tile 21). The y position is kept in both cases.
                        if (this.m_NextMapId == 30)
                        {
                            this.m_Position.X = -32;
                            this.m_WalkPoint.X = 112;
                        }
                        if (this.m_NextMapId == 29)
                        {
                            this.m_Position.X = (26 * 32);
                            this.m_WalkPoint.X = (21 * 32);
                        }
                        this.SetMenuLevel(this.m_NextMapId);
                        // Clearing the pending map means the next arrival only clears the walk
                        // point, so control returns to the stick after the walk-in.
                        this.m_NextMapId = 0;
                        // Init loads the new level's map. The return skips the remaining per-frame
                        // work.
                        this.Init();
                        return;
                    }
                }

                // Moves the player toward the walk point with a step of 2 each frame.
                MATH_LIB.Math_Lib.MoveVectorToVector(ref m_Position, ref this.m_WalkPoint, 2);

                m_Anims.Update();
            }

            // Scans item slots 0 to 189 for valid lost-miner map-level triggers. A trigger's level
            // number indexes LostMiner_Handler_Data.
            for (int i = 0; i < 190; i++)
            {
                if (Base_Items.GetItem(i) != null && Base_Items.GetItem(i).IsItemValidTrigger() == true)
                {
                    TriggerData_Base trBase = (TriggerData_Base)Base_Items.GetItem(i);

                    if (trBase.GetTriggerType() == TRIGGER_TYPES.MAP_LEVEL)
                    {
                        TriggerData_Map_Level tr = trBase as TriggerData_Map_Level;

                        if (tr.m_eMapLevelType == TriggerData_Map_Level.MAPLEVELTYPE.LOST_MINER)
                        {
                            int nCharacterSetID = (int)LostMiner_Handler.LostMiner_Handler_Data[tr.m_nLevelNumber].m_CharacterSetID;

                            if ((this.m_CharacterSet != nCharacterSetID))
                            {
                                float x = tr.GetX() - this.m_Position.X;
                                float y = tr.GetY() - this.m_Position.Y;

                                float fRange = MATH_LIB.Math_Lib.GetRangeOf(x, y);

                                // Triggers use a range of 60 and a scale cap of 2, against 40 and
                                // 1.4 for the wandering figures.
                                if (fRange < 60)
                                {

                                    if (LostMiner_Handler.LostMiner_Handler_Data[tr.m_nLevelNumber].m_bIsPlayerable == true)
                                    {
                                        this.m_bPlayerInRangeOfMiner = true;
                                    }
                                    // Unlike the wandering figures, a trigger in range grows even
                                    // when its miner is not playable; only the flag and the Start
                                    // swap need it to be playable.
                                    tr.m_fScale += 0.2f;
                                    if (tr.m_fScale > 2f)
                                    {
                                        tr.m_fScale = 2f;
                                    }

                                    if (LostMiner_Handler.LostMiner_Handler_Data[tr.m_nLevelNumber].m_bIsPlayerable == true && GameCode.m_Controls.HaveWePressedStart_Buttons() == true)
                                    {
                                        this.m_CharacterSet = nCharacterSetID;
                                        this.m_Anims.SetAnimDatFromCSet(FrameTypes.STAND_IDLE_1, m_CharacterSet, 0);
                                        PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData( 1);
                                        pData.m_CharacterSet = m_CharacterSet;
                                    }
                                }
                                else
                                {
                                    tr.m_fScale -= 0.1f;
                                    if (tr.m_fScale < 1f)
                                    {
                                        tr.m_fScale = 1f;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            GameCode.m_Controls.HaveWePressedStart_Buttons();

            // The prompt moves only while the player is in range, so a fading prompt stays where
            // it was last shown.
            this.m_ShowButton.UpDateAlpha(this.m_bPlayerInRangeOfMiner);
            if (this.m_bPlayerInRangeOfMiner == true)
            {
                m_ShowButton.SetPosition(m_Position);
            }

        }

        /// <summary>
        /// Stick values past plus or minus 0.15 count as input. Each axis is checked and moved on
        /// its own, so a blocked axis still lets the other slide. Positive stick y moves the sprite
        /// up the screen.
        /// </summary>
        void PlayerWalk()
        {
            PlayerData_MinerMan.DIR4WAY WalkDir = PlayerData_MinerMan.DIR4WAY.NONE;
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickX > 0.15f)
            {
                WalkDir = PlayerData_MinerMan.DIR4WAY.RIGHT;

                if (CanWeMoveTo(m_Position.X + 2, m_Position.Y) == true)
                {
                    m_Position.X += 2;
                    m_Anims.Update();
                }
            }
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickX < -0.15f)
            {
                WalkDir = PlayerData_MinerMan.DIR4WAY.LEFT;

                if (CanWeMoveTo(m_Position.X - 2, m_Position.Y) == true)
                {
                    m_Position.X -= 2;
                    m_Anims.Update();
                }
            }

            // Vertical input assigns WalkDir after horizontal input, so diagonal movement shows
            // the jump or attack frames. In that case m_Dir keeps its earlier facing.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickY > 0.15f)
            {
                WalkDir = PlayerData_MinerMan.DIR4WAY.UP;

                if (CanWeMoveTo(m_Position.X, m_Position.Y - 2) == true)
                {
                    m_Position.Y -= 2;
                    m_Anims.Update();
                }
                
            }
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickY < -0.15f)
            {
                WalkDir = PlayerData_MinerMan.DIR4WAY.DOWN;

                if (CanWeMoveTo(m_Position.X, m_Position.Y + 2) == true)
                {
                    m_Position.Y += 2;
                    m_Anims.Update();
                }
            }
 

            // With no input, WalkDir stays NONE and the current animation is left as it was.
            if (WalkDir == PlayerData_MinerMan.DIR4WAY.RIGHT)
            {
                m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, 0);
                m_Dir = 0;
                                
            }
            if (WalkDir == PlayerData_MinerMan.DIR4WAY.LEFT)
            {
                m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, 1);
                m_Dir = 1;
                              
            }

            if (WalkDir == PlayerData_MinerMan.DIR4WAY.DOWN)
            {
                m_Anims.SetAnimDatFromCSet(FrameTypes.ATTACK, m_CharacterSet, 0);
            }
            if (WalkDir == PlayerData_MinerMan.DIR4WAY.UP)
            {
                m_Anims.SetAnimDatFromCSet(FrameTypes.JUMP, m_CharacterSet, 0);
            }


        }
        public override void Draw()
        {
        // The map is drawn first so every sprite renders over it.
        MapData mdMapData = TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(this.m_LevelMenuID);
        mdMapData.Draw();



        if (m_LevelMenuID == 29)
        {

            // Figures with character set 3 are drawn before the sorted pass, beneath the other
            // sprites, and only while the player is not using set 3.
            if (this.m_CharacterSet != 3)
            {
                foreach (Menu_LostMiner_AI mnLost in this.m_LostMinerList)
                {
                    if (mnLost.m_CharacterSet == 3)
                    {
                        mnLost.Draw(mdMapData);
                    }
                }
            }

            // Painter's sort by y: each row from 0 to 599 draws the sprites whose truncated y
            // equals that row, so lower sprites appear in front. Sprites outside 0 to 599 are not
            // drawn by this pass. The figure sharing the player's set is hidden.
            for (int n = 0; n < 600; n++)
            {
                foreach (Menu_LostMiner_AI mnLost in this.m_LostMinerList)
                {
                    if (mnLost.m_CharacterSet != this.m_CharacterSet)
                    {
                        if (mnLost.m_CharacterSet != 3)
                        {
                            int b = (int)mnLost.m_Position.Y;
                            if (b == n)
                            {
                                mnLost.Draw(mdMapData);
                            }
                        }
                    }
                }

                int c = (int)this.m_Position.Y;

                if (c == n)
                {
                    Vector2 vPos = m_Position;
                    vPos.X = vPos.X - mdMapData.m_xOffSet;
                    vPos.Y = vPos.Y - mdMapData.m_yOffSet;

                    this.m_Anims.Draw(vPos, 1, (this.m_Dir == 1));
                }
            }
        }
        else
        {
            Vector2 vPos = m_Position;
            vPos.X = vPos.X - mdMapData.m_xOffSet;
            vPos.Y = vPos.Y - mdMapData.m_yOffSet;

            this.m_Anims.Draw(vPos, 1, (this.m_Dir == 1));

            
        }

        // The prompt is drawn last so it sits above the map and all sprites.
        m_ShowButton.Draw();
 
        }
    }
}

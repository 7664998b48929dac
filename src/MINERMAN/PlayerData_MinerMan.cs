/*
 * Drives the miner player in a tile-based digging game. Each Update animates map tiles, reads the
 * pad to step the miner one 32-pixel tile at a time, and hands control to a track-following
 * routine while the miner rides a cart or donkey. CanWeMoveInTo holds the movement rules: it
 * answers whether a tile can be entered and, when asked to show messages, also plays dig effects,
 * shows need-item prompts or starts a ride. As the miner enters and leaves tiles, SetNextBrick and
 * SetNextBrickAfter write marker values into the shared map array. Camera scrolling, rumble, sound
 * and the end-of-level menu run from the same per-frame path, and a message helper linked in Init
 * can freeze control while a locked message shows.
 */
using ENGINE;
using TheGame;
using MINERMAN;
using GAME;
using Microsoft.Xna.Framework;


namespace MINERMAN
{
    /// <summary>
    /// Holds per-level miner state: facing, pending ride offsets, last tile, stuck counter,
    /// collected tools and the frame counters for track animation, rumble, sound and sparks. Tile
    /// changes go straight into GetCurrentMap().m_MapArray, and AnimateMap is the only method here
    /// that checks for a missing map before indexing it.
    /// </summary>
    public class PlayerData_MinerMan : PlayerData
    {
        /// <summary>
        /// Tile values stored in the map array. The MOVINGINTO values are transient markers written
        /// while the miner enters a tile. DIG_DIRT_A, _B and _C are the dirt states AnimateMap
        /// cycles at random, and each TRACK_STOP triple is cycled every 16 frames. The binary
        /// comments spell out each hex value bit by bit.
        /// </summary>
        public enum BRICK_IDS
        {
            PICKUP_DIAMOND = 1032,
            PICKUP_PICKAXE = 1033,
            PICKUP_SPRAYCAN = 1034,
            PICKUP_EXTRA_LIFE = 1035,

            /// <summary>
            /// EMPTY_1 is the value SetNextBrickAfter writes into every tile the miner leaves,
            /// except a player-marked sprayable tile, which goes back to SPARYABLE_ANTS.
            /// </summary>
            EMPTY_1 = 0x0000,		// 0000_0000_0000_0000
            EMPTY_2 = 0x0400,		// 0000_0100_0000_0000

            CARTWAITA = 3114,
            CARTWAITB = 3115,
            CARTWAITC = 3122,
            CARTWAITD = 3123,

            ROLLING_ROCK_LEFT = 1027,
            ROLLING_ROCK_RIGHT = 1028,
            ROLLING_ROCK_UP = 1029,
            ROLLING_ROCK_DOWN = 1030,

            /// <summary>
            /// SetNextBrick writes these on the tile being entered: an empty tile becomes
            /// EMPTY_MOVINGINTO, and any dirt or axeable tile becomes DIRT_MOVINGINTO.
            /// CanWeMoveInTo treats both as passable, and SetNextBrickAfter resets both to EMPTY_1.
            /// </summary>
            EMPTY_MOVINGINTO = 0x0007,		// 0000_0000_0000_0111
            DIRT_MOVINGINTO = 0x000F,		// 0000_0000_0000_1111

            DOOR_OPEN = 17,
            DOOR_CLOSED = 18,

            DIG_DIRT = 0x0401,		// 0000_0100_0000_0001
            SOLID_ROCK = 0x0402,		// 0000_0100_0000_0010

            DIG_DIRT_A = 0x0418,		// 0000_0100_0001_1000
            DIG_DIRT_B = 0x0420,		// 0000_0100_0010_0000
            DIG_DIRT_C = 0x0428,		// 0000_0100_0010_1000

            EMPTY_ButSolid = 0x0407,		// 0000_0100_0000_0111

            DONTDRAW_A = 0x043E,		// 0000_0100_0011_1110
            DONTDRAW_B = 0x043F,		// 0000_0100_0011_1111

            SMASHABLE = 0x0413,		// 0000_0100_0001_0011
            BLACKSPACE = 0x0417,		// 0000_0100_0001_0111

            AXEABLE = 0x041C,		// 0000_0100_0001_1100
            /// <summary>
            /// SPARYABLE_MAPID is passable only with the spray can or character set 3.
            /// SPARYABLE_ANTS and SPARYABLE_PLAYER swap back and forth as the miner enters and
            /// leaves such a tile.
            /// </summary>
            SPARYABLE_MAPID = 0x041D,		// 0000_0100_0001_1101
            SPARYABLE_ANTS = 0x0425,		// 0000_0100_0010_0101
            SPARYABLE_PLAYER = 0x042D,

            WODD_SET_SOLID_Start = 4112,
            WODD_SET_SOLID_End = 4160,

            /// <summary>
            /// Tiles where a cart ride starts or continues. H and V are straight runs, and X is
            /// accepted as straight on either axis. Names like R_D turn a ride heading right into
            /// one heading down. SetCart_State also treats H_B1 to H_B8 as straight horizontal
            /// pieces.
            /// </summary>
            START_CART_H = 3075,
            START_CART_H_B1 = 3124,
            START_CART_H_B2 = 3125,
            START_CART_H_B3 = 3126,
            START_CART_H_B4 = 3127,
            START_CART_H_B5 = 3132,
            START_CART_H_B6 = 3133,
            START_CART_H_B7 = 3134,
            START_CART_H_B8 = 3135,

            START_CART_V = 3076,

            START_CART_R_D = 3082,
            START_CART_R_U = 3106,

            START_CART_U_L = 3091,
            START_CART_U_R = 3088,

            START_CART_L_D = 3081,
            START_CART_L_U = 3105,

            START_CART_D_L = 3099,
            START_CART_D_R = 3096,

            START_CART_X = 3077,

            /// <summary>
            /// Donkey versions of the track tiles. SetCart_State handles each one exactly like its
            /// cart counterpart; only the mode, sound and rumble differ.
            /// </summary>
            START_DONKEY_H = 3117,
            START_DONKEY_V = 3118,

            START_DONKEY_R_D = 3086,
            START_DONKEY_R_U = 3110,

            START_DONKEY_U_L = 3095,
            START_DONKEY_U_R = 3092,

            START_DONKEY_L_D = 3085,
            START_DONKEY_L_U = 3109,

            START_DONKEY_D_L = 3103,
            START_DONKEY_D_R = 3100,

            START_DONKEY_X = 3119,

            /// <summary>
            /// Animated track-end tiles. Once every 16 frames AnimateMap advances each A to B, each
            /// B to C and each C back to A.
            /// </summary>
            TRACK_STOP_LEFT_A = 6144,
            TRACK_STOP_LEFT_B = 6152,
            TRACK_STOP_LEFT_C = 6160,

            TRACK_STOP_RIGHT_A = 6145,
            TRACK_STOP_RIGHT_B = 6153,
            TRACK_STOP_RIGHT_C = 6161,

            TRACK_STOP_UP_A = 6146,
            TRACK_STOP_UP_B = 6147,
            TRACK_STOP_UP_C = 6148,

            TRACK_STOP_DOWN_A = 6154,
            TRACK_STOP_DOWN_B = 6155,
            TRACK_STOP_DOWN_C = 6156
        }

        /// <summary>
        /// Scroll margins in pixels, plus the most pixels the camera may move per axis per call.
        /// With an 800 by 600 view, the target can move freely between screen x 256 and 544 and
        /// between screen y 224 and 376 before scrolling starts.
        /// </summary>
        public enum CONSTS
        {
            EDGE_X = 256,
            EDGE_X_MAX = 4,

            EDGE_Y = 224,
            EDGE_Y_MAX = 4
        }

        /// <summary>
        /// Facing used for walking steps, track choice and spark placement. NONE is the default
        /// until the stick is first pushed.
        /// </summary>
        public enum DIR4WAY
        {
            NONE,
            LEFT,
            RIGHT,
            UP,
            DOWN
        };

        /// <summary>
        /// Walk mode sets this from the stick even when the step is refused. SetCart_State updates
        /// it when a curve turns the ride.
        /// </summary>
        public DIR4WAY m_4WayDir;

        /// <summary>
        /// Pixel offsets applied to the miner whenever Cart_Update sees animation id 0.
        /// SetCart_State sets 32 on one axis for a straight piece, and 32 along plus 64 across for
        /// a curve.
        /// </summary>
        public int m_NextX = 32;
        public int m_NextY = 32;
        /// <summary>
        /// Tile indices, not pixels, of the tile recorded while idle. At the midpoint of the next
        /// step this tile is cleared by SetNextBrickAfter.
        /// </summary>
        private int m_LastX;
        private int m_LastY;
        /// <summary>
        /// Player_CheckMode ignores all input and movement until this is true. Init sets it false,
        /// and this class never sets it true.
        /// </summary>
        public bool m_bLevelStarted;
        /// <summary>
        /// Counts idle frames in a row with no enterable neighbour. Above 220 the restart pause
        /// menu opens.
        /// </summary>
        private int m_StuckDelay;
        /// <summary>
        /// Set by PickUpObject. These flags let CanWeMoveInTo accept AXEABLE and SPARYABLE_MAPID
        /// tiles.
        /// </summary>
        public bool m_bWith_Axe;
        public bool m_bWith_Spray;
        /// <summary>
        /// Number of dirt tiles of all four dirt values, found by a single scan. AnimateMap rescans
        /// only while this is 0, and nothing decrements it as dirt is dug, so the random sampling
        /// rate stays fixed at the starting count.
        /// </summary>
        private int m_MapBrickCount;
        /// <summary>
        /// Frames until the next TRACK_STOP step. It starts at 0, so the first AnimateMap call
        /// advances the tiles at once; after that it reloads to 16.
        /// </summary>
        private int m_fTrackDelay;
        /// <summary>
        /// Frame countdowns: m_fSoundDelay times the donkey sound (reloaded to 280), m_fRubleDelay
        /// times the next rumble pulse (150 for carts, 25 for the donkey), and
        /// m_fCartSparkEffectDelay times the next spark burst.
        /// </summary>
        private float m_fSoundDelay = 24;
        private float m_fRubleDelay = 32;
        private float m_fCartSparkEffectDelay = 34;
        /// <summary>
        /// Alternates the donkey rumble between the left and right motors, and its sound between
        /// clip and clop.
        /// </summary>
        private bool m_bDonkeyLeftRight = true;
        /// <summary>
        /// Visited grid for the flood fill in TestNextMove. CheckMinerStuckCode allocates it at 96
        /// by 96; it is null until that method runs.
        /// </summary>
        private int[,] m_Map;

        public override void Init()
        {
            // Caches the active pad index. All stick, button and scroll reads below go through
            // pControl[m_ControllPad].
            m_ControllPad = ENGINE.GameCode.m_Controls.GetMainActivePad();

            m_MapBrickCount = 0;
            // Offsets the position by half a 32-pixel tile on each axis, so GetX()/32 and
            // GetY()/32 give the tile index. Example: a spawn at (64, 96) becomes (80, 112), which
            // is tile (2, 3).
            this.m_pPhysics.SetWidth(16f);
            this.SetX(this.GetX() + 16f);
            this.SetY(this.GetY() + 16f);

            GetCurrentMap().SetPlayerList(this.m_BaseItemId);

            SetLayer(Base_Items.LAYERS.LAYER_8);
            SetMode(ALIEN_MODE.MINERMAN_WALK);

            // Control stays off until m_bLevelStarted turns true, and the level timer is paused
            // along with it.
            m_bLevelStarted = false;
            GetScoreBoard_System().m_bPauseTimer = true;

            // Set Up Screen Messages.
            MessageUserHelper pMsg = new MessageUserHelper();
            // Registers the helper with the game code and cross-links it. This player's m_Links[0]
            // holds the helper's id, which Player_CheckMode and every SetDisplayMessageHelper and
            // SetScriptMessage overload look up. The helper's m_Links[0] points back at the
            // player.
            Game1.m_gGameBase.GetGameCode().SetItem(pMsg);
            pMsg.Init();
            this.m_Links[0] = pMsg.GetBaseItemId();
            pMsg.m_Links[0] = GetBaseItemId();

            // Set It.
            SetDisplayMessageHelper("Collect all the Gems", 75);

            // Set the Character And Animations.
            PlayerGamerData pPlyerData = GetGamePlayInfo().GetPlayerGamerData(1);
            // Player slot 1 data is created on first use with character set 0x02, so later reads
            // such as GetMapSelectorID find it present.
            if (pPlyerData == null)
            {
                pPlyerData = new PlayerGamerData();
                pPlyerData.m_CharacterSet = 0x02;
                GetGamePlayInfo().SetPlayerGamerData(1, pPlyerData);
            }
            m_CharacterSet = pPlyerData.m_CharacterSet;
            this.m_Anims.SetAnimDatFromCSet(ENGINE.FrameTypes.STAND, m_CharacterSet, 0);
            
            // Marks the start tile as being entered, so CanWeMoveInTo treats it as passable and
            // the first step's midpoint clears it. Each of the 1000 scroll calls that follow moves
            // the camera at most 4 pixels per axis, so together they can carry it up to 4000
            // pixels to settle around the miner.
            GetCurrentMap().m_MapArray[(int)(GetX() / 32f), (int)(GetY() / 32f)] = (int)PlayerData_MinerMan.BRICK_IDS.DIRT_MOVINGINTO;
            // Set the Screen to be CenterDby the Map Start Window Frame.
            for (int i = 0; i < 1000; i++)
                CheckScreenScroll();
        }

        /// <summary>
        /// Scrolls toward a given world position instead of the miner's own; Cart_Update uses it to
        /// follow the drawn cart. The rules match the parameterless overload: stick look-ahead
        /// first, then a dead zone, and outside it the offset moves by the overshoot clamped to 4
        /// pixels.
        /// </summary>
        public void CheckScreenScroll(float _Realx, float _Realy)
        {
            int x = (int)_Realx;
            int y = (int)_Realy;

            // Right-stick look-ahead: at full deflection 1.0 the target moves 300 pixels. Values
            // within ±0.02 count as zero, so stick noise does not drift the camera.
            float StickX = GameCode.m_Controls.pControl[m_ControllPad].m_StickBX;
            if ((StickX > 0.02f) || (StickX < -0.02f))
            {
                StickX *= 300F;
            }
            else
                StickX = 0F;

            x += (int)StickX;

            float StickY = GameCode.m_Controls.pControl[m_ControllPad].m_StickBY;
            if ((StickY > 0.02f) || (StickY < -0.02f))
                StickY *= 300F;
            else
                StickY = 0F;

            // Stick Y is subtracted because XNA thumbstick Y is positive upward while screen y
            // grows downward.
            y -= (int)StickY;
            
            int edgex = (int)PlayerData_MinerMan.CONSTS.EDGE_X;

            int edgex_screen = 800;

            int screentest = x;

            screentest -= GetCurrentMap().m_xOffSet;

            // Example: target x 700 with m_xOffSet 0 gives screen x 700, which is 156 past 544.
            // The move is clamped to 4, so the offset becomes 4 and the camera catches up over
            // later frames.
            if (screentest > (edgex_screen-edgex))
            {
                int moveby = screentest - (edgex_screen - edgex);

                if (moveby > (int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX)
                {
                    moveby = (int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX;
                }

                GetCurrentMap().m_xOffSet += moveby;
            }
            else
                if (screentest < edgex)
                {
                    int moveby = screentest - edgex;

                    if (moveby < -(int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX)
                    {
                        moveby = -(int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX;
                    }

                    GetCurrentMap().m_xOffSet += moveby;

                    // When scrolling left, the horizontal offset is floored at 1.
                    if (GetCurrentMap().m_xOffSet < 1)
                        GetCurrentMap().m_xOffSet = 1;
                }

            int edgey = (int)PlayerData_MinerMan.CONSTS.EDGE_Y;

            // Converts y to a screen coordinate in place; x uses the separate screentest variable
            // instead.
            y -= GetCurrentMap().m_yOffSet;

            if (y > ((600) - edgey))
            {
                int moveby = y - ((600) - edgey);

                if (moveby > (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX)
                {
                    moveby = (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX;
                }

                GetCurrentMap().m_yOffSet += moveby;


                // Vertical scrolling stops at the map's pixel height minus the 600-pixel view.
                // Example: a 40-row map with a brick height of 32 caps m_yOffSet at 680.
                int maxyoffset = (GetCurrentMap().m_MapHeight * Game1.m_gGameBase.GetGameCode().GetBrickHeight()-600);

                if (GetCurrentMap().m_yOffSet > maxyoffset)
                {
                    GetCurrentMap().m_yOffSet = maxyoffset;
                }
            }
            else
                if (y < edgey)
                {
                    int moveby = edgey - y;

                    if (moveby > (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX)
                    {
                        moveby = (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX;
                    }


                    GetCurrentMap().m_yOffSet -= moveby;

                    // When scrolling up, the vertical offset is floored at 0.
                    if (GetCurrentMap().m_yOffSet < 1)
                        GetCurrentMap().m_yOffSet = 0;
                }
        }
        
        /// <summary>
        /// Same dead-zone scroll as the other overload, but aimed at the miner's current position.
        /// Main_Update calls it every walking frame, and Init calls it 1000 times to settle the
        /// camera.
        /// </summary>
        public void CheckScreenScroll()
        {
            int x, y;

            x = (int)GetX();
            y = (int)GetY();

            float StickX = GameCode.m_Controls.pControl[m_ControllPad].m_StickBX;
            if ((StickX > 0.02f) || (StickX < -0.02f))
            {
                StickX *= 300F;
            } else
                StickX = 0F;

            x += (int)StickX;

            float StickY = GameCode.m_Controls.pControl[m_ControllPad].m_StickBY;
            if ((StickY > 0.02f) || (StickY < -0.02f))
                StickY *= 300F;
            else
                StickY = 0F;

            y -= (int)StickY;

            int edgex = (int)PlayerData_MinerMan.CONSTS.EDGE_X;

            int edgex_screen = 800;

            int screentest = x;

            screentest -= GetCurrentMap().m_xOffSet;

            if (screentest > (edgex_screen - edgex))
            {
                int moveby = screentest - (edgex_screen - edgex);

                if (moveby > (int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX)
                {
                    moveby = (int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX;
                }

                GetCurrentMap().m_xOffSet += moveby;
            }
            else
                if (screentest < edgex)
                {
                    int moveby = screentest - edgex;

                    if (moveby < -(int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX)
                    {
                        moveby = -(int)PlayerData_MinerMan.CONSTS.EDGE_X_MAX;
                    }

                    GetCurrentMap().m_xOffSet += moveby;

                    if (GetCurrentMap().m_xOffSet < 1)
                        GetCurrentMap().m_xOffSet = 1;
                }

            int edgey = (int)PlayerData_MinerMan.CONSTS.EDGE_Y;

            screentest = y;

            screentest -= GetCurrentMap().m_yOffSet;

            // Example: offset 0 and miner y 500 give screen y 500, which is 124 past 376. The
            // camera moves down 4 this call, capped so it never shows below the map.
            if (screentest > ((600) - edgey))
            {
                int moveby = screentest - ((600) - edgey);

                if (moveby > (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX)
                {
                    moveby = (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX;
                }

                GetCurrentMap().m_yOffSet += moveby;


                int maxyoffset = (GetCurrentMap().m_MapHeight * Game1.m_gGameBase.GetGameCode().GetBrickHeight() - 600);

                if (GetCurrentMap().m_yOffSet > maxyoffset)
                {
                    GetCurrentMap().m_yOffSet = maxyoffset;
                }
            }
            else
                if (screentest < edgey)
                {
                    // Example: screen y 200 is 24 inside the 224 margin, so the offset drops by
                    // the clamped 4 this call.
                    int moveby = edgey - screentest;

                    if (moveby > (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX)
                    {
                        moveby = (int)PlayerData_MinerMan.CONSTS.EDGE_Y_MAX;
                    }


                    GetCurrentMap().m_yOffSet -= moveby;

                    if (GetCurrentMap().m_yOffSet < 1)
                        GetCurrentMap().m_yOffSet = 0;
                }

        }

        /// <summary>
        /// Shows a help message on the linked helper. Does nothing if m_Links[0] no longer resolves
        /// to an item.
        /// </summary>
        public void SetDisplayMessageHelper(string sMessage)
        {
            MessageUserHelper pMsg;

            pMsg = (MessageUserHelper)Base_Items.GetItem(m_Links[0]);

            if (pMsg != null)
            {
                pMsg.SetHelpMessage(sMessage);
            }
        }

        /// <summary>
        /// Same, but also passes a display time; Init uses 75.
        /// </summary>
        public void SetDisplayMessageHelper(string sMessage, int nDelay)
        {
            MessageUserHelper pMsg;

            pMsg = (MessageUserHelper)Base_Items.GetItem(m_Links[0]);

            if (pMsg != null)
            {
                pMsg.SetHelpMessage(sMessage, nDelay);
            }
        }

        /// <summary>
        /// Shows a graphics-script message. When _bIsLocked is true and the helper reports the
        /// message locked, Player_CheckMode halts movement. CanWeMoveInTo uses this for the
        /// need-gems, need-pickaxe and smash prompts.
        /// </summary>
        public void SetScriptMessage(TheGame.GRAPHICSSTAGE _gScript, bool _bIsLocked)
        {
            MessageUserHelper pMsg;

            pMsg = (MessageUserHelper)Base_Items.GetItem(m_Links[0]);

            if (pMsg != null)
            {
                pMsg.SetScriptMessage(_gScript, _bIsLocked);
            }
        }


        /// <summary>
        /// Delayed form of the script message; the spray-can prompt passes 160.
        /// </summary>
        public void SetScriptMessage(TheGame.GRAPHICSSTAGE _gScript, bool _bIsLocked, int _nDelay)
        {
            MessageUserHelper pMsg;

            pMsg = (MessageUserHelper)Base_Items.GetItem(m_Links[0]);

            if (pMsg != null)
            {
                pMsg.SetScriptMessage(_gScript, _bIsLocked, _nDelay);
            }
        }


        /// <summary>
        /// Per-frame order: map tiles animate first, even before the level starts; then input and
        /// movement; then the harm check at the miner's resulting position.
        /// </summary>
        public override void Update()
        {
            AnimateMap();

            Player_CheckMode();

            CheckHarmfulToPlayer(true);
        }

        /// <summary>
        /// Does two jobs each frame. Every 16 frames it cycles the track-stop tiles across the
        /// whole map, and every frame it twinkles dirt by sampling random cells.
        /// </summary>
        public void AnimateMap()
        {
            MapData pMap = GetCurrentMap();
            
            if (pMap == null) return;

            if (m_fTrackDelay == 0)
            {
                // reset track
                m_fTrackDelay = 16;
                for (int x = 0; x < pMap.m_MapWidth; x++)
                {
                    for (int y = 0; y < pMap.m_MapHeight; y++)
                    {
                        // Ttest is read once per cell and every test compares against it, so a
                        // tile moves only one step per pass. Reading the array again would
                        // cascade: LEFT_A would become B, then C, then A again in the same pass.
                        int Ttest = pMap.m_MapArray[x, y];

                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_LEFT_A)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_LEFT_B;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_LEFT_B)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_LEFT_C;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_LEFT_C)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_LEFT_A;
                        }

                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_RIGHT_A)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_RIGHT_B;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_RIGHT_B)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_RIGHT_C;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_RIGHT_C)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_RIGHT_A;
                        }

                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_UP_A)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_UP_B;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_UP_B)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_UP_C;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_UP_C)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_UP_A;
                        }

                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_DOWN_A)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_DOWN_B;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_DOWN_B)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_DOWN_C;
                        }
                        if (Ttest == (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_DOWN_C)
                        {
                            pMap.m_MapArray[x, y] = (int)PlayerData_MinerMan.BRICK_IDS.TRACK_STOP_DOWN_A;
                        }
                    }
                }
            }
            // After a reload to 16 this leaves 15, so the next track step comes 16 frames later.
            m_fTrackDelay--;


            // Counts all four dirt values once. If the map has no dirt, the count stays 0 and this
            // scan runs again each frame.
            if (m_MapBrickCount == 0)
            {
                if (pMap != null)
                {
                    for (int x = 0; x < pMap.m_MapWidth; x++)
                    {
                        for (int y = 0; y < pMap.m_MapHeight; y++)
                        {
                            int nTest = pMap.m_MapArray[x, y];

                            if (nTest == (int)PlayerData_MinerMan.BRICK_IDS.DIG_DIRT)
                                m_MapBrickCount++;

                            if (nTest == (int)PlayerData_MinerMan.BRICK_IDS.DIG_DIRT_A)
                                m_MapBrickCount++;

                            if (nTest == (int)PlayerData_MinerMan.BRICK_IDS.DIG_DIRT_B)
                                m_MapBrickCount++;

                            if (nTest == (int)PlayerData_MinerMan.BRICK_IDS.DIG_DIRT_C)
                                m_MapBrickCount++;
                                
                        }
                    }
                }
            }

            if (pMap != null)
            {
                // Takes one random sample per four dirt tiles each frame; for example, 40 dirt
                // tiles give 10 samples. Sampled dirt cycles A to B to C to A, plain DIG_DIRT
                // joins the cycle at B, and non-dirt cells are left alone.
                for (int i = 0; i < (m_MapBrickCount / 4); i++)
                {
                    int RandX, RandY;

                    RandX = GetRandomClass().Next(pMap.m_MapWidth);
                    RandY = GetRandomClass().Next(pMap.m_MapHeight);

                    int nTest = pMap.m_MapArray[RandX, RandY];

                    if (nTest == (int)BRICK_IDS.DIG_DIRT_C)
                    {
                        pMap.m_MapArray[RandX, RandY] = (int)BRICK_IDS.DIG_DIRT_A;
                    }

                    if (nTest == (int)BRICK_IDS.DIG_DIRT_B)
                    {
                        pMap.m_MapArray[RandX, RandY] = (int)BRICK_IDS.DIG_DIRT_C;
                    }

                    // Because nTest is a snapshot, a cell changed by the checks above is not
                    // changed again in the same sample.
                    if (nTest == (int)BRICK_IDS.DIG_DIRT || nTest == (int)BRICK_IDS.DIG_DIRT_A)
                    {
                        pMap.m_MapArray[RandX, RandY] = (int)BRICK_IDS.DIG_DIRT_B;
                    }
                }
            }
        }

        public void Player_CheckMode()
        {
            // Level Not Started So No Control. Bed Time For Digger.
            if (!m_bLevelStarted) return;

            MessageUserHelper pMsg;

            pMsg = (MessageUserHelper)Base_Items.GetItem(m_Links[0]);

            if (pMsg != null)
            {
                // While a locked message shows, only the miner's animation advances and its
                // display frame is copied into the helper's animation. Input, scrolling and
                // movement are all skipped.
                if (pMsg.IsMessageLocked())
                {
                    this.m_Anims.Update();
                    pMsg.m_pAnims.m_Display_Frame = this.m_Anims.m_Display_Frame;
                    return;
                }
            }

            // The Y button opens the pause-to-restart flow and skips the rest of the frame.
            if (GameCode.m_Controls.pControl[m_ControllPad].m_Button_Y)
            {
                GetScoreBoard_System().SetPauseLevel_Restart();
                return;
            }

            // WALK and ENDOFLEVEL share Main_Update, and CART and DONKEY share Cart_Update. Any
            // other mode is set to WALK for the next frame.
            switch (m_Mode)
            {
                case ALIEN_MODE.MINERMAN_WALK:
                    Main_Update();
                    break;

                case ALIEN_MODE.MINERMAN_ENDOFLEVEL:
                    Main_Update();
                    break;

                case ALIEN_MODE.MINERMAN_CART:
                    Cart_Update();
                    break;

                case ALIEN_MODE.MINERMAN_DONKEY:
                    Cart_Update();
                    break;

                default:
                    m_Mode = ALIEN_MODE.MINERMAN_WALK;
                    break;

            }
         }

        /// <summary>
        /// Picks the next track segment from the tile under the ride and the current heading. On a
        /// match it sets m_NextX and m_NextY, starts the matching track animation, turns m_4WayDir
        /// if the piece is a curve, and returns true. Walkable tiles end the ride in walk mode; any
        /// other unmatched tile returns false and leaves the mode as it is.
        /// </summary>
        public bool SetCart_State(int _Brk)
        {
            // Sprite frame: the Left frame of set 9 for a cart, of set 10 for the donkey.
            CharacterData pCData = GetCharacterSet(m_CharacterSet);

            if( GetMode() == ALIEN_MODE.MINERMAN_CART )
                m_nFrame = pCData.SetArray[9].Left;
            else
                m_nFrame = pCData.SetArray[10].Left;

            if (m_4WayDir == DIR4WAY.LEFT)
            {
                // All straight-horizontal variants, the crossing and their donkey equivalents
                // continue straight, 32 pixels to the left.
                if (_Brk == (int)BRICK_IDS.START_CART_H ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B1 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B2 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B3 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B4 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B5 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B6 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B7 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B8 ||
                    _Brk == (int)BRICK_IDS.START_CART_X ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_H ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_X)
                {
                    m_NextX = -32;
                    m_NextY = 0;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_H_Left, this);
                    return true;
                }

                // A curve moves 32 pixels along the current heading and 64 across it. Example from
                // (336, 208): the next jump lands at (304, 272), which is tile (9, 8), heading
                // down.
                if (_Brk == (int)( BRICK_IDS.START_CART_L_D ) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_L_D ) )
                {
                    m_NextX = -32;
                    m_NextY = 64;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Left_2_Down, this);
                    m_4WayDir = DIR4WAY.DOWN;
                    return true;
                }

                if(_Brk == (int)( BRICK_IDS.START_CART_L_U ) ||
                   _Brk == (int)( BRICK_IDS.START_DONKEY_L_U) )
                {
                    m_NextX = -32;
                    m_NextY = -64;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Left_2_Up, this);
                    m_4WayDir = DIR4WAY.UP;
                    return true;
                }
            }

            if (m_4WayDir == DIR4WAY.RIGHT)
            {
                if (_Brk == (int)BRICK_IDS.START_CART_H ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B1 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B2 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B3 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B4 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B5 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B6 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B7 ||
                    _Brk == (int)BRICK_IDS.START_CART_H_B8 ||
                    _Brk == (int)BRICK_IDS.START_CART_X ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_H ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_X)
                {
                    m_NextX = 32;
                    m_NextY = 0;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_H_Right, this);
                    return true;
                }

                if (_Brk == (int)( BRICK_IDS.START_CART_R_D ) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_R_D ) )
                {
                    m_NextX = 32;
                    m_NextY = 64;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Right_2_Down, this);
                    m_4WayDir = DIR4WAY.DOWN;
                    return true;
                }

                if (_Brk == (int)( BRICK_IDS.START_CART_R_U) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_R_U))
                {
                    m_NextX = 32;
                    m_NextY = -64;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Right_2_Up, this);
                    m_4WayDir = DIR4WAY.UP;
                    return true;
                }
            }

            if (m_4WayDir == DIR4WAY.DOWN)
            {

                // Heading down, only vertical and crossing pieces count as straight. Horizontal
                // pieces go on to the final switch.
                if (_Brk == (int)BRICK_IDS.START_CART_V ||
                    _Brk == (int)BRICK_IDS.START_CART_X ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_V ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_X)
                {
                    m_NextX = 0;
                    m_NextY = 32;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_V_Down, this);
                    return true;
                }

                if (_Brk == (int)( BRICK_IDS.START_CART_D_L ) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_D_L ) )
                {
                    m_NextX = -64;
                    m_NextY = 32;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Down_2_Left, this);
                    m_4WayDir = DIR4WAY.LEFT;
                    return true;
                }

                if (_Brk == (int)( BRICK_IDS.START_CART_D_R) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_D_R) )
                {
                    m_NextX = 64;
                    m_NextY = 32;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Down_2_Right, this);
                    m_4WayDir = DIR4WAY.RIGHT;
                    return true;
                }
            }

            if (m_4WayDir == DIR4WAY.UP)
            {
                if (_Brk == (int)BRICK_IDS.START_CART_V ||
                    _Brk == (int)BRICK_IDS.START_CART_X ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_V ||
                    _Brk == (int)BRICK_IDS.START_DONKEY_X)
                {
                    m_NextX = 0;
                    m_NextY = -32;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_V_Up, this);
                    return true;
                }

                if (_Brk == (int)( BRICK_IDS.START_CART_U_L ) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_U_L ) )
                {
                    m_NextX = -64;
                    m_NextY = -32;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Up_2_Left, this);
                    m_4WayDir = DIR4WAY.LEFT;
                    return true;
                }

                if (_Brk == (int)( BRICK_IDS.START_CART_U_R) ||
                    _Brk == (int)( BRICK_IDS.START_DONKEY_U_R) )
                {
                    m_NextX = 64;
                    m_NextY = -32;
                    m_Anims.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Track_Up_2_Right, this);
                    m_4WayDir = DIR4WAY.RIGHT;
                    return true;
                }
            }

            // Reached only when no track piece matched. Dirt, empty, cart-wait and moving-into
            // tiles end the ride: the miner returns to walk mode with the STAND animation. Every
            // other value returns false without a mode change.
            switch (_Brk)
            {
                case (int)(BRICK_IDS.DIG_DIRT_A):
                case (int)(BRICK_IDS.DIG_DIRT_B):
                case (int)(BRICK_IDS.DIG_DIRT_C):
                case (int)(BRICK_IDS.DIG_DIRT):
                case (int)(BRICK_IDS.EMPTY_1):
                case (int)(BRICK_IDS.EMPTY_2):
                case (int)(BRICK_IDS.CARTWAITA):
                case (int)(BRICK_IDS.CARTWAITB):
                case (int)(BRICK_IDS.CARTWAITC):
                case (int)(BRICK_IDS.CARTWAITD):
                case (int)(BRICK_IDS.EMPTY_MOVINGINTO):
                case (int)(BRICK_IDS.DIRT_MOVINGINTO):
                    // Only a cart ride calls Cart_Rumble_End, which pauses the ride sound that
                    // Cart_Rumble_Start began.
                    if (GetMode() == ALIEN_MODE.MINERMAN_CART)
                        Cart_Rumble_End();
                    SetMode(ALIEN_MODE.MINERMAN_WALK);
                    this.m_Anims.SetAnimDatFromCSet(FrameTypes.STAND, m_CharacterSet, 0 );
                    return false;

                default:
                    return false;
            }
        }

        public void Cart_Update()
        {
            float cartupdatex = GetX();
            float cartupdatey = GetY();

            KeyBase_Game pGS = this.m_Anims.m_pGraphicScript;
            if (pGS != null)
            {
                // Camera target: the first FRAME node among up to five display nodes of the
                // running graphic script gives the sprite's animated offset. This way scrolling
                // follows where the rider is drawn between tile jumps, not the tile the segment
                // started on.
                for (int i = 0; i < 5; i++)
                {
                    if (pGS.p_Display[i] != null && pGS.p_Display[i].m_Type == NodeGS_Base.NODETYPE.FRAME)
                    {
                        cartupdatex = cartupdatex + pGS.p_Display[i].m_KeyPosition.m_X;
                        cartupdatey = cartupdatey + pGS.p_Display[i].m_KeyPosition.m_Y;
                        break;
                    }
                }
            }

            CheckScreenScroll(cartupdatex, cartupdatey);

            // In cart mode m_Anims.Update runs twice per frame (here and again below), so cart
            // track animations advance at twice the donkey's rate.
            this.m_Anims.Update(this);

            if (GetMode() == ALIEN_MODE.MINERMAN_CART)
            {
                // Uses a post-decrement: the pulse fires when the counter reads 0, then
                // Cart_Rumble_Start reloads it to 150. That gives one pulse every 151 frames.
                if (m_fRubleDelay-- == 0)
                {
                    Cart_Rumble_Start();
                }

                this.m_Anims.Update(this);

                // Once the counter is below zero, AddCartEffect runs every frame until it fires,
                // because it reloads the delay only while a matching animation plays.
                if (m_fCartSparkEffectDelay-- < 0)
                {
                    AddCartEffect();
                }
            }
            else
            {
                // The donkey checks before decrementing. A reload to 25 gives a pulse, with
                // alternating clip and clop, every 25 frames; the donkey sound plays every 280
                // frames.
                if (m_fRubleDelay == 0)
                {
                    Donkey_Rumble_Start();
                }
                m_fRubleDelay--;

                if (m_fSoundDelay == 0)
                {
                    GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Donkey_Eor);
                    m_fSoundDelay = 280;
                }
                m_fSoundDelay--;
            }

            // When the animation id is 0, the rider jumps by the stored offset and the tile under
            // the new position picks the next segment. Example: heading right on a straight piece
            // at x 336, the rider moves to 368, which is tile 11.
            if (this.m_Anims.m_AnimId == 0)
            {
                SetX(GetX() + m_NextX);
                SetY(GetY() + m_NextY);

                int tx = (int)(GetX() / 32);
                int ty = (int)(GetY() / 32);

                SetCart_State(GetCurrentMap().m_MapArray[tx, ty]);
            }
        }

        /// <summary>
        /// Emits sparks only while m_AnimId is 12, 13, 15 or 16. Each burst is placed 16 pixels to
        /// one side, across the direction of travel.
        /// </summary>
        public void AddCartEffect()
        {
           
            if (m_Anims.m_AnimId == 13 || 
                m_Anims.m_AnimId == 12 || 
                m_Anims.m_AnimId == 16 || 
                m_Anims.m_AnimId == 15)
            {

                // Reloads the spark countdown to 40 plus a random amount from Next(0x6E). This
                // line is reached only inside the id check.
                m_fCartSparkEffectDelay = 40 + GetRandomClass().Next(0x6E);

                // A roll above 50 puts the sparks on the +16 side, otherwise on the -16 side. The
                // offset is in x for vertical rides and in y for horizontal ones.
                float nTest = GetRandomClass().Next(100);
                
                if( m_4WayDir == DIR4WAY.DOWN )
                {
                    if (nTest > 50)
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Down, GetX() + 16, GetY());
                    }
                    else
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Down, GetX() - 16, GetY());
                    }
                }

                if (m_4WayDir == DIR4WAY.UP)
                {
                    if (nTest > 50)
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Up, GetX() + 16, GetY());
                    }
                    else
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Up, GetX() - 16, GetY());
                    }
                }

                if (m_4WayDir == DIR4WAY.LEFT)
                {
                    if (nTest > 50)
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Left, GetX(), GetY() + 16);
                    }
                    else
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Left, GetX(), GetY() - 16);
                    }
                }

                if (m_4WayDir == DIR4WAY.RIGHT)
                {
                    if (nTest > 50)
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Right, GetX(), GetY() + 16);
                    }
                    else
                    {
                        CreateScript(TheGame.GRAPHICSSTAGE.GFS_Sparks_Moving_Right, GetX(), GetY() - 16);
                    }
                }
            }
          }


        /// <summary>
        /// Zeroes the 96 by 96 visited grid and flood-fills from the miner's tile. It must run
        /// before TestNextMove, which reads m_Map.
        /// </summary>
        public void CheckMinerStuckCode()
        {
            m_Map = new int[96, 96];

            for (int x = 0; x < 96; x++)
            {
                for (int y = 0; y < 96; y++)
                {
                    m_Map[x, y] = 0;
                }
            }

            int x_now = (int)(GetX() / 32);
            int y_now = (int)(GetY() / 32);

            TestNextMove(x_now, y_now);
        }

        /// <summary>
        /// Recursive four-way flood fill over tiles that CanWeMoveInTo accepts without prompts, so
        /// no effects, messages or rides are triggered. Index 0 and indices of 96 or more are
        /// rejected. Each reachable cell is marked once and, after its neighbours are explored,
        /// frame 167 is drawn at it; a closed door draws frame 166. Returns true only for a newly
        /// reached passable cell.
        /// </summary>
        public bool TestNextMove( int _x, int _y )
        {
            if (_x <= 0 || _x >= 96) return false;
            if (_y <= 0 || _y >= 96) return false;

            // A non-zero value means the cell is already visited, which keeps the recursion from
            // bouncing between neighbours forever.
            if (m_Map[_x, _y] != 0) return false;

            if (CanWeMoveInTo(_x, _y))
            {
                m_Map[_x, _y] += 1;
                TestNextMove(_x + 1, _y);
                TestNextMove(_x - 1, _y);
                TestNextMove(_x, _y + 1);
                TestNextMove(_x, _y - 1);

                // Draws at the tile's top-left pixel; tile (3, 5) draws at (96, 160).
                Vector2 vPos = new Vector2(_x * 32, _y * 32);
                TheGame.Game1.m_gDisplayBase.DrawFrame(vPos, 167, 0.0f, 0.8f, 1f);

                return true;
            }
            else
            {
                Vector2 vPos = new Vector2(_x * 32, _y * 32);

                int Test = GetCurrentMap().m_MapArray[_x, _y];

                if( Test == (int)BRICK_IDS.DOOR_CLOSED ||
                    Test == (int)BRICK_IDS.DOOR_OPEN )
                    TheGame.Game1.m_gDisplayBase.DrawFrame(vPos, 166, 0.0f, 0.8f, 1f);

            }

            return false;
        }

        public void Main_Update()
        {
            // Scoll The Screen.
            float fMoveTest = 0.3f;

            // End-of-level mode skips scrolling, so the camera holds still while the miner
            // shrinks.
            if (GetMode() != ALIEN_MODE.MINERMAN_ENDOFLEVEL)
            {
                CheckScreenScroll();
            }

            // The stuck test runs only between steps, when m_FireDlay is 0. It checks the four
            // neighbours without prompts.
            if (m_FireDlay == 0)
            {
                // Test To See if the Miner is Stuck.
                bool bCanMove = false;
                if (CanWeMoveInTo((int)(GetX() / 32) + 1, (int)(GetY() / 32)) == true) { bCanMove = true; }
                if (CanWeMoveInTo((int)(GetX() / 32) - 1, (int)(GetY() / 32)) == true) { bCanMove = true; }
                if (CanWeMoveInTo((int)(GetX() / 32), (int)(GetY() / 32) + 1) == true) { bCanMove = true; }
                if (CanWeMoveInTo((int)(GetX() / 32), (int)(GetY() / 32) - 1) == true) { bCanMove = true; }

                // The HIT animation shows while stuck. The first frame with a free neighbour
                // resets the counter and returns to STAND.
                if (bCanMove == false)
                {
                    m_StuckDelay++;
                    this.m_Anims.SetAnimDatFromCSet(FrameTypes.HIT, m_CharacterSet, 0 );
                }
                else if (m_StuckDelay!=0)
                    {
                        m_StuckDelay = 0;
                        this.m_Anims.SetAnimDatFromCSet(FrameTypes.STAND, m_CharacterSet, 0 );
                    }

                // After 221 stuck frames the level is paused with only the menu active, and a
                // restart pause menu is placed on the top layer. The return skips movement for
                // this frame.
                if (m_StuckDelay > 220)
                {
                    Game1.m_gGameBase.GetGameCode().SetStateLevelPause();
                    Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
                    this.GetGameCode().PauseAllItems();
                    Menu_Pause pMenu = new Menu_Pause();
                    Game1.m_gGameBase.GetGameCode().SetItemLower(pMenu);
                    pMenu.SetUpPause_Restart();
                    pMenu.SetOverdraw(true);
                    pMenu.SetLayer(Base_Items.LAYERS.LAYER_MAX);
                    return;
                }        
            }

            // Stuck Or Walk
            if (m_FireDlay > 0)
            {
                // A step lasts 16 frames at 2 pixels each, exactly one 32-pixel tile.
                m_FireDlay = m_FireDlay - 1;

                // Do the Move forward.
                switch (m_4WayDir)
                {
                    case DIR4WAY.LEFT:
                        SetX(GetX() - 2);
                        break;
                    case DIR4WAY.RIGHT:
                        SetX(GetX() + 2);
                        break;
                    case DIR4WAY.UP:
                        SetY(GetY() - 2);
                        break;
                    case DIR4WAY.DOWN:
                        SetY(GetY() + 2);
                        break;
                }


                // Tile handover happens when the counter reads 4, after 12 moves or 24 pixels,
                // when GetX()/32 already names the destination. Example: walking right from x 336
                // (tile 10) reaches 360, which is tile 11. The last tile and the destination are
                // reset (dug dirt becomes empty, sprayable goes back to ants), and then the
                // destination is marked as being entered.
                if (m_FireDlay == 4)
                {
                    // m_LastX is 0 until an idle frame records a tile, and a recorded column of 0
                    // also skips the handover.
                    if (m_LastX != 0)
                    {
                        SetNextBrickAfter(m_LastX, m_LastY);
                        SetNextBrickAfter((int)(GetX() / 32), (int)(GetY() / 32));
                        SetNextBrick((int)(GetX() / 32), (int)(GetY() / 32));
                    }
                }
            }


            switch (m_Mode)
            {
                case ALIEN_MODE.MINERMAN_WALK:

                    // Input is read only between steps and while not stuck. The stick must pass
                    // 0.3 to start a step.
                    if( m_FireDlay == 0 && m_StuckDelay == 0 )
                    {
                        // Each idle frame re-marks the current tile and records it as the one to
                        // clear at the next step's midpoint.
                        SetNextBrick((int)(GetX() / 32), (int)(GetY() / 32));
                        m_LastX = (int)(GetX() / 32);
                        m_LastY = (int)(GetY() / 32);

                        // step right
                        if ( (GameCode.m_Controls.pControl[m_ControllPad].m_StickX) > fMoveTest )
                        {
                            // Horizontal input wins over vertical. The facing is set even if the
                            // step is refused, and the prompt-enabled check may show dig effects,
                            // show a need-item message or start a ride.
                            m_4WayDir = DIR4WAY.RIGHT;
                            if (CanWeMoveInTo((int)(GetX() / 32) + 1, (int)(GetY() / 32), true) == true)
                            {
                                m_Dir = 0;
                                this.m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, 0 );
                                m_FireDlay = 16;
                                // Marks the destination at the start of the step, so dirt there
                                // becomes DIRT_MOVINGINTO and counts as passable for the whole
                                // step.
                                SetNextBrick((int)(GetX() / 32) + 1, (int)(GetY() / 32));
                            }
                        }

                        // step left
                        else if ( (GameCode.m_Controls.pControl[m_ControllPad].m_StickX) < -fMoveTest)
                        {
                            m_4WayDir = DIR4WAY.LEFT;
                            if (CanWeMoveInTo((int)(GetX() / 32) - 1, (int)(GetY() / 32), true) == true)
                            {
                                m_Dir = 1;
                                this.m_Anims.SetAnimDatFromCSet(FrameTypes.WALK, m_CharacterSet, 1 );
                                m_FireDlay = 16;
                                SetNextBrick((int)(GetX() / 32) - 1, (int)(GetY() / 32));
                            }
                        }


                        // step Up
                        else if ( (GameCode.m_Controls.pControl[m_ControllPad].m_StickY) > fMoveTest)
                        {
                            // Stick Y above the threshold means up. The up step plays the JUMP
                            // animation, and the down step below plays ATTACK.
                            m_4WayDir = DIR4WAY.UP;
                            if (CanWeMoveInTo((int)(GetX() / 32), (int)(GetY() / 32) - 1, true) == true)
                            {
                                this.m_Anims.SetAnimDatFromCSet(FrameTypes.JUMP, m_CharacterSet, 0);
                                m_FireDlay = 16;
                                SetNextBrick((int)(GetX() / 32), (int)(GetY() / 32) - 1);
                            }
                        }

                        // step DOwn
                        else if ((GameCode.m_Controls.pControl[m_ControllPad].m_StickY) < -fMoveTest)
                        {
                            m_4WayDir = DIR4WAY.DOWN;
                            if (CanWeMoveInTo((int)(GetX() / 32), (int)(GetY() / 32) + 1, true) == true)
                            {
                                this.m_Anims.SetAnimDatFromCSet(FrameTypes.ATTACK, m_CharacterSet, 0 );
                                m_FireDlay = 16;
                                SetNextBrick((int)(GetX() / 32), (int)(GetY() / 32) + 1);
                            }
                        }

                        // Standing still holds the first animation frame; a step that has started
                        // plays the animation.
                        if (m_FireDlay == 0)
                        {
                            this.m_Anims.m_Frame_Current = 0;
                        }
                        else
                        {
                            this.m_Anims.Update(this);
                        }
                    }
                    else
                    {
                        this.m_Anims.Update(this);
                    }

                    break;

                case ALIEN_MODE.MINERMAN_ENDOFLEVEL:
                    // WALK TILL SCREEN CALPSED
                    if (m_ScaleX > 0)
                    {
                        // Each frame the sprite shrinks horizontally by 0.01 and sinks 0.1 pixels
                        // while playing JUMP. Once the scale is no longer above 0, the
                        // end-of-level menu opens as a completed level.
                        this.m_Anims.SetAnimDatFromCSet(FrameTypes.JUMP, m_CharacterSet, 0 );
                        m_ScaleX = m_ScaleX - 0.01f;
                        SetY(GetY() + 0.1f);
                        this.m_Anims.Update();
                        break;
                    }
                    else
                    {
                        // launch end of level menu.

                        SetEndLevelMenu(true);
                    }
                    break;

                case ALIEN_MODE.MINERMAN_SETEND:
                    break;
            }
        }

        /// <summary>
        /// Clears a tile the miner has left or is finishing entering. A player-marked sprayable
        /// tile goes back to SPARYABLE_ANTS; every other value, including dirt and marker values,
        /// becomes EMPTY_1.
        /// </summary>
        public void SetNextBrickAfter(int _x, int _y)
        {
            int nWas;
            nWas = GetCurrentMap().m_MapArray[_x, _y];

            switch (nWas)
            {
                case (int)BRICK_IDS.EMPTY_MOVINGINTO:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.EMPTY_1;
                    return;

                case (int)BRICK_IDS.DIRT_MOVINGINTO:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.EMPTY_1;
                    return;

                case (int)BRICK_IDS.SPARYABLE_PLAYER:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.SPARYABLE_ANTS;
                    return;

            }

            GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.EMPTY_1;
        }

        /// <summary>
        /// Marks the tile being entered: empty becomes EMPTY_MOVINGINTO, any dirt or axeable rock
        /// becomes DIRT_MOVINGINTO, and ants-sprayable becomes the player marker. Values not
        /// listed, such as BLACKSPACE, doors, SPARYABLE_MAPID or tiles already marked, stay as they
        /// are, so repeated idle calls leave a marked tile unchanged.
        /// </summary>
        public void SetNextBrick(int _x, int _y )
        {
            // get the current state : Is it already in a set state ? if not then set it to one
            int nWas;
            nWas = GetCurrentMap().m_MapArray[_x,_y];

            switch( nWas )
            {
                case (int)BRICK_IDS.EMPTY_1:
				    GetCurrentMap().m_MapArray[ _x, _y ] = (int)BRICK_IDS.EMPTY_MOVINGINTO;
                    return;
                case (int)BRICK_IDS.DIG_DIRT:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.DIRT_MOVINGINTO;
                    return;
                case (int)BRICK_IDS.AXEABLE:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.DIRT_MOVINGINTO;
                    return;
                case (int)BRICK_IDS.SPARYABLE_ANTS:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.SPARYABLE_PLAYER;
                    return;

                case (int)BRICK_IDS.DIG_DIRT_A:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.DIRT_MOVINGINTO;
                    return;

                case (int)BRICK_IDS.DIG_DIRT_B:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.DIRT_MOVINGINTO;
                    return;

                case (int)BRICK_IDS.DIG_DIRT_C:
                    GetCurrentMap().m_MapArray[_x, _y] = (int)BRICK_IDS.DIRT_MOVINGINTO;
                    return;
            }
        }

        /// <summary>
        /// Prompt-free form used by the stuck test and the flood fill.
        /// </summary>
        public bool CanWeMoveInTo(int _x, int _y)
        {
            return CanWeMoveInTo(_x, _y, false);
        }

        /// <summary>
        /// Decides whether the miner may enter tile (_x, _y). With _bShowMessage true it also
        /// carries out the consequences: dust or rock effects, sound and rumble, need-item prompts,
        /// or starting a ride. The checks run in order, the first matching rule decides, and any
        /// value not listed returns false.
        /// </summary>
        public bool CanWeMoveInTo(int _x, int _y, bool _bShowMessage)
        {
            int nTest;

            nTest = GetCurrentMap().m_MapArray[_x, _y];

            switch (nTest)
            {
                // Open and already-marked tiles can be entered with no effect.
                case (int)BRICK_IDS.BLACKSPACE:
                case (int)BRICK_IDS.EMPTY_1:
                case (int)BRICK_IDS.DIRT_MOVINGINTO:
                case (int)BRICK_IDS.EMPTY_MOVINGINTO:
                    return true;

                // Dirt can always be dug. The prompt-enabled call adds a particle effect centred
                // on the tile; tile (4, 2) gives pixel (144, 80).
                case (int)BRICK_IDS.DIG_DIRT:
                case (int)BRICK_IDS.DIG_DIRT_A:
                case (int)BRICK_IDS.DIG_DIRT_B:
                case (int)BRICK_IDS.DIG_DIRT_C:
                    if (_bShowMessage == true)
                    {
                        MapData.CreateParticaleEffectFrom(-1, 5, -1, (_x*32)+16, (_y*32)+16, Base_Items.LAYERS.LAYER_8);
                    }

                    return true;
            }

            switch (nTest)
            {
                // Value 1039 and an open door can be entered; 1039 has no name in BRICK_IDS.
                case 1039:
                case (int)BRICK_IDS.DOOR_OPEN:
                    return true;

                default:
                    break;
            }

            // A closed door blocks the miner and, with prompts, shows the locked need-gems script.
            if (nTest == (int)BRICK_IDS.DOOR_CLOSED)
            {
                if (_bShowMessage == true)
                {
                    SetScriptMessage(GRAPHICSSTAGE.GFS_Need_Gems, true);
                }

                return false;
            }
            
            // Axeable rock needs the pick-axe pickup or character set 9. With prompts, it adds a
            // rock effect, picks one of two dig sounds from a roll over 0x64, and rumbles. Without
            // the axe, it shows the need-pickaxe prompt and drops through to the later checks,
            // which end in false.
            if (nTest == (int)BRICK_IDS.AXEABLE)
            {
                if (m_bWith_Axe == true || m_CharacterSet == 9)
                {
                    if (_bShowMessage == true)
                    {
                        MapData.CreateParticaleEffectFrom(-1, 4, -1, (_x*32)+16, (_y*32)+16);

                        // Play fx.
                        if (GetRandomClass().Next(0x64) > 50)
                        {
                            GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Dig_Rock);
                        }
                        else
                        {
                            GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Dig_Rock_B);
                        }
                        PickAxe_Rumble();
                      
                    }
                    return true;
                }
                else
                {
                    if (_bShowMessage == true)
                    {
                        SetScriptMessage(GRAPHICSSTAGE.GFS_Need_PickAxe, true);
                    }
                }

            }

            // Sprayable tiles need the spray can or character set 3. Without them, the prompt
            // shows with a delay of 160 and entry is refused.
            if (nTest == (int)BRICK_IDS.SPARYABLE_MAPID)
            {
                if (m_bWith_Spray == true || m_CharacterSet == 3)
                {
                    return true;
                }
                else
                {
                    if (_bShowMessage == true)
                    {
                        SetScriptMessage(GRAPHICSSTAGE.GFS_Need_SprayCan, true, 160);
                    }
                }
            }



            // swinger 
            if (nTest == (int)PlayerData_MinerMan.BRICK_IDS.SMASHABLE)
            {
                // Smashable tiles are always refused; the prompt is the only effect.
                if (_bShowMessage == true)
                {
                    SetScriptMessage(GRAPHICSSTAGE.GFS_Need_LargeSmash, true);
                }
            }

            // carts

            if (nTest == (int)BRICK_IDS.START_CART_H)
            {
                // Ride start tiles: with prompts, the ride begins (rumble, mode switch, first
                // segment) and the method returns false, so Main_Update starts no walking step.
                // Without prompts they count as enterable, so a miner beside a cart is not counted
                // as stuck.
                if (_bShowMessage == true)
                {
                    Cart_Rumble_Start();
                    SetMode(ALIEN_MODE.MINERMAN_CART);
                    SetCart_State(nTest);
                }
                else
                {
                    return true;
                }
            }

            if (nTest == (int)BRICK_IDS.START_CART_V)
            {
                if (_bShowMessage == true)
                {
                    Cart_Rumble_Start();
                    SetMode(ALIEN_MODE.MINERMAN_CART);
                    SetCart_State(nTest);
                }
                else
                {
                    return true;
                }
            }

            // Donkey starts work like the cart ones, but use MINERMAN_DONKEY and the donkey
            // rumble.
            if (nTest == (int)BRICK_IDS.START_DONKEY_H)
            {
                if (_bShowMessage == true)
                {
                    Donkey_Rumble_Start();
                    SetMode(ALIEN_MODE.MINERMAN_DONKEY);
                    SetCart_State(nTest);
                }
                else
                {
                    return true;
                }
            }

            if (nTest == (int)BRICK_IDS.START_DONKEY_V)
            {
                if (_bShowMessage == true)
                {
                    Donkey_Rumble_Start();
                    SetMode(ALIEN_MODE.MINERMAN_DONKEY);
                    SetCart_State(nTest);
                }
                else
                {
                    return true;
                }
            }
            
            // Cart-wait tiles: with prompts they call StartCartRolling and refuse entry; without
            // prompts they count as enterable.
            if (nTest == (int)BRICK_IDS.CARTWAITA ||
                nTest == (int)BRICK_IDS.CARTWAITB ||
                nTest == (int)BRICK_IDS.CARTWAITC ||
                nTest == (int)BRICK_IDS.CARTWAITD)
            {
                if (_bShowMessage == true)
                {
                    StartCartRolling(_x, _y);
                }
                else
                {
                    return true;
                }

                return false;
            }

            return false;
        }
   
        public void StartCartRolling(int _x, int _y)
        {
        }

        /// <summary>
        /// Reads the selected map id from player slot 1, which Init creates if it is missing.
        /// </summary>
        public int GetMapSelectorID()
        {
            PlayerGamerData pPlyerData = GetGamePlayInfo().GetPlayerGamerData(1);

            return pPlyerData.m_MapSelectedID;
        }

        public void SetEndLevelMenu(bool _bCompleted)
        {
            // In trial mode, maps with an id above 14 are never recorded as completed. This also
            // leaves the menu's m_bUnLockLinked false.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == true)
            {
                if (Game1.m_gGameBase.GetGameCode().GetCurrentMapId() > 14)
                {
                    _bCompleted = false;
                }
            }

            // Hides the scoreboard and pauses the level so only the menu runs, with non-static
            // items paused.
            GetScoreBoard_System().SetDisplay(false);
            Game1.m_gGameBase.GetGameCode().SetStateLevelPause();
            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
            Game1.m_gGameBase.GetGameCode().PauseAllNonStaticItems();

            Menu_MinerMan_Map pMenu = new Menu_MinerMan_Map();
            Game1.m_gGameBase.GetGameCode().SetItem(pMenu);

            pMenu.m_BaseLevel = GetMapSelectorID();
            // A selector id of 0 is replaced by 28 as the menu's base level.
            if (pMenu.m_BaseLevel == 0)
            {
                pMenu.m_BaseLevel = 28;
            }

            // SCORE .
            CScore_Controll pScoreCtrl;
            pScoreCtrl = Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;

            // Completion marks the level's time handler as completed and keeps the lower of the
            // stored best time and this run's time. Example: a best of 95 and a current time of 80
            // stores 80.
            if (_bCompleted == true)
            {
                MINERMAN_LEVTIME_Handler pLvTimeHeler;
                pLvTimeHeler = MINERMAN_LEVTIME_Handler.GetLevelHandleFromMapID((MAPS)Game1.m_gGameBase.GetGameCode().GetCurrentMapId());
                pLvTimeHeler.SetCompletedLevel();

                // reduce time

                if (pLvTimeHeler.m_BestTime > pScoreCtrl.m_LevelCurrentTime)
                {
                    pLvTimeHeler.m_BestTime = pScoreCtrl.m_LevelCurrentTime;
                }
            }

            // Saves whether or not the level was completed.
            Game1.m_gGameData.m_SaveDataManager.Save_RawData();


            // The menu is initialised after m_BaseLevel is set; m_bUnLockLinked is set after Init.
            pMenu.Init();

            pMenu.SetOverdraw(true);
            pMenu.m_bUnLockLinked = _bCompleted;
        }


        /// <summary>
        /// Reloads the donkey pulse countdown to 25. Alternates between the left motor with the
        /// clip sound and the right motor with the clop sound, flipping m_bDonkeyLeftRight each
        /// call.
        /// </summary>
        public void Donkey_Rumble_Start()
        {
            m_fRubleDelay = 25;

            RumbleControll pRumble = GetRumbleControll();

            if (m_bDonkeyLeftRight == true)
            {
                pRumble.Set_Left((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 0.5f, 0x05, 0.15f);
                m_bDonkeyLeftRight = false;
                GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Donkey_Walk_Clip);
            }
            else
            {
                pRumble.Set_Right((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 0.5f, 0x05, 0.15f);
                m_bDonkeyLeftRight = true;
                GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_Donkey_Walk_Clop);
            }
        }

        /// <summary>
        /// Starts the cart ride sound and a rumble on the active pad, and reloads the pulse
        /// countdown to 150. Cart_Update calls this again each time the countdown expires.
        /// </summary>
        public void Cart_Rumble_Start()
        {
            GetSound().Play_CartRide();

            m_fRubleDelay = 150;

            RumbleControll pRumble = GetRumbleControll();
            pRumble.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 0.5f, 0x1e, 0.01f);
        }

        /// <summary>
        /// Pauses the ride sound and gives a short closing rumble when a cart ride ends on a
        /// walkable tile.
        /// </summary>
        public void Cart_Rumble_End()
        {
            GetSound().Play_CartRide_Pause();

            RumbleControll pRumble = GetRumbleControll();
            pRumble.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 0.5f, 0x03, 0.25f);
        }

        /// <summary>
        /// Rumble for each axe dig, sent to the pad that GetMainActivePad reports at the time of
        /// the call.
        /// </summary>
        public void PickAxe_Rumble()
        {
            RumbleControll pRumble = GetRumbleControll();
            pRumble.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 0.6f, 0x0A, 0.1f);
        }

        public override void Draw()
        {
            // Draw Frame
            base.Draw();
        }

        /// <summary>
        /// Lets the hit sprite react through PlayerHitMe, but ignores its result. The method
        /// returns true in every case, including a null sprite.
        /// </summary>
        public override bool ContactWithSprite(SpriteData _HitSprite, int _CollisionID)
        {
            if (_HitSprite == null) return true;
            if (_HitSprite.PlayerHitMe(this, _CollisionID) == true)
            {

            }

            return true;
        }

        /// <summary>
        /// A diamond decrements the diamond counter on scoreboard entry 0; that entry must be a
        /// ScoreData_MinerMan or the cast throws. The pick-axe and spray can set the flags that
        /// CanWeMoveInTo checks. Other pickup types return false.
        /// </summary>
        public override bool PickUpObject(Alien_PickUp PickUpSprite)
        {
            switch (PickUpSprite.m_PickUpType)
            {
                case GameData.PICKUP.DIAMOND:
                    ScoreData_MinerMan diamond = (ScoreData_MinerMan)GetScoreBoard_System().m_ScoreBoard[0];
                    diamond.m_DiamondCollected.SubCount();
                    return true;
                case GameData.PICKUP.PICK_AXE:
                    m_bWith_Axe = true;
                    return true;
                case GameData.PICKUP.SPRAY_CAN:
                    m_bWith_Spray = true;
                    return true;
            }

            return false;
        }


    }
}

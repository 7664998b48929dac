/*
 * Runs the game mode and level selection screen as two rotating carousels of icons drawn in fake
 * 3D. MenuCarousel places its ten MenuItem_Carousel entries on an ellipse in each Update, easing a
 * roll angle toward the entry chosen in player 0's data. It ranks the entries by screen height so
 * nearer ones are drawn over farther ones. Each entry draws itself either as a game mode tile,
 * with lock state, gold totals and per-level trophies, or as a level tile with its trophy times
 * and best time. Menu_PickGameMode owns one carousel of each kind and moves between mode, level
 * and start states on the A and B pad taps. Its last step is StartGame, which sets up the shared
 * play info and restarts or creates the loading screen.
 */
using System;
using TheGame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using CAR_3D;

namespace GAME
{
    //this is a helper class that will draw carousel
    public class MenuItem_Carousel
    {
        /// <summary>
        /// Icon frame drawn over the background circle; FRM_LASTID means no icon is drawn.
        /// </summary>
        public FRAMES m_FrameID = FRAMES.FRM_LASTID;
        public float m_fx;
        public float m_fy;
        /// <summary>
        /// Written by MenuCarousel.Update as 0.75 plus a quarter of the sine of the item's angle,
        /// so it runs from 0.5 at the back of the ellipse to 1.0 at the front.
        /// </summary>
        public float m_fScales;
        /// <summary>
        /// Rank used by MenuCarousel.Draw; Update resets it to -1 and then assigns 0, 1, 2 and so
        /// on from the top of the screen down, and only ranks 0 to 9 are drawn.
        /// </summary>
        public int m_nDrawOrder;
        public LANGUAGETEXT_CODESIDE m_nTextID = LANGUAGETEXT_CODESIDE.TXT_Base;
        public CARGAMEMODE m_GameMode;
        /// <summary>
        /// Zero selects the game mode layout in Draw; SetLevelList sets 1 to 10 for level tiles,
        /// and that value is also the index passed to the level table.
        /// </summary>
        public int m_MapIndex;
        /// <summary>
        /// Level record fetched lazily by Draw for level tiles and reused on later frames.
        /// </summary>
        Table_Level_Discription.LEVELDATA m_LevelData;
        /// <summary>
        /// Phase of the lock icon's wobble; it is seeded with a random value so locked items do not
        /// swing in step, and it advances 0.05 on each locked draw.
        /// </summary>
        public float m_fTimeDelay;
        CARGAMEMODE m_CarModeCache;
        /// <summary>
        /// Looks up the localised string for a text ID in the current language.
        /// </summary>
        public string GetText(LANGUAGETEXT_CODESIDE _TextID)
        {
            return Game1.m_gGameData.m_Language.GetDisplayText(_TextID);
        }
        /// <summary>
        /// Draws the tile at (m_fx, m_fy) scaled by m_fScales, with the highlight circle behind it
        /// when selected. All later offsets are multiplied by the scale, so tiles at the back of
        /// the ellipse shrink as a whole. For example, at scale 1.0 and position (512, 384) the
        /// caption sits at (424, 288), which is 96 up, 80 left and then 8 more left.
        /// </summary>
        public void Draw(bool _bSelected)
        {
            Vector2 Pos = new Vector2(m_fx, m_fy);
            float fScaleItem = m_fScales;
            // Unselected tiles use the FRM_NONE frame as their background.
            int nBackGround = (int)FRAMES.FRM_NONE;
            if (_bSelected) nBackGround = (int)FRAMES.FRM_CIRCLE_HIGHLIGHT;
            Game1.m_gDisplayBase.DrawFrame(Pos, nBackGround, 0, fScaleItem);

            if (m_FrameID != FRAMES.FRM_LASTID)
            {
                // Game mode icons are drawn centred; any other icon frame is pushed down 16 scaled
                // pixels.
                if (m_FrameID != FRAMES.FRM_GameMode_Timed &&
                    m_FrameID != FRAMES.FRM_GameMode_Defender &&
                    m_FrameID != FRAMES.FRM_GameMode_MoleChaser &&
                    m_FrameID != FRAMES.FRM_GameMode_Gates &&
                    m_FrameID != FRAMES.FRM_GameMode_AvatarPick
                    )
                {
                    Pos.Y += 16.0f * fScaleItem;
                }
                Game1.m_gDisplayBase.DrawFrame(Pos, (int)m_FrameID, 0, fScaleItem);
            }

            // Moves the anchor up and left to the caption corner; both layouts below start from
            // this point.
            Pos.Y -= 96 * fScaleItem;
            Pos.X -= 80 * fScaleItem;
            PlayerGamerData PlayInfo = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            // Game mode tiles keep the default map index 0; level tiles always have 1 to 10.
            if (m_MapIndex == 0)
            {
                //---test unloacked
                bool bIsUnlocked = TABLE_LockedCars.GetLockedCarsTable().IsGameModesUseable(m_GameMode);
                // An unlocked mode shows its name and, when selected, a row of trophies for its
                // levels.
                if(bIsUnlocked)
                {
                    Vector2 text_Pos = Pos;
                    text_Pos.X -= 8 * fScaleItem;
                    Game1.m_gDisplayBase.DrawTextMenu(GetText(m_nTextID), text_Pos, Color.Yellow, fScaleItem * 1.2f);
                    //draw level trophies
                    if (_bSelected)
                    {
                        // The trophy row uses fixed screen coordinates, so it ignores the carousel
                        // position and is drawn only once, for the selected tile.
                        Vector2 NewPos = Pos;
                        NewPos.Y = 500;
                        NewPos.X = 330;
                        // Walks indices 0 to 10 of the current mode's levels. Slots whose record
                        // is null are skipped but still advance x by 32, so the row spans x = 330
                        // to 650.
                        for (int i = 0; i < 11; i++)
                        {
                            // Uses the mode stored in the player data rather than this tile's
                            // m_GameMode; the two match only on the selected tile, which is the
                            // only tile that reaches this line.
                            Table_Level_Discription.LEVELDATA _LevelData = Table_Level_Discription.GetLevelDataFromIndex(PlayInfo.m_nCarGameMode, i);

                            if (_LevelData != null)
                            {
                                if (_LevelData.IsLevelLocked())
                                {
                                    Game1.m_gDisplayBase.DrawFrame(NewPos, (int)FRAMES.FRM_Lock, 0, fScaleItem * 0.25f);
                                }
                                else
                                {
                                    FRAMES Trophy = _LevelData.GetBestTrophy();
                                    // With no trophy yet, the FRM_LASTID frame is drawn at the
                                    // small lock scale in place of a trophy.
                                    if (Trophy == FRAMES.FRM_LASTID)
                                    {
                                        Game1.m_gDisplayBase.DrawFrame(NewPos, (int)FRAMES.FRM_LASTID, 0, fScaleItem * 0.25f);
                                    }
                                    else
                                    {
                                        Game1.m_gDisplayBase.DrawFrame(NewPos, (int)Trophy, 0, fScaleItem);
                                    }
                                }
                            }

                            NewPos.X += 32;
                        }
                    }//end of if(_bSelected)
                }
                else//draw locked
                {
                    // A locked mode still shows its name, with a wobbling lock icon placed 80
                    // right and 120 down from the caption.
                    Vector2 text_Pos = Pos;
                    text_Pos.X -= 8 * fScaleItem;
                    Game1.m_gDisplayBase.DrawTextMenu(GetText(m_nTextID), text_Pos, Color.Yellow, fScaleItem * 1.2f);
                    Vector2 NewPos = Pos;
                    NewPos.X += 80 * fScaleItem;
                    NewPos.Y += 120 * fScaleItem;
                    m_fTimeDelay += 0.05f;
                    // The cosine divided by 4 swings the third DrawFrame argument between -0.25
                    // and 0.25 as m_fTimeDelay advances.
                    float fscale = ((float)Math.Cos(m_fTimeDelay)) / 4;

                    Game1.m_gDisplayBase.DrawFrame(NewPos, (int)FRAMES.FRM_Lock, fscale, fScaleItem * 0.8f, 0.7f);


                    //get gold numbers
                    int iGoldSum = Table_Level_Discription.GetTotalGolds();
                    int NeedediGold = TABLE_LockedCars.GetLockedCarsTable().NeededGoldsToUnlockGameMode(m_GameMode);
                    // Worked example: if 12 golds are needed and 9 are held across all levels,
                    // iRemeging is 3 and the selected tile reads "You Need 3 More Gold Trophy(s)
                    // to Unlock".
                    int iRemeging = NeedediGold - iGoldSum;
                    // At zero or below, the mode is unlocked in the lock table here, inside Draw,
                    // so gaining enough golds takes effect the next time this tile is drawn.
                    if(iRemeging < 1)  
                    {
                        TABLE_LockedCars.GetLockedCarsTable().SetUnlockGameMode(m_GameMode);
                        if(_bSelected)
                        {
                            string _Sting = "You can't use your vehicle in this mode";
                            NewPos.Y = 480;
                            NewPos.X = 304;
                            Game1.m_gDisplayBase.DrawText(_Sting, NewPos, Color.Yellow, 0.7f);
                        }
                    }
                    else if(_bSelected)
                    {
                        string _Sting = "You Need " + iRemeging.ToString() + " More Gold Trophy(s) to Unlock"; 
                        NewPos.Y = 480;
                        NewPos.X = 256;
                        Game1.m_gDisplayBase.DrawText(_Sting, NewPos, Color.Yellow,0.7f);
                    }
                }
                
            }//end of if (m_MapIndex == 0)
            else
            {
                // Level tile layout: the caption ends up 48 left and 88 up from the tile centre,
                // scaled.
                Pos.X += 32 * fScaleItem;
                Pos.Y += 8 * fScaleItem;
                Game1.m_gDisplayBase.DrawTextMenu("Level " + GetText(m_nTextID), Pos, Color.Yellow, fScaleItem * 1.2f);
                // Fetches the level record when none is cached yet or when the player's mode
                // differs from m_CarModeCache.
                if (m_LevelData == null ||
                    m_CarModeCache != PlayInfo.m_nCarGameMode)
                {
                    m_LevelData = Table_Level_Discription.GetLevelDataFromIndex(PlayInfo.m_nCarGameMode, m_MapIndex);
                }
                FRAMES Trophy = m_LevelData.GetBestTrophy();
                // The large best-trophy icon or the lock sits 80 scaled pixels below the caption.
                Pos.Y += 80 * fScaleItem;
                if (m_LevelData.IsLevelLocked())
                {
                    Vector2 NewPos = Pos;
                    NewPos.X += 10 * fScaleItem;
                    NewPos.Y += 10 * fScaleItem;
                    Game1.m_gDisplayBase.DrawFrame(NewPos, (int)FRAMES.FRM_Lock, 0, fScaleItem * 0.7f,0.6f);
                }
                else
                {
                    // An unlocked level with no trophy yet shows no large icon.
                    if (Trophy != FRAMES.FRM_LASTID)
                        Game1.m_gDisplayBase.DrawFrame(Pos, (int)Trophy, 0, Color.White, fScaleItem * 2.0f);
                }
                // The three small trophies form a column to the right, 28 scaled pixels apart,
                // each labelled with its target time from the level record.
                Pos.X += 60 * fScaleItem;
                Pos.Y -= 24 * fScaleItem;
                DrawSmallTrophy(Pos, FRAMES.FRM_Trophy_Gold, m_LevelData.m_nGoldTime, fScaleItem);
                Pos.Y += 28 * fScaleItem;
                DrawSmallTrophy(Pos, FRAMES.FRM_Trophy_Silver, m_LevelData.m_nSilverTime, fScaleItem);
                Pos.Y += 28 * fScaleItem;
                DrawSmallTrophy(Pos, FRAMES.FRM_Trophy_Bronze, m_LevelData.m_nBronzeTime, fScaleItem);
                // The level record stores the best time as ticks; it is wrapped in a TimeSpan so
                // Menu_Camera can format it.
                long nTicks = m_LevelData.m_nTimerTicks;
                TimeSpan _timeSpan = new TimeSpan(nTicks);

                string szTime = Menu_Camera.GetDisplayTime(_timeSpan);
                Pos.X -= 50 * fScaleItem;
                Pos.Y += 24 * fScaleItem;
                Game1.m_gDisplayBase.DrawTextMenu(szTime, Pos, Color.Yellow, fScaleItem * 1.0f);
            }
        }
        /// <summary>
        /// Draws one small trophy icon at 0.65 scale, with its time formatted from ticks and
        /// printed 14 right and 6 up from it, scaled.
        /// </summary>
        public void DrawSmallTrophy( Vector2 Pos, FRAMES _frameId, long ticks, float fScaleItem )
        {
            Game1.m_gDisplayBase.DrawFrame(Pos, (int)_frameId, 0, Color.White, fScaleItem * 0.65f);
            TimeSpan _timeSpan = new TimeSpan(ticks);

            string szTime = Menu_Camera.GetDisplayTime(_timeSpan);
            Pos.X += 14 * fScaleItem;
            Pos.Y -= 6 * fScaleItem;
            Game1.m_gDisplayBase.DrawTextMenu(szTime, Pos, Color.Yellow, fScaleItem * 0.8f);
        }
        /// <summary>
        /// Draws only the lock frame, 24 pixels right and down from the item position, at the
        /// item's scale.
        /// </summary>
        public void DrawLocked(bool _bSelected)
        {
            Vector2 Pos = new Vector2(m_fx + 24, m_fy + 24);
            float fScaleItem = m_fScales;
            int nBackGround = (int)FRAMES.FRM_Lock;
            Game1.m_gDisplayBase.DrawFrame(Pos, nBackGround, 0, fScaleItem);
        }
    }

    //this is a helper class that will contain carousel
    public class MenuCarousel
    {
        /// <summary>
        /// Current roll angle of the ring. Update moves it 0.025 per call toward the selected index
        /// times 0.62, so turning by one item takes about 25 updates.
        /// </summary>
        public float m_fOffSetRoll;
        /// <summary>
        /// Chooses which player field (game mode or level) Update and Draw read as the selected
        /// index.
        /// </summary>
        public MenuCarouselType m_eCarouselType = MenuCarouselType.GAME_MODE;
        /// <summary>
        /// Always ten entries, created by the constructor; the list setters fill in only the
        /// entries they use.
        /// </summary>
        public MenuItem_Carousel[] m_aCarouselItems;
        /// <summary>
        /// Centre of the ellipse on screen; SetLevelList moves it lower so the level ring sits
        /// below the mode ring.
        /// </summary>
        public Vector2 m_vecPossition;

        //---construct
        public MenuCarousel()
        {
            // Ten fixed slots; Update and Draw loop over exactly ten, so this size must match
            // them.
            m_aCarouselItems = new MenuItem_Carousel[10];


            for (int i = 0; i < 10; i++)
            {
                m_aCarouselItems[i] = new MenuItem_Carousel();
                // Every entry starts at draw order 0, so before the first Update all entries are
                // drawn in index order at position (0, 0).
                m_aCarouselItems[i].m_nDrawOrder = 0;
                // Random starting phase so the lock wobble differs between entries.
                m_aCarouselItems[i].m_fTimeDelay = Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(5000);
            }

            m_vecPossition = new Vector2(512.0f, 324.0f);
        }

        /// <summary>
        /// Fills entries 0 to 4 with game mode icons, captions and modes. Entries 5 to 9 keep
        /// TXT_Base and are skipped by Draw. Update highlights entry j when the player's mode value
        /// minus one equals j, so this order must follow the CARGAMEMODE values.
        /// </summary>
        public void SetGameModeList()
        {
            ////right
            m_aCarouselItems[0].m_FrameID = FRAMES.FRM_GameMode_Timed;
            m_aCarouselItems[1].m_FrameID = FRAMES.FRM_GameMode_AvatarPick;
            m_aCarouselItems[2].m_FrameID = FRAMES.FRM_GameMode_Gates;
            m_aCarouselItems[3].m_FrameID = FRAMES.FRM_GameMode_Defender;
            m_aCarouselItems[4].m_FrameID = FRAMES.FRM_GameMode_MoleChaser;

            m_aCarouselItems[0].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_GAME_MODE_GATES;
            m_aCarouselItems[1].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_GAME_MODE_PICK_AVATAR;
            m_aCarouselItems[2].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_GAME_MODE_PARKING;
            m_aCarouselItems[3].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_GAME_MODE_AVATAR_DEFENDER;
            m_aCarouselItems[4].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_GAME_MODE_MOLE;

            m_aCarouselItems[0].m_GameMode = CARGAMEMODE.GATE;
            m_aCarouselItems[1].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[2].m_GameMode = CARGAMEMODE.PARKING;
            m_aCarouselItems[3].m_GameMode = CARGAMEMODE.AVATAR_DEFENDER;
            m_aCarouselItems[4].m_GameMode = CARGAMEMODE.MOLE_CHASER;
        }

        /// <summary>
        /// Fills all ten entries as level tiles with map indices 1 to 10. The ring is pre-rolled to
        /// the player's current level so it does not spin in from the first entry. The player data
        /// must already exist, which the Menu_PickGameMode constructor ensures before calling this.
        /// </summary>
        public void SetLevelList()
        {
            PlayerGamerData PlayInfo = GetGamePlayInfo().GetPlayerGamerData(0);
            // Levels are stored starting at 1, so level 1 maps to entry 0.
            int selected = PlayInfo.m_nCarLevel - 1;

            float fStep = 0.62f;
            // Same 0.62 step that Update eases toward; it sets the ring to its resting angle at
            // once.
            m_fOffSetRoll = ((float)selected * fStep );
            ////right
            m_aCarouselItems[0].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_01;
            m_aCarouselItems[1].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_02;
            m_aCarouselItems[2].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_03;
            m_aCarouselItems[3].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_04;
            m_aCarouselItems[4].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_05;
            m_aCarouselItems[5].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_06;
            m_aCarouselItems[6].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_07;
            m_aCarouselItems[7].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_08;
            m_aCarouselItems[8].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_09;
            m_aCarouselItems[9].m_nTextID = LANGUAGETEXT_CODESIDE.TXT_LEVEL_ID_10;

            // Every level tile gets AVATAR_PICKUP here; level tiles take their data from the
            // player's current mode, not from this field.
            m_aCarouselItems[0].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[1].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[2].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[3].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[4].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[5].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[6].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[7].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[8].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;
            m_aCarouselItems[9].m_GameMode = CARGAMEMODE.AVATAR_PICKUP;

            ////this range is used to properti thos templets
            m_aCarouselItems[0].m_MapIndex = 1;
            m_aCarouselItems[1].m_MapIndex = 2;
            m_aCarouselItems[2].m_MapIndex = 3;
            m_aCarouselItems[3].m_MapIndex = 4;
            m_aCarouselItems[4].m_MapIndex = 5;
            m_aCarouselItems[5].m_MapIndex = 6;
            m_aCarouselItems[6].m_MapIndex = 7;
            m_aCarouselItems[7].m_MapIndex = 8;
            m_aCarouselItems[8].m_MapIndex = 9;
            m_aCarouselItems[9].m_MapIndex = 10;

            // Lower centre for the level ring; Menu_PickGameMode.Draw slides the chosen mode tile
            // up out of its way.
            m_vecPossition = new Vector2(512.0f, 444.0f);

        }
        public GamePlayInfo GetGamePlayInfo()
        {
            return Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
        }
        //---update
        public void Update()
        {
            PlayerGamerData PlayInfo = GetGamePlayInfo().GetPlayerGamerData(0);
            int selected = 0;
            if (m_eCarouselType == MenuCarouselType.GAME_MODE)
            {
                selected = (int)PlayInfo.m_nCarGameMode - 1;
            }
            if (m_eCarouselType == MenuCarouselType.GAME_LEVEL)
            {
                selected = PlayInfo.m_nCarLevel - 1;
            }
            
            int nCenterX = (int)m_vecPossition.X;
            int nCenterY = (int)m_vecPossition.Y;
            float fStep = 0.62f;
            //---rotate
            if (Math.Abs(m_fOffSetRoll - ((float)selected * fStep)) <= 0.025f)
            {
                m_fOffSetRoll = ((float)selected * fStep);
            }

            if (m_fOffSetRoll > ((float)selected * fStep ))
            {
                m_fOffSetRoll -= 0.025f;
            }

            if (m_fOffSetRoll < ((float)selected * fStep ))
            {
                m_fOffSetRoll += 0.025f;
            }

            float fX = 0;
            float fY = 0;
            // Each entry sits 1/1.6 = 0.625 radians further along the ring, close to the 0.62 roll
            // step. Adding 1.57 (about pi/2) puts the selected entry at the front. Worked example
            // with offset 0: entry 0 has angle 1.57, so cos is about 0, sin is about 1, its
            // position is (512, 384) on the mode ring and its scale is 1.0. Entry 1 has angle
            // 2.195, so cos is about -0.585 and sin is about 0.811, giving position (746, 373) and
            // scale 0.95.
            for (int i = 0; i < 10; i++)
            {
                float fNRadius = ((float)i) / 1.6f - m_fOffSetRoll;
                fNRadius += 1.57f;
                // The ring is 400 wide on each side of the centre and 60 tall, which makes a flat
                // ellipse; x is subtracted from the centre below, so larger angles place entries
                // to the right.
                float fXC = (float)Math.Cos(fNRadius) * 400;
                float fYC = (float)Math.Sin(fNRadius);

                float fYC2 = fYC * 60;
                fX = fXC;
                fY = fYC2;

                m_aCarouselItems[i].m_fx = nCenterX - fX;
                m_aCarouselItems[i].m_fy = nCenterY + fY;
                // Marks the entry as not yet ranked for the sorting pass below.
                m_aCarouselItems[i].m_nDrawOrder = -1;

                fYC /= 4;

                m_aCarouselItems[i].m_fScales = 0.75f + fYC;

            }

            // Counting sort by integer screen y: entries higher on screen, further back on the
            // ring, get lower ranks and are drawn first, so nearer entries overlap them. The ring
            // spans 264 to 384 for modes and 384 to 504 for levels, so every entry falls inside
            // the 0 to 799 scan. Entries with the same y are ranked in index order.
            int iLinc = 0;
            for (int j = 0; j < 800; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    //---this is a very slow slot but there are only 10 chars
                    if (m_aCarouselItems[i].m_nDrawOrder == -1)
                    {
                        if ((int)m_aCarouselItems[i].m_fy == j)
                        {
                            m_aCarouselItems[i].m_nDrawOrder = iLinc;
                            iLinc++;
                        }
                    }
                }
            }
        }
        //--draw
        public void Draw()
        {
            PlayerGamerData PlayInfo = GetGamePlayInfo().GetPlayerGamerData(0);
            int selected = 0;
            if (m_eCarouselType == MenuCarouselType.GAME_MODE)
            {
                selected = (int)PlayInfo.m_nCarGameMode - 1;
            }
            if (m_eCarouselType == MenuCarouselType.GAME_LEVEL)
            {
                selected = PlayInfo.m_nCarLevel - 1;
            }
            
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    if (m_aCarouselItems[j].m_nDrawOrder == i)
                    {
                        if(m_aCarouselItems[j].m_nTextID != LANGUAGETEXT_CODESIDE.TXT_Base)//not used test menus have no text defined
                        {
                            // Both branches make the same call.
                            if (m_eCarouselType == MenuCarouselType.GAME_MODE && m_aCarouselItems[j].m_MapIndex != 0)
                            {
                                m_aCarouselItems[j].Draw(selected == j);
                            }
                            else
                            {
                                m_aCarouselItems[j].Draw(selected == j);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws one entry as selected, ignoring rank; the menu uses this to show the chosen mode
        /// or level tile on its own.
        /// </summary>
        public void DrawItem(int _nIndex)
        {
            m_aCarouselItems[_nIndex].Draw( true );
        }
    }
    public class Menu_PickGameMode : Menu_Camera
    {
        /// <summary>
        /// Slots in the inherited m_MenuItemList; slot 0 is left unassigned by the constructor.
        /// </summary>
        public enum BUTTON_INDEX : int
        {
            NONE            = 0,
            PICK_MODE       = 1,
            PICK_LEVEL      = 2,
            PICK_START      = 3,
            PRESS_A         = 4,
            PRESS_B         = 5,
            MAX             = 6
        }

        /// <summary>
        /// Both carousels persist for the life of the menu. Their entry positions are changed both
        /// by their own Update and by this menu's Draw.
        /// </summary>
        MenuCarousel m_Carousel_GameMode;
        MenuCarousel m_Carousel_GameLevel;

        /// <summary>
        /// Current step of the selection: GAME_MODE, GAME_LEVEL or GAME_START. Update moves forward
        /// on A and back on B.
        /// </summary>
        public MenuCarouselType m_eEditCarouselType = MenuCarouselType.GAME_MODE;
        /// <summary>
        /// Builds the screen: makes sure player 0 data exists, sets up the menu item slots and pad
        /// buttons, then creates both carousels.
        /// </summary>
        public Menu_PickGameMode()
        {
            Skybox_Item.GetSkyBox().Init();

            Menu_Title.SetUpTextBase();
            ///------------
            PlayerGamerData PlayInfo = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            // Creates default player data (colour 1, starting car) when none is set, because the
            // carousels and Update read player 0 data without null checks.
            if (PlayInfo == null)
            {
                PlayInfo = new PlayerGamerData();
                PlayInfo.m_nCarColorIndex = 1;
                PlayInfo.m_nCarModelIndex = Table_Car_Discription.CARS.CARS_START;
                ENGINE.Base_Items.GetGamePlayInfo().SetPlayerGamerData(0, PlayInfo);
            }


            SetUpAll();

            ENGINE.MenuItemsNames _CFunc1 = 
                new ENGINE.MenuItemsNames( GetText(LANGUAGETEXT_CODESIDE.TXT_StartGame), ENGINE.MENUPROP.NONE);

            ///------------


            //---background
            m_MenuItemList[(int)BUTTON_INDEX.PICK_MODE] = new Menu_Data_Item_GameMode("GameMode", new Vector2(0.0f, 0.0f), ENGINE.MENUPROP.NONE);
            m_MenuItemList[(int)BUTTON_INDEX.PICK_MODE].m_bSelectedable = false;

            m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL] = new Menu_Data_Item_GameLevel("GAMELEVEL", new Vector2(0.0f, 0.0f), ENGINE.MENUPROP.NONE);
            m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL].m_bSelectedable = false;

            m_MenuItemList[(int)BUTTON_INDEX.PICK_START] = new ENGINE.Menu_Data_Item(new Vector2(512.0f, 600.0f), _CFunc1);
            // The start item stays hidden until the GAME_START step shows it.
            m_MenuItemList[(int)BUTTON_INDEX.PICK_START].SetDisplay(false);
            m_MenuItemList[(int)BUTTON_INDEX.PICK_START].m_bSelectedable = false;

            //---set frist index
            m_CurrentSelected = (int)BUTTON_INDEX.PICK_MODE;
            m_MenuItemList[m_CurrentSelected].SetSelected(true);

            //----------

            m_Carousel_GameMode = new MenuCarousel();
            m_Carousel_GameMode.m_eCarouselType = MenuCarouselType.GAME_MODE;

            m_Carousel_GameLevel = new MenuCarousel();
            m_Carousel_GameLevel.m_eCarouselType = MenuCarouselType.GAME_LEVEL;

            m_Carousel_GameMode.SetGameModeList();
            // Must run after the player data check above, because SetLevelList reads the current
            // level.
            m_Carousel_GameLevel.SetLevelList();

            m_eEditCarouselType = MenuCarouselType.GAME_MODE;

            ENGINE.MenuItemsNames _CFunc2 =
                new ENGINE.MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_SELECTED), ENGINE.MENUPROP.SELECTEDSTART);

            ENGINE.MenuItemsNames _CFunc3 =
                new ENGINE.MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_BACK), ENGINE.MENUPROP.BACK);
            //--make buttons
            Menu_Data_PadButton B1 = new Menu_Data_PadButton(new Vector2(128.0f, 650.0f), _CFunc2);
            B1.m_nButtonFrameID = FRAMES.FRM_Button_A;

            Menu_Data_PadButton B2 = new Menu_Data_PadButton(new Vector2(578.0f, 650.0f), _CFunc3);
            B2.m_nButtonFrameID = FRAMES.FRM_Button_B;

            m_MenuItemList[(int)BUTTON_INDEX.PRESS_A] = B1;
            m_MenuItemList[(int)BUTTON_INDEX.PRESS_B] = B2;
        }

        //---update
        public override void Update()
        {
            UpdateCamera();
            PlayerGamerData PlayInfo = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            if (m_eEditCarouselType == MenuCarouselType.GAME_MODE)
            {
                // Only the carousel for the active step is updated; the inactive one keeps the
                // positions that Draw slides.
                m_Carousel_GameMode.Update();

                // B on the mode step leaves this screen: the last frame is kept and a fresh car
                // selection menu is registered and initialised.
                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB)
                {
                    GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB = false;
                    SetLasterFrame();
                    Menu_PickCar _Menu = new Menu_PickCar();
                    SetItem(_Menu);
                    _Menu.Init();
                }

                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA)
                {
                    //---
                    if( TABLE_LockedCars.GetLockedCarsTable().IsGameModesUseable( PlayInfo.m_nCarGameMode ) )
                    {
                        // Cleared before the GAME_LEVEL block below runs in this same frame;
                        // otherwise that block would see the press and try to start a level at
                        // once.
                        GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA = false;
                        m_eEditCarouselType = MenuCarouselType.GAME_LEVEL;
                        m_MenuItemList[(int)BUTTON_INDEX.PICK_MODE].SetSelected(false);
                        m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL].SetSelected(true);
                        m_CurrentSelected = (int)BUTTON_INDEX.PICK_LEVEL;

                        int Level = Table_Level_Discription.GetNextPlayLevel(
                            PlayInfo.m_nCarGameMode);

                        PlayInfo.m_nCarLevel = Level;
                        Menu_Data_Item_GameLevel MenuItem = (Menu_Data_Item_GameLevel)m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL];

                        // Keeps the level menu item's value in step with the player data.
                        MenuItem.m_Val = Level;
                    }
                    else
                    {
                        ShowItemLocked();
                    }
                }
            }

            if (m_eEditCarouselType == MenuCarouselType.GAME_LEVEL)
            {
                // Recomputes the level ring every frame, which also undoes any slide Draw applied
                // while in the start step.
                m_Carousel_GameLevel.Update();

                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB)
                {
                    GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB = false;
                    // Going back needs no carousel reset; the mode ring is repositioned by its own
                    // Update on the next frame.
                    m_eEditCarouselType = MenuCarouselType.GAME_MODE;
                    m_MenuItemList[(int)BUTTON_INDEX.PICK_MODE].SetSelected(true);
                    m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL].SetSelected(false);
                    m_CurrentSelected = (int)BUTTON_INDEX.PICK_MODE;
                }

                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA)
                {
                    GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA = false;
                    // Reads the record for the player's current mode and level; the A press
                    // advances only if that level is unlocked.
                    Table_Level_Discription.LEVELDATA _Data =
                        Table_Level_Discription.GetLevelDataFromIndex(PlayInfo.m_nCarGameMode,
                        PlayInfo.m_nCarLevel);
                    if (!_Data.IsLevelLocked())
                    {
                        GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA = false;
                        // Falls through to the GAME_START block below in this frame; TapA was
                        // already cleared, so the game does not start yet.
                        m_eEditCarouselType = MenuCarouselType.GAME_START;
                        m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL].SetSelected(false);
                        m_MenuItemList[(int)BUTTON_INDEX.PICK_START].SetSelected(true);
                        m_MenuItemList[(int)BUTTON_INDEX.PICK_START].SetDisplay(true);
                        m_CurrentSelected = (int)BUTTON_INDEX.PICK_START;
                    }
                    else
                    {
                        ShowItemLocked();
                    }
                }
            }
            // On the start step, B returns to level selection and hides the start item, and A
            // launches the game.
            if (m_eEditCarouselType == MenuCarouselType.GAME_START)
            {
                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB)
                {
                    GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB = false;
                    m_eEditCarouselType = MenuCarouselType.GAME_LEVEL;
                    m_MenuItemList[(int)BUTTON_INDEX.PICK_LEVEL].SetSelected(true);
                    m_MenuItemList[(int)BUTTON_INDEX.PICK_START].SetSelected(false);
                    m_MenuItemList[(int)BUTTON_INDEX.PICK_START].SetDisplay(false);

                    m_CurrentSelected = (int)BUTTON_INDEX.PICK_LEVEL;
                }

                if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA)
                {
                    GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapA = false;
                    StartGame();
                }
            }
            // The base menu update runs last, after this class has adjusted the selected items.
            base.Update();
        }

        /// <summary>
        /// Feedback for a locked choice: the locked sound plus a rumble on the main active pad,
        /// with rumble turned on first so Set takes effect.
        /// </summary>
        public void ShowItemLocked()
        {
            Base_Items.GetSound().PlaySoundEffect(SOUNDS.SND__ItsLocked);
            RumbleControll _RumbleControll = GameCode.m_Controls.m_RumbleControll;
            _RumbleControll.SetUsingRumble(true);
            _RumbleControll.Set(
                (Microsoft.Xna.Framework.PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 1.5f, 2, 0.15f);
        }
        //---statics
        public static void StartGame()
        {
            PlayerGamerData PlayInfo = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            Table_Envioment.Table_Envioment_Detials _Info =
                Table_Envioment.GetCurrentLevelDetials_Level( );

            //---startup
            ENGINE.Base_Items.GetGamePlayInfo().LevelSet = 0;
            // The level, level ID and in-game level are all set to the same map ID from the level
            // details.
            ENGINE.Base_Items.GetGamePlayInfo().LevelGame = (int)_Info.m_nMapLevelId;
            // Fixed level time value with the minutes field set to 5.
            ENGINE.Base_Items.GetGamePlayInfo().LevelTime = new DateTime(2008, 1, 1, 0, 5, 0);
            ENGINE.Base_Items.GetGamePlayInfo().SetRandomPlayOnLevels(false);

            ENGINE.Base_Items.GetGamePlayInfo().SetGameMode(GamePlayInfo.GAMEMODES.GM_SINGLE_LEVEL);
            ENGINE.Base_Items.GetGamePlayInfo().m_LevelId = (int)_Info.m_nMapLevelId;

            ENGINE.Base_Items.GetGamePlayInfo().InGameLevel = (int)_Info.m_nMapLevelId;

            Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
            Game1.m_gGameBase.GetGameCode().m_GameStateManager.SetState(ENGINE.StateManager.GAMESTATE.INIT_GAME);

            bool bExist = false;
            // Scans every item slot, so each valid loading screen found is restarted, not just the
            // first one.
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (ENGINE.Base_Items.GetItem(i) != null)
                {
                    if (ENGINE.Base_Items.GetItem(i).IsItemValidLoadingScreen())
                    {
                        Loading_Screen _MenuScreen = (Loading_Screen)ENGINE.Base_Items.GetItem(i);

                        _MenuScreen.GetScoreBoard_System().SetDisplay(false);

                        _MenuScreen.Init(); //---restart all the game 

                        _MenuScreen.SetClearText();
                        _MenuScreen.SetShowDisplay(true);
                        _MenuScreen.SetUpdate(true);
                        bExist = true;
                    }
                }
            }

            // A newly created screen gets the scoreboard-off, Init and clear-text calls.
            if (!bExist)
            {

                Loading_Screen _MenuScreen = new Loading_Screen();
                TheGame.Game1.m_gGameBase.GetGameCode().SetItem(
                    _MenuScreen);

                _MenuScreen.GetScoreBoard_System().SetDisplay(false);

                _MenuScreen.Init(); //---restart all the game 

                _MenuScreen.SetClearText();
            }

            //---scecud the flags get clear at start
            WORLD_3D.MOD_CLOTH_FLAGPOST.InitLevel();
        }

        //---draw
        public override void Draw()
        {
            DrawStats();
            PlayerGamerData PlayInfo = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            // Both indices are stored starting at 1 in the player data and become 0-based item
            // indices here.
            int i_GameMode = (int)PlayInfo.m_nCarGameMode - 1;
            int i_Level = PlayInfo.m_nCarLevel - 1;
            if (m_eEditCarouselType == MenuCarouselType.GAME_MODE)
            {
                m_Carousel_GameMode.Draw();
            }

            if (m_eEditCarouselType == MenuCarouselType.GAME_LEVEL ||
                m_eEditCarouselType == MenuCarouselType.GAME_START)
            {
                // Target (312, 200) for the chosen mode tile. Example: from x = 512 the first step
                // is (512 - 312) / 15 = 13.3, giving 498.7. The mode ring is not updated in these
                // steps, so the slide builds up over frames.
                float fX = 512 - 200;
                float fY = 200;
                // Moves only while the tile is right of or below the target, so it never passes
                // it.
                if (m_Carousel_GameMode.m_aCarouselItems[i_GameMode].m_fx > fX)
                {
                    float fStep = m_Carousel_GameMode.m_aCarouselItems[i_GameMode].m_fx - fX;
                    fStep /= 15;
                    m_Carousel_GameMode.m_aCarouselItems[i_GameMode].m_fx -= fStep;
                }

                if (m_Carousel_GameMode.m_aCarouselItems[i_GameMode].m_fy > fY)
                {
                    float fStep = m_Carousel_GameMode.m_aCarouselItems[i_GameMode].m_fy - fY;
                    fStep /= 15;
                    m_Carousel_GameMode.m_aCarouselItems[i_GameMode].m_fy -= fStep;
                }

                // On the level step the chosen mode tile is drawn alone with the full level ring;
                // on the start step only the two chosen tiles are drawn below.
                if (m_eEditCarouselType == MenuCarouselType.GAME_LEVEL)
                {
                    m_Carousel_GameMode.DrawItem(i_GameMode);
                    m_Carousel_GameLevel.Draw();
                }

            }

            if (m_eEditCarouselType == MenuCarouselType.GAME_START)
            {
                // Target (712, 200) for the chosen level tile. Here the step is negative while the
                // tile is left of the target, so subtracting it moves the tile right. Example: x =
                // 512 gives a step of -13.3 and a new x of 525.3.
                float fX = 512 + 200;
                float fY = 200;
                if (m_Carousel_GameLevel.m_aCarouselItems[i_Level].m_fx < fX)
                {
                    float fStep = m_Carousel_GameLevel.m_aCarouselItems[i_Level].m_fx - fX;
                    fStep /= 15;
                    m_Carousel_GameLevel.m_aCarouselItems[i_Level].m_fx -= fStep;
                }

                if (m_Carousel_GameLevel.m_aCarouselItems[i_Level].m_fy > fY)
                {
                    float fStep = m_Carousel_GameLevel.m_aCarouselItems[i_Level].m_fy - fY;
                    fStep /= 15;
                    m_Carousel_GameLevel.m_aCarouselItems[i_Level].m_fy -= fStep;
                }

                m_Carousel_GameMode.DrawItem(i_GameMode);
                m_Carousel_GameLevel.DrawItem(i_Level);
            }

            base.Draw();

        }

        /// <summary>
        /// No 3D content is drawn for this menu.
        /// </summary>
        public override void Draw3D()
        {
        }
    }
}

/*
 * One level: a brick grid whose cells pack a page number and a brick index, a fixed-size collision
 * list, lists of item ids that harm players, aliens or weapons, a scroll offset and running brick
 * animations. LoadMapData fills the grid and its size, and LoadMapCollision fills the line slots
 * from slot 1. Init then loads the triggers and spawns aliens from bricks whose type names one.
 * Update animates bricks, drops finished collision entries and rotates the lines about the screen
 * centre. Sprites such as Aliens call CanWeMoveIntersect before each step to test a move against
 * this list.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheGame;

namespace ENGINE
{
    public class MapData : Base_Items
    {

        /// <summary>
        /// Limits for this map; scans over m_CollisionList run from slot 1 to MAX_COLLISION_LINES -
        /// 1.
        /// </summary>
        private enum CONST
        {
            MAX_COLLISION_LINES = 1500,
            MAX_ANIMBRICKS = 25,
            MAX_ANIMBRICK_DATA = 25,
            MAX_ITEMS = 150,
            SCREEN_START_POS_X = 0,
            SCREEN_START_POS_Y = 0
        }

        //Brick Data Here
        public int[,] m_MapArray;

        /// <summary>
        /// Scroll offset, in map pixels, of the screen's top-left corner. KeepMeOnScreen moves it,
        /// and Draw and AreWeOnScreen subtract it.
        /// </summary>
        public int m_xOffSet;
        public int m_yOffSet;


        public bool m_bUseBackDrop;

        /// <summary>
        /// Only the first m_MapWidth by m_MapHeight cells of m_MapArray are map. Init, CheckPreLoad
        /// and the scroll limits use these sizes.
        /// </summary>
        public int m_MapWidth;   //Width and Heigth in bricks
        public int m_MapHeight;

        public float m_MapScale;
        public int m_BackGroundMap;

        /// <summary>
        /// Item id lists. Add keeps duplicates and List.Remove drops only the first match, so an id
        /// added twice stays listed after one removal.
        /// </summary>
        public List<int> m_pHarmPlayer = new List<int>();
        public List<int> m_pHarmAliens = new List<int>();
        public List<int> m_pHarmWeapon = new List<int>();
        public List<int> m_pHarmPlayer3D = new List<int>();

        public List<int> m_pPlayerList = new List<int>();

        public void SetHarmPlayer(int _id)
        {
            m_pHarmPlayer.Add(_id);
        }
        public void SetHarmPlayer3D(int _id)
        {
            m_pHarmPlayer3D.Add(_id);
        }
        public void SetRemoveHarmPlayer(int _id)
        {
            m_pHarmPlayer.Remove(_id);
        }

        public void SetHarmWeapon(int _id)
        {
            m_pHarmWeapon.Add(_id);
        }

        public void SetRemoveHarmWeapon(int _id)
        {
            m_pHarmWeapon.Remove(_id);
        }

        public void SetHarmAlien(int _id)
        {
            m_pHarmAliens.Add(_id);
        }

        public void SetRemoveHarmAlien(int _id)
        {
            m_pHarmAliens.Remove(_id);
        }

        public void SetPlayerList(int _id)
        {
            m_pPlayerList.Add(_id);
        }

        /// <summary>
        /// Clamps to 0 through 1: -0.2 stores 0 and 1.4 stores 1.
        /// </summary>
        public void SetAlpha(float _Alpha)
        {
            if (_Alpha < 0.0f)
            {
                _Alpha = 0.0f;
            }
            if (_Alpha > 1.0f)
            {
                _Alpha = 1.0f;
            }
            m_Alpha = _Alpha;
        }

        public float GetAlpha()
        {
            return m_Alpha;
        }

        /// <summary>
        /// Collision slots. Loaders and FindEmptyLineData start at slot 1, so slot 0 stays empty
        /// unless written directly. Entries may be map lines or sprite and script master entries.
        /// </summary>
        public CollisionData_Base[] m_CollisionList = new CollisionData_Base[(int)CONST.MAX_COLLISION_LINES];
        /// <summary>
        /// Up to 25 running brick animations, filled by Init and removed by Update when finished.
        /// </summary>
        public BrickAnims[] m_BrickAnimList = new BrickAnims[(int)CONST.MAX_ANIMBRICKS];

        /// <summary>
        /// Screen rotation angle, applied to the collision lines each Update and copied into the
        /// gravity direction.
        /// </summary>
        public float m_RotateScreen;
        public float m_RotateScreenLast;

        public float m_Alpha = 1.0f;
        /// <summary>
        /// -1 makes Draw() draw this map; any other value is passed to the display as a level
        /// number.
        /// </summary>
        public int m_DrawLevel = -1;
        /// <summary>
        /// Starts as a 10 by 10 map inside a 199 by 199 grid of zeros. LoadMapData replaces the
        /// grid with one sized from the file.
        /// </summary>
        public MapData()
        {

            SetBaseItemType(ITEMS.ITEM_MAP);
            m_bUpdate = true;

            m_xOffSet = (int)CONST.SCREEN_START_POS_X;
            m_yOffSet = (int)CONST.SCREEN_START_POS_Y;
            m_MapHeight = 10;
            m_MapWidth = 10;

            m_BackGroundMap = -1;
            m_MapArray = new int[200 - 1, 200 - 1];
            for (int y = 0; y < 200 - 1; y++)
            {
                for (int x = 0; x < 200 - 1; x++)
                {
                    m_MapArray[x, y] = 0;
                }
            }
        }

        /// <summary>
        /// Left-pads the id with zeros to at least three digits for asset names: 7 gives "007", 42
        /// gives "042", and 1234 is unchanged.
        /// </summary>
        public string GetIndexAs4Char(int _MapId)
        {

            string sName = _MapId.ToString();
            if (sName.Length < 3)
            {
                sName = "0" + sName;
            }
            if (sName.Length < 3)
            {
                sName = "0" + sName;
            }
            if (sName.Length < 3)
            {
                sName = "0" + sName;
            }

            return sName;
        }

        /// <summary>
        /// Stops all sound effects and loads the map's triggers. It then scans every cell of the
        /// grid loaded at call time, starting brick animations and spawning the aliens named by
        /// brick types.
        /// </summary>
        public void Init(int _MapId, int _NextAlienID)
        {
            if (GetSound() != null)
            {
                GetSound().StopSoundAllEffects();
            }

            string sName = GetIndexAs4Char(_MapId);

            // Trigger ids are offset by the first free id after _NextAlienID. Brick-spawned aliens
            // then take ids starting from FindEmptyIDAfter(50).
            int aid = FindEmptyIDAfter(_NextAlienID);
            aid = InitTriggerData(sName, aid, _MapId);

            aid = FindEmptyIDAfter(50);
            SpriteData spr = new SpriteData();


            int b, z;
            int mapbrick;
            int page;
            int brick;
            int sprindex = 0;

            for (b = 0; b < m_MapWidth; b++)
            {
                for (z = 0; z < m_MapHeight; z++)
                {
                    mapbrick = m_MapArray[b, z];
                    // A cell packs the page number in bit 10 and up and the brick index in the low
                    // 10 bits: 2053 gives page 2, brick 5. A page of 0 or below is treated as page
                    // 1, and a brick above 512 as brick 1.
                    page = mapbrick >> 10;
                    mapbrick = mapbrick - (page << 10);

                    if (page <= 0)
                    {
                        page = 1;
                    }
                    if (mapbrick > 512)
                    {
                        mapbrick = 1;
                    }
                    //find animations
                    int n;
                    // Animation matching compares the raw cell value, page bits included, with the
                    // first frame of each of the 25 animation definitions.
                    for (n = 0; n < (int)CONST.MAX_ANIMBRICK_DATA; n++)
                    {
                        if (Game1.m_gGameData.m_BrickAnimations.m_BricksAnims != null)
                        {
                            AnimBrickData anim = (AnimBrickData)Game1.m_gGameData.m_BrickAnimations.m_BricksAnims[n];
                            if (anim != null)
                            {
                                if (m_MapArray[b, z] == anim.m_FrameListA[0] && sprindex < (int)CONST.MAX_ANIMBRICKS)
                                {
                                    // Matches are written to this instance. Matches past
                                    // MAX_ANIMBRICKS (25) on a level are not animated.
                                    m_BrickAnimList[sprindex++] = new BrickAnims(n, b, z);

                                }
                            }
                        }
                    }

                    BrickSetData setdata = Game1.m_gGameData.m_BrickSets.GetBrickSet(page);
                    if (setdata != null)
                    {
                        // A brick of exactly 512 passes the clamp above but is not looked up here.
                        if (mapbrick < 512)
                        {
                            // The brick set maps the brick index to a brick type, and a non-zero
                            // m_AlienID on that type spawns an alien.
                            int i = setdata.m_BrickArray[mapbrick];

                            BrickTypeData brickdata = Game1.m_gGameData.m_BrickType.GetBrickTypeData(i);
                            if (brickdata != null)
                            {
                                if (brickdata.m_AlienID != 0)
                                {
                                    // The alien appears offsetY bricks above its brick: -3 by
                                    // default, -1 for base type 2, and -5 for base types 1 and 13.
                                    // Example with 32-pixel bricks: base type 1 on row 10 spawns
                                    // at y (10 - 5) * 32 = 160.
                                    int offsetY = -3;
                                    AlienTypeData alien = Game1.m_gGameData.m_AlienTypes.m_AlienTypes[brickdata.m_AlienID];
                                    if (alien != null)
                                    {
                                        if (alien.m_BaseType == 2)
                                        {
                                            offsetY = -1;
                                        }
                                        if (alien.m_BaseType == 1)
                                        {
                                            offsetY = -5;
                                        }
                                        if (alien.m_BaseType == 13)
                                        {
                                            offsetY = -5;
                                        }



                                        // The free-slot search restarts just below the previous
                                        // id. The sprite is created there, initialised and given
                                        // its raw cell value, and aid then moves one past it.
                                        aid = FindEmptyIDAfter(aid - 1);
                                        CreateAlienFrom(aid, brickdata.m_AlienID, b * Game1.m_gGameBase.GetGameCode().GetBrickWidth(), (z + offsetY) * Game1.m_gGameBase.GetGameCode().GetBrickHeight());

                                        SpriteData sp = (SpriteData)Game1.m_gGameBase.GetGameCode().GetSprite(aid);
                                        sp.Init();
                                        sp.ExtraBrickData(m_MapArray[b, z]);
                                        aid++;
                                    }
                                }
                            }

                        }
                    }


                }
            }
        }

        /// <summary>
        /// Reads the MapTriggersID_ asset for this map: for each record, a 16-bit type and a 16-bit
        /// id, then type-specific data. Any exception, a missing asset included, ends loading
        /// quietly and keeps the triggers already placed. Returns _nCurrentAlien unchanged.
        /// </summary>
        public int InitTriggerData(string _sFileName, int _nCurrentAlien, int _MapId)
        {
            try
            {
                MapTriggerRaw raw = Game1.content.Load<MapTriggerRaw>("Graphics\\Maps\\" + "MapTriggersID_" + _sFileName);

                raw.SetCurrentSeek(0);

                TRIGGER_TYPES TypeId;
                uint UniqueID;
                byte m_nTriggerCount;
                byte t = raw.m_Version;

                // The counter is a byte counting down, so at most 255 triggers are read and a
                // count of 0 reads none.
                for (m_nTriggerCount = raw.m_TriggerCount; m_nTriggerCount != 0; --m_nTriggerCount)
                {
                    TypeId = (TRIGGER_TYPES)raw.ReadUInt16();
                    UniqueID = (uint)raw.ReadUInt16();


                    //save where we on file
                    int lastPos = raw.GetCurrentSeek();

                    // Ids are relative to the map: record id 3 with _nCurrentAlien 60 goes to item
                    // slot 63.
                    UniqueID = UniqueID + (ushort)_nCurrentAlien;
                    TriggerData_Base baseType = CreateTriggerType(TypeId);
                    baseType.m_UniqueID = (int)UniqueID;
                    baseType.LoadGameData(raw, _nCurrentAlien);
                    // Alien records are read twice. The generic TriggerData_Alien read reveals
                    // m_AlienType; the stream is then rewound to just after the type and id, so
                    // the concrete alien class reads the same bytes.
                    if (baseType.m_TriggerType == TRIGGER_TYPES.ALIEN)
                    {
                        TriggerData_Alien alien = (TriggerData_Alien)baseType;
                        raw.SetCurrentSeek(lastPos);
                        baseType = CreateTriggerAlienType(alien.m_AlienType, _MapId);
                        baseType.m_UniqueID = (int)UniqueID;
                        baseType.LoadGameData(raw, _nCurrentAlien);
                    }



                    // The trigger is stored before ApplyTriggerData and Init run.
                    SetItem((int)UniqueID, baseType);
                    baseType.ApplyTriggerData();
                    baseType.Init();
                }
            }
            catch { }
            return _nCurrentAlien;
        }
        public static AlienTypeData GetAlienTypes(int _id)
        {
            return Game1.m_gGameData.m_AlienTypes.m_AlienTypes[_id];

        }

        /// <summary>
        /// Builds the object for an alien type id from its AlienTypeData base type. An id with no
        /// AlienTypeData gives a plain TriggerData_Base. Base types not listed, BM_POPUPBLOCKER
        /// included, give an Aliens carrying the map id. PLAYER, GSCRIPT_RUNNER, Alien and
        /// ALIEN_UNKNOW are built without the map id.
        /// </summary>
        public static TriggerData_Base CreateTriggerAlienType(int _TrgAlienTypes, int _MapID)
        {
            {
                AlienTypeData align = GetAlienTypes(_TrgAlienTypes);
                if (align != null)
                {
                    switch ((ALIEN_CAST)align.m_BaseType)
                    {
                        case ALIEN_CAST.PLAYER:
                            {
                                return new PlayerData();
                            }

                        case ALIEN_CAST.PHYSICS_OBJECT:
                            {
                                return new Physics_Object(_MapID);
                            }

                        case ALIEN_CAST.GSCRIPT_RUNNER:
                            {
                                return new GScripRunner();
                            }

                        case ALIEN_CAST.Alien:
                            {
                                return new Aliens();
                            }


                        case ALIEN_CAST.ALIEN_UNKNOW:
                            {
                                return (Aliens)new Aliens();
                            }

                        case ALIEN_CAST.Aliens_Basic:
                            {
                                return new Aliens_BM_Blocker(_MapID);
                            }


                        case ALIEN_CAST.MENU:
                            {
                                return new Aliens_Menu(_MapID);
                            }

                        case ALIEN_CAST.EFFECT:
                            {
                                return new EffectSprite(_MapID);
                            }


                        case ALIEN_CAST.PICKUP:
                            {
                                return new Alien_PickUp(_MapID);
                            }

                        case ALIEN_CAST.PLATFORM_WALKER:
                            {
                                return new TriggerData_Alien_PlatformWalker(_MapID);
                            }

                        case ALIEN_CAST.SPARK_CONTROLLER:
                            {
                                return new Aliens_SparkController(_MapID);
                            }

                        case ALIEN_CAST.Timer_Cloner:
                            {
                                return new Aliens_TimerCloner(_MapID);
                            }


                        case ALIEN_CAST.BM_POPUPBLOCKER:
                        default:
                            {
                                return new Aliens(_MapID);
                            }
                    }
                }

                return new TriggerData_Base();
            }
        }

        /// <summary>
        /// Maps a trigger record type to a new object; unlisted types fall back to
        /// TriggerData_Base.
        /// </summary>
        public static TriggerData_Base CreateTriggerType(TRIGGER_TYPES _TrgTypes)
        {
            switch (_TrgTypes)
            {
                case TRIGGER_TYPES.BASE:
                    return new TriggerData_Base();

                case TRIGGER_TYPES.DISTANCE:
                    return new TriggerData_Distance();

                case TRIGGER_TYPES.COUNTER:
                    return new TriggerData_Counter();

                case TRIGGER_TYPES.TIMER:
                    return new TriggerData_Timer();

                case TRIGGER_TYPES.CONVERTOR:
                    return new TriggerData_Convertor();

                case TRIGGER_TYPES.ALIEN:
                    return new TriggerData_Alien();

                case TRIGGER_TYPES.PATH:
                    return new TriggerData_Path();

                case TRIGGER_TYPES.SCRIPT:
                    return new TriggerData_Script();

                case TRIGGER_TYPES.PARTICLE:
                    return new TriggerData_Particle();

                case TRIGGER_TYPES.FRAME:
                    return new TriggerData_Frame();

                case TRIGGER_TYPES.COLOUR:
                    return new TriggerData_Colour();


                case TRIGGER_TYPES.SOUND:
                    return new TriggerData_Sound();

                case TRIGGER_TYPES.KILLZONE:
                    return new TriggerData_KillZone();

                case TRIGGER_TYPES.MAP_LEVEL:
                    return new TriggerData_Map_Level();

                case TRIGGER_TYPES.PARTICLE_3D:
                    return new TriggerData_Particle3D();




                default:
                    {
                        return new TriggerData_Base();
                    }
            }
        }

        public void SetUpBackDrop(int _MapId)
        {
            // Nothing happens unless m_bUseBackDrop is set.
            if (!m_bUseBackDrop)
            {
                return;
            }


            int brickw = Game1.m_gGameBase.GetGameCode().GetBrickWidth();
            int brickh = Game1.m_gGameBase.GetGameCode().GetBrickHeight();
        }



        public void ReSetMapOffSet()
        {
            m_xOffSet = (int)CONST.SCREEN_START_POS_X;
            m_yOffSet = (int)CONST.SCREEN_START_POS_Y;

        }

        public float GetMapXOffSet()
        {
            return (m_xOffSet);
        }

        public float GetMapYOffSet()
        {
            return (m_yOffSet);
        }


        /// <summary>
        /// Bricks sit 8 to a row on their texture page. Example with 32 by 32 bricks: brick 11 is
        /// row 1, column 3, so its source rectangle starts at (96, 32).
        /// </summary>
        public Rectangle GetBrickGraphic(int _nBrick)
        {
            int nBrickWidth = Game1.m_gGameBase.GetGameCode().GetBrickWidth();
            int nBrickHeight = Game1.m_gGameBase.GetGameCode().GetBrickHeight();
            int nHowManyBricksAcross = 8;
            int nRow = (_nBrick / nHowManyBricksAcross);
            int nY = (nRow * nBrickHeight);
            int nX = ((_nBrick - (nRow * nHowManyBricksAcross)) * nBrickWidth);
            return new Rectangle(nX, nY, nBrickWidth, nBrickHeight);
        }


        public override void Draw()
        {
            if (m_DrawLevel == -1)
            {
                Game1.m_gDisplayBase.DrawMapDebug(this);
            }
            else
            {
                Game1.m_gDisplayBase.DrawMapDebug(m_DrawLevel);
            }
        }
        /// <summary>
        /// Draws the bricks visible at the current scroll offset. Example: m_xOffSet 100 with
        /// 32-pixel bricks starts at column 3 and shifts every brick 4 pixels left. One extra
        /// column and one extra row cover the partly shown bricks at the far edges.
        /// </summary>
        public void Draw(SpriteBatch _Batch, bool _bDrawAll)
        {
            int x, y;
            Rectangle BrickPos;
            Vector2 pos = new Vector2(100, 100);

            int xbricks = m_xOffSet / Game1.m_gGameBase.GetGameCode().GetBrickWidth();
            int nMap_X_Pixel_Skip = m_xOffSet - (xbricks * Game1.m_gGameBase.GetGameCode().GetBrickWidth());

            int ybricks = m_yOffSet / Game1.m_gGameBase.GetGameCode().GetBrickHeight();
            int nMap_Y_Pixel_Skip = m_yOffSet - (ybricks * Game1.m_gGameBase.GetGameCode().GetBrickHeight());

            int xend = xbricks + Game1.m_gGameBase.GetGameCode().GetBrickDisplayedAcross() + 1;
            int yend = ybricks + Game1.m_gGameBase.GetGameCode().GetBrickDisplayedDown() + 1;

            for (x = xbricks; x < xend; x++)
            {
                for (y = ybricks; y < yend; y++)
                {
                    pos.X = (x - xbricks) * Game1.m_gGameBase.GetGameCode().GetBrickWidth() - nMap_X_Pixel_Skip;
                    pos.Y = (y - ybricks) * Game1.m_gGameBase.GetGameCode().GetBrickHeight() - nMap_Y_Pixel_Skip;

                    // Same packing as in Init: the page is in the high bits and the brick in the
                    // low 10.
                    int i = m_MapArray[x, y];
                    int nPage = i >> 10;
                    i = i - (nPage << 10);

                    // Cells with page 1 and brick 0 are skipped unless _bDrawAll is set.
                    if ((nPage == 1 && i == 0) && !_bDrawAll)
                    {
                        continue;
                    }

                    BrickPos = GetBrickGraphic(i);
                    if (nPage < 1)
                    {
                        nPage = 1;
                    }
                    // The texture comes from the page id of the brick set for this page.
                    BrickSetData setdata = Game1.m_gGameData.m_BrickSets.GetBrickSet(nPage);
                    _Batch.Draw(Game1.m_gGameData.m_Pages.m_Page[setdata.m_PageId].m_Textures, pos, BrickPos, Color.White);
                }
            }
        }

        public GamePlayInfo GetGamePlayInfo()
        {
            return Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
        }

        /// <summary>
        /// Returns the first empty item slot from From up to 149, or 0 when none is free, so
        /// callers then use slot 0.
        /// </summary>
        public static int FindEmptyNextItem(int From)
        {
            for (int i = From; i < (int)CONST.MAX_ITEMS; i++)
            {
                if (Game1.m_gGameBase.GetGameCode().GetItem(i) == null)
                {
                    return i;
                }
            }

            return 0;
        }


        public static ParticleSystem CreateParticaleEffectFrom(int _index, int _Effect, int _SpriteLinkID, float _x, float _y)
        {

            return CreateParticaleEffectFrom(_index, _Effect, _SpriteLinkID, _x, _y, LAYERS.LAYER_5);
        }

        /// <summary>
        /// Returns null without placing anything when _Effect has no particle data. Otherwise the
        /// system is started, linked to _SpriteLinkID and stored in the first free item slot from
        /// 40.
        /// </summary>
        public static ParticleSystem CreateParticaleEffectFrom(int _index, int _Effect, int _SpriteLinkID, float _x, float _y, LAYERS _Layer)
        {
            int index = FindEmptyNextItem(40);
            ParticleSystem pAlien = new ParticleSystem();

            if (GetParticleData(_Effect) == null)
            {
                return null;
            }

            pAlien.m_DataIndex = _Effect;
            pAlien.m_pData = GetParticleData(_Effect);
            pAlien.m_x = (int)_x;
            pAlien.m_y = (int)_y;
            pAlien.m_Timer = 1;
            pAlien.Start();
            pAlien.m_LinkSpriteID = _SpriteLinkID;
            SetItem(index, pAlien);
            pAlien.SetLayer(_Layer);
            return pAlien;
        }

        /// <summary>
        /// This overload starts its free-slot search at 30.
        /// </summary>
        public static int CreateAlienFrom(int _Index, int _aType, float _x, float _y)
        {
            return CreateAlienFrom(_Index, _aType, _x, _y, 30);
        }

        /// <summary>
        /// With _Index -1 the slot is the first free one from _AddFrom. The sprite's base map is
        /// the current map id, not the 0 passed to the factory, and its start position is the spawn
        /// point. Init is not called here; MapData.Init calls it after placing brick aliens.
        /// </summary>
        public static int CreateAlienFrom(int _Index, int _aType, float _x, float _y, int _AddFrom)
        {
            if (_Index == -1)
            {
                _Index = FindEmptyNextItem(_AddFrom);
            }

            AlienTypeData align = SpriteData.GetAlienTypes(_aType);
            SpriteData spr = (SpriteData)CreateTriggerAlienType(_aType, 0);
            if (spr != null)
            {
                AlienTypeData pTypeAlien = GetAlienTypes(_aType);
                if (pTypeAlien != null)
                {
                    spr.m_AlienType = pTypeAlien.m_BaseType;

                }

                spr.SetUpNewAlien(_aType, _x, _y);
                spr.m_id = _Index;

                spr.m_BaseMap = Game1.m_gGameBase.GetGameCode().GetCurrentMapId();
                spr.m_xStart = _x;
                spr.m_yStart = _y;

                SetItem(_Index, spr);
            }
            return _Index;

        }

        public static void SetItem(int _index, Base_Items spr)
        {
            Game1.m_gGameBase.GetGameCode().SetItem(_index, spr);
        }

        public static void SetItem(Base_Items spr)
        {

            Game1.m_gGameBase.GetGameCode().SetItem(spr);
        }



        public int CreateAlienFrom(int _index, AlienData _Alien)
        {
            return (CreateAlienFrom(_index, _Alien, 0, 0));
        }

        /// <summary>
        /// Places an alien from an AlienData record. With _index -1 it takes the first free slot
        /// from 1, and stays -1 if none is free. Only base type 1 yields a sprite through
        /// CreateSpriteType; otherwise nothing is placed, but the index is still returned.
        /// </summary>
        public int CreateAlienFrom(int _index, AlienData _Alien, int _LinkOffset, int _MapId)
        {
            int AlienType = _Alien.m_Type;
            int nX = _Alien.m_X;
            int nY = _Alien.m_Y;


            if (_index == -1)
            {
                for (int i = 1; i < (int)CONST.MAX_ITEMS; i++)
                {
                    if (GetItem(i) == null)
                    {
                        _index = i;
                        break;
                    }
                }
            }


            SpriteData.GetAlienTypes(AlienType);
            SpriteData spr = CreateSpriteType(AlienType);
            if (spr != null)
            {
                spr.SetUpNewAlien(AlienType, nX, nY);
                spr.m_id = _index;

                // A stage id of 0 keeps the sprite's own stage.
                if (_Alien.m_StageId != 0)
                {
                    spr.m_Stage.StageId = _Alien.m_StageId;
                }


                // Speed is truncated to an int, so 2.7 becomes 2; the result is both the starting
                // and the current speed.
                int p = (int)_Alien.m_Speed;
                spr.m_StartingSpeed = p;
                spr.m_CurrentSpeed = p;
                spr.m_GScriptId = _Alien.m_GScriptId;

                spr.m_xStart = nX;
                spr.m_yStart = nY;
                spr.m_BaseMap = _MapId;

                SetItem(_index, spr);
                // Init runs after the sprite is stored.
                spr.Init();
            }
            return _index;

        }



        /// <summary>
        /// Returns a PlayerData for base type 1, with its base type and type id set, and null for
        /// every other type.
        /// </summary>
        public static SpriteData CreateSpriteType(int _aType)
        {
            SpriteData spr = null;
            AlienTypeData align = SpriteData.GetAlienTypes(_aType);
            if (align != null)
            {
                if (align.m_BaseType == 1)
                {
                    spr = new PlayerData();
                }



                if (spr != null)
                {
                    spr.m_BaseType = align.m_BaseType;
                    spr.m_Type = _aType;
                }

            }
            return spr;

        }

        /// <summary>
        /// Map 0 loads nothing. Otherwise the MapDataID_ asset, named with the id padded to three
        /// digits, gives the size and the cells.
        /// </summary>
        public void LoadMapData(int _MapId)
        {
            if (_MapId == 0)
            {
                return;
            }

            string sMapName = _MapId.ToString();
            if (sMapName.Length < 3)
            {
                sMapName = "0" + sMapName;
            }
            if (sMapName.Length < 3)
            {
                sMapName = "0" + sMapName;
            }
            if (sMapName.Length < 3)
            {
                sMapName = "0" + sMapName;
            }

            string sPath = "Graphics\\Maps\\" + "MapDataID_" + sMapName;

            MapDataRaw m_RAW = Game1.content.Load<MapDataRaw>(sPath);

            m_MapWidth = m_RAW.m_MapWidth;
            m_MapHeight = m_RAW.m_MapHeight;
            // The new grid has 10 spare columns and rows of zeros past the map edge, which Draw's
            // extra column and row can read.
            m_MapArray = new int[m_RAW.m_MapWidth + 10, m_RAW.m_MapHeight + 10];

            for (int y = 0; y < m_RAW.m_MapHeight; y++)
            {
                for (int x = 0; x < m_RAW.m_MapWidth; x++)
                {
                    m_MapArray[x, y] = m_RAW.m_MapArray[x, y];
                }
            }


            // The raw asset is disposed once its cells are copied.
            m_RAW.Dispose();
        }


        public void LoadMapTriggers(int _MapId)
        {
        }

        /// <summary>
        /// Loads the MapCollisionID_ asset: file line i becomes slot i + 1 as a
        /// CollisionData_Lines. Existing slots are not cleared first. Any exception stops loading
        /// quietly and keeps the lines already stored, so a file of more than 1499 lines stops at
        /// slot 1499.
        /// </summary>
        public void LoadMapCollision(int _MapId)
        {
            try
            {
                string sMapName = _MapId.ToString();
                if (sMapName.Length < 3)
                {
                    sMapName = "0" + sMapName;
                }
                if (sMapName.Length < 3)
                {
                    sMapName = "0" + sMapName;
                }
                if (sMapName.Length < 3)
                {
                    sMapName = "0" + sMapName;
                }

                try
                {

                    MapCollisionRaw raw = Game1.content.Load<MapCollisionRaw>("Graphics\\Maps\\" + "MapCollisionID_" + sMapName);

                    for (int i = 0; i < raw.m_CollisionCount; i++)
                    {
                        m_CollisionList[i + 1] = new CollisionData_Lines(
                            (float)raw.m_CollisionArray[i].m_stX,
                               (float)raw.m_CollisionArray[i].m_stY,
                                  (float)raw.m_CollisionArray[i].m_edX,
                                     (float)raw.m_CollisionArray[i].m_edY,
                                        raw.m_CollisionArray[i].GetLineType()
                                        );
                    }

                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Appends copies of another map's non-null collision entries into this map's free slots,
        /// so their indices may differ from the source. Each entry is copied as a
        /// CollisionData_Lines.
        /// </summary>
        public void CopyCollisionFromMap(MapData _map)
        {
            for (int i = 1; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (_map.m_CollisionList[i] != null)
                {
                    CollisionData_Lines G = (CollisionData_Lines)_map.m_CollisionList[i];
                    int c = FindEmptyLineData();
                    m_CollisionList[c] = new CollisionData_Lines(G.GetStoreStartX(), G.GetStoreStartY(), G.GetStoreEndX(), G.GetStoreEndY(), G.GetLineType());
                }
            }

        }

        /// <summary>
        /// Copies size, cells and collision entries at the same indices. Slots that are empty in
        /// the source keep whatever this map had. This map's grid must be at least as large as the
        /// source's size.
        /// </summary>
        public void CopyMapFrom(MapData _map)
        {
            m_MapWidth = _map.m_MapWidth;
            m_MapHeight = _map.m_MapHeight;
            {
                for (int y = 0; y < _map.m_MapHeight; y++)
                {
                    for (int x = 0; x < _map.m_MapWidth; x++)
                    {
                        m_MapArray[x, y] = _map.m_MapArray[x, y];
                    }
                }
            }
            for (int i = 1; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (_map.m_CollisionList[i] != null)
                {
                    CollisionData_Lines G = (CollisionData_Lines)_map.m_CollisionList[i];
                    m_CollisionList[i] = new CollisionData_Lines(G.GetStoreStartX(), G.GetStoreStartY(), G.GetStoreEndX(), G.GetStoreEndY(), G.GetLineType());
                }
            }
        }

        /// <summary>
        /// Per-frame map update. A brick animation is dropped when its Update returns false, a
        /// collision entry when its Update returns true.
        /// </summary>
        public override void Update()
        {
            int i;
            for (i = 0; i < (int)CONST.MAX_ANIMBRICKS; i++)
            {
                if (m_BrickAnimList[i] != null)
                {
                    if (!m_BrickAnimList[i].Update(this))
                    {
                        //No More Animation
                        m_BrickAnimList[i] = null;
                    }
                }
            }


            for (i = 1; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (m_CollisionList[i] != null)
                {
                    if (m_CollisionList[i].Update())
                    {
                        m_CollisionList[i] = null;
                    }
                }
            }


            // Rotation is about the screen centre in map pixels and uses the angle from before
            // this frame's key input, so a D7 or D8 press takes effect on the next Update.
            RotateMap(m_RotateScreen, (int)SCREENRES.WIDTH_HALF + m_xOffSet, (int)SCREENRES.HEIGHT_HALF + m_yOffSet);

            GetGamePlayInfo().m_Gravity_Direction = m_RotateScreen;

            // Holding D7 or D8 changes the angle by 0.01 per update.
            m_RotateScreenLast = m_RotateScreen;
            if (GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.D7))
            {
                m_RotateScreen += 0.01f;
            }
            if (GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.D8))
            {
                m_RotateScreen -= 0.01f;
            }

        }

        public void RotateMap(float _Angle, int _x, int _y)
        {
            int i;
            for (i = 0; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (m_CollisionList[i] != null)
                {
                    m_CollisionList[i].Rotate(_Angle, _x, _y);
                }
            }

        }


        /// <summary>
        /// Asks the display about every texture page the grid uses. Page numbers index m_BrickSets
        /// directly, and values below 1 are treated as 1.
        /// </summary>
        public void CheckPreLoad()
        {
            int mapw = m_MapWidth;
            int maph = m_MapHeight;
            int x;
            int y;
            for (x = 0; x < mapw; x++)
            {
                for (y = 0; y < maph; y++)
                {
                    int i = m_MapArray[x, y];
                    int page = i >> 10;

                    if (page < 1)
                    {
                        page = 1;
                    }

                    BrickSetData PageData = Game1.m_gGameData.m_BrickSets.m_BrickSets[page];
                    if (PageData != null)
                    {
                        Game1.m_gDisplayBase.IsPageLoaded(PageData.m_PageId);
                    }
                }
            }
        }

        public void KeepMeOnScreen(SpriteData _spr, int _X_Edge, int _Y_Edge)
        {
            KeepMeOnScreen(new Vector2(_spr.GetX(), _spr.GetY()), _X_Edge, _Y_Edge);
        }

        /// <summary>
        /// Scrolls so the point stays _X_Edge pixels inside the left and right screen edges and
        /// _Y_Edge pixels inside the top and bottom. Horizontal scrolling covers the whole
        /// distance, while vertical scrolling moves at most 16 pixels per call. Example with a
        /// 200-pixel edge: a point 50 pixels past the right limit scrolls 50 right, but 50 past the
        /// bottom limit scrolls only 16 down. The horizontal offset is always clamped; the vertical
        /// one only on the side it moved toward.
        /// </summary>
        public void KeepMeOnScreen(Vector2 _pos, int _X_Edge, int _Y_Edge)
        {
            // A map exactly one 1024-pixel screen wide and no taller than the screen never scrolls.
            if ((int)SCREENRES.WIDTH == m_MapWidth * Game1.m_gGameBase.GetGameCode().GetBrickWidth() && m_MapHeight * Game1.m_gGameBase.GetGameCode().GetBrickHeight() <= (int)SCREENRES.HEIGHT)
            {
                return;
            }
            int nSpr_X_Position = (int)_pos.X;
            nSpr_X_Position -= m_xOffSet;


            if (nSpr_X_Position > (int)SCREENRES.WIDTH - _X_Edge)
            {
                m_xOffSet += nSpr_X_Position - ((int)SCREENRES.WIDTH - _X_Edge);
            }

            if (nSpr_X_Position < _X_Edge)
            {
                m_xOffSet -= (_X_Edge - nSpr_X_Position);
            }

            // If the map is narrower than the screen this limit is negative, and the check below
            // then sets the offset to 0.
            int n_x_Edge = m_MapWidth * Game1.m_gGameBase.GetGameCode().GetBrickWidth() - (int)SCREENRES.WIDTH;

            if (m_xOffSet > n_x_Edge)
            {
                m_xOffSet = n_x_Edge;
            }
            if (m_xOffSet < 1)
            {
                m_xOffSet = 0;
            }

            int nSpr_Y_Position = (int)_pos.Y;
            nSpr_Y_Position -= m_yOffSet;

            if (nSpr_Y_Position > (int)SCREENRES.HEIGHT - _Y_Edge)
            {
                int speed = nSpr_Y_Position - ((int)SCREENRES.HEIGHT - _Y_Edge);
                if (speed > 16)
                {
                    speed = 16;
                }
                m_yOffSet += speed;

                int n_y_Edge = m_MapHeight * Game1.m_gGameBase.GetGameCode().GetBrickHeight() - (int)SCREENRES.HEIGHT;
                if (m_yOffSet > n_y_Edge)
                {
                    m_yOffSet = n_y_Edge;
                }
            }

            if (nSpr_Y_Position < _Y_Edge)
            {
                int speed = (_Y_Edge - nSpr_Y_Position);
                if (speed > 16)
                {
                    speed = 16;
                }
                m_yOffSet -= speed;

                if (m_yOffSet < 1)
                {
                    m_yOffSet = 0;
                }
            }
        }

        /// <summary>
        /// True when the point, minus the scroll offset, lies within the screen with both edges
        /// included: x equal to m_xOffSet plus the screen width still counts.
        /// </summary>
        public bool AreWeOnScreen(int _nX, int _nY)
        {
            int nSpr_X_Position = _nX;
            nSpr_X_Position -= m_xOffSet;
            if (nSpr_X_Position > (int)SCREENRES.WIDTH)
            {
                return (false);
            }
            if (nSpr_X_Position < 0)
            {
                return (false);
            }

            int nSpr_Y_Position = _nY;
            nSpr_Y_Position -= m_yOffSet;
            if (nSpr_Y_Position > (int)SCREENRES.HEIGHT)
            {
                return (false);
            }
            if (nSpr_Y_Position < 0)
            {
                return (false);
            }

            return (true);
        }
        /// <summary>
        /// Same test using the sprite's integer game position.
        /// </summary>
        public bool AreWeOnScreen(SpriteData _spr)
        {
            int nSpr_X_Position = _spr.GetIntGameX();
            nSpr_X_Position -= m_xOffSet;
            if (nSpr_X_Position > (int)SCREENRES.WIDTH)
            {
                return (false);
            }
            if (nSpr_X_Position < 0)
            {
                return (false);
            }

            int nSpr_Y_Position = _spr.GetIntGameY();
            nSpr_Y_Position -= m_yOffSet;
            if (nSpr_Y_Position > (int)SCREENRES.HEIGHT)
            {
                return (false);
            }
            if (nSpr_Y_Position < 0)
            {
                return (false);
            }

            return (true);
        }
        /// <summary>
        /// Returns the first empty collision slot from 1, or -1 when all are used.
        /// </summary>
        public int FindEmptyLineData()
        {
            for (int i = 1; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (m_CollisionList[i] == null)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// When the list is full, nothing is added and the item's existing m_CollisionID is
        /// returned unchanged.
        /// </summary>
        public int AddToCollision(SpriteData _Item, int _w, int _h)
        {
            int index = FindEmptyLineData();
            if (index != -1)
            {
                m_CollisionList[index] = new CollisionData_SpriteMaster(_Item.GetBaseItemId(), _w, _h);
                _Item.m_CollisionID = index;
            }
            return (_Item.m_CollisionID);
        }
        /// <summary>
        /// Script entries use a fixed 16 by 16 size.
        /// </summary>
        public int AddToCollision(TriggerData_Script _Item)
        {
            int index = FindEmptyLineData();
            if (index != -1)
            {
                m_CollisionList[index] = new CollisionData_ScriptMaster(_Item.GetBaseItemId(), 16, 16);
                _Item.m_CollisionID = index;
            }
            return (_Item.m_CollisionID);
        }
        public int AddToCollision(GScripRunner _Item, int _w, int _h)
        {
            int index = FindEmptyLineData();
            if (index != -1)
            {
                m_CollisionList[index] = new CollisionData_ScriptMaster(_Item.GetBaseItemId(), _w, _h);
                _Item.m_CollisionID = index;

            }
            return (_Item.m_CollisionID);
        }
        /// <summary>
        /// The default sprite entry size is 32 by 32.
        /// </summary>
        public int AddToCollision(SpriteData _Item)
        {
            int index = FindEmptyLineData();
            if (index != -1)
            {
                m_CollisionList[index] = new CollisionData_SpriteMaster(_Item.GetBaseItemId(), 32, 32);
                _Item.m_CollisionID = index;
            }
            return (_Item.m_CollisionID);
        }


        /// <summary>
        /// Tests a move by (_vx, _vy) against every active collision entry from slot 1 and returns
        /// true when the move is free. The item's physics state is reset first, so afterwards
        /// GetCollisionData holds the last blocking entry, or null. Sprite and moving-wall entries
        /// are skipped when they belong to the item itself or have sprite id -1. They are also
        /// skipped when the item's physics is inactive or ignores sprites.
        /// </summary>
        public bool CanWeMoveIntersect(SpriteData _Item, float _vx, float _vy)
        {
            bool goahead = true;
            _Item.m_pPhysics.SetCollisionIntersectYNow(-9999);
            _Item.m_pPhysics.SetCollisionIntersectXNow(-9999);
            _Item.m_pPhysics.m_Text_VX = _vx;
            _Item.m_pPhysics.m_Text_VY = _vy;
            _Item.m_pPhysics.SetCollisionData(null);
            _Item.m_pPhysics.SetX(_Item.GetX());
            _Item.m_pPhysics.SetY(_Item.GetY());

            CollisionData_Lines RampLine = null;

            int i;
            for (i = 1; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (m_CollisionList[i] != null)
                {
                    if (m_CollisionList[i].m_bActive)
                    {
                        if (m_CollisionList[i].GetMapCollType() == MAPCOLL_TYPE.SPRITE_LINE ||
                            m_CollisionList[i].GetMapCollType() == MAPCOLL_TYPE.MOVINGWALL)
                        {
                            CollisionData_Base_Sprite spr = (CollisionData_Base_Sprite)m_CollisionList[i];

                            if (spr.m_SpriteID == _Item.m_id || spr.m_SpriteID == -1 || !_Item.m_pPhysics.m_bActive || _Item.m_pPhysics.m_bIgnorSprites)
                            {
                                continue;
                            }

                        }
                        // On a hit with a sprite entry, the item's ContactWithSprite decides: true
                        // makes the entry block, false clears the intersect point and lets it
                        // pass. A hit on a line of type 0x08 is kept in RampLine and does not
                        // block.
                        if (_Item.m_pPhysics.Intersect(_Item, (CollisionData_Lines)m_CollisionList[i], _vx, _vy))
                        {
                            bool goaheadCollision = true;
                            _Item.m_pPhysics.m_bContinueTesting = true;
                            if (m_CollisionList[i].GetMapCollType() == MAPCOLL_TYPE.SPRITE_LINE ||
                                m_CollisionList[i].GetMapCollType() == MAPCOLL_TYPE.MOVINGWALL)
                            {
                                CollisionData_Base_Sprite spr = (CollisionData_Base_Sprite)m_CollisionList[i];
                                goaheadCollision = _Item.ContactWithSprite(spr.m_SpriteID, i);
                                _Item.m_pPhysics.m_CollsionWithSprite = spr.m_SpriteID;
                                if (!goaheadCollision)
                                {
                                    _Item.m_pPhysics.SetCollisionIntersectX(-9999);
                                    _Item.m_pPhysics.SetCollisionIntersectY(-9999);
                                }

                                // A hit on an entry whose owner is a TriggerData_Script sets that
                                // script's m_bHitByPlayer.
                                if (spr.m_SpriteID > 0)
                                {
                                    if (Base_Items.GetItem(spr.m_SpriteID) != null)
                                    {
                                        Base_Items it = Base_Items.GetItem(spr.m_SpriteID);
                                        if (it is TriggerData_Script)
                                        {
                                            TriggerData_Script trg = (TriggerData_Script)it;
                                            trg.m_bHitByPlayer = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                CollisionData_Lines line = (CollisionData_Lines)m_CollisionList[i];
                                if (line.GetLineType() == 0x08)
                                {
                                    RampLine = line;
                                    goaheadCollision = false;
                                }
                            }



                            if (goaheadCollision)
                            {
                                _Item.m_pPhysics.SetCollisionData((CollisionData_Lines)m_CollisionList[i]);
                                _Item.m_pPhysics.SetCollisionItem(null);
                                _Item.m_pPhysics.m_CollisionIntersectCopy.X = _Item.m_pPhysics.GetCollisionIntersectX();
                                _Item.m_pPhysics.m_CollisionIntersectCopy.Y = _Item.m_pPhysics.GetCollisionIntersectY();

                                // m_bContinueTesting is set to true before ContactWithSprite runs,
                                // so a contact handler that clears it ends the test at once with
                                // false. Otherwise scanning continues, and later blocks overwrite
                                // the stored collision data.
                                if (_Item.m_pPhysics.m_bContinueTesting)
                                {
                                    goahead = false;
                                }
                                else
                                {
                                    return false;
                                }
                            }

                        }
                    }
                }
            }


            // With no blocking hit but a ramp line crossed, the result is the negation of
            // ContactWithLine for that line's type.
            if (goahead && RampLine != null)
            {
                goahead = !_Item.ContactWithLine(RampLine.GetLineType());
            }

            return (goahead);

        }


        /// <summary>
        /// Simpler test for an Element: the first entry that passes QuickCollisionTest and
        /// intersects makes it return false. It checks neither m_bActive nor sprite ownership.
        /// </summary>
        public bool CanWeMove(Element _ElementItem, float _vx, float _vy)
        {
            int i;
            for (i = 1; i < (int)CONST.MAX_COLLISION_LINES; i++)
            {
                if (m_CollisionList[i] != null)
                {
                    if (_ElementItem.m_pPhysics.QuickCollisionTest())
                    {
                        if (_ElementItem.m_pPhysics.IntersectObject(_ElementItem, (CollisionData_Lines)m_CollisionList[i], _vx, _vy))
                        {
                            return false;
                        }
                    }
                }
            }
            return (true);
        }

        public void ConvertCollision()
        {
        }
    }
}

/*
 * Keeps collision lines in step with a moving sprite or trigger. A master object holds the top
 * edge itself and owns three more CollisionData_SpriteLine entries in map 0's collision list for
 * the left, right and bottom edges. Their indices are kept in m_CollisionID2..4 and the entries
 * are allocated through FindEmptyLineData on first use. Each Update reads the object's position
 * and bounds, taken from its graphics-script size or its displayed frame, and rewrites the lines,
 * calling StoreLastLineData before new ends are set. Empty bounds or inactive physics switch the
 * lines off. The platform variant keeps a single line that can be rotated with its sprite.
 */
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
    /// <summary>
    /// Base for collision lines linked to a sprite by ID; m_SpriteID stays -1 while nothing is
    /// linked.
    /// </summary>
    public class CollisionData_Base_Sprite : CollisionData_Lines
    {
        //links to sprite data internal use only 
        public int m_SpriteID = -1;

        // only for the classes below to use 
        public CollisionData_Base_Sprite()
        {
        }
    }

    /// <summary>
    /// A single edge line linked to a sprite. Its own Update does nothing, so only the master
    /// object that created it moves its ends.
    /// </summary>
    public class CollisionData_SpriteLine : CollisionData_Base_Sprite
    {
        public CollisionData_SpriteLine()
        {
        }
        /// <summary>
        /// This overload ignores its arguments, so the type and the sprite link keep their
        /// defaults.
        /// </summary>
        public CollisionData_SpriteLine(int _SpriteID, int _w, int _h)
        {
        }

        /// <summary>
        /// The masters use this to create their left, right and bottom edge lines, each linked to
        /// the master's sprite.
        /// </summary>
        public CollisionData_SpriteLine(int _SpriteId)
        {
            SetType(MAPCOLL_TYPE.SPRITE_LINE);
            m_SpriteID = _SpriteId;



        }

        public override bool Update()
        {
            return false;
        }

        //sprite has been deleted remove collision links
        public override void RemoveCollisionForSprite()
        {
            m_SpriteID = -1;
        }
    }

    // class used on a sprite to make its own box of collision lines in real time,
    // from its graphics script or its current frame.
    public class CollisionData_SpriteMaster : CollisionData_SpriteLine
    {
        public int m_Width;
        public int m_Height;
        /// <summary>
        /// Indices into map 0's collision list for the left, right and bottom edges. They stay -1
        /// until UseScriptBox or Update allocates them.
        /// </summary>
        public int m_CollisionID2 = -1;
        public int m_CollisionID3 = -1;
        public int m_CollisionID4 = -1;

        public CollisionData_SpriteMaster()
        {
        }
        /// <summary>
        /// Creates an active master. Its edge lines are only allocated on the first Update.
        /// </summary>
        public CollisionData_SpriteMaster(int _SpriteID, int _w, int _h)
        {
            SetType(MAPCOLL_TYPE.SPRITE_LINE);
            m_SpriteID = _SpriteID;
            m_bActive = true;
            SetSize(_w, _h);
        }


        public void SetSize(int _w, int _h)
        {
            m_Width = _w;
            m_Height = _h;
        }

        //overwrite to remove any additional collisions
        public override void RemoveCollisionForSprite()
        {
            // The edge lines stay in the collision list; only their sprite link is cleared, so
            // masters stop updating them.
            m_SpriteID = -1;
            if (m_CollisionID2 != -1)
            {
                CollisionData_SpriteLine c =  (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2];
                c.m_SpriteID = -1;
            }
            if (m_CollisionID3 != -1)
            {
                CollisionData_SpriteLine c = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3];
                c.m_SpriteID = -1;
            }
            if (m_CollisionID4 != -1)
            {
                CollisionData_SpriteLine c = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4];
                c.m_SpriteID = -1;
            }
        }

        /// <summary>
        /// Builds the four box edges from the sprite's graphics-script bounds, offset by the sprite
        /// position, and always returns false. For example, a sprite at (100,50) with bounds Left
        /// -8, Top -16, Right 8, Bottom 0 gives top (92,34)-(108,34), left (92,34)-(92,50), right
        /// (108,34)-(108,50) and bottom (92,50)-(108,50).
        /// </summary>
        public bool UseScriptBox()
        {
            // Update confirms that the sprite exists and has a graphics script before it calls
            // this.
            SpriteData p = TheGame.Game1.m_gGameBase.GetGameCode().GetSprite(m_SpriteID);

            Rectangle BoundBox = p.m_Anims.m_pGraphicScript.GetGraphicsScriptSize();

            // Bounds with Left and Right both 0 count as empty, so this line and any allocated
            // edges are switched off.
            if (BoundBox.Left == 0 && BoundBox.Right == 0)
            {
                SetActive(false);
                // Only the second index is tested, since the three indices are allocated together
                // in the steps below.
                if (m_CollisionID2 != -1)
                {
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2].SetActive(false);
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3].SetActive(false);
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4].SetActive(false);

                }

                return false;
            }
            SetActive(true);

            // The top edge runs from left to right along BoundBox.Top.
            StoreLastLineData();
            SetStoreStartX(p.GetX() + BoundBox.Left);
            SetStoreStartY(p.GetY() + BoundBox.Top);

            SetStoreEndX(p.GetX() + BoundBox.Right);
            SetStoreEndY(p.GetY() + BoundBox.Top);

            // Each edge line is allocated once and then reused, and each new line is linked to the
            // same sprite.
            if (m_CollisionID2 == -1)
            {
                m_CollisionID2 = FindEmptyLineData();
                TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2] = new CollisionData_SpriteLine(m_SpriteID);
            }
            if (m_CollisionID3 == -1)
            {
                m_CollisionID3 = FindEmptyLineData();
                TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3] = new CollisionData_SpriteLine(m_SpriteID);
            }
            if (m_CollisionID4 == -1)
            {
                m_CollisionID4 = FindEmptyLineData();
                TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4] = new CollisionData_SpriteLine(m_SpriteID);
            }

            // Each edge is cast back to CollisionData_SpriteLine, so the list entry at that index
            // must still hold one.
            CollisionData_SpriteLine p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2];
            p2.StoreLastLineData();
            p2.SetStoreStartX(p.GetX() + BoundBox.Left);
            p2.SetStoreStartY(p.GetY() + BoundBox.Top);
            p2.SetStoreEndX(p.GetX() + BoundBox.Left);
            p2.SetStoreEndY(p.GetY() + BoundBox.Bottom);
            p2.SetActive(true);

            p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3];
            p2.StoreLastLineData();
            p2.SetStoreStartX(p.GetX() + BoundBox.Right);
            p2.SetStoreStartY(p.GetY() + BoundBox.Top);
            p2.SetStoreEndX(p.GetX() + BoundBox.Right);
            p2.SetStoreEndY(p.GetY() + BoundBox.Bottom);
            p2.SetActive(true);

            p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4];
            p2.StoreLastLineData();
            p2.SetStoreStartX(p.GetX() + BoundBox.Left);
            p2.SetStoreStartY(p.GetY() + BoundBox.Bottom);
            p2.SetStoreEndX(p.GetX() + BoundBox.Right);
            p2.SetStoreEndY(p.GetY() + BoundBox.Bottom);
            p2.SetActive(true);
            return false;
        }
        /// <summary>
        /// Runs each frame and always returns false. For a linked, existing sprite with active
        /// physics, the box is rebuilt from the graphics script if the sprite has one, otherwise
        /// from its displayed frame. Inactive physics switches this line and its edges off.
        /// </summary>
        public override bool Update()
        {


            if (m_SpriteID != -1)
            {
                SpriteData p = TheGame.Game1.m_gGameBase.GetGameCode().GetSprite(m_SpriteID);

                if (p != null)
                {

                    if (p.m_pPhysics.m_bActive)
                    {
                        if (p.m_Anims.m_pGraphicScript != null)
                        {
                            UseScriptBox();
                        }
                        else
                        {
                            BoxF Collision;
                            int framecontrol = p.m_Anims.m_Display_Frame;
                            // A frame of -1 means no frame is displayed, so a 32x32 box centred on
                            // the sprite is used. For example, a sprite at (100,50) gives Left 84,
                            // Top 34, Right 116, Bottom 66.
                            if (framecontrol != -1)
                            {
                                FrameData fd = SpriteData.GetFrameData(framecontrol);
                                if (fd != null)
                                {
                                    // The frame offsets move the box's top-left from the sprite
                                    // position; width and height extend it right and down.
                                    Collision = new BoxF(p.GetX() + fd.m_XOffSet, p.GetY() + fd.m_YOffSet, fd.m_Width, fd.m_Height);
                                }
                                else
                                {
                                    // Missing frame data collapses every edge to the point (0,0),
                                    // but the lines are still set active below.
                                    Collision = new BoxF(0, 0, 0, 0);
                                }
                            }
                            else
                            {
                                Collision = new BoxF(p.GetX() - 16, p.GetY() - 16, 32, 32);
                            }

                            // A box from frame data has no empty check, unlike the script path, so
                            // the lines are always switched on here.
                            SetActive(true);

                            StoreLastLineData();
                            SetStoreStartX(Collision.Left);
                            SetStoreStartY(Collision.Top);

                            SetStoreEndX(Collision.Right);
                            SetStoreEndY(Collision.Top);

                            if (m_CollisionID2 == -1)
                            {
                                m_CollisionID2 = FindEmptyLineData();
                                TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2] = new CollisionData_SpriteLine(m_SpriteID);
                            }
                            if (m_CollisionID3 == -1)
                            {
                                m_CollisionID3 = FindEmptyLineData();
                                TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3] = new CollisionData_SpriteLine(m_SpriteID);
                            }
                            if (m_CollisionID4 == -1)
                            {
                                m_CollisionID4 = FindEmptyLineData();
                                TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4] = new CollisionData_SpriteLine(m_SpriteID);
                            }

                            CollisionData_SpriteLine p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2];
                            p2.SetActive(true);
                            p2.StoreLastLineData();
                            p2.SetStoreStartX(Collision.Left);
                            p2.SetStoreStartY(Collision.Top);
                            p2.SetStoreEndX(Collision.Left);
                            p2.SetStoreEndY(Collision.Bottom);

                            p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3];
                            p2.SetActive(true);
                            p2.StoreLastLineData();
                            p2.SetStoreStartX(Collision.Right);
                            p2.SetStoreStartY(Collision.Top);
                            p2.SetStoreEndX(Collision.Right);
                            p2.SetStoreEndY(Collision.Bottom);

                            p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4];
                            p2.SetActive(true);
                            p2.StoreLastLineData();
                            p2.SetStoreStartX(Collision.Left);
                            p2.SetStoreStartY(Collision.Bottom);
                            p2.SetStoreEndX(Collision.Right);
                            p2.SetStoreEndY(Collision.Bottom);
                        }
                    }
                    else
                    {
                        // All three edges are switched off together only once they exist; the top
                        // line is switched off below either way.
                        if (m_CollisionID2 != -1)
                        {
                            TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2].m_bActive = false;
                            TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3].m_bActive = false;
                            TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4].m_bActive = false;
                        }
                        m_bActive = false;
                    }
                }


            }

            return false;
        }
    }

    // Class used for walls that Block other sprites which move around.
    // Sprites will have foot bound boxes that need to be saved in this class 
    public class CollisionData_SpriteMaster_Platform : CollisionData_Base_Sprite
    {
        /// <summary>
        /// Size given at construction; Update takes its extents from the script or frame data.
        /// </summary>
        public int m_Width;
        public int m_Height;

        public CollisionData_SpriteMaster_Platform()
        {
        }
        /// <summary>
        /// Creates a single platform line and runs Update at once, so the line gets ends straight
        /// away whenever the lookup finds the object.
        /// </summary>
        public CollisionData_SpriteMaster_Platform(int _SpriteID, int _w, int _h)
        {
            SetType(MAPCOLL_TYPE.SPRITE_LINE);
            SetLineType(1);
            m_SpriteID = _SpriteID;
            m_bActive = true;
            SetSize(_w, _h);

            Update();
        }

        public void SetSize(int _w, int _h)
        {
            m_Width = _w;
            m_Height = _h;
        }


        /// <summary>
        /// Keeps one line for a platform and always returns false. The line is the top edge of the
        /// script bounds or the frame box, or a sloped segment when the sprite is rotated.
        /// </summary>
        public override bool Update()
        {
            base.Update();
            if (m_SpriteID != -1)
            {
                // The object is fetched through GetTrigger and cast directly to SpriteData, so the
                // ID must name a SpriteData object or the cast throws.
                SpriteData p = (SpriteData)TheGame.Game1.m_gGameBase.GetGameCode().GetTrigger(m_SpriteID);

                if (p != null)
                {

                    if (p.m_pPhysics.m_bActive)
                    {
                        // Script bounds are used only with a positive script ID and a loaded
                        // script. This branch stores the ends without calling
                        // StoreLastLineData.
                        if (p.m_GScriptId > 0 && p.m_Anims.m_pGraphicScript != null)
                        {
                            SetActive(true);
                            Rectangle BoundBox = p.m_Anims.m_pGraphicScript.GetGraphicsScriptSize();
                            SetStoreStartX(p.GetX() + BoundBox.Left);
                            SetStoreStartY(p.GetY() + BoundBox.Top);

                            SetStoreEndX(p.GetX() + BoundBox.Right);
                            SetStoreEndY(p.GetY() + BoundBox.Top);
                        }
                        else
                        {
                            int framecontrol = p.m_Anims.m_Display_Frame;
                            // If GetFrameData returns null, the line keeps its previous ends and
                            // active state.
                            FrameData fd = SpriteData.GetFrameData(framecontrol);
                            if (fd != null)
                            {
                                BoxF Collision = new BoxF(p.GetX() + fd.m_XOffSet, p.GetY() + fd.m_YOffSet, fd.m_Width, fd.m_Height);
                                // With rotation, the top edge is turned about the sprite position
                                // (see BoxF.Rotate) and both ends are moved down by 8. The stored
                                // ends are therefore Left,Top to Right,Bottom, not a horizontal
                                // edge.
                                if (p.m_Rotation != 0)
                                {
                                    SetActive(true);
                                    Collision.Rotate(p.m_Rotation, p.GetX(), p.GetY());
                                    Collision.Top += 8;
                                    Collision.Bottom += 8;

                                    SetStoreStartX(Collision.Left);
                                    SetStoreStartY(Collision.Top);

                                    SetStoreEndX(Collision.Right);
                                    SetStoreEndY(Collision.Bottom);
                                }
                                else
                                {
                                    SetActive(true);

                                    StoreLastLineData();
                                    SetStoreStartX(Collision.Left);
                                    SetStoreStartY(Collision.Top);

                                    SetStoreEndX(Collision.Right);
                                    SetStoreEndY(Collision.Top);
                                    // The type becomes MOVINGWALL only on the unrotated path, and
                                    // the rotated path never sets it back.
                                    SetType(MAPCOLL_TYPE.MOVINGWALL);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Inactive physics switches the line off; a later Update with active
                        // physics switches it back on.
                        m_bActive = false;
                    }
                }
            }

            return false;
        }
    }
    /// <summary>
    /// A master that also serves triggers. Items that report ITEM_TRIGGER take their box from the
    /// trigger's graphics script and other items from the sprite's script. This Update never falls
    /// back to frame data and does not check the physics flag.
    /// </summary>
    public class CollisionData_ScriptMaster : CollisionData_SpriteMaster
    {
        public CollisionData_ScriptMaster()
        {
        }
        public CollisionData_ScriptMaster(int _SpriteID, int _w, int _h)
        {
            SetType(MAPCOLL_TYPE.SPRITE_LINE);
            m_SpriteID = _SpriteID;
            m_bActive = true;
            SetSize(_w, _h);
        }

        public override bool Update()
        {
            // clear the last line
            StoreLastLineData();

            if (m_SpriteID != -1)
            {
                // Items that are not triggers are cast to SpriteData below, so they must be
                // SpriteData objects or the cast throws.
                TriggerData_Base p = (TriggerData_Base)TheGame.Game1.m_gGameBase.GetGameCode().GetTrigger(m_SpriteID);
                if (p != null)
                {
                    if (p.GetBaseItemType() == Base_Items.ITEMS.ITEM_TRIGGER)
                    {
                        // The trigger path returns at once, so the sprite-script steps below never
                        // run for triggers.
                        AddCollisionFromTriggerScript(p);
                        return false;
                    }

                    SpriteData sp = (SpriteData)p;

                    // does not have a graphics script
                    if (sp.m_Anims.m_pGraphicScript == null)
                    {
                        // Without a graphics script, the lines keep their last ends and active
                        // state.
                        return false;
                    }

                    Rectangle BoundBox = sp.m_Anims.m_pGraphicScript.GetGraphicsScriptSize();
                    // Empty bounds, with Left and Right both 0, switch the top line and any
                    // allocated edges off.
                    if (BoundBox.Left == 0 && BoundBox.Right == 0)
                    {
                        SetActive(false);
                        if (m_CollisionID2 != -1)
                        {
                            TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2].SetActive(false);
                            TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3].SetActive(false);
                            TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4].SetActive(false);

                        }

                        return false;
                    }


                    SetActive(true);

                    // StoreLastLineData for this line was already called at the top of Update, so
                    // the new ends are written directly.
                    SetStoreStartX(sp.GetX() + BoundBox.Left);
                    SetStoreStartY(sp.GetY() + BoundBox.Top);

                    SetStoreEndX(sp.GetX() + BoundBox.Right);
                    SetStoreEndY(sp.GetY() + BoundBox.Top);

                    // Edge lines are allocated on first use and linked to this master's sprite.
                    if (m_CollisionID2 == -1)
                    {
                        m_CollisionID2 = FindEmptyLineData();
                        TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2] = new CollisionData_SpriteLine(m_SpriteID);

                    }
                    if (m_CollisionID3 == -1)
                    {
                        m_CollisionID3 = FindEmptyLineData();
                        TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3] = new CollisionData_SpriteLine(m_SpriteID);

                    }
                    if (m_CollisionID4 == -1)
                    {
                        m_CollisionID4 = FindEmptyLineData();
                        TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4] = new CollisionData_SpriteLine(m_SpriteID);

                    }

                    // The left, right and bottom edges follow the same layout as UseScriptBox,
                    // offset by the sprite position.
                    CollisionData_SpriteLine p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2];
                    p2.StoreLastLineData();
                    p2.SetStoreStartX(sp.GetX() + BoundBox.Left);
                    p2.SetStoreStartY(sp.GetY() + BoundBox.Top);
                    p2.SetStoreEndX(sp.GetX() + BoundBox.Left);
                    p2.SetStoreEndY(sp.GetY() + BoundBox.Bottom);
                    p2.SetActive(true);

                    p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3];
                    p2.StoreLastLineData();
                    p2.SetStoreStartX(sp.GetX() + BoundBox.Right);
                    p2.SetStoreStartY(sp.GetY() + BoundBox.Top);
                    p2.SetStoreEndX(sp.GetX() + BoundBox.Right);
                    p2.SetStoreEndY(sp.GetY() + BoundBox.Bottom);
                    p2.SetActive(true);

                    p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4];
                    p2.StoreLastLineData();
                    p2.SetStoreStartX(sp.GetX() + BoundBox.Left);
                    p2.SetStoreStartY(sp.GetY() + BoundBox.Bottom);
                    p2.SetStoreEndX(sp.GetX() + BoundBox.Right);
                    p2.SetStoreEndY(sp.GetY() + BoundBox.Bottom);
                    p2.SetActive(true);



                }
            }

            return false;
        }



        //  build collision lines from the bounds of the trigger's graphics script
        public void AddCollisionFromTriggerScript(TriggerData_Base _Trigger)
        {
            // The box stays empty unless bit 0 of the trigger state is set, and an empty box takes
            // the switch-off path below. For example, m_State 3 uses the script bounds and m_State
            // 2 does not.
            Rectangle BoundBox = new Rectangle();

            if ((_Trigger.m_State & 1) > 0)
            {
                BoundBox = _Trigger.GetAnimation().m_pGraphicScript.GetGraphicsScriptSize();
            }

            if (BoundBox.Left == 0 && BoundBox.Right == 0)
            {
                SetActive(false);
                if (m_CollisionID2 != -1)
                {
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2].SetActive(false);
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3].SetActive(false);
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4].SetActive(false);

                }

                return;
            }


            SetActive(true);

            // The top edge runs along the script's top bound, offset by the trigger position.
            SetStoreStartX(_Trigger.GetX() + BoundBox.Left);
            SetStoreStartY(_Trigger.GetY() + BoundBox.Top);

            SetStoreEndX(_Trigger.GetX() + BoundBox.Right);
            SetStoreEndY(_Trigger.GetY() + BoundBox.Top);

            // If allocating or casting any edge line throws, all three indices are reset to -1.
            // The next call then allocates fresh lines, and entries already placed in the list
            // stay there.
            try
            {



                if (m_CollisionID2 == -1)
                {
                    m_CollisionID2 = FindEmptyLineData();
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2] = new CollisionData_SpriteLine(m_SpriteID);

                }
                if (m_CollisionID3 == -1)
                {
                    m_CollisionID3 = FindEmptyLineData();
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3] = new CollisionData_SpriteLine(m_SpriteID);

                }
                if (m_CollisionID4 == -1)
                {
                    m_CollisionID4 = FindEmptyLineData();
                    TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4] = new CollisionData_SpriteLine(m_SpriteID);

                }

                CollisionData_SpriteLine p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID2];
                p2.StoreLastLineData();
                p2.SetStoreStartX(_Trigger.GetX() + BoundBox.Left);
                p2.SetStoreStartY(_Trigger.GetY() + BoundBox.Top);
                p2.SetStoreEndX(_Trigger.GetX() + BoundBox.Left);
                p2.SetStoreEndY(_Trigger.GetY() + BoundBox.Bottom);
                p2.SetActive(true);

                p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID3];
                p2.StoreLastLineData();
                p2.SetStoreStartX(_Trigger.GetX() + BoundBox.Right);
                p2.SetStoreStartY(_Trigger.GetY() + BoundBox.Top);
                p2.SetStoreEndX(_Trigger.GetX() + BoundBox.Right);
                p2.SetStoreEndY(_Trigger.GetY() + BoundBox.Bottom);
                p2.SetActive(true);

                p2 = (CollisionData_SpriteLine)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[m_CollisionID4];
                p2.StoreLastLineData();
                p2.SetStoreStartX(_Trigger.GetX() + BoundBox.Left);
                p2.SetStoreStartY(_Trigger.GetY() + BoundBox.Bottom);
                p2.SetStoreEndX(_Trigger.GetX() + BoundBox.Right);
                p2.SetStoreEndY(_Trigger.GetY() + BoundBox.Bottom);
                p2.SetActive(true);
            }
            catch
            {
                m_CollisionID2 = -1;
                m_CollisionID3 = -1;
                m_CollisionID4 = -1;
            }
        }
    }
}

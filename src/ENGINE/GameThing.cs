/*
 * Provides the 3D sprite base for game objects, a grid-aware shape subclass, and the shape piece
 * built on it. SpriteData3D holds position, size and mode and checks proximity:
 * CheckHarmfulToPlayer and CheckHarmfulToWeapon walk the current map's harm lists, ask each listed
 * sprite's TestCollisionWith about this one, and can trigger ContactWithSprite. SpriteData3D_Shape
 * adds conversions between a 50-unit grid, world X/Z coordinates and a 0.7-scaled 2D layout, plus
 * a colour table. Alien_Shape uses these: Init picks its model from SHAPE_Handler, Update drops it
 * into place and lifts it while held, and Draw3D tints it and pulses it when highlighted.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;
using MATH_LIB;



namespace ENGINE
{
    /// <summary>
    /// Base type codes decide role: IsPlayer accepts 1 and IsAlien accepts 2 or 23, and
    /// GetFirstPlayer also searches for 1.
    /// </summary>
    public class SpriteData3D : TriggerData_Alien
    {
        /// <summary>
        /// Values of m_BaseType; AVATAR is the 1 that PlayerData_World3D sets.
        /// </summary>
        public enum SPRITE3D_BASETYPE
        {
            AVATAR = 1,
        }

        //SPRITE Properties

        public bool             m_bDisplay;
        public int              m_Delay;

        public ALIEN_MODE       m_Mode              = ALIEN_MODE.WALKING_LEFT_WAIT;
        public ALIEN_MODE       m_BackUpMode        = ALIEN_MODE.WALKING_LEFT_WAIT;

        public int              m_Type;
        public int              m_BaseType;
        public Vector3          m_Position          = new Vector3(10,10,10);
        public Vector3          m_Rotation          = new Vector3(0, 0, 0);
        public float            m_fScale            = 1.0f;
        public float            m_Alpha             = 1.0f;
        public float            m_SpinX;
        public float            m_SpinY;
        public MODELS           m_ModelId;
        public float            m_Speed;

        public float            m_vx;
        public float            m_vy;
        public float            m_vz;

        /// <summary>
        /// Treated as a diameter: CanWeMoveInToSpriteRange adds half of each sprite's width to get
        /// the blocking distance.
        /// </summary>
        public float            m_fSizeWidth        = 25;
        public float            m_DistantToPlayer;

        public Vector3          m_CollisionPoint    = new Vector3();

        public MeshData         m_Nodel;
        public Animation_3D     m_pAnim3D;

        float                   fTime;
        float                   fTimeB;
                    
        /// <summary>
        /// Creates the mesh holder, marks the item ITEM_3D and zeroes X and Y before SetTriggerBase
        /// runs; Z keeps 10 from the field initializer, so a new sprite starts at (0, 0, 10).
        /// </summary>
        public SpriteData3D()
        {
            m_Nodel = new MeshData();
            m_BaseItemType = ITEMS.ITEM_3D;

            m_bDisplay = true;
            m_Position.X = 0;
            m_Position.Y = 0;

            SetTriggerBase();
        }

        public MODELS GetModelID()
        {
            return m_ModelId;
        }

        public int GetIntModelID()
        {
            return (int)m_ModelId;
        }

        public void SetModel(MODELS _ModelID)
        {
            m_ModelId = _ModelID;
        }

        public bool IsPlayer()
        {
            if (m_BaseType == 1)
                return true;

            return false;
        }

        public bool IsAlien()
        {
            if (m_BaseType == 2 || m_BaseType == 23)
                return true;

            return false;
        }

        public float GetX()
        {
            return m_Position.X;
        }

        public void SetX(float _X)
        {
            m_Position.X = _X;
        }

        public void SetZ(float _Z)
        {
            m_Position.Z = _Z;
        }

        public float GetY()
        {
            return m_Position.Y;
        }

        public float GetZ()
        {
            return m_Position.Z;
        }

        public void SetY(float _Y)
        {
            m_Position.Y = _Y;
        }

        public void SetVX(float _vx)
        {
            m_vx = _vx;
        }

        public void SetVZ(float _vz)
        {
            m_vz = _vz;
        }

 #region UpdatedDraw
        /// <summary>
        /// Does nothing here; Alien_Shape overrides it to step m_Mode forward.
        /// </summary>
        public virtual void SetNextMode()
        {

        }
        // Don't use it just yet
        public override void Update()
        {

        }

        public override void Draw3D()
        {
        }

        public override void Draw()
        {
            
            return;

            
        }

        /// <summary>
        /// Returns false when moving to _VetNewPosition would bring this sprite closer to
        /// _TestSprite than the sum of their half widths; a sprite never blocks itself. Example:
        /// two default 25-wide sprites block below 25, so a result of 20 from Math_Lib.GetSqrt
        /// returns false.
        /// </summary>
        public bool CanWeMoveInToSpriteRange(Vector3 _VetNewPosition, SpriteData3D _TestSprite)
        {
            if (this == _TestSprite)
                return true;

            Vector3 vCheck = _VetNewPosition - _TestSprite.m_Position;

            float fRangeOfBoth = Math_Lib.GetSqrt(vCheck.X, vCheck.Y, vCheck.Z);
            float fThisSize = _TestSprite.m_fSizeWidth / 2 + (m_fSizeWidth / 2);
                        
            if (fRangeOfBoth < fThisSize)
            {
                return false;
            }

            return true;
        }

        public bool CheckHarmfulToPlayer(bool _bTakeAction)
        {
            // Each id on the map's harm list is checked in order and the first collision ends the
            // search; this sprite's own id is skipped.
            foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmPlayer3D)
            {
                if (i != m_BaseItemId)
                    try
                    {
                        // An item that is not a SpriteData3D throws on this cast; the catch below
                        // swallows it and the loop moves on to the next id.
                        SpriteData3D pSpr = (SpriteData3D)Base_Items.GetItem(i);
                        if (pSpr != null)
                        {
                            // The harmful sprite runs the test, so with _bTakeAction this sprite's
                            // ContactWithSprite is called with the harmful sprite as its argument.
                            if (pSpr.TestCollisionWith(this, _bTakeAction))
                            {
                                return true;
                            }
                        }
                    }
                    catch (Exception ex) {ex.ToString();}

            }
            return false;
        }

        public bool CheckHarmfulToWeapon(bool _bTakeAction)
        {
            // Same walk as CheckHarmfulToPlayer, over the map's m_pHarmWeapon list instead.
            foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmWeapon)
            {
                if (i != m_BaseItemId)
                    try
                    {
                        SpriteData3D pSpr = (SpriteData3D)Base_Items.GetItem(i);
                        if (pSpr != null)
                        {
                            if (pSpr.TestCollisionWith(this, _bTakeAction))
                            {
                                return true;
                            }
                        }
                    }
                    catch (Exception ex) { ex.ToString(); }

            }
            return false;
        }

        public virtual bool TestCollisionWith(SpriteData3D _Spr, bool _bTakeAction)
        {
            // Only X and Z count; height difference is ignored, so sprites stacked vertically
            // still collide.
            float fOffX = this.GetX() - _Spr.GetX();
            float fOffZ = this.GetZ() - _Spr.GetZ();

            float fRange = Math_Lib.GetRangeOf(fOffX, fOffZ);
            // The contact radius is a fixed 15 units, independent of m_fSizeWidth.
            if (fRange < 15)
            {
                if (_bTakeAction)
                    _Spr.ContactWithSprite(this);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Default reaction to contact does nothing and reports false; subclasses override it.
        /// </summary>
        public virtual bool ContactWithSprite(SpriteData3D _Spr)
        {
            //Override me
            return false;
        }

        public virtual bool AlienHitMe(SpriteData3D _HitBy)
        {
            return true;
        }
#endregion
    }

    public class SpriteData3D_Shape : SpriteData3D
    {
        public SpriteData3D_Shape()
        {
        }

        /// <summary>
        /// Scans every item slot from 0 upward and returns the lowest-numbered valid 3D sprite with
        /// base type 1, or null when there is none.
        /// </summary>
        public SpriteData3D GetFirstPlayer()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite3D() == true)
                    {
                        SpriteData3D pSpr = (SpriteData3D)Base_Items.GetItem(i);
                        if (pSpr.m_BaseType == 1)
                            return pSpr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Grid cells are 50 units, and cell (0,0) sits at world (-300, 0, -320). Example: cell
        /// (6,7) gives (0, 0, 30).
        /// </summary>
        public Vector3 GetPositionFromGrid(int _x, int _y)
        {
            return new Vector3(  (_x * 50) - 300,
                                 0,
                                 (_y * 50) - 320);
        }

        public Vector2 GetPosition2DFromGrid(int _x, int _y)
        {
            Vector2 v = new Vector2((_x * 50), (_y * 50));


            // Layout space scales grid units by 0.7 and shifts them by (300, 320); cell (2,3)
            // gives (100*0.7+300, 150*0.7+320) = (370, 425).
            return new Vector2(     ((v.X) * 0.7f) + 300,
                                    ((v.Y) * 0.7f) + 320);
        }

        /// <summary>
        /// Uses world X and Z directly, without removing the -300/-320 grid origin, so world (0, y,
        /// 0) maps to (300, 320).
        /// </summary>
        public Vector2 GetPosition2DFromGrid(Vector3 _Pos)
        {
           return new Vector2(( (_Pos.X) * 0.7f) + 300,
                              ( (_Pos.Z) * 0.7f) + 320);
        }

        public static int GetGridX(float _x)
        {

            // Inverse of GetPositionFromGrid for X. The int cast truncates toward zero, so every x
            // from -349 to -251 gives column 0. Example: x = 20 gives 320/50 = 6.
            return (int)((_x + 300) / 50);
        }

        public static int GetGridY(float _y)
        {
            // Same as GetGridX but with the -320 origin; y = 30 gives 350/50 = 7.
            return (int)((_y + 320) / 50);
        }

        public int Get2DX(float _x)
        {
            // The scaled part is truncated before the offset is added: _x = 15 gives 10.5, cut to
            // 10, then 310.
            return  (int) (_x * 0.7f) + 300;
        }
        public int Get2DY(float _y)
        {
            
            return  (int) (_y * 0.7f) + 320;
        }

        public Vector3 GetColourFromShape(SHAPE_COLOR _ShapeColor)
        {
            // Mid-grey 0.5 is returned for SC_NONE, SC_Extra_C, SC_Max and any value the switch
            // does not list.
            Vector3 ColorR = new Vector3(0.5f,0.5f,0.5f);
            switch(_ShapeColor)
            {
                case SHAPE_COLOR.SC_Red:
                    ColorR.X = 1; ColorR.Y = 0; ColorR.Z = 0;
                    break;
                case SHAPE_COLOR.SC_Green:
                    ColorR.X = 0; ColorR.Y = 1; ColorR.Z = 0;
                    break;
                case SHAPE_COLOR.SC_Yellow:
                    ColorR.X = 0.9f; ColorR.Y = 0.9f; ColorR.Z = 0.2f;
                    break;
                case SHAPE_COLOR.SC_Blue:
                    ColorR.X = 0; ColorR.Y = 0; ColorR.Z = 1;
                    break;
                case SHAPE_COLOR.SC_White:
                    ColorR.X = 1; ColorR.Y = 1; ColorR.Z = 1;
                    break;
                case SHAPE_COLOR.SC_Black:
                    ColorR.X = 0; ColorR.Y = 0; ColorR.Z = 0;
                    break;
                case SHAPE_COLOR.SC_LightGray:
                    ColorR.X = 0.35f; ColorR.Y = 0.35f; ColorR.Z = 0.35f;
                    break;
                case SHAPE_COLOR.SC_Orange:
                    ColorR.X = 1; ColorR.Y = 0.5f; ColorR.Z = 0.1f;
                    break;
                case SHAPE_COLOR.SC_Brown:
                    ColorR.X = 0.56f; ColorR.Y = 0.25f; ColorR.Z = 0.117f;
                    break;
                // The _Extra colours reuse the RGB values of their plain counterparts.
                case SHAPE_COLOR.SC_Red_Extra:
                    ColorR.X = 1; ColorR.Y = 0; ColorR.Z = 0;
                    break;
                case SHAPE_COLOR.SC_Brown_Extra:
                    ColorR.X = 0.56f; ColorR.Y = 0.25f; ColorR.Z = 0.117f;
                    break;
                case SHAPE_COLOR.SC_Green_Extra:
                    ColorR.X = 0; ColorR.Y = 1; ColorR.Z = 0;
                    break;
                case SHAPE_COLOR.SC_NONE:
                    break;
                case SHAPE_COLOR.SC_Extra_C:
                    break;
                case SHAPE_COLOR.SC_Max:
                    break;
                   
            }
            return ColorR;
        }
    }

    public class Alien_Shape : SpriteData3D_Shape
    {
        
        public SHAPETYPE    m_ShapeType;
        public Animation_2D m_Anim = new Animation_2D();
        public bool         m_bHiLight;
        public bool         m_bHolding;
        public SHAPE_COLOR  m_Shape_Colour;
        public float        m_HiLightEffect;
       
        /// <summary>
        /// Base constructors run first, so the ITEM_SPRITE3D set here replaces the ITEM_3D set by
        /// SpriteData3D.
        /// </summary>
        public Alien_Shape() : base()
        {
            m_bHiLight      = false;
            m_bHolding      = false;
            SetBaseItemType(ITEMS.ITEM_SPRITE3D);
        }

        //Block
        public override void Init()
        {
            SetTriggerBase();
            // m_ShapeType must be set before Init, because it indexes the shape handler table that
            // supplies the model.
            SHAPE_Handler pHand    = SHAPE_Handler.Shapes_Handler_Data[(int)m_ShapeType];
            SetModel(pHand.m_ModelId);

            SetLayer(LAYERS.LAYER_5);
            

            // The shape starts waiting and fully transparent; Update only moves or fades it once
            // m_Mode has reached SHAPES_APPEARING.
            m_Mode = ALIEN_MODE.SHAPES_WAIT;
            m_Alpha = 0;

            m_AlienType = 6;
        }

        public override void SetNextMode()
        {           
           
            // Advances to the next value in ALIEN_MODE's declared order; the switch below takes no
            // action for either case.
            m_Mode += 1;
             switch (m_Mode)
             {
                    case ALIEN_MODE.SHAPES_APPEARING: break;
                    case ALIEN_MODE.SHAPES_INGAME: break;
            }
        }

        //Block
        public override void Update()
        {
            if (m_Mode == ALIEN_MODE.SHAPES_APPEARING)
            {
                
                // Drops 10 units per update and, once below 10, snaps to 0 and advances the mode.
                // Example: Y = 35 goes 25, 15, 5, then 0, and SHAPES_INGAME is entered. The mode
                // only advances from inside this descent.
                if (m_Position.Y > 0)
                {
                    m_Position.Y -= 10;
                    if (m_Position.Y < 10)
                    {
                        m_Position.Y = 0;
                        SetNextMode();
                    }
                }

                // Fades in by 0.02 per update and stops once alpha reaches 1, so the last step can
                // leave it just above 1.
                if (m_Alpha < 1)
                {
                    m_Alpha += 0.02f;
                }
            }

            if (m_Mode == ALIEN_MODE.SHAPES_INGAME)
            {
                // A held shape rises 10 units per update until Y is at least 30 (0, 10, 20, 30); a
                // released shape drops back 10 per update while above 0.
                if (m_bHolding)
                {
                    if (m_Position.Y < 30)
                    {
                        m_Position.Y += 10;
                    }
                }
                else
                {
                    if (m_Position.Y > 0)
                    {
                        m_Position.Y -= 10;
                    }
                }
            }
            
            
        }

        //Block
        public override void Draw()
        {
        }

        //Block
        public override void Draw3D()
        {
            
            
            SHAPE_COLOR_Handler pHandColor = SHAPE_COLOR_Handler.Shapes_Color_Handler_Data[(int)m_Shape_Colour];
            SHAPE_Handler       pHand   = SHAPE_Handler.Shapes_Handler_Data[(int)m_ShapeType];
            Vector3             vLoc    = m_Position;

            // Maps the stored position onto the drawn board with slight X/Z scaling and a 20-unit
            // shift, then adds the handler's per-shape offsets; the handler's Y offset moves Z and
            // its Z offset moves Y.
            vLoc = new Vector3(m_Position.X * 0.98f + 20, m_Position.Y, m_Position.Z * 1.04f + 20);

            vLoc.X += pHand.m_xOffSet3D;
            vLoc.Z += pHand.m_yOffSet3D;
            vLoc.Y += pHand.m_zOffSet3D;

            Vector3 Rot = m_Rotation;
            // X rotation comes only from the shape handler and overrides any X in m_Rotation.
            Rot.X = -pHand.m_Angle;

            // The highlight phase advances here, so the pulse speed follows how often Draw3D is
            // called. While highlighted the phase falls 0.05 per draw and wraps back by 3.142
            // after passing -3.142; otherwise it climbs back toward 0 in 0.05 steps.
            if (m_bHiLight)
            {
                m_HiLightEffect -= 0.05f;
                if (m_HiLightEffect < -3.142f)
                    m_HiLightEffect += 3.142f;
            }
            else
            {
                if (m_HiLightEffect < 0)
                    m_HiLightEffect += 0.05f;
            }
            Vector3 vecColorHi = new Vector3(0.588f, 0.588f, 0.588f);
            // For a phase between -3.142 and 0 the sine lies in [-1, 0], so the added tint darkens
            // the base colour. Example: phase -1.571 gives Effect -1, Color 1.088 and fEffect
            // -0.25, so each channel drops by 0.272 and red (1,0,0) becomes (0.728, -0.272,
            // -0.272). At phase 0 the colour is unchanged.
            float Effect = (float)Math.Sin(m_HiLightEffect);
            float Color = 0.588f - Effect / 2;

            vecColorHi = new Vector3(Color, Color, Color);

            float fEffect = Effect / 4;
            Vector3 vecColor = GetColourFromShape(m_Shape_Colour);
            vecColor.X += vecColorHi.X * fEffect;
            vecColor.Y += vecColorHi.Y * fEffect;
            vecColor.Z += vecColorHi.Z * fEffect;

            Game1.m_gDisplay3DBase.DrawModel_Selected( vLoc,
                                                       Rot,
                                                       m_ModelId,
                                                       m_Alpha,
                                                       (int)pHandColor.m_PageId,
                                                       vecColor);

         }
    }
}

/*
 * Sprite frame data plus one projectile alien. FrameDataEffect carries per-draw colour, rotation
 * and scale, defaulting to white, 0 and 1. FrameData describes a frame's source rectangle on a
 * texture page, with draw offsets and flip flags, and derives width and height from the edges.
 * Aliens_GG_Weapons flies straight along its physics direction at 5 pixels per update while
 * spinning. On impact it changes its own item type and spawns particle effect 1.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{
    public class FrameDataEffect
    {
        public Color m_Color;

        public float m_Rotation;

        public float m_Scale;

        public FrameDataEffect()
        {
            m_Color = Color.White;
            m_Rotation = 0f;
            m_Scale = 1f;
        }
    }

    public class FrameData
    {
        public int m_Top;

        public int m_Left;

        public int m_Bottom;

        public int m_Right;

        public int m_Width;

        public int m_Height;

        public int m_PageId;

        public int m_XOffSet;

        public int m_YOffSet;

        public bool m_bIsLeft;

        public bool m_bCanBeFlipped;

        public FrameData()
        {
            m_Top = 0;
            m_Bottom = 32;
            m_Left = 0;
            m_Right = 32;
            m_Width = 32;
            m_Height = 32;
            m_PageId = 1;
            m_XOffSet = 0;
            m_YOffSet = 0;
            m_bIsLeft = false;
            m_bCanBeFlipped = false;
        }

        /// <summary>
        /// Width and height come from the edges: top 10 and bottom 42 give height 32. Call
        /// UpdateSize again after changing any edge.
        /// </summary>
        public FrameData(int _Top, int _Bottom, int _Left, int _Right, int _PageId, int _xOffSet, int _yOffSet, bool _IsLeft, bool _CanBeFliped)
        {
            m_Top = _Top;
            m_Bottom = _Bottom;
            m_Left = _Left;
            m_Right = _Right;
            m_PageId = _PageId;
            m_XOffSet = _xOffSet;
            m_YOffSet = _yOffSet;
            m_bIsLeft = _IsLeft;
            m_bCanBeFlipped = _CanBeFliped;
            UpdateSize();
        }

        public void UpdateSize()
        {
            m_Width = m_Right - m_Left;
            m_Height = m_Bottom - m_Top;
        }
    }

    public class Aliens_GG_Weapons : Aliens
    {
        /// <summary>
        /// Registers a 31 by 31 sprite collision entry on the current map, so other movers can hit
        /// it.
        /// </summary>
        public override void Init()
        {
            TriggerData_Base.GetCurrentMap().AddToCollision(this, 31, 31);
            SetLayer(Base_Items.LAYERS.LAYER_5);
        }

        public override void Update()
        {
            m_Anims.m_Display_Frame = 6;
            float fSpeed = 5f;
            // Math.Cos and Math.Sin take the direction in radians: 0 gives VX 5 and VY 0.
            SetVX((float)Math.Cos(m_pPhysics.GetDirection()) * fSpeed);
            SetVY((float)Math.Sin(m_pPhysics.GetDirection()) * fSpeed);
            m_Rotation += 0.3f;
            // The test uses zero velocity, so it checks the current position. When blocked, the
            // item type becomes ITEM_BASE and a particle effect is spawned at that spot.
            if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0f, 0f))
            {
                SetX(GetX() + GetVX());
                SetY(GetY() + GetVY());
            }
            else
            {
                m_BaseItemType = Base_Items.ITEMS.ITEM_BASE;
                MapData.CreateParticaleEffectFrom(-1, 1, 0, GetX(), GetY());
            }
        }

        /// <summary>
        /// Any base-type-2 sprite it touches is changed to ITEM_BASE. Returning true makes the
        /// contact block movement in CanWeMoveIntersect.
        /// </summary>
        public override bool ContactWithSprite(int _SpriteId, int _CollisionID)
        {
            SpriteData sprite = GetSprite(_SpriteId);
            if (sprite != null && sprite.m_BaseType == 2)
            {
                sprite.SetBaseItemType(Base_Items.ITEMS.ITEM_BASE);
            }
            return true;
        }

        public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
        {
            SetLasterFrame();
            return true;
        }
    }
}

/*
 * A rectangular trigger zone that fires an effect when another sprite's physics box overlaps it.
 * TestZones builds that box from the sprite's final position and size. Zone type 1 places the
 * rectangle relative to the owning sprite's integer game position, and type 2 uses it as absolute
 * coordinates. InZoneEffect then changes the owner's stage, changes its graphic script, or sets
 * the effect data, and turns the zone off.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic; // Dictionary<,>
using System.Globalization; // NumberStyles
using TheGame;

namespace ENGINE
{
    public class ZoneData
    {
        private bool    m_bActive;
        private int     m_Type;
        public Microsoft.Xna.Framework.Rectangle   m_Rect;

        private int     m_EffectType;
        public int     m_EffectData;

        public ZoneData()
        {
            m_bActive = true;
            m_Type = 1;
            // The default rectangle runs from X 0 to 164 and from Y -16 to 32 relative to its
            // anchor.
            m_Rect = new Microsoft.Xna.Framework.Rectangle(0, -16, 164, 48);
        }

        public ZoneData(int _Type, int _Data)
        {
            m_bActive = true;
            m_Type = 1;
            m_EffectType    = _Type;
            m_EffectData = _Data;
            m_Rect = new Microsoft.Xna.Framework.Rectangle(0, -16, 164, 48);
        }

        public void SetActive(bool _bActive)
        {
            m_bActive = _bActive;
        }

        public void SetRect(int _x, int _y, int _w, int _h)
        {
            m_Rect = new Microsoft.Xna.Framework.Rectangle(_x, _y, _w, _h);
        }

        public bool IsZoneActive()
        {
            return m_bActive;
        }
        
        public int GetZoneType()
        {
            return m_Type;
        }
        public int GetZoneEffectType()
        {
            return m_EffectType;
        }


        public void InZoneEffect(SpriteData _pSprite, SpriteData _pHitSprite)
        {
            // Effect types 1, 2 and 3 each deactivate the zone. Any other type, including 0 from
            // the parameterless constructor, leaves the zone active and does nothing.
            if (m_EffectType == 1)
            {
                m_bActive = false;
                _pSprite.m_Stage.SetStageId(m_EffectData);
            }
            if (m_EffectType == 2)
            {
                m_bActive = false;
                _pSprite.m_Anims.SetGraphicScriptIfNotSet(m_EffectData);
            }
            if (m_EffectType == 3)
            {
                m_bActive = false;
                m_EffectData = 1;   //set to the exit number
            }
        }

        //Check if "_SpriteOther" just entered a zone
        public bool TestZones(SpriteData _pSprite, SpriteData _SpriteOther)
        {
            if (!IsZoneActive()) return false;

            // The other sprite's box is centred on its final position. Example: X 100 and width 20
            // give Left 90 and Right 110.
            float _fl1_Left     = _SpriteOther.m_pPhysics.GetFinal_X()    -   (_SpriteOther.m_pPhysics.GetWidth()   / 2.0f);
            float _fl1_Right    = _SpriteOther.m_pPhysics.GetFinal_X()    +   (_SpriteOther.m_pPhysics.GetWidth()   / 2.0f);
            float _fl1_Top      = _SpriteOther.m_pPhysics.GetFinal_Y()    -   (_SpriteOther.m_pPhysics.GetHeight()  / 2.0f);
            float _fl1_Bottom   = _SpriteOther.m_pPhysics.GetFinal_Y() + (_SpriteOther.m_pPhysics.GetHeight() / 2.0f);
    
            if (this.GetZoneType() == 1)
            {
                int _X = _pSprite.GetIntGameX();
                int _Y = _pSprite.GetIntGameY();
                // Edges that only touch count as overlap, because the rejections use strict
                // comparisons.
                if (_Y + m_Rect.Bottom < _fl1_Top) return false;
                if (_Y + m_Rect.Top > _fl1_Bottom) return false;
                if (_X + m_Rect.Left > _fl1_Right) return false;
                if (_X + m_Rect.Right < _fl1_Left) return false;

                InZoneEffect(_pSprite, _SpriteOther);
            }

            if (this.GetZoneType() == 2)
            {
                if (m_Rect.Bottom < _fl1_Top) return false;
                if (m_Rect.Top > _fl1_Bottom) return false;
                if (m_Rect.Left > _fl1_Right) return false;
                if (m_Rect.Right < _fl1_Left) return false;

                InZoneEffect(_pSprite, _SpriteOther);
            }

            // Also returns true for an active zone whose type is neither 1 nor 2, without any
            // effect.
            return true;
        }
    }
}

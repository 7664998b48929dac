/*
 * Holds a list of ZoneData entries, plus a rectangle whose position follows an owner and a
 * countdown timer. The constructors and SetStage set a type code and, where given, the
 * KeyBase_Game script; zones are added through AddNewZone and SetBasicZoneScript. TestZones goes
 * through all item slots for player sprites and asks each zone to test the given sprite against
 * them. HaveZonesHits is a standalone rectangle overlap test.
 */
using Microsoft.Xna.Framework;
using MATH_LIB;
using Microsoft.Xna.Framework.Storage;

namespace ENGINE
{
    public class ZoneCollection
    {
        /// <summary>
        /// UpdatePos writes only X and Y; width and height keep whatever value was assigned
        /// directly.
        /// </summary>
        public Rectangle m_Size;
        public KeyBase_Game m_GScript;


        private int m_Type;
        
        /// <summary>
        /// Decremented by one on each UpdatePos call until it reaches 0, even while the collection
        /// is inactive.
        /// </summary>
        public int m_ActiveTime;

        public Base_Items GetItem(int _index)
        {
            return TheGame.Game1.m_gGameBase.GetGameCode().GetItem(_index);
        }

        public bool m_bActive = true;
        private System.Collections.Generic.List<ZoneData> m_pZones = new System.Collections.Generic.List<ZoneData>();
        public ZoneCollection()
        {
            m_ActiveTime = 0;
            m_bActive = true;
            m_Type = 1;
        }
        /// <summary>
        /// Copies only the active flag and the type; m_ActiveTime stays 0 and m_GScript stays null.
        /// </summary>
        public ZoneCollection(Collision_2D _Col_Other)
        {
            m_bActive = _Col_Other.m_bActive;
            m_Type = _Col_Other.m_Type;
        }
        public ZoneCollection(KeyBase_Game _Stage)
        {
            m_ActiveTime = 0;
            m_bActive = true;

            m_GScript = _Stage;
            m_Type = 2;
        }

        public void SetStage(KeyBase_Game _Stage)
        {
            m_ActiveTime = 0;
            m_bActive = true;
            m_GScript = _Stage;
            m_Type = 2;
        }

        public void SetBasicZoneScript()
        {
            m_pZones.Add(new ZoneData());
        }
        public void SetBasicZoneScript(int _ScriptID)
        {
            m_pZones.Add(new ZoneData(1, _ScriptID));
        }

        public void AddNewZone()
        {
            m_pZones.Add(new ZoneData());
        }
        public void AddNewZone(ZoneData _ZoneData)
        {
            m_pZones.Add(_ZoneData);
        }

        /// <summary>
        /// Indexes the list directly, so an index outside 0 to Count - 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ZoneData GetZone(int _index)
        {
            return m_pZones[_index];
        }
        /// <summary>
        /// The timer is decremented before the active check, so an inactive collection still counts
        /// down but keeps its old position. The int cast truncates toward zero; for example, 12.7
        /// becomes 12 and -0.5 becomes 0.
        /// </summary>
        public void UpdatePos(float _x, float _y)
        {
            if (m_ActiveTime > 0)
            {
                m_ActiveTime--;
            }
            if (!m_bActive)
            {
                return;
            }
            m_Size.X = (int)_x;
            m_Size.Y = (int)_y;
        }

        /// <summary>
        /// Compares left edges only, so equal left edges return false.
        /// </summary>
        public bool IsToTheRight(Collision_2D _Col_Other)
        {
            if (this.m_Size.Left > _Col_Other.m_Size.Left)
            {

                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops at the first zone that reports a hit against any player; items that are not player
        /// sprites are skipped.
        /// </summary>
        public bool TestZones(SpriteData _pSprite)
        {
            for (int c = 0; c < (int)ENGINE.CONST.MAX_ITEMS; c++)
            {
                if (GetItem(c) != null)
                {
                    if (GetItem(c).IsItemValidSprite())
                    {
                        SpriteData pPlayer = (SpriteData)GetItem(c);
                        if (pPlayer.IsPlayer())
                        {
                            foreach (ZoneData item in m_pZones)
                            {
                                if (item.TestZones(_pSprite, pPlayer))
                                {
                                    return false;
                                }
                            }
                        }

                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Touching edges count as overlapping because each rejection test is strict; for example,
        /// a box with Bottom 10 and another with Top 10 overlap.
        /// </summary>
        public bool HaveZonesHits(Rectangle _a, Rectangle _b)
        {
            // Check if box a is higher than box b
            if (_a.Bottom < _b.Top)
            {
                return false;
            }
            // Check if box a is lower than box b
            if (_a.Top > _b.Bottom)
            {
                return false;
            }
            // Check if box a is to the right of box b
            if (_a.Left > _b.Right)
            {
                return false;
            }
            // Check if box a is to the left of box b
            if (_a.Right < _b.Left)
            {
                return false;
            }
            return true;
        }
    }
}

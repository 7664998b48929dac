/*
 * A trigger that tints player sprites by their distance from its position. Inside m_Radius a
 * player gets m_Col. In the ring out to m_OutterRadius a player gets a fixed colour instead.
 * Players beyond the outer radius are left as they are. Map data supplies both radii after the
 * base trigger fields, and the colour is reset to blue on every load.
 */
using Microsoft.Xna.Framework;
using MATH_LIB;
using TheGame;


namespace ENGINE
{
    public class TriggerData_Colour : TriggerData_Base
    {
        /// <summary>
        /// Inner radius for the full tint. The default is 64, overwritten on load.
        /// </summary>
        public int m_Radius;
        /// <summary>
        /// Outer edge of the ring. The default is 96, and it is expected to be larger than
        /// m_Radius.
        /// </summary>
        public int m_OutterRadius;
        public Color m_Col;

        // Default Constructor
        public TriggerData_Colour()
            : base()
        {
            SetTriggerType(TRIGGER_TYPES.COLOUR);
            m_Radius = 64;
            m_OutterRadius = 96;
            m_TalkOn |= (int)     TALKON.PLAYERIN;

            m_Col = Color.Blue;

            Init_Base(); 
        }

        //===========================================================================
        public override void Clone(TriggerData_Base _CopyBaes)
        {
            // The cast requires _CopyBaes to be a TriggerData_Colour; any other type throws
            // InvalidCastException.
            TriggerData_Colour pDist = (TriggerData_Colour)_CopyBaes;
            m_Radius = pDist.m_Radius;
            m_OutterRadius = pDist.m_OutterRadius;
            m_Col = pDist.m_Col;
            base.Clone(_CopyBaes);
        }

        //===========================================================================
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            // The two radii follow the base fields as consecutive UInt16 values, so the order must
            // match the map data.
            m_Radius = (int) _br.ReadUInt16();
            m_OutterRadius = (int) _br.ReadUInt16();
            // Colour is not stored in the map data, so it is always Blue after loading.
            m_Col = Color.Blue;
        }

        public override void Update()
        {
            // Every item slot is scanned each update, and only 2D sprites whose base type is
            // PLAYER are considered.
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite())
                    {
                        SpriteData sprite = (SpriteData)Base_Items.GetItem(i);
                        if (sprite.m_BaseType == (int)SPRITE_TYPES.PLAYER)
                        {

                            float fdX = sprite.GetX() - m_X;
                            float fdY = sprite.GetY() - m_Y;
                            float fRange = Math_Lib.GetRangeOf(fdX, fdY);
                            // A strict comparison, so a player exactly on the outer radius is not
                            // tinted.
                            if (fRange < m_OutterRadius)
                            {
                                if (fRange < m_Radius)
                                {
                                    sprite.AssignColour(m_Col);
                                }
                                else
                                {
                                    // Maps the player's position in the ring onto a 0–100 scale.
                                    // With radii 64 and 96, a player at 80 gives (80 − 64) × 100 /
                                    // 32 = 50.
                                    fRange -= m_Radius;
                                    float fRemainningRange = ((float)m_OutterRadius - m_Radius);
                                    fRemainningRange = 100.0f / fRemainningRange;
                                    fRange = fRange * fRemainningRange;

                                    // Integer step sizes per channel. For Blue (0, 0, 255), iR and
                                    // iG are 255 / 100 = 2 and iB is 0.
                                    int iR = (255 - m_Col.R) / 100;
                                    int iG = (255 - m_Col.G) / 100;
                                    int iB = (255 - m_Col.B) / 100;

                                    Color Col = Color.Red;

                                    sprite.AssignColour(Col);

                                }
                            }
                        }
                    }
                }
            }
        }

    }
}

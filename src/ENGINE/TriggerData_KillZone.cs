/*
 * A trigger that sends DIE to every 2D player sprite within m_Radius of its position, on every
 * update. When the KILL_ALIENS_ALWAYS state bit is set, it also sends DIE to alien triggers within
 * the same radius. It scans every item slot each update. The radius is read from map data after
 * the base trigger fields.
 */
using Microsoft.Xna.Framework;
using MATH_LIB;
using TheGame;


namespace ENGINE
{
    // This Trigger Will Kill Any Aliens IN or Passed Throught!!
    public class TriggerData_KillZone : TriggerData_Base
    {
        /// <summary>
        /// Kill radius. The default is 64, replaced on load.
        /// </summary>
        public int m_Radius;

        // Default Constructor
        public TriggerData_KillZone() : base()
        {
            SetTriggerType(TRIGGER_TYPES.KILLZONE);
            m_Radius = 64;
            // This class's Update does not read m_TalkOn, so players are checked whatever these
            // bits hold.
            m_TalkOn |= (int)     TALKON.PLAYERIN;

            Init_Base(); 
        }

        //===========================================================================
        public override void Clone(TriggerData_Base _CopyBaes)
        {
            // The cast requires a TriggerData_KillZone; the radius is copied before the base
            // fields.
            TriggerData_KillZone pDist = (TriggerData_KillZone)_CopyBaes;
            m_Radius = pDist.m_Radius;
            base.Clone(_CopyBaes);
        }

        //===========================================================================
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            // The radius is one UInt16 following the base data.
            m_Radius = (int) _br.ReadUInt16();
        }

        public override void Update()
        {
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidSprite())
                    {
                        SpriteData sprite = (SpriteData)Base_Items.GetItem(i);
                        // Offsets are worked out for every 2D sprite but used only when it is a
                        // player.
                        float fdX = sprite.GetX() - m_X;
                        float fdY = sprite.GetY() - m_Y;
                        if (sprite.m_BaseType == (int)SPRITE_TYPES.PLAYER)
                        {
                            float fRange = Math_Lib.GetRangeOf(fdX, fdY);
                            // A strict comparison, and DIE is sent again on each update while the
                            // player stays inside.
                            if (fRange < m_Radius)
                            {
                                sprite.SetMessage((int)SpriteMessage.DIE);
                            }
                        }
                    }

                    // Have Killing ENEMIES Even if out of screen
                    if ((m_State & (int)TSTATE.KILL_ALIENS_ALWAYS) > 0)
                    {
                        if (Base_Items.GetItem(i).IsItemValidTrigger())
                        {
                            TriggerData_Base trigger = (TriggerData_Base)Base_Items.GetItem(i);
                            // Only triggers of type ALIEN are affected; other trigger types are
                            // skipped.
                            if (trigger.m_TriggerType == TRIGGER_TYPES.ALIEN)
                            {
                                SpriteData alien = (SpriteData)Base_Items.GetItem(i);
                                float fdX = alien.GetX() - m_X;
                                float fdY = alien.GetY() - m_Y;
                                float fRange = Math_Lib.GetRangeOf(fdX, fdY);
                                if (fRange < m_Radius)
                                {
                                    alien.SetMessage((int)SpriteMessage.DIE);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * A trigger that plays a sound once when a player enters its radius. It also sends its message on
 * every update for each player inside. m_PlayedIsIn latches after the sound plays and clears on
 * the first update with no player inside. SetMessage can also start the trigger from outside:
 * while the MESSAGE0 bit is set, it plays the sound and marks the trigger as talking and active.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using MATH_LIB;
using TheGame;


namespace ENGINE
{
    public class TriggerData_Sound : TriggerData_Base
    {
        public int m_Radius;
        /// <summary>
        /// A SOUNDS value, defaulting to BEEP; it is read from map data as a UInt16.
        /// </summary>
        public int m_SoundID;
        /// <summary>
        /// Latch that keeps the sound to one play per entry; it clears once no player is
        /// inside the radius.
        /// </summary>
        public bool m_PlayedIsIn;

        // Default Constructor
        public TriggerData_Sound()
            : base()
        {
            SetTriggerType(TRIGGER_TYPES.SOUND);
            m_Radius = 64;
            m_SoundID = (int)SOUNDS.BEEP;
            m_TalkOn |= (int)     TALKON.PLAYERIN;
            m_PlayedIsIn = false;

            Init_Base(); 
        }

        //===========================================================================
        public override void Clone(TriggerData_Base _CopyBaes)
        {
            TriggerData_Sound pDist = (TriggerData_Sound)_CopyBaes;
            m_Radius = pDist.m_Radius;
            m_SoundID = pDist.m_SoundID;
            // The latch is copied too, so a clone of a trigger that has already played stays
            // silent until no player is inside.
            m_PlayedIsIn = pDist.m_PlayedIsIn;
            base.Clone(_CopyBaes);
        }

        //===========================================================================
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            m_Radius = (int) _br.ReadUInt16();
            // The sound id follows the radius in the map data, after the base fields.
            m_SoundID = (int) _br.ReadUInt16();
        }

        public override void Update()
        {
            // Records whether any player was inside during this update, and drives the reset
            // below.
            bool bAnyIn = false;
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
                            if (fRange < m_Radius)
                            {
                                bAnyIn = true;
                                // The message is sent for every player inside on every update;
                                // only the sound is limited by the latch.
                                SendMessageNow();
                                if (!m_PlayedIsIn)
                                {
                                    m_PlayedIsIn = true;
                                    PlaySound((SOUNDS)m_SoundID);
                                }
                            }
                        }
                    }
                }
            }
            // Clearing the latch lets the next entry play again. For example: inside on updates
            // 1–3 plays once at 1, outside at 4 clears it, inside at 5 plays again.
            if (!bAnyIn)
            {
                m_PlayedIsIn = false;
            }
        }

        //===========================================================================
        // Allows us to set Messages from outside sources
        //===========================================================================
        public override void SetMessage(int _Messages)
        {
            // Replaces any earlier messages rather than combining them.
            m_ReceivedMessages = _Messages;

            if ((m_TalkOn & (int)TALKON.MESSAGE0) > 0)
            {
                // MESSAGE0 is cleared before anything else, so only the first call while it is set
                // starts the sound; later calls just store the messages.
                m_TalkOn &= ~(int)TALKON.MESSAGE0;
                // START_TALKING guards against playing again if the trigger is already talking.
                if ((m_State & (int)TSTATE.START_TALKING) != (int)TSTATE.START_TALKING)
                {
                    PlaySound((SOUNDS)m_SoundID);
                    m_State |= (int)TSTATE.START_TALKING;       // True
                    m_bActive = true;
                }
            }
        }


    }
}

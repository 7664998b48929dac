/*
 * A counter trigger. It loads a start count after the base fields and counts down on message bit
 * 1. When the count reaches zero it sends its message, and message bit 32 adds one back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using TheGame;

namespace ENGINE
{
    public class TriggerData_Counter : ENGINE.TriggerData_Base
    {
        public int m_nStartCounter = 3;

        public TriggerData_Counter()
        {
            SetTriggerType( TRIGGER_TYPES.COUNTER);
            Init_Base();
        }
        
        public override void LoadGameData(MapTriggerRaw _br , int _LinkOffSet )
        {
            LoadGameDataBase( _br , _LinkOffSet );
            m_nStartCounter       = _br.ReadUInt16();
        }

        public override void SetMessage( int _Messages )
        {
            m_ReceivedMessages  = _Messages;

            if ( ( _Messages & 1 ) > 0 )
            {
                m_nStartCounter--;

                // The message is sent only on the step that lands exactly on 0. Starting from 3,
                // the third bit-1 message sends it; a fourth takes the count to -1 without
                // sending.
                if ( m_nStartCounter == 0 )
                {
                    SendMessageNow();
                }
            }

            if ( ( _Messages & 32 ) > 0 )
            {
                m_nStartCounter++;
            }
        }
    }
}

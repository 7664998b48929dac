/*
 * Counts a loaded delay down by one per Update and sends its trigger message when it reaches zero,
 * so a delay of N fires on Update N + 1.
 */
using TheGame;

namespace ENGINE
{
    public class TriggerData_Timer: TriggerData_Base
    {
        public int m_TimerDelay;
        public TriggerData_Timer()
        {
            SetTriggerType(TRIGGER_TYPES.TIMER);
            m_TimerDelay = 64;
            Init_Base();
        }
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            // Read after LoadGameDataBase, as the next 16-bit value in the stream.
            m_TimerDelay = _br.ReadUInt16();
        }
        public override void Update()
        {
            if (m_TimerDelay == 0)
            {
                SendMessageNow();
                SetLasterFrame();
                return;
            }
            m_TimerDelay--;
        }
    }

    public class TriggerData_Convertor : TriggerData_Base
    {

    }
}

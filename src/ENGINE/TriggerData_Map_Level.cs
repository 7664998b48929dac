/*
 * Describes a trigger placed on a level map, read from map data as a level number and a map-level
 * type. The type chooses the drawing layer in Init, and for LOST_MINER turns display on during
 * loading. Update does nothing, so any behaviour sits in code that reads these fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ENGINE;

namespace ENGINE
{
    public class TriggerData_Map_Level : TriggerData_Base
    {
        public int m_nLevelNumber = 0;
        public MAPLEVELTYPE m_eMapLevelType = MAPLEVELTYPE.MAP_LEVEL;
        private Animation_2D m_pAnims = null;
        public float m_fScale = 1.0f;
        public float m_fTimerDelay = 0;
        public float m_fSpin = 0;
        public float m_fSpinValue = 0;
        public bool m_bSentMessage = false;
        public int m_nCountDownTimer = 0;
        public enum MAPLEVELTYPE
        {
            NONE = 0,
            MAP_LEVEL,
            LOST_MINER,
            JUMPTOLEVEL,
            SHOW_MAPCOUNT,
            VEHICLE_RIDE,
            START_SHAFT,
            PRESSER_PAD,
            PRESSER_BUTTON,
            BLOCKER_WAIT,
            MAX
        }
        /// <summary>
        /// Sets the trigger type and a default level number of 64 before Init_Base runs. The timer
        /// delay is drawn from the game's shared random source with a bound of 1000.
        /// </summary>
        public TriggerData_Map_Level()
        {
            SetTriggerType(TRIGGER_TYPES.MAP_LEVEL);
            m_nLevelNumber = 64;
            Init_Base();
            m_pAnims = new Animation_2D();
            m_fTimerDelay = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000);
        }
        /// <summary>
        /// Only LOST_MINER and SHOW_MAPCOUNT get an explicit layer; every other type keeps the
        /// layer it already has.
        /// </summary>
        public override void Init()
        {
            if (m_eMapLevelType == MAPLEVELTYPE.LOST_MINER)
            {
                SetLayer(Base_Items.LAYERS.LAYER_6);
            }
            if (m_eMapLevelType == MAPLEVELTYPE.SHOW_MAPCOUNT)
            {
                SetLayer(Base_Items.LAYERS.LAYER_7);
            }
        }
        /// <summary>
        /// Reads the base trigger fields first, then two unsigned 16-bit values in fixed order,
        /// level number then type, so the stream layout must match exactly.
        /// </summary>
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet) 
        {
            LoadGameDataBase(_br, _LinkOffSet);
            m_nLevelNumber = _br.ReadUInt16();
            m_eMapLevelType = (MAPLEVELTYPE)_br.ReadUInt16();
            if (m_eMapLevelType == MAPLEVELTYPE.LOST_MINER)
            {
                SetShowDisplay(true);
            }
        }
        public override void Update()
        {

        }
    }
}

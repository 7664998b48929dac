namespace ENGINE
{
    ////////////////////////////////////////////////////////
    /// <summary>
    /// list of the different states that entities can possible have, not all states are used on all entities.
    /// flag based, so values can be added together, for extened flags., used with bit methods
    /// Value: Name:             Extened:     
    /// 1      = ACTIVE,        = 1 + 32 + 64    
    /// 2      = DISPLAY,       = 2 + 32 + 64  
    /// 4      = START_OFF      = 4 + 32
    /// 8      = DEAD
    /// 16     = SOLID
    /// 32     = ON PATH
    /// 64     = FORWARD
    /// 128    = BACKWARD
    /// 256    = PINGPONG_PATH
    /// 512    = LOOP_PATH
    /// </summary>
    public enum STATE
    {
        /// <summary>
        /// Bit flags that combine with OR: ACTIVE extended is 1 + 32 + 64 = 97, the same as ACTIVE
        /// | ONPATH | FORWARD.
        /// </summary>
        ACTIVE = 1,
        DISPLAY = 2,
        START_OFF = 4,
        DEAD = 8,
        SOLID = 16,
        ONPATH = 32,
        FORWARD = 64,
        BACKWARD = 128,
        PINGPONG_PATH = 256,
        LOOP_PATH = 512,
        CHECK_ALIEN = 1024,
        HURTBYWEAPON = 2048,
        INACTIVE_OFFSCREEN = 4096,
        /// <summary>
        /// MAX (14) is not a single bit; OR-ing it into a state would set DISPLAY, START_OFF and
        /// DEAD.
        /// </summary>
        MAX = 14,

        /// <summary>
        /// Names the trigger code uses for ACTIVE and DISPLAY, and for the path directions:
        /// PathContol clears FORWARD/BACKWARD at a path end, which must stop MOVE_RIGHT/MOVE_LEFT.
        /// </summary>
        IS_ACTIVE = ACTIVE,
        IS_VISIBLE = DISPLAY,
        MOVE_RIGHT = FORWARD,
        MOVE_LEFT = BACKWARD,
        /// <summary>
        /// IS_CARRIED, TSTATE.KILL_ALIENS_ALWAYS and STATE_VALUES.FACE_RIGHT take the three free
        /// bits of the 16-bit state word that map data loads; bits set only by code (the
        /// transitions, TSTATE.START_TALKING, TRIGGER_TYPE_FLAGS) sit above 16 bits.
        /// </summary>
        IS_CARRIED = 8192,
        IS_TRANSITION_SHOW_ON = 65536,
        IS_TRANSITION_SHOW_OFF = 131072,
    }

    /// <summary>
    /// Path flags on a trigger's m_State, the same bits as STATE's path flags.
    /// </summary>
    public enum PathState
    {
        GOFORWARD = (int)STATE.FORWARD,
        GOBACK = (int)STATE.BACKWARD,
        YOYO = (int)STATE.PINGPONG_PATH,
        LOOP = (int)STATE.LOOP_PATH,
    }

    /// <summary>
    /// Sprite state flags; STATE_OFF_SCREEN_NEED_RESET is STATE.INACTIVE_OFFSCREEN, the flag
    /// TriggerData_Script tests the same way.
    /// </summary>
    public enum SD_State_List
    {
        STATE_OFF_SCREEN_NEED_RESET = (int)STATE.INACTIVE_OFFSCREEN,
    }

    /// <summary>
    /// Trigger state flags, clear of STATE's bits on the same m_State. KILL_ALIENS_ALWAYS comes
    /// from map data, so it is a 16-bit flag; START_TALKING is set only by code.
    /// </summary>
    public enum TSTATE
    {
        KILL_ALIENS_ALWAYS = 16384,
        START_TALKING = 262144,
    }

    /// <summary>
    /// Alien trigger state flags from map data, clear of STATE's bits on the same m_State.
    /// </summary>
    public enum STATE_VALUES
    {
        FACE_RIGHT = 32768,
    }

    /// <summary>
    /// Trigger state flags OR-ed into an int m_State, so int constants; clear of STATE's bits.
    /// </summary>
    public static class TRIGGER_TYPE_FLAGS
    {
        public const int _GAME_CAN_COLLECT = 524288;
    }

    public enum MESSAGE
    {
        /// <summary>
        /// Bit flags, so several messages can be sent at once, e.g. ACTIVATE | START is 17.
        /// </summary>
        ACTIVATE = 1,
        DEACTIVATE = 2,
        FORWARD = 4,
        STOP = 8,
        START = 16,
        BACKWARD = 32,
        KILL = 64,
        REMOVENOW = 128,
        ENDOFLEVEL = 256,
        SHOW = 512,
        /// <summary>
        /// MAX is the number of flags, 10, not a flag value.
        /// </summary>
        MAX = 10,
    }

    /// <summary>
    /// Message flags that TriggerData_Base.SetMessage acts on, in the free bits of the 16-bit
    /// message word above MESSAGE's.
    /// </summary>
    public enum BRICK_MESSAGES
    {
        BRICK_MESSAGE_SET_INVISABLE = 1024,
        BRICK_MESSAGE_SET_VISABLE = 2048,
        BRICK_MESSAGE_ON = 4096,
        BRICK_MESSAGE_OFF = 8192,
        BRICK_MESSAGE_RESET_POS = 16384,
    }

    /// <summary>
    /// Messages sent to a sprite; DIE is MESSAGE.KILL.
    /// </summary>
    public enum SpriteMessage
    {
        DIE = (int)MESSAGE.KILL,
    }

    public enum TALKON
    {
        /// <summary>
        /// Bit flags naming the events that make an entity send messages; MAX (9) is their count.
        /// </summary>
        ACTIVATION = 1,
        DEATH = 2,
        COLLECTION = 4,
        PLAYERIN = 8,
        PLAYEROUT = 16,
        KILLED = 32,
        ENDOFPATH = 64,
        STARTONPATH = 128,
        BULLETIN = 256,
        MAX = 9,
        INSTANTLY = 512,
        MESSAGE0 = 1024,
    }
}

namespace TheGame
{
    public enum ANIMS
    {
        //test
       ANI_Anim_TEst = 1,

       //Transform
       ANI_LOD_WalkLeft = 44,

       ANI_SPR_WalkLeft = 47,

       //Miner game, none registered
       ANI_MovingBricks = 48,
       ANI_Ant_A_Walk_Down = 49,
       ANI_PickUp_A = 50,
       ANI_HUD_Clocks = 51,

        /// <summary>
        /// One past the highest animation id, 51.
        /// </summary>
        ANI_LASTID = 52,
    }
}

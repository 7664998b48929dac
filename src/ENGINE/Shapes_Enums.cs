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

        /// <summary>
        /// One past the highest animation id, 47.
        /// </summary>
        ANI_LASTID = 48,
    }
}

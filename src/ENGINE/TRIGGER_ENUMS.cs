/*
 * Numbers the trigger types, the events a graphics script can run and the command ids of script
 * event nodes. GS_EVENT_ID takes most of its values by casting GSCRIPT_EVENTS members, so the two
 * lists keep the same numbers for the same operation.
 */
namespace ENGINE
{
    public enum TRIGGER_CONST
    {
        /// <summary>
        /// Four, as many as the SendMessagesToLink1 to SendMessagesToLink4 events.
        /// </summary>
        MAX_LINKS = 4,
    }

    /// <summary>
    /// list of the different trigger types
    /// </summary>
    public enum TRIGGER_TYPES
    {
        /// <summary>
        /// Implicit members count on from 0, so MODEL_3D is 17 and MAX is 18, the number of types
        /// before it.
        /// </summary>
        BASE = 0,
        DISTANCE,
        COUNTER,
        TIMER,
        CONVERTOR,
        ALIEN,
        PATH,
        SCRIPT,
        PARTICLE,
        FRAME,
        COLOUR,
        SOUND,
        KILLZONE,
        PARTICLE_3D,
        MENU,
        MAP_LEVEL,
        GATE_3D,
        MODEL_3D,
        MAX,
    }

    /// <summary>
    /// list of the events a graphics script can run
    /// </summary>
    internal enum GSCRIPT_EVENTS
    {
        /// <summary>
        /// Members count on from 1, so MAX is 34. GS_EVENT_ID copies these numbers by cast, so
        /// inserting or reordering a member here shifts the matching GS_EVENT_ID values with it.
        /// </summary>
        JumpToScript = 1,
        WaitForMessage,
        SendMessage,
        Pause,
        Set_End,
        UseSpriteFrame,
        LoopToFrame,
        LoopToFrameUntilMessage,
        ReStartAtStartingPoint,
        SetMessage,
        WaitMessageHigherThan,
        UseSpriteXOffSet,
        AddState,
        ReMoveState,
        UseSpriteFrameRotation,
        AddNewAlien,
        WaitUntilStoodOn,
        WaitUntilStoodOff,
        SetPlayerMode,
        UseFramefromPlayer,
        SetPlayerPosAtLinkID,
        SendMessagesToLink1,
        SendMessagesToLink2,
        SendMessagesToLink3,
        SendMessagesToLink4,
        /// <summary>
        /// Entries 26 to 33, from here to SRF_CreateRandomCoines, have no GS_EVENT_ID name.
        /// </summary>
        SendMessagesToAllLinks,
        ClearUntilStoodOn,
        SRF_FireAtPlayer,
        SRF_GetlingGun,
        SRF_SetAsAlien,
        SRF_SetHitScript,
        SRF_SetHitMaxHealth,
        SRF_CreateRandomCoines,
        MAX,
    }

    /// <summary>
    /// Command ids of graphic-script event nodes (NodeGS_Event.m_command), as KeyBase_Game runs
    /// them. Each takes the number of the GSCRIPT_EVENTS entry for the same operation; the three
    /// bullet-hit commands have none and follow after GSCRIPT_EVENTS.MAX.
    /// </summary>
    public enum GS_EVENT_ID
    {
        /// <summary>
        /// Each value is the cast of a member of the internal GSCRIPT_EVENTS, so this public enum
        /// carries those numbers without making GSCRIPT_EVENTS public. The trailing comments give
        /// the resulting values.
        /// </summary>
        PLAY_GS_ANIM = (int)GSCRIPT_EVENTS.JumpToScript,                                //1
        CHECK_MESSAGES = (int)GSCRIPT_EVENTS.WaitForMessage,                            //2
        SEND_MESSAGE_IMEDIATE = (int)GSCRIPT_EVENTS.SendMessage,                        //3
        END_GRPAPIC_SCRIPT_LOOP = (int)GSCRIPT_EVENTS.Pause,                            //4
        END_KILL_GRPAPIC_SCRIPT = (int)GSCRIPT_EVENTS.Set_End,                          //5
        UPDATE_FRAME = (int)GSCRIPT_EVENTS.UseSpriteFrame,                              //6
        GOTO_EVENT_FRAME = (int)GSCRIPT_EVENTS.LoopToFrame,                             //7
        GOTO_EVENT_FRAME_IF_NOT_MESSAGES = (int)GSCRIPT_EVENTS.LoopToFrameUntilMessage, //8
        START_XY_FRAME = (int)GSCRIPT_EVENTS.ReStartAtStartingPoint,                    //9
        ADD_MESSAGES = (int)GSCRIPT_EVENTS.SetMessage,                                  //10
        CHECK_INPUT_MESSAGE = (int)GSCRIPT_EVENTS.WaitMessageHigherThan,                //11
        UPDATE_XOFFSET_FRAME = (int)GSCRIPT_EVENTS.UseSpriteXOffSet,                    //12
        ADD_STATE = (int)GSCRIPT_EVENTS.AddState,                                       //13
        REMOVE_STATE = (int)GSCRIPT_EVENTS.ReMoveState,                                 //14
        UPDATE_FRAME_ROTATION = (int)GSCRIPT_EVENTS.UseSpriteFrameRotation,             //15
        ADD_NEW_ALIEN = (int)GSCRIPT_EVENTS.AddNewAlien,                                //16
        CHECK_PLAYER_STOODON_HIS_TRIGGER = (int)GSCRIPT_EVENTS.WaitUntilStoodOn,        //17
        CHECK_PLAYER_DID_NOT_STOOD_HIS_TRIGGER = (int)GSCRIPT_EVENTS.WaitUntilStoodOff, //18
        UPDATE_PLAYER_MODE = (int)GSCRIPT_EVENTS.SetPlayerMode,                         //19
        UPDATE_PLAYER_FRAME_FORCE = (int)GSCRIPT_EVENTS.UseFramefromPlayer,             //20
        MOVE_PLAYER_TO_LINK = (int)GSCRIPT_EVENTS.SetPlayerPosAtLinkID,                 //21
        SEND_NEW_LINE_MESSAGE_P1 = (int)GSCRIPT_EVENTS.SendMessagesToLink1,             //22
        SEND_NEW_LINE_MESSAGE_P2 = (int)GSCRIPT_EVENTS.SendMessagesToLink2,             //23
        SEND_NEW_LINE_MESSAGE_P3 = (int)GSCRIPT_EVENTS.SendMessagesToLink3,             //24
        SEND_NEW_LINE_MESSAGE_P4 = (int)GSCRIPT_EVENTS.SendMessagesToLink4,             //25
        /// <summary>
        /// These three are fixed numbers rather than casts, so they do not move when GSCRIPT_EVENTS
        /// grows. Adding two members to GSCRIPT_EVENTS before MAX would give one of them 35, the
        /// same number as CHECK_BULLET_HIT.
        /// </summary>
        CHECK_BULLET_HIT = 35,
        CHECK_BULLET_HIT_NOT_IF_ON = 36,
        CLOSE_COLLISION_LOOP = 37,
    }

    /// <summary>
    /// Messages a trigger sends to the object it controls; OPEN is sent by the car-game gates'
    /// distance triggers (no value in the code: 1, MESSAGE.ACTIVATE's bit).
    /// </summary>
    public enum TRIGGER_ACTIONBEHAVIORS
    {
        OPEN = 1,
    }
}

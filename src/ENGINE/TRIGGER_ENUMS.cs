namespace ENGINE
{
    public enum TRIGGER_CONST
    {
        /// <summary>
        /// Matches the four SendMessagesToLink1 to SendMessagesToLink4 events, so a trigger holds
        /// at most four links.
        /// </summary>
        MAX_LINKS = 4,
    }

    /// <summary>
    /// list of the different trigger types
    /// </summary>
    public enum TRIGGER_TYPES
    {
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
        /// Numbering starts at 1; each event's number is its position, so new events belong just
        /// before MAX to keep stored scripts valid.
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
        /// Sends to all MAX_LINKS links, rather than to one link as the four events before it do.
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
}

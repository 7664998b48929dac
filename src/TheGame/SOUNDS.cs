namespace TheGame {
public enum SOUNDS {
    /// <summary>
    /// Sound ids run 1 to 52 (the Sound_Manager table position of each sound); SND_LASTID is one
    /// past the highest.
    /// </summary>
    SND_T001_EXP_DISCO = 1, SND_FX_MOVE = 2, SND_FX_SELECT = 3,
    SND_Music_Track_A = 4, SND_Music_Menus = 5, 
    SND_HitByPlayer=6,SND_MainMusic=7,
    SND__PickUpShape=8,SND_CantMove=9,
    SND__3=10,SND__4=11,SND__5=12,SND__6=13,SND__7=14,SND__8=15,SND__9=16,
    SND__MoveCursor = 17,
    SND__DropShape = 18, 
    SND__PauseLevel=19,
    SND__CantMove=20,SND__Level_Completed=21,SND__UnlockLevel=22, SND__ItsLocked = 23,
    SND__Menu_Back = 24, 
    SND__18 = 25, 
    SND__19 = 26, SND__20 = 27, SND__21 = 28, SND__22 = 29, SND__23 = 30, 
    SND__24 = 31, 
    SND__Menu_Drops = 32, 
    SND_Completed_Grid = 33, 
    /// <summary>
    /// Different from SND__DropShape at 18; the two underscores mark a separate id.
    /// </summary>
    SND_DropShape = 34, 
    SND_MoveCursor = 35, 
    SND_PickUpShape = 36,
    SND__30 = 37,
    SND_Music_Track_B = 38, 
    SND_Music_Track_C = 39, 

    BEEP = 40,
    SND_RockSmash = 41,
    SND_ExitDoorOpen = 42,
    SND_Dig_Rock = 43,
    SND_Dig_Rock_B = 44,
    SND_Donkey_Eor = 45,
    SND_Donkey_Walk_Clip = 46,
    SND_Donkey_Walk_Clop = 47,
    SND_Water = 48,
    SND_Mud = 49,
    SND_Scream = 50,
    SND_Mole_Digging = 51,
    SND_TaskCompleted = 52,

    SND_LASTID = 53,
}

/// <summary>
/// Sound banks; the value is also the bank's index in Sound_Manager.m_Banks, whose entry 0 is null.
/// </summary>
public enum BANK {
    MENU = 1,
    MAIN_GAME = 2,
    MUSIC_GAME = 3,
}
}

namespace ENGINE
{
    /// <summary>
    /// list of actions a menu item can carry out
    /// </summary>
    public enum MENUPROP
    {
        /// <summary>
        /// NONE is 0, so a menu item without an action does nothing.
        /// </summary>
        NONE = 0,
        ONEPLAYER,
        LOCAL_MULTIPLAYER,
        ONLINE_MULTIPLAYER,
        LEVEL_SELECT,
        MAINMENU,
        MAINMENU_FromStart,
        MAINMENU_EXIT,
        EXIT,
        SELECTEDSTART,
        CUSTOMIZABLE_TEAMS,
        START_SINGLEGAME,
        START_GAME,
        WINNERSCREEN,
        OPTIONSHELP,
        OPEN_SIGNIN,
        CREATE_SESSION,
        JOIN_SESSION,
        END_SESSION,
        YES,
        NO,
        NEXT,
        NEXT_HITS,
        GAMEOVER,
        PAUSEMENU,
        COMFIRMATION,
        MUSIC_VOLUME,
        SFX_VOLUME,
        RUMBLE,
        BUYGAME,
        SET_STORAGE,
        RESTART_LEVEL,
        NEXTSTEP,
        COURSE_1,
        COURSE_2,
        COURSE_3,
        SHAPES_LEVEL_OPTIONS,
        SHAPES_LEVEL_1,
        SHAPES_LEVEL_2,
        SHAPES_LEVEL_3,
        SHAPES_LEVEL_4,
        QUICKSTART,
        LEVELTESTLIST,
        DEBUG,
        /// <summary>
        /// These jump straight to a level; the number in each name is not the enum value, e.g.
        /// LEVEL_065 is 44.
        /// </summary>
        LEVEL_065,
        LEVEL_067,
        LEVEL_121,
        LEVEL_120,
        LEVEL_126,
        BACK,
        //car and miner menus
        NEXT_LEVEL,
        PickMap,
        DAY_01,
        DAY_02,
        DAY_03,
        DAY_04,
        DAY_05,
    }

    /// <summary>
    /// Menu item slots; items start at slot 1, so _TITLE, the only item of a title menu, is 1.
    /// </summary>
    public enum BUTTON_ID
    {
        _TITLE = 1,
    }

    /// <summary>
    /// Holds the menu-texture frame ids of the car game's avatar pick-up mode.
    /// </summary>
    public class MENU
    {
        /// <summary>
        /// Frame ids 117 to 120: empty slots of Frame_Manager.
        /// </summary>
        public enum ENUM_TEXTURES
        {
            IDT_AVATAR_FACE = 117,
            IDT_FACE1,
            IDT_FACE2,
            IDT_White,
        }
    }

    public enum RETCODE
    {
        /// <summary>
        /// NONE is 0, the value returned when nothing happened.
        /// </summary>
        NONE = 0,
        TIMER,
        NOTSURE,
        NEXT,
        TIMER_2,
        NEXT_2,
        NEXTNOW_UPDATE,
        NEXTNOW_UPDATE_2,
    }
}

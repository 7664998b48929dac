/*
 * Menu trigger codes numbered from 1; no member has the value zero.
 */
namespace ENGINE
{
    public enum TRIGGER_MENU
    {
        TRIGGERMENU_DONOTHING = 1,
        TRIGGERMENU_STARTGAME,
        TRIGGERMENU_BACK,
        TRIGGERMENU_GOTOLEVEL,

    }
}

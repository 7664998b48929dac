using System.Linq;


namespace ENGINE
{
    /// <summary>
    /// list of global numbers that the game needs to know about, to set ammount of arrays(not lists as list can grow as needed, once set up).
    /// Normally set up level data and level player.
    /// 
    /// </summary>
    public enum CONST
    {
        //game items
        MAX_ITEMS = 250,
        /// <summary>
        /// These counts fix the size of arrays set up once per level; data with more entries than a
        /// count will not fit.
        /// </summary>
        MAX_STAGES = 190,
        MAX_MESH = 10,
        MAX_MODEL = 60,

        //Plaer Network
        MAX_NUMBER_LAN_PLAYERS = 4,
        MAX_NUMBER_WAN_PLAYERS = 4,

        //lines
        MAX_COLLISION_LINES = 1300,

        //ANIMS
        MAX_ANIMBRICKS = 150,


        MAX_CHARACTER_SETS = 100,
        MAX_ALIENTYPES = 100,
        MAX_BRICKSETS = 100,
        MAX_BRICKSTYPES = 100,
        MAX_ANIMBRICK_DATA = 25,

        //Change from Level To Level - Level player sprite offset
        SCREEN_START_POS_X = 0,
        SCREEN_START_POS_Y = 0,

        //SCOREBOARDS
        ScoreBoard_NumberOfPlayers = 4,

        //Games
        WORLD_WIDTH = 3168,
        WORLD_HEIGHT = 3168,
    };

    /// <summary>
    /// The Codes used in the general game that correspond to how the game is played.
    /// 
    /// </summary>
    public enum GAME_SETTIMGS
    {
        /// <summary>
        /// Level number the game starts on when debugging.
        /// </summary>
        DEBUG_STARTLEVEL = 11,
    };

    /// <summary>
    /// Holds the network code's character-set and game-state numbers.
    /// </summary>
    public class MyGlobalVariables
    {
        /// <summary>
        /// PENGUIN is set 1, the character set every player starts with (PlayerGamerData).
        /// </summary>
        public enum eCharacterSets
        {
            PENGUIN = 1,
        }

        /// <summary>
        /// Game states sent as a byte with StateManager.GAMESTATE values (1 to 21), so
        /// TRANSFER_FROM_AREA_TO_AREA follows them at 22.
        /// </summary>
        public enum GAME_STATES
        {
            TRANSFER_FROM_AREA_TO_AREA = 22,
        }
    }
}

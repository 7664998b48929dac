using TheGame;
namespace ENGINE
{
    /// <summary>
    /// The Codes used in the general game that correspond to how the game is played.
    /// 
    /// </summary>
    public enum BOOKEXITCODE
    {
        /// <summary>
        /// Codes start at 100000 so they stay well apart from small ids, and the rest count up from
        /// it: START_THEFARM is 100001 and MAX is 100004.
        /// </summary>
        EXIT_STORY = 100000,
        START_THEFARM,
        START_WAGONCHASE,
        START_MISSING_MAIL,
        MAX,
    };

}

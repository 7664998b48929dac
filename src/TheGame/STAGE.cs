/*
 * Numbers the game's stages; STG_LASTID stays one past the single stage id.
 */
namespace TheGame {
    public enum STAGE {
        STG_Player=1,    
        STG_LASTID=2
    }
}

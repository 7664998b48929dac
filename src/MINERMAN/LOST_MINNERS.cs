/*
 * Miner character identifiers, starting with Miner_None at 0. MAX comes after the last entry and
 * equals the number of members before it.
 */
namespace MINERMAN
{
    public enum LOST_MINNERS
    {
        Miner_None = 0,
        Miner_A_OldMiner,
        Miner_B_Cowboy,
        Miner_C_Alien,
        Miner_D_Miner,
        Miner_E_Dino,
        Miner_F_Kid,
        Miner_G_MinerB,
        Miner_H_VeryOldMiner,
        Miner_I_CaveMiner,
        Miner_Ant_A,
        Miner_Ant_B,
        Miner_Main_Player,

        MAX
    }
}

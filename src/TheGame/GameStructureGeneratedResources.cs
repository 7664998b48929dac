/*
 * Declares numeric ids for scoreboards, particles, 3D particles, projects and skinned 3D
 * animations; in each enum, a LASTID member closes the list.
 */
namespace TheGame {
    ////THIS IS AN AUTOMATICALLY GENERATED FILE, IF NEEDED CHANGES WILL OVERWRITE
    public enum SCOREBOARD {
        SCB_LASTID = 1
    }
    public enum PARTICLE {
        PAR_GoTest=1,
        PAR_Smoke = 2,
        PAR_GoTest2 = 3,
        PAR_GoTest3 = 4,
        /// <summary>
        /// The value 5 is skipped, so particle ids are not contiguous and can't be used as a dense
        /// index.
        /// </summary>
        PAR_Star_Effect_4=6,
        PAR_BackGround_Bricks=7,
        PAR_PR_Efects_2=8,
        PAR_PR_Efects_3 = 9,
        PAR_PR_Efects_4 = 10,
        PAR_Star_Effect_=11,
        PAR_Star_Effect_2 = 12,
        PAR_Star_Effect_3 = 13,
        /// <summary>
        /// PAR_LASTID sits one above the highest particle id (13).
        /// </summary>
        PAR_LASTID = 14
    }
    
    public enum PARTICLE3D {
        PAR3D_LASTID = 1
    }
    public enum PROJECT {
        PRO_LASTID = 3
    }
    public enum SKINANIM3D {
        ANIM3D_LASTID=1
   }
}

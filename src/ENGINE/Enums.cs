using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    /// <summary>
    /// List for different type of collision types used for checking collision
    /// </summary>
    enum ZONE_TYPE
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-initialised ZONE_TYPE field matches no member.
        /// </summary>
        ZT_FRAME = 1,               //Stand on frame tiles - so zone is frame tiles
        ZT_SCRIPT,                  //Define a script of path and check a point position agaisnt point on that script line
    }

    /// <summary>
    /// List for different type of collision types used for checking time fame resilts
    /// </summary>
    enum COLL_TYPE
    {
        /// <summary>
        /// Starts at 1 like ZONE_TYPE, so zero means no collision type has been chosen.
        /// </summary>
        CT_FRAME = 1,
        CT_SCRIPT,
    }

    enum ZD_TYPE
    {
        ZD_LOCALSPACE = 1,
        ZD_WORLDSPACE,
    }

    enum ZDE_EFFECTTYPE
    {
        ZDE_STAGE = 1,
        ZDE_SCRIPT,
        ZDE_MARK,
        ZDE_OTHER,
    }


    /// <summary>
    /// List for different type of collision types used for checking gameworld and regualar objects
    /// </summary>
    public enum Collision3DType
    {
        /// <summary>
        /// None is 0, so a zero-initialised field means no 3D collision.
        /// </summary>
        None,						//Default
        Sphere,
        BoundingBox,
        BoundingSphere,
        HeighMap,
        HeighMap_Mesh,
        /// <summary>
        /// MAX is one past the last real type, so it can size a per-type array or bound a loop over
        /// the types.
        /// </summary>
        MAX,                        //Safety feature. 
    };

    /// <summary>
    /// List for different type of collision types used for checking gameworld and regualar objects
    /// </summary>
    public enum MAPCOLL_TYPE
    {
        NONE,
        LINE,
        SPRITE,
        SCRIPT,
        MOVINGWALL,
        SPRITE_LINE,
        PLATFORM,
    }
}

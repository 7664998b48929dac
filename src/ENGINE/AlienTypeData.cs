/*
 * Holds six integer fields that describe one alien type. The fields are set one by one or through
 * either constructor. The second constructor takes an ALIEN_CAST value in place of the base type
 * and stores it as an int.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using ENGINE;


namespace ENGINE
{
    public class AlienTypeData
    {
        public int m_StageId;           // stage 0 normal, 1 move, 2 hit.
        public int m_CharSetId;         //image id
        public int m_Collision;         //Collision for Hits, basically if the alien can be hit.
        public int m_BrickFloor;
        public int m_BaseType;
        public int m_HitStageId;

        /// <summary>
        /// Every field stays zero until the caller assigns it.
        /// </summary>
        public AlienTypeData()
        {
        }

        public AlienTypeData(int _StageId, int _CharSetId, int _Collision, int _BrickFloor, int _BaseType, int _HitStage)
        {
            m_StageId = _StageId;
            m_CharSetId = _CharSetId;
            m_Collision = _Collision;
            m_BrickFloor = _BrickFloor;
            m_BaseType = _BaseType;
            m_HitStageId = _HitStage;
        }

        public AlienTypeData(int _StageId, int _CharSetId, int _Collision, int _BrickFloor, ALIEN_CAST _eAlienCast, int _HitStage)
        {
            m_StageId = _StageId;
            m_CharSetId = _CharSetId;
            m_Collision = _Collision;
            m_BrickFloor = _BrickFloor;
            // Storing the enum's underlying integer leaves m_BaseType in the same numeric form as
            // the int overload produces.
            m_BaseType = (int)_eAlienCast;
            m_HitStageId = _HitStage;
        }

    }

}

/*
 * Holds up to three 3D maps (ids 0 to 2) and fills them with model and script nodes. Add(id) has
 * to run before any node is added to that id, because the node methods index m_Map3D[id] directly.
 * Each node is appended to the map's list before its Init runs. Model nodes store the negated Y
 * rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{
    public class Map3D_Manager : GD_Manager
    {

       
        public MapData3D[] m_Map3D = new MapData3D[3];

        public Map3D_Manager()
        {

        }

        /// <summary>
        /// Only constructs a RawData_Map3D and keeps no reference to it.
        /// </summary>
        public override void Load_RawData()
        {
            TheGame.RawData_Map3D newRawData = new TheGame.RawData_Map3D();

        }

        public void Add(int id)
        {
            m_Map3D[id] = new MapData3D();
        }
        public void Add_ModelNode(int id, int _ModelID, int _X, int _Y, int _Z, float _rY, Map3D_Base.MapCollisionType _CollisionType)
        {
            Map3D_Model newModel = new Map3D_Model();
            newModel.m_ModelId = _ModelID;
            newModel.m_Position3D.X = _X;
            newModel.m_Position3D.Y = _Y;
            newModel.m_Position3D.Z = _Z;
            newModel.m_Rotation3D.Y = -_rY;
            newModel.m_MapCollisionType = _CollisionType;
            m_Map3D[id].m_pNodeList.Add(newModel);
            newModel.Init();
        }

        public void Add_ScriptNode(int id, int _ModelID, int _X, int _Y, int _Z,float _StartTime)
        {
            Map3D_Script newModel = new Map3D_Script();
            newModel.m_ModelId = _ModelID;
            newModel.m_Position3D.X = _X;
            newModel.m_Position3D.Y = _Y;
            newModel.m_Position3D.Z = _Z;
            newModel.m_fTime = _StartTime;
            m_Map3D[id].m_pNodeList.Add(newModel);
            newModel.Init();
        }

    }

   
}

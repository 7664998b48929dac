using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    /// <summary>
    /// Camera node of a 3D script; it starts like a model node, with a key at frame 0 at the
    /// origin, unrotated, full scale and opaque.
    /// </summary>
    public class NodeGS_Camera_3D : NodeGS_Frame
    {
        public NodeGS_Camera_3D()
        {
            m_KeyBase = new System.Collections.Generic.Dictionary<int, KeyBase>();
            m_NodeType = NODETYPE.CAMERA_3D;
            m_Length = 100;
            KeyBase aBase = new KeyBase(); aBase.m_KeyFrame = new Key_Frame(0); aBase.m_KeyPosition = new Key_Position(0, 0); aBase.m_KeyRotation = new Key_Rotation(0); aBase.m_KeyScale = new Key_Scale(1, 1); aBase.m_KeyAlpha = new Key_Alpha(255); m_KeyBase.Add(0, aBase);
        }
    }

    /// <summary>
    /// Camera keys hold the keyed values like any other key; a camera has no model, so drawing one
    /// moves camera 0 instead.
    /// </summary>
    public class KeyBase_Camera_3D : KeyBase_Frame
    {
        public KeyBase_Camera_3D(int nTemp)
        {
            m_DrawId = 0;

            m_Type = NodeGS_Base.NODETYPE.CAMERA_3D;
            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1, 1);
            m_KeyAlpha = new Key_Alpha(255);
        }

        /// <summary>
        /// The keyed position places the camera and the keyed scale is the point it looks at, so
        /// the level's fly-in scripts end on the view PlayerData_Shapes keeps afterwards.
        /// </summary>
        public override void DrawNode3D(SpriteData3D _pSprite, KeyBase_Game _GameNode)
        {
            CameraData camera = CameraController.GetInstance().GetCamera(0);
            camera.m_CameraPosition = new Vector3(m_KeyPosition.m_X, m_KeyPosition.m_Y, m_KeyPosition.m_Z);
            camera.m_CameraTarget = new Vector3(m_KeyScale.m_ScaleX, m_KeyScale.m_ScaleY, m_KeyScale.m_ScaleZ);
        }
    }
}

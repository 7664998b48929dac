/*
 * Camera node for a 3D map. It adds a view matrix, a set of viewing modes, separate positions for
 * top and front views, two angles and an optional look-at point. The constructor only tags the
 * node as a camera; every other field keeps its initialiser or default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheGame;
using ENGINE;


namespace ENGINE
{
    //=======================================================================
    public class Map3D_Camera : Map3D_Base
    {
        /// <summary>
        /// A parameterless Matrix is all zeros, not identity, so it must be assigned before use as
        /// a view.
        /// </summary>
        public Matrix m_Camera_ViewMatrix = new Matrix();

        public enum CAMERAMODE
        {
            NORMAL,
            TOP,
            FRONT,
            SELECTEDNODE,
        }

        public Vector3 m_Position3D_View_Top;
        public Vector3 m_Position3D_View_Front;
        public float m_CameraAngleX;
        public float m_CameraAngleY;

        public Vector3 m_LookAt       = new Vector3();
        /// <summary>
        /// False by default; whether m_LookAt is used depends on this flag.
        /// </summary>
        public bool    m_bUseLookAtPoint;

        //===========================================================================
        public Map3D_Camera()
        {
            m_Map3DNodeType = Map3DNodeType.Camera;
        }
    }
}

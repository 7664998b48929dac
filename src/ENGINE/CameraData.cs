using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{
    /// <summary>
    /// One camera: where it is, what it looks at and the viewport it draws into. UpdateMatrices
    /// rebuilds View and Projection from these every frame (CameraController.Update).
    /// </summary>
    public class CameraData
    {
        public Vector3 m_CameraPosition = new Vector3(0, 0, 100);
        public Vector3 m_CameraTarget = Vector3.Zero;
        public Viewport m_Viewport;
        public Matrix m_View = Matrix.Identity;
        public Matrix m_Projection = Matrix.Identity;

        /// <summary>
        /// 45 degree field of view at the viewport's aspect, near 0.5 and far 5500, as the 3D
        /// cameras (SpriteData3D_Camera3) use.
        /// </summary>
        public void UpdateMatrices()
        {
            m_View = Matrix.CreateLookAt(m_CameraPosition, m_CameraTarget, Vector3.Up);
            m_Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, m_Viewport.AspectRatio, 0.5f, 5500.0f);
        }
    }
}

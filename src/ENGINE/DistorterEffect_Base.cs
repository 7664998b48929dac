/*
 * Holds the shared settings for one distortion effect: position, model, mesh scale, distortion
 * technique and strength, and world matrix. The set-up and per-frame methods are virtual and empty
 * here, so the class does nothing until a type overrides them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ENGINE;

namespace ENGINE
{
    public class DistorterEffect_Base
    {
        public Vector2 m_Position;

        public bool m_bLastFrame;

        public TheGame.MODELS m_ModelID = TheGame.MODELS.MOD_LASTID;

        public float m_MeshScale  = 1f;

        public DistortionComponent.DistortionTechnique m_Technique = DistortionComponent.DistortionTechnique.ZeroDisplacement;
        public float m_DistortionScale = 0.005f;

        /// <summary>
        /// Starts as identity, so the effect is untransformed until a caller sets a matrix.
        /// </summary>
        public Matrix m_World = Matrix.Identity;

        public DistorterEffect_Base()
        {
        }

        public DistorterEffect_Base(Vector2 _mtx)
        {
        }

        public virtual void SetUpDefault(Vector2 _mtx)
        {
        }

        public virtual void Update()
        {
        }
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{
    /// <summary>
    /// Collision for one 3D object: either a range (a sphere of m_nRange round the object) or the
    /// world bounding box of its model, built by GetBoundingBox once the object is placed.
    /// </summary>
    public class Collision_3D
    {
        public Collision3DType m_CollisionType = Collision3DType.None;
        public int m_nRange;
        public BoundingBox m_BoundingBox;

        /// <summary>
        /// A range of 0 means the object is never hit.
        /// </summary>
        public void Set_UseRange(int _Range)
        {
            m_CollisionType = Collision3DType.Sphere;
            m_nRange = _Range;
        }

        /// <summary>
        /// The range is kept, so callers that skip range 0 objects still test this one.
        /// </summary>
        public void Set_UseBoundingBox()
        {
            m_CollisionType = Collision3DType.BoundingBox;
        }

        /// <summary>
        /// Box round the model's meshes, moved to _Position; it is kept for TestSphere. A model
        /// that is not loaded gives an empty box at _Position.
        /// </summary>
        public BoundingBox GetBoundingBox(ModelData _Model, Vector3 _Position)
        {
            m_BoundingBox = new BoundingBox(_Position, _Position);
            Model model = (_Model != null) ? _Model.GetModel() : null;
            if (model != null)
            {
                Matrix[] bones = new Matrix[model.Bones.Count];
                model.CopyAbsoluteBoneTransformsTo(bones);
                foreach (ModelMesh mesh in model.Meshes)
                {
                    BoundingSphere sphere = mesh.BoundingSphere.Transform(bones[mesh.ParentBone.Index] * Matrix.CreateTranslation(_Position));
                    m_BoundingBox = BoundingBox.CreateMerged(m_BoundingBox, BoundingBox.CreateFromSphere(sphere));
                }
            }
            return m_BoundingBox;
        }

        /// <summary>
        /// True when a sphere of _Range at _Pos touches the object: its stored box for BoundingBox,
        /// otherwise the sphere of m_nRange round the item's position.
        /// </summary>
        public bool TestSphere(TriggerData_Base _Item, Vector3 _Pos, int _Range)
        {
            if (m_CollisionType == Collision3DType.BoundingBox)
            {
                return m_BoundingBox.Intersects(new BoundingSphere(_Pos, _Range));
            }

            Vector3 itemPos = (_Item is SpriteData3D) ? ((SpriteData3D)_Item).m_Position : _Item.GetVector3();
            return Vector3.Distance(itemPos, _Pos) < m_nRange + _Range;
        }
    }
}

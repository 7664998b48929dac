/*
 * Base type for nodes placed in a 3D map. It holds a position, a rotation, selection and highlight
 * flags, and a tag saying which kind of node it is. The virtual members return permissive or empty
 * defaults: no height map, an empty bounding box and movement always allowed. Subclasses override
 * them and set the tag in their constructor.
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
    public class Map3D_Base
    {
        /// <summary>
        /// The base constructor never sets this, so it stays at the enum's default value, Base,
        /// unless a subclass assigns it.
        /// </summary>
        public Map3DNodeType m_Map3DNodeType;
        public Vector3 m_Position3D;
        public Vector3 m_Rotation3D;

        /// <summary>
        /// Editor state flags; nothing in this class reads them.
        /// </summary>
        public bool m_bSelected;
        public bool m_bHiLighted;

        /// <summary>
        /// MAX follows the five real kinds, so its value (5) equals their count.
        /// </summary>
        public enum MapCollisionType
        {
            None,
            BoundingBox,
            BoundingSphere,
            HeighMap,
            HeighMap_Mesh,
            MAX
        };

        //=======================================================================
        public enum Map3DNodeType
        {
            Base,
            Camera,
            Model,
            Script
        };

        //=======================================================================
        public Map3D_Base()
        {
            // Both start at the origin, with zero rotation on every axis.
            m_Position3D = new Vector3(0, 0, 0);
            m_Rotation3D = new Vector3(0, 0, 0);
        }

        //=======================================================================
        public virtual void Init()
        {
        }

        //=======================================================================
        public virtual bool HasHightMap()
        {
            // Nodes report no height map unless a subclass overrides this.
            return false;
        }

        //=======================================================================
        public virtual string GetNodeName()
        {
            return "Base Node";
        }

        //=======================================================================
        public virtual void SetUpCollision()
        {
        }

        //=======================================================================
        public virtual BoundingBox GetBoundingBox()
        {
            // A default BoundingBox, with Min and Max both at the zero vector.
            return new BoundingBox();
        }

        //=======================================================================
        public virtual void Update()
        {
        }

        //=======================================================================
        public virtual void Draw()
        {
        }

        //=======================================================================
        public virtual bool CanWeMoveTo(BoundingSphere _BoundingSphere, SpriteData3D _pSprite3D)
        {
            // The base node never blocks movement; only subclasses that override this can refuse a
            // move.
            return true;
        }
    }

}

/*
 * Declares the 3D particle node type and its key. The node starts with an empty key dictionary,
 * offset 10 and length 100. The key has no frame (-1), position (0,0), scale 1 and alpha 255, and
 * its DrawNode draws nothing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace ENGINE
{
	public class NodeGS_Particle_3D : NodeGS_Base
	{
		public NodeGS_Particle_3D()
		{
			m_KeyBase = new Dictionary<int, KeyBase>();
			m_NodeType = NODETYPE.PARTICLE_3D;
			m_OffSet = 10;
			m_Length = 100;
		}
	}

	public class KeyBase_Particle_3D : KeyBase_Frame
	{

		public KeyBase_Particle_3D(int nTemp)
		{
			m_DrawId = 0; // Play animation after timeout
			m_Type = NodeGS_Base.NODETYPE.PARTICLE_3D;

			m_KeyFrame = new Key_Frame(-1);
			m_KeyPosition = new Key_Position(0, 0);
			m_KeyRotation = new Key_Rotation(0);
			m_KeyScale = new Key_Scale(1, 1);
			m_KeyAlpha = new Key_Alpha(255);
		}

		public override void DrawNode( SpriteData _pSprite,  KeyBase_Game _GameNode )
		{
		}
	}
}

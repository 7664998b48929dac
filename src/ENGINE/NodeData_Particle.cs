/*
 * Ties a particle effect to an animation key. On the first DrawNode with a frame set and the key
 * displayed, KeyBase_Particle creates a particle system and keeps its item id. Each later draw
 * looks the system up by that id, moves it to the key's position and draws it with the key's scale
 * and alpha. NodeExit calls SetEnd on the system.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using global::TheGame;

//Nodes
namespace ENGINE
{
	public class NodeGS_Particle : NodeGS_Frame
	{
		public NodeGS_Particle()
		{
			m_NodeType = NODETYPE.PARTICLE;
			m_KeyBase = new Dictionary<int, KeyBase>();
			m_Length = 100;
		}
	}
	public class KeyBase_Particle : KeyBase_Frame
	{
		protected int m_ParticleIndex = -1;


		public KeyBase_Particle(int nTemp)
		{
			m_DrawId = 0; // Play animation after timeout
			m_Type = NodeGS_Base.NODETYPE.PARTICLE;

			m_KeyFrame = new Key_Frame(-1);
			m_KeyPosition = new Key_Position(0, 0);
			m_KeyRotation = new Key_Rotation(0);
			m_KeyScale = new Key_Scale(1, 1);
			m_KeyAlpha = new Key_Alpha(255);

			m_ParticleIndex = -1;
		}

		public override void NodeExit(KeyBase_Game _GameNode)
		{
			if (m_ParticleIndex > 0)
			{
				ParticleSystem pPart = Game1.m_gGameBase.GetGameCode().GetItem(m_ParticleIndex) as ParticleSystem;
				if (pPart != null)
				{
					pPart.SetEnd();
				}
			}
		}

		public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
		{
			if (this.m_bDisplay && m_KeyFrame.m_Frame != -1 && m_ParticleIndex == -1)
			{
				// The system is created only while m_ParticleIndex is -1, so one key holds at most
				// one system while that field stays set. m_bCheckForEnd is cleared on the new
				// system, and NodeExit is where this key calls SetEnd on it.
				ParticleSystem pPart = MapData.CreateParticaleEffectFrom(-1, m_KeyFrame.m_Frame, 0, 0, 0, _pSprite.GetLayer());
				pPart.m_bCheckForEnd = false;
				m_ParticleIndex = pPart.GetBaseItemId();
			}


			{
				//Turn the key into a game Key! For simpler use later on...
				float x = m_KeyPosition.m_X + _pSprite.GetX() + _GameNode.m_XOffSet;
				float y = m_KeyPosition.m_Y + _pSprite.GetY() + _GameNode.m_YOffSet;


				Color temp_col = new Color();
				temp_col.A = (Byte)m_KeyAlpha.m_Alpha;
				temp_col.R = (Byte)255;
				temp_col.G = (Byte)255;
				temp_col.B = (Byte)255;

				float d_x = 1f;
				float d_y = 1f;

				d_x = m_KeyScale.m_ScaleX;
				d_y = m_KeyScale.m_ScaleY;

				Vector2 pos = new Vector2(x, y);
				Vector2 map_off = new Vector2(0, 0);
				Vector2 size = new Vector2(d_x, d_y);
				// The system itself is placed at x and y, while the draw call gets pos with the
				// map offset taken off. A key X of 10 on a sprite at 100 with node offset 5 gives
				// 115, and a map offset of 40 draws it at 75.
				pos.X -= _GameNode.GetCurrentMap().GetMapXOffSet();
				pos.Y -= _GameNode.GetCurrentMap().GetMapYOffSet();


				try
				{
					ParticleSystem pPart = Game1.m_gGameBase.GetGameCode().GetItem(m_ParticleIndex) as ParticleSystem;
					if (pPart != null)
					{
						pPart.m_x = x;
						pPart.m_y = y;
						Game1.m_gDisplayBase.DrawParticlesDebug(
							pPart,
							(int)(pos.X + map_off.X),
							(int)(pos.Y + map_off.Y),
							size.X,
							size.Y,
							temp_col);
					}
				}
				catch
				{
					int nTemp = 0;
					nTemp++;
				}
			}

		}//DrawNode
	}
}

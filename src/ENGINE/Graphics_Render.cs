/*
 * Defines graphics-script node and key types for sounds and animations. Each node sets its node
 * type, an empty key dictionary and a default length. Each key starts with frame -1, zero position
 * and rotation, unit scale and alpha 255. The sound key draws nothing, while the animation key
 * runs its own Animation_2D and draws the resulting frame relative to its sprite and the map
 * scroll.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheGame;

// sound and animation nodes for graphics scripts
namespace ENGINE
{
	#region sound node

	public class NodeGS_Sound_3D : NodeGS_Base
	{
		public NodeGS_Sound_3D()
		{
			m_KeyBase = new Dictionary<int, KeyBase>();
			m_NodeType = NODETYPE.SOUND_3D;

			// Sound nodes default to offset 10 and length 100; animation nodes set only the
			// length.
			m_OffSet = 10;
			m_Length = 100;
		}
	}

	public class KeyBase_Sound_3D : KeyBase_Frame
	{

		public KeyBase_Sound_3D(int nTemp)
		{
			m_DrawId = 0;
			m_Type = NodeGS_Base.NODETYPE.SOUND_3D;

			m_KeyFrame = new Key_Frame(-1);
			m_KeyPosition = new Key_Position(0.0f, 0.0f);
			m_KeyRotation = new Key_Rotation(0.0f);
			m_KeyScale = new Key_Scale(1.0f, 1.0f);
			m_KeyAlpha = new Key_Alpha(255);
		}

		public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
		{
		}
	}
	#endregion


	#region Animation node
	public class NodeGS_Anim : NodeGS_Frame
	{
		public NodeGS_Anim()
		{
			m_NodeType = NODETYPE.ANIMATION;
			m_KeyBase = new Dictionary<int, KeyBase>();
			m_Length = 100;
		}
	}

	public class KeyBase_Anim : KeyBase_Frame
	{
		public Animation_2D m_pAnims;

		public KeyBase_Anim(int nTemp)
		{
			m_DrawId = 0;
			m_Type = NodeGS_Base.NODETYPE.ANIMATION;

			// Frame -1 means no animation is chosen, and DrawNode draws nothing until a frame is
			// set.
			m_KeyFrame = new Key_Frame(-1);
			m_KeyPosition = new Key_Position(0.0f, 0.0f);
			m_KeyRotation = new Key_Rotation(0.0f);
			m_KeyScale = new Key_Scale(1.0f, 1.0f);
			m_KeyAlpha = new Key_Alpha(255);

			m_pAnims = new Animation_2D();
		}

		/// <summary>
		/// Draws only when the key is displayed and has a frame. The position is the key offset
		/// plus the sprite position plus the game node offset, minus the map scroll. For example,
		/// key (4,0), sprite (100,50), node offset (0,-8), map offset (60,20) and m_XOffSetNode 0
		/// give screen (44,22).
		/// </summary>
		public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
		{
			if (m_bDisplay)
			{
				if (m_KeyFrame.m_Frame != -1)
				{
					float tempx = m_KeyPosition.m_X + _pSprite.GetX() + _GameNode.m_XOffSet; // so we can adjust control nodes without changing there values.	
					float tempy = m_KeyPosition.m_Y + _pSprite.GetY() + _GameNode.m_YOffSet; // so we can adjust control nodes without changing there values.	

					// White tint with the key's alpha as the alpha channel.
					Color g_Colour = new Color((byte)255, (byte)255, (byte)255, (byte)m_KeyAlpha.m_Alpha);

					// Each draw call also advances this key's own animation, so the displayed
					// frame changes only while the node is being drawn.
					m_pAnims.SetAnimIfNotSet(m_KeyFrame.m_Frame);
					m_pAnims.Update();

					FrameData f = TheGame.Game1.m_gDisplayBase.GetFrameData(m_pAnims.m_Display_Frame);
					if (f != null)
					{
						int baseMap = _pSprite.m_BaseMap;

						// The current map is read as map 0; sprites on other maps use their own
						// map's scroll offset.
						if (baseMap == TheGame.Game1.m_gGameBase.GetGameCode().GetCurrentMapId())
							baseMap = 0;

						Vector2 spos = new Vector2(tempx - (TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(baseMap).GetMapXOffSet()) + m_XOffSetNode, tempy - (TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(baseMap).GetMapYOffSet()));

						// The frame offsets are passed negated as the origin, and p_rect selects
						// the frame's area on its page.
						Vector2 m_Origin = new Vector2(-f.m_XOffSet, -f.m_YOffSet);
						Vector2 m_Scale = new Vector2(m_KeyScale.m_ScaleX, m_KeyScale.m_ScaleY);
						Rectangle p_rect = new Rectangle(f.m_Left, f.m_Top, f.m_Width, f.m_Height);

						TheGame.Game1.m_gDisplayBase.DrawFrame(f.m_PageId, spos, p_rect, g_Colour, m_KeyRotation.m_Angle, m_Origin, m_Scale);
					}
				}
			}
		}

	}
	#endregion


}

/*
 * Defines a TEXT node and a text key that draws an outlined string at the sprite's position on
 * screen. The node starts with one neutral key at frame 0. DrawNode uses the key's own text unless
 * the sprite's animation supplies display text. It draws that text twice, in black and then in
 * white, to give a shadow.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

using TheGame;

namespace ENGINE
{
    public class NodeGS_Text : NodeGS_Frame
    {

        public string m_sDisplayText;

        public NodeGS_Text()
        {
            m_NodeType = NODETYPE.TEXT;

            m_KeyBase = new Dictionary<int, KeyBase>();

            m_Length = 100;
            m_sDisplayText = "";
            // The single starting key has frame 0, position 0,0, no rotation, scale 1 and full
            // alpha 255.
            KeyBase pKeyOne = new KeyBase(); 
            pKeyOne.m_KeyFrame = new Key_Frame( 0 );
            pKeyOne.m_KeyPosition = new Key_Position( 0,0 );
            pKeyOne.m_KeyRotation = new Key_Rotation( 0);
            pKeyOne.m_KeyScale = new Key_Scale( 1,1 );
            pKeyOne.m_KeyAlpha = new Key_Alpha( 255 );

            m_KeyBase.Add(0, pKeyOne);

        }

    }

    public class KeyBase_Text : KeyBase_Frame
    {
        public KeyBase_Text(int nTemp)
        {
            m_DrawId = 0;
            m_Type = ENGINE.NodeGS_Base.NODETYPE.TEXT;

            // This key's frame starts at -1, unlike the node's starting key, which uses frame 0.
            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1, 1);
            m_KeyAlpha = new Key_Alpha(255);

        }

        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
            string sText= m_Text;

            // Text set on the sprite's animation takes priority over the key's own text.
            if ( _pSprite.m_Anims.m_sDisplayText != null )
            {
                sText = _pSprite.m_Anims.m_sDisplayText;
            }

            int BaseMap = _pSprite.m_BaseMap;

            // The black copy is drawn 2 pixels right and down and first, so the white copy lands
            // on top of it as a shadow. Screen position is the key offset plus the sprite position
            // plus 5,6, minus the map scroll; for example key X 10, sprite X 100 and map X offset
            // 40 put the white text at 75 and the black at 77.
            Game1.m_gDisplayBase.DrawTextMenuOutline(sText,
                new Vector2(
                            m_KeyPosition.m_X + _pSprite.GetX() + 5 + 2 - Game1.m_gGameBase.GetGameCode().GetMapData( BaseMap ).GetMapXOffSet(),
                            m_KeyPosition.m_Y + _pSprite.GetY() + 6 + 2 - Game1.m_gGameBase.GetGameCode().GetMapData(BaseMap).GetMapYOffSet()), Color.Black);

            Game1.m_gDisplayBase.DrawTextMenuOutline(sText,
                new Vector2(
                            m_KeyPosition.m_X + _pSprite.GetX() + 5 - Game1.m_gGameBase.GetGameCode().GetMapData(BaseMap).GetMapXOffSet(),
                            m_KeyPosition.m_Y + _pSprite.GetY()  + 6 - Game1.m_gGameBase.GetGameCode().GetMapData(BaseMap).GetMapYOffSet()), Color.White);

        }
    }
    

}

/*
 * Base for animation keys in a graphic script. It stores a node type, a draw id, an optional page
 * override, a display flag and the frame, position, rotation, scale and alpha keys. It also
 * declares empty virtual draw and exit hooks that subclasses such as KeyBase_Frame override to
 * render. The parameterless constructor leaves every key object null, so any code that draws needs
 * the int overload or keys assigned afterwards.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// KeyBase will take in a Node BASE Class
    /// </summary>
    public class KeyBase
    {
        public                  NodeGS_Base.NODETYPE m_Type;
        public                  int                 m_DrawId;
        public                  PAGES               m_OverLoadedPageId;
        public                  bool                m_bDetec;
        public                  string              m_Text="No Name";
        public                  bool                m_bDisplay = true;
        public                  Key_Frame           m_KeyFrame;
        public                  Key_Position        m_KeyPosition;
        public                  Key_Rotation        m_KeyRotation;
        public                  Key_Scale           m_KeyScale;
        public                  Key_Alpha           m_KeyAlpha;
        public                  Key_Shatter         m_KeyShatter;

        public KeyBase()
        {
        }

        /// <summary>
        /// Sets the defaults the draw code relies on: frame -1 means nothing is drawn, position is
        /// 0,0, there is no rotation, scale is 1 and alpha is the full 255.
        /// </summary>
        public KeyBase(int nTemp)
        {
            m_DrawId = 0;
            m_OverLoadedPageId = PAGES.NONE;
            m_Type = NodeGS_Base.NODETYPE.FRAME;

            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1.0f, 1.0f);
            m_KeyAlpha = new Key_Alpha(255);
        }

        /// <summary>
        /// overload a node with a different page graphic
        /// </summary>
        /// <param name="_PageId"></param>
        /// <param name="_Script"></param>
        public void SetOverloadedPageID(PAGES _PageId, KeyBase_Game _Script)
        {
            // When this is not PAGES.NONE, the frame draw methods use it instead of the frame's
            // own page, so the same rectangle is cut from a different texture page.
            m_OverLoadedPageId = _PageId;
        }

        public virtual void NodeExit(KeyBase_Game _GameNode) {}

        //Draw the final
        public virtual void DrawNode_Flat3D(SpriteData _pSprite, KeyBase_Game _GameNode) {}

        public virtual void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode) {}

        public virtual void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode, Color _col) { } 

        /// <summary>
        /// Custom Callback basically 3D
        /// </summary>
        public virtual void DrawNode3D(SpriteData3D _pSprite, KeyBase_Game _GameNode) {}
    }
}

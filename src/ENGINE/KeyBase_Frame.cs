/*
 * Draws one animation frame key for a sprite, either as a flat textured quad in 3D or as a 2D
 * sprite frame. Each draw method looks up the frame rectangle and page for m_KeyFrame through the
 * display base. It builds a position from the key position, the sprite position, the game node
 * offset and the offset of the sprite's map. It then applies scale, plus a horizontal flip when
 * the sprite's direction is nonzero, and hands the result to the 3D or 2D display. The first two
 * draw methods reuse vector fields of this instance as scratch space between calls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// KeyBase will take in a Node BASE Class
    /// </summary>
    public class KeyBase_Frame : KeyBase
    {
        public float m_XOffSetNode = 0.0f;      //Used for fixing the frame positions

        public KeyBase_Frame()
        {
           
        }

        /// <summary>
        /// Same defaults as the KeyBase int overload, but with type FRAME and m_XOffSetNode reset
        /// to 0.
        /// </summary>
        public KeyBase_Frame(int nTemp)
        {
            m_DrawId = 0;
            m_Type = NodeGS_Base.NODETYPE.FRAME;
           
            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1.0f, 1.0f);
            m_KeyAlpha = new Key_Alpha(255);
            m_XOffSetNode = 0.0f;
        }

        /// <summary>
        /// Scratch position for DrawNode_Flat3D; every call overwrites all three components before
        /// drawing.
        /// </summary>
        Microsoft.Xna.Framework.Vector3 _Pos = new Microsoft.Xna.Framework.Vector3();
        //Draw the final
        public override void DrawNode_Flat3D(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
            // Nothing is drawn for a hidden key or for frame -1, and in this 3D path also not for
            // alpha 0.
            if (m_bDisplay == true && m_KeyFrame.m_Frame != -1)
            {
                if(m_KeyAlpha.m_Alpha == 0)return;

                // Unlike in the 2D DrawNode, the key position is not multiplied by the sprite
                // scale here.
                float fX    = m_KeyPosition.m_X + _pSprite.GetX() + _GameNode.m_XOffSet;
                float fY   = m_KeyPosition.m_Y + _pSprite.GetY() + _GameNode.m_YOffSet;
                float fZ    = _pSprite.GetZ();

                Microsoft.Xna.Framework.Color nCol = new Microsoft.Xna.Framework.Color((byte)255, (byte)255, (byte)255, (byte)m_KeyAlpha.m_Alpha);

                FrameData _FrameData    = Game1.m_gDisplayBase.GetFrameData(m_KeyFrame.m_Frame);
                if (_FrameData != null)
                {
                    // A sprite on the current map uses the offsets of map 0; any other map id uses
                    // that map's own offsets.
                    int MapOffset = _pSprite.m_BaseMap;
                    if (MapOffset == Game1.m_gGameBase.GetGameCode().GetCurrentMapId())
                    {
                        MapOffset = 0;
                    }
                    // 2D X stays X, 2D Y becomes depth Z, and the sprite's Z becomes height Y.
                    // Example: fX 300 with a map X offset of 100 and m_XOffSetNode 4 gives X 204.
                    _Pos.X = (fX - Game1.m_gGameBase.GetGameCode().GetMapData(MapOffset).GetMapXOffSet()) + m_XOffSetNode;
                    _Pos.Z = (fY - Game1.m_gGameBase.GetGameCode().GetMapData(MapOffset).GetMapYOffSet());
                    _Pos.Y = fZ;
                    Microsoft.Xna.Framework.Vector2 _Scale = new Microsoft.Xna.Framework.Vector2(m_KeyScale.m_ScaleX, m_KeyScale.m_ScaleY);

                    Microsoft.Xna.Framework.Rectangle _Rec = new Microsoft.Xna.Framework.Rectangle(_FrameData.m_Left, _FrameData.m_Top, _FrameData.m_Width, _FrameData.m_Height);

                    int _PageId = _FrameData.m_PageId;
                    // The page set through SetOverloadedPageID replaces the frame's own page.
                    if(_pSprite != null && m_OverLoadedPageId  != PAGES.NONE)_PageId = (int)m_OverLoadedPageId;

                    // Whichever way m_bIsLeft is set, a flippable frame has its X scale negated
                    // when the sprite's m_Dir is nonzero. A frame that cannot be flipped keeps its
                    // scale.
                    if (_FrameData.m_bCanBeFlipped == true)
                    {
                        if (_FrameData.m_bIsLeft)
                        {
                            if (_pSprite.m_Dir != 0)
                            {
                                _Scale.X = -_Scale.X;
                            }
                        }
                        else
                        {
                            if (_pSprite.m_Dir != 0)
                            {
                                _Scale.X = -_Scale.X;
                            }
                        }
                    }
                    // m_bDetec lowers the quad by 5 units on the height axis.
                    if (m_bDetec == true)
                    {
                       _Pos.Y -= 5.0f;
                    }

                    // Rotation is about the vertical axis with the key angle negated; the only
                    // tint is the colour built from the key alpha.
                    Game1.m_gDisplay3DBase.DrawModel_Frame(_Pos, new Microsoft.Xna.Framework.Vector3(0, -m_KeyRotation.m_Angle, 0), _PageId, _Rec, _Scale.X, _Scale.Y, nCol);
                }
            }
        }

        /// <summary>
        /// Scratch vectors for the first DrawNode overload, overwritten on each call.
        /// DrawNode_Flat3D declares its own local _Scale rather than using this field.
        /// </summary>
        Microsoft.Xna.Framework.Vector2 _Pos2 = new Microsoft.Xna.Framework.Vector2();
        Microsoft.Xna.Framework.Vector2 _Center = new Microsoft.Xna.Framework.Vector2();
        Microsoft.Xna.Framework.Vector2 _Scale = new Microsoft.Xna.Framework.Vector2();

        //Draw the final
        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
            if (m_bDisplay == true && m_KeyFrame.m_Frame != -1)
            {
                // The key position is scaled by the sprite scale, so the key's offset grows with
                // the sprite. Example: key X 10, sprite ScaleX 2, sprite X 100 and node offset 5
                // give fX 125.
                float fX = m_KeyPosition.m_X*_pSprite.m_ScaleX + _pSprite.GetX() + _GameNode.m_XOffSet;
                float fY = m_KeyPosition.m_Y*_pSprite.m_ScaleY + _pSprite.GetY() + _GameNode.m_YOffSet;


                Microsoft.Xna.Framework.Color nCol = new Microsoft.Xna.Framework.Color((byte)255, (byte)255, (byte)255, (byte)m_KeyAlpha.m_Alpha);

                FrameData _FrameData = Game1.m_gDisplayBase.GetFrameData(m_KeyFrame.m_Frame);
                if (_FrameData != null)
                {
                    int MapOffset = _pSprite.m_BaseMap;
                    if (MapOffset == Game1.m_gGameBase.GetGameCode().GetCurrentMapId())
                    {
                        MapOffset = 0;
                    }
                    _Pos2.X = (fX - Game1.m_gGameBase.GetGameCode().GetMapData(MapOffset).GetMapXOffSet()) + m_XOffSetNode;
                    _Pos2.Y = (fY - Game1.m_gGameBase.GetGameCode().GetMapData(MapOffset).GetMapYOffSet());
                    // The origin is the negated frame offset, so rotation and scaling pivot on
                    // that point of the rectangle.
                    _Center.X = (-_FrameData.m_XOffSet);
                    _Center.Y = (-_FrameData.m_YOffSet);
                    // Key scale and sprite scale multiply: 0.5 and 2 give 1.
                    _Scale.X = m_KeyScale.m_ScaleX * _pSprite.m_ScaleX;
                    _Scale.Y = m_KeyScale.m_ScaleY * _pSprite.m_ScaleY;

                    Microsoft.Xna.Framework.Rectangle _Rec = new Microsoft.Xna.Framework.Rectangle(_FrameData.m_Left, _FrameData.m_Top, _FrameData.m_Width, _FrameData.m_Height);

                    int _PageId = _FrameData.m_PageId;
                    if (_pSprite != null && m_OverLoadedPageId != PAGES.NONE) _PageId = (int)m_OverLoadedPageId;

                    if (_FrameData.m_bCanBeFlipped == true)
                    {
                        if (_FrameData.m_bIsLeft)
                        {
                            if (_pSprite.m_Dir != 0)
                            {
                                _Scale.X = -_Scale.X;
                            }
                        }
                        else
                        {
                            if (_pSprite.m_Dir != 0)
                            {
                                _Scale.X = -_Scale.X;
                            }
                        }
                    }

                    // Unlike the 3D path, alpha 0 still issues a draw call, with a fully
                    // transparent colour.
                    Game1.m_gDisplayBase.DrawFrame(_PageId,  _Pos2, _Rec, nCol, m_KeyRotation.m_Angle, _Center, _Scale);
                }
            }
        }

        //Draw the final
        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode, Microsoft.Xna.Framework.Color _Col)
        {
            // Same steps as the overload above, except that the caller's colour replaces the key
            // alpha colour and the vectors are new locals instead of the shared fields.
            if (m_bDisplay == true && m_KeyFrame.m_Frame != -1)
            {
                float fX = m_KeyPosition.m_X * _pSprite.m_ScaleX + _pSprite.GetX() + _GameNode.m_XOffSet;
                float fY = m_KeyPosition.m_Y * _pSprite.m_ScaleY + _pSprite.GetY() + _GameNode.m_YOffSet;
                
                FrameData _FrameData = Game1.m_gDisplayBase.GetFrameData(m_KeyFrame.m_Frame);
                if (_FrameData != null)
                {
                    int MapOffset = _pSprite.m_BaseMap;
                    if (MapOffset == Game1.m_gGameBase.GetGameCode().GetCurrentMapId())
                    {
                        MapOffset = 0;
                    }
                    Microsoft.Xna.Framework.Vector2 _Position       = new Microsoft.Xna.Framework.Vector2((fX - Game1.m_gGameBase.GetGameCode().GetMapData(MapOffset).GetMapXOffSet()) + m_XOffSetNode, (fY - Game1.m_gGameBase.GetGameCode().GetMapData(MapOffset).GetMapYOffSet()));
                    Microsoft.Xna.Framework.Vector2 _CenterPoint    = new Microsoft.Xna.Framework.Vector2((-_FrameData.m_XOffSet), (-_FrameData.m_YOffSet));

                    Microsoft.Xna.Framework.Vector2 _Scale          = new Microsoft.Xna.Framework.Vector2(m_KeyScale.m_ScaleX * _pSprite.m_ScaleX, m_KeyScale.m_ScaleY * _pSprite.m_ScaleY);

                    Microsoft.Xna.Framework.Rectangle _Rec = new Microsoft.Xna.Framework.Rectangle(_FrameData.m_Left, _FrameData.m_Top, _FrameData.m_Width, _FrameData.m_Height);

                    int _PageId = _FrameData.m_PageId;
                    if (_pSprite != null && m_OverLoadedPageId != PAGES.NONE) _PageId = (int)m_OverLoadedPageId;

                    if (_FrameData.m_bCanBeFlipped == true)
                    {
                        if (_FrameData.m_bIsLeft)
                        {
                            if (_pSprite.m_Dir != 0)
                            {
                                _Scale.X = -_Scale.X;
                            }
                        }
                        else
                        {
                            if (_pSprite.m_Dir != 0)
                            {
                                _Scale.X = -_Scale.X;
                            }
                        }
                    }

                    Game1.m_gDisplayBase.DrawFrame(_PageId, _Position, _Rec, _Col, m_KeyRotation.m_Angle, _CenterPoint, _Scale);
                }
            }
        }
    }
}

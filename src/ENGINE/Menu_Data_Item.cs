/*
 * A single menu entry that keeps a position, a MENUPROP value, selection and display flags, an
 * Animation_2D for its button graphic and links to neighbouring entries. Draw calls DrawBaseMenu,
 * which updates and draws the animation at the position shifted by map 0's offsets. It then draws
 * the text centred on the animation's first TEXT node, yellow when selected and cyan otherwise.
 * The message passed to the animation comes from the previous draw, because DrawBaseMenu sets it
 * after drawing. Subclasses override the Clicked, Pressed, Tapped, Update and GetTextToDisplay
 * hooks, which do nothing here.
 */
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Default class to add Menu Items like References, Characters, etc
    /// </summary>
    public class Menu_Data_Item
    {
        protected   Microsoft.Xna.Framework.Vector2 m_Position;
        protected   MENUPROP                        m_Prop;
        protected   bool                            m_bSelected;
        protected   Animation_2D                    m_Anims;
        /// <summary>
        /// Message given to the animation: 1 after a selected draw, 2 after an unselected one, and
        /// 0 before the first draw.
        /// </summary>
        protected   int                             m_Message;
        
        /// <summary>
        /// Set through SetParent.
        /// </summary>
        public      Menu_Base                       m_ParentItem;
        protected   string                          m_sName = "Options";

        /// <summary>
        /// Returned by CanWeSelectIt; the MenuItemsNames constructor copies it from the named
        /// entry.
        /// </summary>
        public bool m_bSelectedable = true;
        protected bool m_bDisplay = true;

        // Links to the next menu item in that direction, set from the Menu_Base menu item
        public int m_Move_Up = -1;
        public int m_Move_Down = -1;
        public int m_Move_Left = -1;
        public int m_Move_Right = -1;

        /// <summary>
        /// Leaves m_Anims null, so DrawBaseMenu draws neither animation nor text and
        /// CheckMouseClicks returns false. SetAnim needs m_Anims to exist.
        /// </summary>
        public Menu_Data_Item()
        {
            m_Position = new Microsoft.Xna.Framework.Vector2(100, 100);
        }

        public Menu_Data_Item(string _sText, Microsoft.Xna.Framework.Vector2 _Pos, MENUPROP _Prop)
        {
            m_Position  = _Pos;
            m_sName     = _sText;
            m_Prop      = _Prop;
            m_bSelectedable = true;

            m_Anims     = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet((int)TheGame.GRAPHICSSTAGE.GFS_Menu_ButtonSelected);
        }

        public Menu_Data_Item(Microsoft.Xna.Framework.Vector2 _Pos, MenuItemsNames _NamedProp)
        {
            m_Position          = _Pos;
            m_sName             = _NamedProp.m_sName;
            m_Prop              = _NamedProp.m_Prop;
            m_bSelectedable     = _NamedProp.m_bSelectedable;

            m_Anims             = new Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet((int)TheGame.GRAPHICSSTAGE.GFS_Menu_ButtonSelected);
            // Slider entries also request the slider button script after the plain one.
            if(_NamedProp.m_bSlider)
            {
                m_Anims.SetGraphicScriptIfNotSet((int)TheGame.GRAPHICSSTAGE.GFS_Menu_ButtonSelected_Slider);
            }
        }

        public void SetAnim(TheGame.GRAPHICSSTAGE _GScript)
        {
            m_Anims.SetGraphicScriptIfNotSet(_GScript);
        }

        public void SetMenuName(string _sName)
        {
            m_sName = _sName;
        }

        public void SetY(float _y)
        {
            m_Position.Y = _y;
        }

        public Animation_2D GetAnim()
        {
            return m_Anims;
        }

        public bool CanWeSelectIt()
        {
            return m_bSelectedable;
        }

        public void SetSelected(bool _Selected)
        {
            m_bSelected = _Selected;
        }

        public bool IsSelected()
        {
            return m_bSelected;
        }

        public MENUPROP GetProp()
        {
            return m_Prop;
        }

        public void SetProp(MENUPROP _Prop)
        {
            m_Prop = _Prop;
        }

        public GamePlayInfo GetGamePlayInfo()
        {
            return TheGame.Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
        }

        public Microsoft.Xna.Framework.Vector2 GetPosition()
        {
            return m_Position;
        }

        public void SetPosition(Microsoft.Xna.Framework.Vector2 _pos)
        {
            m_Position = _pos;
        }

        /// <summary>
        /// Counts matching nodes from 1: index 1 returns the first node of that type, and 0 or less
        /// returns null. Example: for types FRAME, TEXT, FRAME, asking for FRAME with index 2
        /// returns the third slot. Null slots are skipped and do not count.
        /// </summary>
        public KeyBase GetNodeFromAnim(Animation_2D _Anim, NodeGS_Base.NODETYPE _NodeType, int _NodeIndex)
        {
            //Find Key number "NodeID" that is of type "NodeType" from the "Anim" Animation_2D
            if (_Anim != null && _Anim.m_pGraphicScript != null)
            {
                int Cnt = 0;
                for (int loop = 0; loop < _Anim.m_pGraphicScript.m_Total; loop++)
                {
                    if (_Anim.m_pGraphicScript.p_Display[loop] != null)
                    {

                        if (_Anim.m_pGraphicScript.p_Display[loop].m_Type == _NodeType)
                        {
                            Cnt++;
                            if (Cnt == _NodeIndex)
                            {
                                return _Anim.m_pGraphicScript.p_Display[loop];
                            }
                        }
                    }
                }
            }
            return null;
        }

        public Microsoft.Xna.Framework.Vector2 GetTextPosssitionFromNode(Animation_2D _Anim)
        {
            // Returned unchanged as (0,0) when there is no script or no TEXT node.
            Microsoft.Xna.Framework.Vector2 _TextOffSet = new Microsoft.Xna.Framework.Vector2();
            if (_Anim != null && _Anim.m_pGraphicScript != null)
            {
                for (int loop = 0; loop < _Anim.m_pGraphicScript.m_Total; loop++)
                {
                    if (_Anim.m_pGraphicScript.p_Display[loop] != null)
                    {

                        if (_Anim.m_pGraphicScript.p_Display[loop].m_Type == NodeGS_Base.NODETYPE.TEXT)
                        {
                            //I only like to use first only
                            {
                                int cf = _Anim.m_pGraphicScript.m_CurrentFrame;
                                // Only the first TEXT node in slot order is used.
                                float xo = _Anim.m_pGraphicScript.p_Display[loop].m_KeyPosition.m_X;
                                float yo = _Anim.m_pGraphicScript.p_Display[loop].m_KeyPosition.m_Y;

                                return new Microsoft.Xna.Framework.Vector2(xo, yo);
                            }
                        }
                    }
                }
            }
            return _TextOffSet;
        }

        public float GetTextScalePosssitionFromNode(Animation_2D _Anim)
        {
            if (_Anim != null && _Anim.m_pGraphicScript != null)
            {
                for (int loop = 0; loop < _Anim.m_pGraphicScript.m_Total; loop++)
                {
                    if (_Anim.m_pGraphicScript.p_Display[loop] != null)
                    {

                        if (_Anim.m_pGraphicScript.p_Display[loop].m_Type == NodeGS_Base.NODETYPE.TEXT)
                        {
                            //I like to check the first one only
                            {
                                return _Anim.m_pGraphicScript.p_Display[loop].m_KeyScale.m_ScaleY;
                            }
                        }
                    }
                }
            }
            // Default scale when there is no script or no TEXT node.
            return 1.0f;
        }

        public virtual string GetTextToDisplay()
        {
            return m_sName;
        }

        public void SetDisplay(bool _bDisplay)
        {
            m_bDisplay = _bDisplay;
        }

        public void SetParent(Menu_Base _ParentItem)
        {
            m_ParentItem = _ParentItem;
        }

        /// <summary>
        /// The default input hooks do nothing, and the Tapped hooks below return false.
        /// </summary>
        public virtual void Clicked() {}
        public virtual void ClickedRight() { }
        public virtual void ClickedLeft() { }

        /// <summary>
        /// Because I have the scrolling text, should always have this active controls, so don't put it in clicked
        /// </summary>
        public virtual void PressedRight() { }
        public virtual void PressedLeft() { }

        public virtual void Update()
        { 
        }
        public virtual bool TappedRight(Menu_Base _MainMenu) {return false;}
        public virtual bool TappedLeft(Menu_Base _MainMenu) { return false; }
        public virtual bool TappedDown(Menu_Base _MainMenu) { return false; }
        public virtual bool TappedUp(Menu_Base _MainMenu) { return false; }
        public virtual bool CheckMouseClicks(int MouseX, int MouseY)
        {
            if (m_Anims != null && m_Anims.m_pGraphicScript != null) 
            {
                // The hit box is the graphic script's rectangle moved by the item position and map
                // 0's offsets. The comparisons are strict, so a point on the edge misses. Example:
                // rectangle Left -50 and Right 50, position X 200 and map X offset 0 accept X from
                // 151 to 249.
                Microsoft.Xna.Framework.Rectangle l_gs = m_Anims.m_pGraphicScript.GetGraphicsScriptSize();

                if (MouseX > l_gs.Left + m_Position.X + TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).GetMapXOffSet() &&
                    MouseY > l_gs.Top + m_Position.Y + TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).GetMapYOffSet() &&
                   MouseX < m_Position.X  + TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).GetMapXOffSet() + l_gs.Right &&
                   MouseY < m_Position.Y  + TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).GetMapYOffSet() + l_gs.Bottom)
                {
                    return true;
                }
            }
            return false;
        }

        public void DrawBaseMenu(string _sName)
        {
            DrawBaseMenu(_sName, 0);
        }

        public void DrawBaseMenu(string _sName, float _XOffSET)
        {
            if (m_Anims != null)
            {
                // Uses the message from the previous call; the new one is set below, after the
                // text is drawn.
                m_Anims.Update(m_Message, _XOffSET);

                Microsoft.Xna.Framework.Vector2 _TempDrawPosition = new Microsoft.Xna.Framework.Vector2(m_Position.X + TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).GetMapXOffSet(), m_Position.Y + TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(0).GetMapYOffSet());

                m_Anims.Draw(_TempDrawPosition, m_Message, _XOffSET);
            }

            float _Scale = this.GetTextScalePosssitionFromNode(m_Anims);
            // The text position uses m_Position without map 0's offsets, unlike the animation
            // position above.
            Microsoft.Xna.Framework.Vector2 _DetailsPosition = new Microsoft.Xna.Framework.Vector2(m_Position.X, m_Position.Y);
            _DetailsPosition += this.GetTextPosssitionFromNode(m_Anims);
            // Example: a TEXT node scale of 1.0 draws the text at 0.75.
            _Scale *= 0.75f;

            // Without an animation script no text is drawn, and m_Message keeps its old value.
            if (m_Anims != null && m_Anims.m_pGraphicScript != null)
            {
                // Text is raised by 2 units.
                _DetailsPosition.Y -= 2;

                if (this.IsSelected())
                {
                    Game1.m_gDisplayBase.Draw_Text_Middle(_sName, _DetailsPosition, Microsoft.Xna.Framework.Color.Yellow, _Scale, 1.0f);
                    m_Message = 1;
                }
                else
                {
                    m_Message = 2;
                    Game1.m_gDisplayBase.Draw_Text_Middle(_sName, _DetailsPosition, Microsoft.Xna.Framework.Color.Cyan, _Scale, 1.0f);
                }
            }
        }

        public virtual void Draw3D()
        {

        }

        public virtual void Draw()
        {
            if (m_bDisplay)
            {
                // GetTextToDisplay is virtual, so a subclass can change the text without
                // overriding Draw.
                DrawBaseMenu(this.GetTextToDisplay(), 0.0f);           
            }
        }
    }
}

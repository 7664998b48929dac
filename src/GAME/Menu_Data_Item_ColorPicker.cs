/*
 * Menu value item that picks player 0's car colour as an index into Table_Color.ColorTable,
 * starting from the saved index. Each Draw clamps the index, writes it back to the player data and
 * draws a row of colour icons. The row runs from index 1 up to the first FRM_MAPPARTS entry, which
 * ends it.
 */
using System;
using Microsoft.Xna.Framework;
using ENGINE;


using CAR_3D;


namespace GAME
{
    public class Menu_Data_Item_ColorPicker : ENGINE.Menu_Data_Item_Val
    {
        public Menu_Data_Item_ColorPicker(string _sText,  Vector2 _Pos, ENGINE.MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;
            m_bSelectedable = true;
            m_Anims = new ENGINE.Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);
            PlayerGamerData _Data =GetGamePlayInfo().GetPlayerGamerData(0);
            m_Val = _Data.m_nCarColorIndex;
        }
       
        public override void Draw()
        {

             
                DrawBaseMenu("", 0);
                // If the index lands on the FRM_MAPPARTS entry, it steps back one when above 3 and
                // is forced to at least 1. Moving past the last colour therefore stays on the last
                // one.
                if (Table_Color.ColorTable[m_Val] == (Int32) TheGame.FRAMES.FRM_MAPPARTS)
                {
                    if (m_Val > 3)
                    {
                        m_Val -= 1;
                    }
                    if (m_Val < 1)
                    {
                        m_Val = 1;
                    }
                }
                PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
                _Data.m_nCarColorIndex = (Int32) m_Val;
                Vector2 Pos = new Vector2(m_Position.X, m_Position.Y);
                Pos.X -= 160;
                Pos.Y -= 18;
                int nC = 1;
                int nIcon = 0;
                nIcon = Table_Color.ColorTable[nC];
                float fScale = 0.8f;
                if (m_bSelected)
                {
                    fScale += 0.2f;
                }
                // Icons sit 34 pixels apart, starting 160 left of and 18 above the item. The
                // chosen colour gets a highlight drawn 0.2 larger behind it. Scale rises from 0.8
                // to 1.0 while the item is selected.
                for (; nIcon != (int)TheGame.FRAMES.FRM_MAPPARTS; nC++, nIcon = Table_Color.ColorTable[nC])
                {
                    if ((int)m_Val == nC)
                    {
                        TheGame.Game1.m_gDisplayBase.DrawPage(Pos, (int)TheGame.FRAMES.FRM_Parts_score1, 1, 0, fScale+ 0.2f);
                    }
                    TheGame.Game1.m_gDisplayBase.DrawPage(Pos, nIcon, 1, 0, fScale);
                    
                    Pos.X += 34;
                    
                }
        }
    }
}

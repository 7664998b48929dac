/*
 * Menu value item for player 0's car level, starting from the saved level. Draw draws nothing: it
 * clamps the value to the range 1 to LDATAQTY inclusive and writes it straight back to the player
 * data.
 */
using System;
using ENGINE;
using CAR_3D;
using Microsoft.Xna.Framework;

namespace GAME
{
    public class Menu_Data_Item_GameLevel : ENGINE.Menu_Data_Item_Val
    {
     
        public Menu_Data_Item_GameLevel(string _sText,  Vector2 _Pos, ENGINE.MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;
            m_bSelectedable = true;
            m_Anims = new ENGINE.Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);
            PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
            m_Val = _Data.m_nCarLevel;
        }
        public override void Draw()
        {
            PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
            // A value of 0 becomes 1, and anything above LDATAQTY becomes LDATAQTY, which is
            // itself allowed.
            if (m_Val > (Int32) CAR_3D.Table_Level_Discription.LEVELDATAQTY.LDATAQTY)
            {
                m_Val = (Int32)CAR_3D.Table_Level_Discription.LEVELDATAQTY.LDATAQTY;
            }
            if (m_Val < 1)
            {
                m_Val = 1;
            }
            _Data.m_nCarLevel = (Int32)m_Val;
        }
    }
}

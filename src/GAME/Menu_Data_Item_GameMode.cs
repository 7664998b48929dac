/*
 * Menu value item for player 0's car game mode, starting from the saved mode. Draw draws nothing.
 * It clamps the value between CARGAME_LOGOSCREEN and CARGAMEQTY inclusive and stores it back as a
 * CARGAMEMODE every frame.
 */
using ENGINE;
using CAR_3D;
using Microsoft.Xna.Framework;

namespace GAME
{
    public class Menu_Data_Item_GameMode : ENGINE.Menu_Data_Item_Val
    {
     
        public Menu_Data_Item_GameMode(string _sText,  Vector2 _Pos, ENGINE.MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;
            m_bSelectedable = true;
            m_Anims = new ENGINE.Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);
            PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
            m_Val = (int)_Data.m_nCarGameMode;
        }
        public override void Draw()
        {

            PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
            // Both bounds are inclusive, so CARGAMEQTY itself can be stored as the mode.
            if ((int)m_Val > (int)CAR_3D.CARGAMEMODE.CARGAMEQTY)
            {
                m_Val = (int)CAR_3D.CARGAMEMODE.CARGAMEQTY;
            }
            if ((int)m_Val < (int)CAR_3D.CARGAMEMODE.CARGAME_LOGOSCREEN)
            {
                m_Val = (int)CAR_3D.CARGAMEMODE.CARGAME_LOGOSCREEN;
            }
            _Data.m_nCarGameMode = (CARGAMEMODE)m_Val;
            
        }

      
    }
}

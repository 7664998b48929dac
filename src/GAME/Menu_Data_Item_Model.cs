/*
 * Menu value item for player 0's car model, shown 1-based: a saved index of 0 appears as 1. Draw
 * caps the value at CAR_QTY, stores the value minus one as the model index and shows that car's
 * parts name as the item text.
 */
using System;
using ENGINE;
using CAR_3D;
using Microsoft.Xna.Framework;

namespace GAME
{
    public class Menu_Data_Item_Model : ENGINE.Menu_Data_Item_Val
    {
     
        public Menu_Data_Item_Model(string _sText, Vector2 _Pos, ENGINE.MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;
            m_bSelectedable = true;
            m_Anims = new ENGINE.Animation_2D();
            m_Anims.SetGraphicScriptIfNotSet(8);
            PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
            m_Val = (int)_Data.m_nCarModelIndex + 1;

        }
        public override void Draw()
        {

            PlayerGamerData _Data = GetGamePlayInfo().GetPlayerGamerData(0);
            // With the cap at CAR_QTY, the highest stored model index is CAR_QTY minus one.
            if (m_Val > (int)CAR_3D.Table_Car_Discription.CARS.CAR_QTY)
            {
                m_Val = (int)CAR_3D.Table_Car_Discription.CARS.CAR_QTY;
            }
            _Data.m_nCarModelIndex = (CAR_3D.Table_Car_Discription.CARS)(m_Val-1);
            String sPartsName = Table_Car_Discription.GetCarPartsName(_Data.m_nCarModelIndex);
            DrawBaseMenu(sPartsName, 0);
            
        }

      
    }
}

/*
 * A static overlay item that runs the menu-border graphic script over the other layers. When the
 * scoreboard system is displaying, Draw first draws the first scoreboard entry. Init puts it on
 * the top layer as a static item and turns on updates. Update advances the animation, and Draw
 * places it at 400,300 plus the current map's offsets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ENGINE;
using TheGame;
using MINERMAN;
using MATH_LIB;


namespace MINERMAN
{
    /// <summary>
    /// Menu_MinerMan_Map writes FADETYPES values into m_ReceivedMessages on the object that
    /// GetOverLayBorder returns.
    /// </summary>
    public class Alien_BackGround_EffectMinerMan : SpriteData
    {
        /// <summary>
        /// Message counts the border script waits for in m_ReceivedMessages.
        /// </summary>
        public enum FADETYPES
        {
            MEF_START_RECT_EFFECT = 1,
            MEF_SET_BACKGROUNP_TO_MINERSCHASE = 2,
        }

        public Alien_BackGround_EffectMinerMan()
        {
            // here we only want to inherit so that we have access to the animation system
            SetBaseItemType(Base_Items.ITEMS.ITEM_STATICEFFECT);
            m_Anims.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_Menu_Borders_Fill);
        }
        public override void Init()
        {
            SetLayer(Base_Items.LAYERS.LAYER_MAX);
            SetStaticItem(true);

            SetUpdate(true);
        }
        public override void Update()
        {
            m_Anims.Update(this);

        }
        public override void Draw()
        {
            // draw the score board
            if (GetScoreBoard_System().GetDisplay() == true)
            {
                if ( GetScoreBoard_System().m_ScoreBoard != null)
                {
                    // The cast assumes entry 0 is a ScoreData_MinerMan; an entry of any other type
                    // throws InvalidCastException.
                    ScoreData_MinerMan ScoreDataZ = (ScoreData_MinerMan)GetScoreBoard_System().m_ScoreBoard[0];
                    ScoreDataZ.DrawNow();

                }
            }

            Vector2 pos = new Vector2();
            pos.X = 400 +GetCurrentMap().m_xOffSet ;
            pos.Y = 300+GetCurrentMap().m_yOffSet;

            m_Anims.Draw(pos);
        }
    }
}

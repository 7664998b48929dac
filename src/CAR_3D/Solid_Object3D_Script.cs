/*
 * A scenery object drawn through a scripted animation instead of a static model. It drops to the
 * terrain like its base class but without tilting, then steps or holds its animation on each
 * update. It draws with render states that it sets before the animation and restores after it.
 */
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace CAR_3D
{
    public class Solid_Object3D_Script : Solid_Object3D
    {
        /// <summary>
        /// Replaces the base Init, so no Collision_3D is created here; it sets base type 5 and
        /// starts graphic script 2 at frame 0.
        /// </summary>
        public override void Init()
        {
            SetTriggerBase();

            SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
            m_BaseType = 5;

            m_pAnim3D = new Animation_3D();

            // For tree thing
            m_pAnim3D.SetGraphicScriptIfNotSet(2);
            m_pAnim3D.m_pGraphicScript.m_CurrentFrame = 0;
        }

        public override void Update()
        {
            if (m_bFalling)
            {
                Vector3 newPPos;

                newPPos = GetCurrentMap3D().GetHightMap(m_Position);
                if (newPPos.Y < m_Position.Y)
                {
                    m_Position.Y -= 1f;
                }
                else
                {
                    m_bFalling = false;
                }
            }

            // Animation id 0 holds the last frame; any other id advances the animation.
            if (m_pAnim3D.m_AnimId == 0)
            {
                SetLasterFrame();
            }
            else
            {
                m_pAnim3D.Update(this, true);
            }
        }

        
        public override void Draw3D()
        {
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                return;

            GraphicsDevice d = Game1.graphics.GraphicsDevice;

            // Alpha blending with depth read and no culling lets both faces of the animated sprite
            // show and keeps its transparent parts from writing depth. After drawing, the states
            // are put back to non-premultiplied blend, default depth and counter-clockwise
            // culling.
            d.BlendState = BlendState.AlphaBlend;
            d.DepthStencilState = DepthStencilState.DepthRead ;
            d.RasterizerState = RasterizerState.CullNone ;
            d.SamplerStates[0] = SamplerState.LinearClamp ;


            m_pAnim3D.Draw(m_Position);


            d.BlendState = BlendState.NonPremultiplied ;
            d.DepthStencilState = DepthStencilState.Default ;
            d.RasterizerState = RasterizerState.CullCounterClockwise;
        }

        public override void Draw3D_OverDraw()
        {
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                return;

            GraphicsDevice d = Game1.graphics.GraphicsDevice;

            // The overdraw pass draws with depth writes enabled and leaves blend and culling as
            // they are until the restore.
            d.DepthStencilState = DepthStencilState.Default;

            m_pAnim3D.Draw(m_Position);

            d.BlendState = BlendState.NonPremultiplied;
            d.DepthStencilState = DepthStencilState.Default;
            d.RasterizerState = RasterizerState.CullCounterClockwise;
        }

        
    }
}

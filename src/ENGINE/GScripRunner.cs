/*
 * A sprite that plays a graphic script and removes itself through SetLasterFrame once its
 * animation id drops to 0. Init picks the script, using a roaming script when m_GScriptId is -1.
 * It also registers the sprite for collision, marks it as harming the player and moves it to layer
 * 9. Init_WithOutCollision only picks the script.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TheGame;

namespace ENGINE
{
#region GScripRunner
    public class GScripRunner : SpriteData
    {
        public GScripRunner()
        {

        }
        #region Base Game Code Funcation
        public override void Init()
        {
            int nGScriptID = m_GScriptId;
            if (nGScriptID == -1)
            {
                nGScriptID = (int)TheGame.GS.GS_4_ROAM_TRACERGOLD;
            }
            m_Anims.SetGraphicScriptIfNotSet(nGScriptID);

            TriggerData_Base.GetCurrentMap().AddToCollision(this, 47, 47);
            TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);

            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_9);
        }

        public override void Init_WithOutCollision()
        {
            int nGScriptID = m_GScriptId;
            if (nGScriptID == -1)
            {
                nGScriptID = (int)TheGame.GS.GS_4_ROAM_TRACERGOLD;
            }
            m_Anims.SetGraphicScriptIfNotSet(nGScriptID);
        }

        /// <summary>
        /// While the off-screen-reset bit is set the sprite reports inactive. Once it is back on
        /// screen, the bit is cleared and the trigger base reset, but that call still returns
        /// false; m_bActive is reported from the next call.
        /// </summary>
        public override bool GetActive()
        {
            if ((m_State & (int)ENGINE.SD_State_List.STATE_OFF_SCREEN_NEED_RESET) > 0)
            {
                if (TriggerData_Base.GetCurrentMap().AreWeOnScreen(this) == true)
                {
                    m_State &= ~(int)ENGINE.SD_State_List.STATE_OFF_SCREEN_NEED_RESET;
                    SetTriggerBase();
                }
                return false;
            }

            return m_bActive;
        }

        public override void Update()
        {
            m_Anims.Update(this);

            if (m_Anims.m_AnimId == 0)
            {
                SetLasterFrame();
            }
        }

        public override bool ContactWithSprite(int _SpriteId, int _CollisionID)
        {
            return false;
        }

        /// <summary>
        /// Returns true on every player hit, while sprite contacts always return false.
        /// </summary>
        public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
        {
            return true;
        }

        #endregion
    }
#endregion






}

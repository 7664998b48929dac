/*
 * Blends an animation's displayed nodes from the first keyframe of one graphic script toward the
 * first keyframe of another, and tracks a matching screen offset alongside. The constructor or
 * SetNewTarget picks the source and target stages and resets the timer. Each Update call writes
 * interpolated position, scale, alpha and rotation into the animation's display keys, then
 * advances the timer by m_fSpeed. HasFinished reports when the timer has reached m_Steps, and
 * SetNewTarget chains another morph that starts from the previous target.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace ENGINE
{
    public class ScriptMorpher
    {
        /// <summary>
        /// Progress from 0 up to m_Steps; every blended value is from + (to - from) / m_Steps *
        /// m_fTimer, so with m_Steps of 1 this is simply the fraction of the way travelled.
        /// </summary>
        public float m_fTimer;
        /// <summary>
        /// The value 10 survives only through the parameterless constructor; the other constructor
        /// and SetNewTarget set it to 1.
        /// </summary>
        public float m_Steps = 10;
        
        public TheGame.GRAPHICSSTAGE m_FromScriptID;
        public TheGame.GRAPHICSSTAGE m_ToScriptID;
        /// <summary>
        /// Recomputed on each Update as a point between m_OffSet and m_OffSetTarget; Update does
        /// not apply it to the animation itself.
        /// </summary>
        public Vector2 m_OffSetCurrent;
        public Vector2 m_OffSetTarget;
        public Vector2 m_OffSet;
        /// <summary>
        /// Added once per Update. With m_Steps of 1 the timer goes 0, .15, ... .90, then 1.05 is
        /// clamped to 1, so HasFinished turns true after the seventh Update.
        /// </summary>
        public float m_fSpeed = .15f;

        /// <summary>
        /// Leaves both stage IDs at the enum's default value, the offsets at zero and m_Steps at
        /// 10.
        /// </summary>
        public ScriptMorpher()
        {

        }

        public ScriptMorpher(TheGame.GRAPHICSSTAGE _FromScriptID, TheGame.GRAPHICSSTAGE _ToScriptID){
            this.m_FromScriptID = _FromScriptID;
            this.m_ToScriptID = _ToScriptID;
            this.m_fTimer = 0;
            this.m_Steps = 1f;
            this.m_OffSetCurrent = new Vector2(0, 0);
            this.m_OffSetTarget = new Vector2(0, 0);
            this.m_OffSet = new Vector2(0, 0);
        }

        public void SetNewTarget(TheGame.GRAPHICSSTAGE _ToScriptID, int _x_OffSet, int _y_OffSet)
        {
            // The old target becomes the new source, so the next morph starts from the pose the
            // previous one ends on.
            m_FromScriptID = m_ToScriptID;
            m_ToScriptID = _ToScriptID;
            m_fTimer = 0;
            m_Steps = 1f;
            // The start offset is the previous target offset, not m_OffSetCurrent.
            m_OffSet = m_OffSetTarget;
            m_OffSetTarget = new Vector2(_x_OffSet, _y_OffSet);
        }
        public bool HasFinished()
        {
            // An exact float comparison works here only because Update clamps the timer to exactly
            // m_Steps rather than leaving the accumulated sum.
            if (m_fTimer == m_Steps)
                return true;
            return false;
        }
        /// <summary>
        /// Values are written before the timer advances, so the first call shows the source pose at
        /// timer 0, and the full target pose is written by the first call made after HasFinished
        /// turns true.
        /// </summary>
        public void Update(ENGINE.Animation_2D _pAnim) {
            Vector2 Direction = m_OffSetTarget - m_OffSet;
            Direction = Direction / m_Steps;

            m_OffSetCurrent = m_OffSet + (Direction * m_fTimer);

            GScriptData l_TargetScript = Animation_2D.GetGraphicScriptData((int)m_ToScriptID);
            GScriptData l_ScriptSource = Animation_2D.GetGraphicScriptData((int)m_FromScriptID);
            // Index 0 is skipped; nodes are paired purely by index across the target script, the
            // source script and p_Display.
            for (int i = 1; i < l_TargetScript.m_NodeList.Length;i++ ) {
                if (l_TargetScript.m_NodeList[i] != null)
                {

                    KeyBase l_TargetKey = null;
                    // Only dictionary key 0 is used. A node lacking that key or a position key in
                    // either script keeps whatever its display already holds.
                    if (l_TargetScript.m_NodeList[i].m_KeyBase.TryGetValue(0, out l_TargetKey) == true)
                    {
                        if (l_TargetKey.m_KeyPosition != null)
                        {
                            if (l_ScriptSource.m_NodeList[i] != null)
                            {
                                KeyBase l_KeyBaseFrom = null;
                                if (l_ScriptSource.m_NodeList[i].m_KeyBase.TryGetValue(0, out l_KeyBaseFrom) == true)
                                {
                                    if (l_KeyBaseFrom.m_KeyPosition != null)
                                    {
                                        float l_ScriptX;
                                        float l_ScriptY;
                                        float l_ScriptFromX;
                                        float l_ScriptFromY;

                                        l_ScriptX = l_TargetKey.m_KeyPosition.m_X;
                                        l_ScriptY = l_TargetKey.m_KeyPosition.m_Y;

                                        l_ScriptFromX = l_KeyBaseFrom.m_KeyPosition.m_X;
                                        l_ScriptFromY = l_KeyBaseFrom.m_KeyPosition.m_Y;

                                        float l_TargetXDistance = l_ScriptX - l_ScriptFromX;
                                        float l_TargetYDistance = l_ScriptY - l_ScriptFromY;

                                        l_TargetXDistance = l_TargetXDistance / m_Steps;
                                        l_TargetYDistance = l_TargetYDistance / m_Steps;

                                        // Example: source X 10, target X 30, m_Steps 1, timer .15
                                        // gives 10 + 20 * .15 = 13.
                                        _pAnim.m_pGraphicScript.p_Display[i].m_KeyPosition.m_X = l_ScriptFromX + (l_TargetXDistance * m_fTimer);
                                        _pAnim.m_pGraphicScript.p_Display[i].m_KeyPosition.m_Y = l_ScriptFromY + (l_TargetYDistance * m_fTimer);

                                        // A missing scale key counts as a scale of 1, so a morph
                                        // can grow from or shrink to normal size.
                                        if (l_TargetKey.m_KeyScale != null)
                                        {
                                            l_ScriptX = l_TargetKey.m_KeyScale.m_ScaleX;
                                            l_ScriptY = l_TargetKey.m_KeyScale.m_ScaleY;
                                        }
                                        else
                                        {
                                            l_ScriptX = 1.0f;
                                            l_ScriptY = 1.0f;
                                        }
                                        if (l_KeyBaseFrom.m_KeyScale != null)
                                        {
                                            l_ScriptFromX = l_KeyBaseFrom.m_KeyScale.m_ScaleX;
                                            l_ScriptFromY = l_KeyBaseFrom.m_KeyScale.m_ScaleY;
                                        }
                                        else
                                        {
                                            l_ScriptFromX = 1.0f;
                                            l_ScriptFromY = 1.0f;
                                        }
                                        l_TargetXDistance = l_ScriptX - l_ScriptFromX;
                                        l_TargetYDistance = l_ScriptY - l_ScriptFromY;

                                        l_TargetXDistance = l_TargetXDistance / m_Steps;
                                        l_TargetYDistance = l_TargetYDistance / m_Steps;


                                        _pAnim.m_pGraphicScript.p_Display[i].m_KeyScale.m_ScaleX = l_ScriptFromX + (l_TargetXDistance * m_fTimer);
                                        _pAnim.m_pGraphicScript.p_Display[i].m_KeyScale.m_ScaleY = l_ScriptFromY + (l_TargetYDistance * m_fTimer);



                                        l_ScriptX = l_TargetKey.m_KeyAlpha.m_Alpha;
                                        l_ScriptFromX = l_KeyBaseFrom.m_KeyAlpha.m_Alpha;
                                        l_TargetXDistance = l_ScriptX - l_ScriptFromX;

                                        l_TargetXDistance = l_TargetXDistance / m_Steps;

                                        // The cast truncates, so alpha 255 toward 0 at timer .15
                                        // gives 216.75, which is stored as 216.
                                        _pAnim.m_pGraphicScript.p_Display[i].m_KeyAlpha.m_Alpha = (int)(l_ScriptFromX + (l_TargetXDistance * m_fTimer));

                                        l_ScriptX = l_TargetKey.m_KeyRotation.m_Angle;
                                        l_ScriptFromX = l_KeyBaseFrom.m_KeyRotation.m_Angle;
                                        l_TargetXDistance = l_ScriptX - l_ScriptFromX;

                                        l_TargetXDistance = l_TargetXDistance / m_Steps;

                                        _pAnim.m_pGraphicScript.p_Display[i].m_KeyRotation.m_Angle = l_ScriptFromX + (l_TargetXDistance * m_fTimer);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The clamp keeps the timer from overshooting m_Steps, so later calls keep writing the
            // exact target pose.
            if (m_fTimer < m_Steps)
            {
                m_fTimer += m_fSpeed;
                if (m_fTimer > m_Steps)
                {
                    m_fTimer = m_Steps;
                }
            }
        }



    }
	
}

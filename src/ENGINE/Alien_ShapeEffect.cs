/*
 * Fading star effect: each Update lowers m_fAlpha by 0.03 and clamps it at 0, and Draw3D draws the
 * FRM_Stars_1 frame at m_Pos at 0.2 scale, with that alpha capped at 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;

namespace ENGINE
{
    public class Alien_ShapeEffect
    {
        public float        m_Delay = 45;
        public float        m_fAlpha = 1.0f;
        public Vector3      m_Pos = new Vector3();
 
        public void Update()
        {
            m_fAlpha -= 0.03f;
            
            if (m_fAlpha < 0)
                m_fAlpha = 0;

        }
      
        public void Draw3D()
        {

            float a = m_fAlpha;
            // A starting alpha above 1, such as 1.5, draws fully opaque for longer before the fade
            // shows.
            if (m_fAlpha > 1)
                a = 1;

            Game1.m_gDisplay3DBase.DrawModel_Frame(m_Pos, new Vector3(), FRAMES.FRM_Stars_1, 0.2f, 0.2f, a);
            
         }

     }
}

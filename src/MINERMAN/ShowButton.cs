/*
 * Shows a button prompt that fades in and out. Each UpDateAlpha call raises the alpha by 0.035
 * while on and lowers it by 0.025 while off, clamped between 0 and 1. From fully hidden the prompt
 * is fully shown after 29 calls, and fully shown to hidden takes 40 calls. Draw puts the prompt 40
 * pixels right of and 8 pixels above the set position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ENGINE;

namespace MINERMAN
{
    public class ShowButton
    {
        public Vector2 m_Position = new Vector2();
        public Animation_2D m_Anims_Buttons;
        public float m_fButtonAplha;

        public ShowButton()
        {
            m_Anims_Buttons = new Animation_2D();
            m_Anims_Buttons.SetGraphicScriptIfNotSet(TheGame.GRAPHICSSTAGE.GFS_Show_A_Button);
        }
        public void SetPosition(Vector2 _pos)
        {
            m_Position = _pos;
        }

        public void UpDateAlpha(bool _bOn)
        {
            if (_bOn == true)
            {
                m_fButtonAplha += 0.035f;
                if (m_fButtonAplha > 1f)
                {
                    m_fButtonAplha = 1f;
                }
            }
            else
            {
                m_fButtonAplha -= 0.025f;
                if (m_fButtonAplha < 0f)
                {
                    m_fButtonAplha = 0f;
                }
            }
        }

        public void Draw()
        {

            Vector2 v = m_Position;
            v.X += 40;
            v.Y -= 8;

            m_Anims_Buttons.Update();

            Color c = Color.White;
            // Converts the 0 to 1 alpha to a byte; for example, 0.5 becomes 127.
            byte b = (byte)(m_fButtonAplha * 255);

            c.A = b;

            m_Anims_Buttons.Draw(v, c, 1);
        }
    }
}

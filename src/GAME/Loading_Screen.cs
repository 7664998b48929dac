/*
 * Draws a loading page: a black screen with a background page, an animated "Loading" caption and,
 * unless cleared, one button hint picked at random. Init picks the hint and its position.
 * SetClearText removes the hint by setting the frame to FRM_LASTID. Draw reads both on each call.
 * Update does nothing, so the dot animation advances inside Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;
using ENGINE;

namespace GAME
{
    public class Loading_Screen : Base_Items
    {
        String m_sText = "";
        FRAMES m_nFrameId;
        Vector2 m_TextPosition;
        int m_nTimer;

        public Loading_Screen()
        {
            SetBaseItemType(Base_Items.ITEMS.ITEM_LOADINGSCREEN);
            SetStaticItem(true);
            SetShowDisplay(true);
            SetUpdate(true);

        }
        public void SetClearText()
        {
            m_sText = "";
            // FRM_LASTID means no hint, so Draw skips both the button frame and its text.
            m_nFrameId = FRAMES.FRM_LASTID;
        }
        public override void Init()
        {
            SetLayer(Base_Items.LAYERS.LAYER_MAX);

            // Next(100) returns 0 to 99, so 51 to 99 (49 values) pick the camera hint and 0 to 50
            // (51 values) pick the look-behind hint.
            int rand=Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(100);
                

            if ( rand > 50)
            {
                m_TextPosition = new Vector2(300f, 650.0f);
                m_sText = "to change camera view.";
                m_nFrameId = FRAMES.FRM_Button_Y; ;
            }
            else
            {
                m_TextPosition = new Vector2(375f, 650);
                m_sText = "to look behind.";
                m_nFrameId = FRAMES.FRM_Button_B;
            }
            return;
            
        }
        public override void Update()
        {


        }
        public override void Draw()
        {
            Game1.graphics.GraphicsDevice.Clear(Color.Black);
            Vector2 p = new Vector2(0, 0);
            
            Game1.m_gDisplayBase.DrawPage(p, 32, 1, 0, 1);

            String sText;
            sText="Loading";
            

            // The timer counts Draw calls: one dot from call 31, two from 61 and three from 91. At
            // 101 it still draws three dots but resets to 0, so the next call shows none.
            m_nTimer++;

            if (m_nTimer > 30)
            {
                sText+= ".";      
            }

            if (m_nTimer > 60)
            {
                sText += ".";      
            }

            if (m_nTimer > 90)
            {
                sText += ".";      
            }
            if (m_nTimer > 100)
            {
                m_nTimer = 0;
            }

            Game1.m_gDisplayBase.DrawTextMenu(sText, new Vector2(448, 50), Color.White);

            if (m_nFrameId != FRAMES.FRM_LASTID)
            {
                p = m_TextPosition;
                Game1.m_gDisplayBase.DrawFrame(p, (int)m_nFrameId); 
                // The hint text starts 48 pixels right of the button frame and 2 pixels lower.
                p.X += 48;
                p.Y += 2;
                Game1.m_gDisplayBase.DrawTextMenu(m_sText,p, Color.White);
            }
            
        }
    }
}

/*
 * Shared menu base that moves the menu camera and draws common menu elements. UpdateCamera points
 * camera 0 at (0, 100, 0) from a spot 200 units away. That spot is rotated by m_vecCameraRotation
 * and swayed by two cosine timers that advance on each call. DrawStats lists the gold, silver,
 * bronze and locked totals from the level table as rows of an icon and a number. Static helpers
 * turn a TimeSpan into minutes:seconds.hundredths text, and Menu_ReStartLevel resets the border
 * overlay and then reuses or creates a loading screen.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework;
using TheGame;

namespace GAME
{
    public class Menu_Camera : Menu_Base
    {
        /// <summary>
        /// Euler angles in radians for the orbit rotation; with all three at zero the camera arm
        /// points straight along +Z.
        /// </summary>
        Vector3 m_vecCameraRotation = new Vector3();

        /// <summary>
        /// Phase accumulators for the vertical and sideways sway; each UpdateCamera call advances
        /// them by 0.025 and 0.01.
        /// </summary>
        float m_fCameraOffSetTime;
        float m_fCameraOffSetTimeX;

        public void SetUpCamera()
        {

        }
        public void UpdateCamera()
        {

            CameraController.GetInstance().GetCamera(0).m_CameraTarget = new Vector3(0, 100, 0);


            // The rotation is about X, then Z, then Y, and is applied to the fixed 200-unit arm
            // below; TransformNormal rotates the arm without adding any translation.
            Matrix maxRotation =
              Matrix.CreateRotationX(m_vecCameraRotation.X) *
              Matrix.CreateRotationZ(m_vecCameraRotation.Z) *
              Matrix.CreateRotationY(m_vecCameraRotation.Y);

            Vector3 vec = new Vector3(0, 0, 200);

            Vector3 Position = Vector3.TransformNormal(vec, maxRotation);


            // Vertical sway is cos times 5 plus a fixed 10, so the lift stays between 5 and 15;
            // one full cycle takes about 251 calls (2π / 0.025).
            m_fCameraOffSetTime += 0.025f;
           float fSinMove =  (float)Math.Cos(m_fCameraOffSetTime) * 5.0f;
           Position.Y += fSinMove + 10;


           // Sideways sway of ±15 on a slower cycle of about 628 calls. On the first call both
           // cosines are near 1, so with zero rotation the camera lands near (15, 115, 200).
           m_fCameraOffSetTimeX += 0.01f;
           float fSinMoveX = (float)Math.Cos(m_fCameraOffSetTimeX) * 15.0f;
           Position.X += fSinMoveX;
           
 
            // Lifts the orbit to the target's height of 100, so the camera circles the point it
            // looks at.
            Vector3 vecOffSetCamera = new Vector3(0, 100, 0);

            CameraController.GetInstance().GetCamera(0).m_CameraPosition = vecOffSetCamera + Position;
        }
        public void DrawStats()
        {

            // Rows start at (64, 64). Each row draws an icon frame, then the count 32 to the right
            // and 16 higher, then restores X and steps down 32. The rows therefore sit at Y 64,
            // 96, 128 and 160.
            Vector2 pos = new Vector2(32 + 32, 32 + 32);

            int nGolds =  CAR_3D.Table_Level_Discription.GetTotalGolds();
            string strMedal = nGolds.ToString();


            Game1.m_gDisplayBase.DrawFrame(pos, 312, 0, 0.8f);
            pos.X += 64 - 32;
            pos.Y -= 32 - 16;
            Game1.m_gDisplayBase.DrawText(strMedal, pos, Color.Yellow, 1.0f);




            pos.Y += 16;
            pos.X -= 64 - 32;

            pos.Y += 32;

            int nSilver = CAR_3D.Table_Level_Discription.GetTotalSilver();
            strMedal = nSilver.ToString();


            Game1.m_gDisplayBase.DrawFrame(pos, 313, 0, 0.8f);
            pos.X += 64 - 32;
            pos.Y -= 32 - 16;
            Game1.m_gDisplayBase.DrawText(strMedal, pos, Color.Yellow, 1.0f);




            pos.Y += 16;
            pos.X -= 64 - 32;

            pos.Y += 32;

            int nBronze = CAR_3D.Table_Level_Discription.GetTotalBronze();
            strMedal = nBronze.ToString();


            Game1.m_gDisplayBase.DrawFrame(pos, 314, 0, 0.8f);
            pos.X += 64 - 32;
            pos.Y -= 32 - 16;
            Game1.m_gDisplayBase.DrawText(strMedal, pos, Color.Yellow, 1.0f);




            pos.Y += 16;
            pos.X -= 64 - 32;

            pos.Y += 32;

            int nLocked = CAR_3D.Table_Level_Discription.GetTotalLocked();
            strMedal = nLocked.ToString();


            // The locked row uses a different frame and a much smaller scale than the three medal
            // rows.
            Game1.m_gDisplayBase.DrawFrame(pos, 54, 0, 0.24000001f);
            pos.X += 64 - 32;
            pos.Y -= 32 - 16;

            Game1.m_gDisplayBase.DrawText(strMedal, pos, Color.Yellow, 1.0f);




            pos.Y += 16;
            pos.X -= 64 - 32;

            pos.Y += 32;





        }
        /// <summary>
        /// Formats as minutes:seconds.hundredths; for example 1 min 5 s 42 ms gives "1:05.04". Only
        /// the Minutes component is printed, so hours do not appear. Exactly 9:00.000, with hours
        /// ignored, counts as no time and returns the dash placeholder.
        /// </summary>
        public static string GetDisplayTime(TimeSpan _Tm)
        {

            if (_Tm.Minutes == 9 && _Tm.Seconds == 0 && _Tm.Milliseconds == 0)
            {
                return "-:--.---";
            }

            string strTime = "";

            strTime += _Tm.Minutes.ToString() ;
            strTime += ":";

            strTime +=AddNumberString_2(_Tm.Seconds);
            strTime += ".";
            strTime +=AddNumberString_3(_Tm.Milliseconds);


            return strTime;

        }
        /// <summary>
        /// Left-pads with one zero below 10, so 5 gives "05" and 42 stays "42".
        /// </summary>
        public static string AddNumberString_2(int _nInt)
        {
            string str = "";
            if (_nInt < 10)
            {
                str += "0";
            }
            str += _nInt.ToString();

            return str;
        }

        /// <summary>
        /// Pads to three digits and keeps the first two, which truncates milliseconds to
        /// hundredths: 7 becomes "007" then "00", 42 gives "04", and 999 gives "99". Every input
        /// yields at least three characters, so Substring never runs short.
        /// </summary>
        public static string AddNumberString_3(int _nInt)
        {

            string str = "";
            if (_nInt < 100)
            {
                str += "0";
            }
            if (_nInt < 10)
            {
                str += "0";
            }
            str += _nInt.ToString();


            return str.Substring(0 , 2);
        }
        public WORLD_3D.Cut_Scene_OverLay GetBorderEffect()
        {
            return  WORLD_3D.Cut_Scene_OverLay.GetOverlay();
           
        }

        /// <summary>
        /// Restarts the border overlay, then reinitialises every loading screen found in item slots
        /// 0 to 189. Each one has its score board hidden and its text cleared, and its display and
        /// updates turned on. Only when none is found is a new one created and registered. That
        /// path does not call SetShowDisplay or SetUpdate.
        /// </summary>
        public void Menu_ReStartLevel()
        {
            GetBorderEffect().ReSet_Start();

            bool m_bCreate = true;

            for (int i = 0; i < 190; i++)
            {
                if (ENGINE.Base_Items.GetItem(i) != null && ENGINE.Base_Items.GetItem(i).IsItemValidLoadingScreen())
                {
                    Loading_Screen p = (Loading_Screen)ENGINE.Base_Items.GetItem(i);

                    p.GetScoreBoard_System().SetDisplay(false);
           

                    p.Init();
                    p.SetClearText();
                    p.SetShowDisplay(true);

                    p.SetUpdate(true);

                    m_bCreate = false;
                }
            }
            if (m_bCreate)
            {
                Loading_Screen p = new Loading_Screen();
                Game1.m_gGameBase.GetGameCode().SetItem(p);


                p.GetScoreBoard_System().SetDisplay(false);
   

                p.Init();            
                p.SetClearText();
            }

        }

        public void DrawMenuText(Vector2 pos, string sDisplay, float _fScale)
        {
            DrawMenuText(pos, sDisplay, _fScale, Color.Yellow);
        }
        /// <summary>
        /// Draws a black copy first, then the coloured copy 2 pixels right and down on top of it,
        /// so the black shows as a shadow up and to the left.
        /// </summary>
        public void DrawMenuText(Vector2 pos, string sDisplay, float _fScale , Color _Col)
        {       
            Game1.m_gDisplayBase.DrawText(sDisplay, pos, Color.Black, _fScale);
            pos.Y += 2;
            pos.X += 2;
            Game1.m_gDisplayBase.DrawText(sDisplay, pos, _Col, _fScale);
        }
    }
}

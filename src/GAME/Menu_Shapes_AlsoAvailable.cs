/*
 * Holds two menu screens and a set of time-formatting helpers. Menu_Shapes_AlsoAvailable shows one
 * of two looping 2D animations at screen centre and swaps them on a frame countdown. Its only list
 * item is a back button. Menu_Shapes_Camera places camera 0 for a menu scene: SetUpCamera writes a
 * fixed view and keeps the camera's projection. UpdateCamera, called once per frame, moves the
 * camera around a fixed target with slow cosine sways. The static helpers turn a TimeSpan into
 * minutes:seconds.fraction text.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace GAME
{
    public  class Menu_Shapes_AlsoAvailable:Menu_Base
    {
        Animation_2D m_pAnim_Minerman;
        Animation_2D m_pAnim_AvatarDriving;
        int m_nDelay;
        bool m_bMinerMan = true;

        public Menu_Shapes_AlsoAvailable()
        {
           
            SetUpAll();
            m_pAnim_Minerman = new Animation_2D(); 
            m_pAnim_Minerman.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_ShowOthers);

            m_pAnim_AvatarDriving = new Animation_2D();
            m_pAnim_AvatarDriving.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_Show_AD_2);

            // This is the number of frames before the animations swap. Update tests it with a
            // post-decrement, so each animation runs for 641 updates (640 down to 0).
            m_nDelay = (10 * 64);

            int nItem = 1;

            MenuItemsNames pSelect = new MenuItemsNames(MENU_TEXT.m_sSelect, MENUPROP.NONE);
            pSelect.m_bSelectedable = false;
            MenuItemsNames pBack = new MenuItemsNames(MENU_TEXT.m_sBACK, MENUPROP.MAINMENU);
            pBack.m_bSelectedable = false;

            Menu_Data_PadButton pButton_A = new Menu_Data_PadButton(new Vector2(128.0f, 550.0f), pSelect);
            Menu_Data_PadButton pButton_B = new Menu_Data_PadButton(new Vector2(680.0f, 96.0f), pBack);

            pButton_A.m_nButtonFrameID = FRAMES.FRM_Buttons_A;
            pButton_B.m_nButtonFrameID = FRAMES.FRM_Buttons_B;

            // Only the back button goes into the list, at slot 1.
            m_MenuItemList[nItem++] = pButton_B;
            m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }


        public override void Update()
        {
            // Only the animation on show is advanced, so the hidden one resumes from where it
            // stopped.
            if (m_bMinerMan == true)
            {
                m_pAnim_Minerman.Update();
            }
            else
            {
                m_pAnim_AvatarDriving.Update();
            }

            if (m_nDelay-- == 0)
            {
                m_nDelay = (10 * 64);
                m_bMinerMan = !m_bMinerMan;
            }
                
               

            base.Update();
        }

        public override void Draw()
        {
          
            Vector2 pImagePos = new Vector2(512.0f, 384);
            if (m_bMinerMan == true)
            {
                m_pAnim_Minerman.Draw(pImagePos);
            }
            else
            {
                m_pAnim_AvatarDriving.Draw(pImagePos);
            }

            base.Draw();
        }

    }


    public class Menu_Shapes_Camera : Menu_Base
    {
       
        Vector3 m_vecCameraRotation;
        float m_fCameraDirectionAmountY = 0.0f;
        float m_fCameraDirectionAmountX = 0.0f;
        Matrix m_fCameraRotation ;
        public Matrix m_fViewMatrix;
        public Matrix m_ProjectionMatrix;

        float m_fCameraOffSetTime ;
        float m_fCameraOffSetTimeX ;
        
        public Menu_Shapes_Camera()
        {
            SetUpCamera();
        }

        public void SetUpCamera()
        {


            // m_fCameraRotation starts as the identity, so Up here is the world up vector.
            m_fCameraRotation = Matrix.Identity;
            m_fViewMatrix = Matrix.CreateLookAt(new Vector3(150, 150, 150), new Vector3(0, 100, 0), m_fCameraRotation.Up);
            // The projection is the one camera 0 builds for its viewport (CameraData.UpdateMatrices).
            m_ProjectionMatrix = CameraController.GetInstance().GetCamera(0).m_Projection;

            CameraController.GetInstance().GetCamera(0).m_Projection = m_ProjectionMatrix;
            CameraController.GetInstance().GetCamera(0).m_View = m_fViewMatrix;
        }

        public void UpdateCamera()
        {
            CameraController.GetInstance().GetCamera(0).m_CameraTarget = new Vector3(0, 100, 0);  

               // While m_vecCameraRotation keeps its default zero value, this matrix is the
               // identity and the reference offset passes through unchanged.
               Matrix m_fRotationMatrix = Matrix.CreateRotationX(m_vecCameraRotation.X) * Matrix.CreateRotationZ(m_vecCameraRotation.Z) * Matrix.CreateRotationY(m_vecCameraRotation.Y);
          
                Vector3 TransformedReference = new Vector3(0, 250, 550);

                Vector3 cameraRotatedReference = Vector3.TransformNormal(TransformedReference,m_fRotationMatrix );

                // The two phases advance by different steps per call. Y sways ±5 around +10
                // roughly every 251 calls, and X sways ±15 roughly every 628 calls. On the first
                // call, for example, the position comes out near (15, 365, 550).
                m_fCameraOffSetTime +=  0.025f;
                float nBigValue =(float) Math.Cos(m_fCameraOffSetTime) * 5.0f;
                cameraRotatedReference.Y += (nBigValue + 10);


                m_fCameraOffSetTimeX += 0.01f;
                float nBigValuesx = (float)Math.Cos(m_fCameraOffSetTimeX) * 15.0f;
                cameraRotatedReference.X += (nBigValuesx);

                Vector3 TransformedReference2 = new Vector3(0, 100, 0);   ;
                CameraController.GetInstance().GetCamera(0).m_CameraPosition = TransformedReference2 + cameraRotatedReference;

        }

        public void DrawStats()
        {
        }

        static public string GetDisplayTime(TimeSpan _Tm)
        {
             
            // A span of exactly 9 minutes is treated as no recorded time and shown as dashes.
            if (_Tm.Minutes == 9 && _Tm.Seconds == 0 && _Tm.Milliseconds == 0)
            {
                return "-:--.---";
            }


            string sTemp = "";

            // Example: 1 min 5 s 432 ms builds "1:" + "05" + "." + "43", giving "1:05.43", because
            // AddNumberString_3 keeps only two characters.
            sTemp += _Tm.Minutes.ToString();
            sTemp += ":";
            
            sTemp += AddNumberString_2(_Tm.Seconds) ;
           
            sTemp += ".";

            sTemp += AddNumberString_3(_Tm.Milliseconds);

            return sTemp;
        }

        /// <summary>
        /// Pads to at least two digits: 7 becomes "07" and 42 stays "42".
        /// </summary>
        static public string AddNumberString_2(int _nInt)
        {
            string sTemp2 = "";

            if(_nInt< 10)
            {
                sTemp2 += "0";
            }
            sTemp2 += _nInt.ToString();
            return sTemp2;
        }

        static public string AddNumberString_3(int _nInt)
        {
            string sTemp2 = "";

            // Pads to three digits, then keeps the first two characters: 7 gives "00", 45 gives
            // "04" and 456 gives "45".
            if (_nInt < 100)
            {
                sTemp2 += "0";
            }

            if (_nInt < 10)
            {
                sTemp2 += "0";
            }

            sTemp2 += _nInt.ToString();

            return sTemp2.Substring(0, 2);
        }

    }

   
}

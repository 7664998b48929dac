/*
 * Shows the car-selection screen. Every car is drawn side by side along X, and the camera glides
 * to the one chosen in the shared player data. The constructor makes sure player data and a master
 * avatar exist and gives that avatar to each car's driver control; holding Y replaces it with a
 * random one. Draw shows how many gold trophies a locked car still needs, unlocks the car once
 * enough are held, and blocks Color and Start Game meanwhile. Draw3D lays out the cars through
 * DrawCarOne and moves the camera.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using CAR_3D;
using TheGame;
namespace GAME
{
    public class Menu_PickCar : Menu_Camera
    {
        /// <summary>
        /// Both stay at zero except m_vecCarRotation.Y, which DrawCarOne sets for each car before
        /// building its rotation.
        /// </summary>
        Vector3 m_vecCameraRotation = new Vector3();
        Vector3 m_vecCarRotation = new Vector3();

        /// <summary>
        /// Phase of the camera's vertical bob, advanced 0.01 per Draw3D.
        /// </summary>
        float m_fCameraOffSetTime = 0;
        /// <summary>
        /// Current camera X, eased toward the selected car's X (200 per car index).
        /// </summary>
        float m_fXCamera = 0;
        bool m_bCamerMoving = false;

        /// <summary>
        /// Car index the camera is gliding to. It is -1 until the first Draw3D, which therefore
        /// starts a glide.
        /// </summary>
        Int32 m_nLockCarModel = -1;

        /// <summary>
        /// Y rotation per car, indexed by CARS value. Its length of 5 bounds the car values it can
        /// hold.
        /// </summary>
        float[] m_fRotationArray;

        public Menu_PickCar()
        {
            Menu_Title.SetUpTextBase();
            PlayerGamerData _pgd = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            // Creates and stores player data when none exists, so later GetPlayerGamerData(0)
            // calls in this class find it.
            if (_pgd == null)
            {
                _pgd = new PlayerGamerData();
                Base_Items.GetGamePlayInfo().SetPlayerGamerData(0, _pgd);
            }   

            SetUpAll();

            GetScoreBoard().SetDisplay(false);

            MenuItemsNames _Play = new MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_StartGame), MENUPROP.PickMap);
            MenuItemsNames _Back = new MenuItemsNames(GetText(LANGUAGETEXT_CODESIDE.TXT_Back), MENUPROP.MAINMENU);


            MenuItemsNames _RANDOM = new MenuItemsNames("Randomize Avatar", MENUPROP.NONE);


            m_CurrentSelected = 2;

            int nLayerID = 1;
            int nXSetting = 512;
            // Overrides the 2 above, so the Model Name item in slot 1 starts selected.
            m_CurrentSelected = 1;

            m_MenuItemList[nLayerID++] = new Menu_Data_Item_Model ( "Model Name",
                new Vector2(nXSetting, 550), MENUPROP.NONE);
            m_MenuItemList[nLayerID++] = new Menu_Data_Item_ColorPicker("Color",
                new Vector2(nXSetting, 620), MENUPROP.NONE);

            m_MenuItemList[nLayerID++] = new Menu_Data_Item(new Vector2(nXSetting, 690), _Play);
            Menu_Data_PadButton_Menu _RandomButton = new Menu_Data_PadButton_Menu(new Vector2(704 , 64 ), _RANDOM);
            _RandomButton.m_nButtonFrameID = FRAMES.FRM_Button_Y;
            // Not selectable: it only labels the Y button, which Draw polls directly.
            _RandomButton.m_bSelectedable = false;
            m_MenuItemList[nLayerID++] = _RandomButton;
            m_MenuItemList[m_CurrentSelected].SetSelected(true);


            this.m_fRotationArray = new float[5];

            // Runs only on the first visit. It picks a random avatar when no gamer is signed in on
            // the main pad, otherwise the signed-in gamer's avatar.
            if (_pgd.m_bIsAvatarDescriptionSet == false)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)GameCode.m_Controls.GetMainActivePad()] == null)
                {
                    _pgd.m_bIsAvatarDescriptionSet = true;
                    _pgd.m_MasterAvatarDescription = AvatarDescription.CreateRandom();
                }
                else
                {
                    _pgd.m_bIsAvatarDescriptionSet = true;
                    _pgd.m_MasterAvatarDescription = Table_Car_Discription.GetSingedInAvatar();
                }
            }

            for(Table_Car_Discription.CARS i = Table_Car_Discription.CARS.CARS_START;i<Table_Car_Discription.CARS.CARS_MAX;i++)
            {
                // Each car starts turned 90 degrees. Its driver control, at car value + 14, gets
                // the master description and a new renderer built from it.
                this.m_fRotationArray[(int)i] = MathHelper.ToRadians(90);

                AvatarControl _ac = Table_Car_Discription.GetAvatarControl( ((int)i)+ 14);
                _ac.m_AvatarDescription = _pgd.m_MasterAvatarDescription;
                _ac.m_AvatarRenderer = new Microsoft.Xna.Framework.GamerServices.AvatarRenderer(_ac.m_AvatarDescription);
            }
        }

 

        /// <summary>
        /// Re-randomizes the master avatar and rebuilds every driver's renderer, using the same car
        /// + 14 mapping as the constructor.
        /// </summary>
        public void SetRandomAvatarAgain()
        {
            PlayerGamerData _pgd = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

           
            _pgd.m_bIsAvatarDescriptionSet = true;
            _pgd.m_MasterAvatarDescription = AvatarDescription.CreateRandom();


            for (Table_Car_Discription.CARS i = Table_Car_Discription.CARS.CARS_START; i < Table_Car_Discription.CARS.CARS_MAX; i++)
            {
                AvatarControl _ac = Table_Car_Discription.GetAvatarControl(((int)i) + 14);
                _ac.m_AvatarDescription = _pgd.m_MasterAvatarDescription;
                _ac.m_AvatarRenderer = new Microsoft.Xna.Framework.GamerServices.AvatarRenderer(_ac.m_AvatarDescription);
            }




        }

        public override void Draw()
        {
            // This tests m_Button_Y rather than a tap, so a held button re-randomizes on every
            // Draw.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_Button_Y)
            {
                SetRandomAvatarAgain();
            }

            DrawStats();

            PlayerGamerData _gdata = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            

            base.Draw();

            if (TABLE_LockedCars.GetLockedCarsTable().IsVehicleUseable(_gdata.m_nCarModelIndex) == false)
            {
                // With 3 golds held and 5 needed, the box reads 2 more. Once the golds reach the
                // need, the difference drops below 1 and the car is unlocked; this frame still
                // shows the box, and the next takes the else branch.
                Int32 nTotalGolds = Table_Level_Discription.GetTotalGolds();
                Int32 nNeededGoldsToUnlock = TABLE_LockedCars.GetLockedCarsTable().NeededGoldsToUnlockCar(_gdata.m_nCarModelIndex);
                Int32 nNeednMoreToUnlockNeeded = nNeededGoldsToUnlock - nTotalGolds;

                if (nNeednMoreToUnlockNeeded < 1)
                {
                    TABLE_LockedCars.GetLockedCarsTable().SetUnlockCar(_gdata.m_nCarModelIndex);

                }



                Vector2 vecTrophyDraw = new Vector2(512, 320);
                int nFrameID = (int)FRAMES.FRM_Locked_Text_Box;

                Game1.m_gDisplayBase.DrawFrame(vecTrophyDraw, nFrameID, 0, 1);

                string _sString = "You Need " + nNeednMoreToUnlockNeeded.ToString() + " More Gold Trophy(s) to Unlock";

                vecTrophyDraw.Y += 70;
                vecTrophyDraw.X -= 256;
                Game1.m_gDisplayBase.DrawText(_sString, vecTrophyDraw, Color.Yellow, 0.7f);

                // Slots 2 and 3 are Color and Start Game. The random button in slot 4 is left as
                // set.
                m_MenuItemList[2].m_bSelectedable = false;
                m_MenuItemList[3].m_bSelectedable = false;
            }
            else
            {
                m_MenuItemList[2].m_bSelectedable = true;
                m_MenuItemList[3].m_bSelectedable = true;
            }

 

            return;

        }

        public override void Draw3D()
        {
            PlayerGamerData _pgd = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            float nHideRotation = 0f;
            int nCarID;
            int nIndex;

            // Cars sit 200 apart on X starting at 0, at height 100, and all are drawn every frame.
            for (nIndex = (int)Table_Car_Discription.CARS.CARS_START; nIndex < (int)Table_Car_Discription.CARS.CARS_MAX; nIndex++)
            {
                Vector3 vecCarPos = new Vector3(nHideRotation, 100, 0);
                nCarID = nIndex;
                DrawCarOne(vecCarPos, nCarID);
                nHideRotation += 200;
            }

            // Selected car's X; index 2 gives 400.
            float _fPosition = ((int)_pgd.m_nCarModelIndex) * 200;


            if (this.m_bCamerMoving == true)
            {
                // While gliding, the selection is pinned to the locked index, so a change made
                // mid-glide is undone until the camera arrives.
                if (this.m_nLockCarModel != -1)
                {
                    _pgd.m_nCarModelIndex = (CAR_3D.Table_Car_Discription.CARS)this.m_nLockCarModel;
                }
                if (m_fXCamera <= _fPosition)
                {
                    // Each frame moves a tenth of the remaining gap. From 0 toward 200 the camera
                    // goes to 20, 38, 54.2 and so on, and stops once within 1 unit.
                    float _fAdustment = m_fXCamera - _fPosition;
                    
                    _fAdustment /= 10f;

                    this.m_fXCamera -= _fAdustment;
                    if (m_fXCamera > _fPosition - 1)
                    {
                        
                        m_bCamerMoving = false;
                    }
                }

                if (m_fXCamera > _fPosition)
                {
                    // Same easing when approaching from the right, stopping within 1 unit.
                    float _fAdustment = m_fXCamera - _fPosition;
                    _fAdustment /= 10f;

                    this.m_fXCamera -= _fAdustment;
                    if (m_fXCamera < _fPosition + 1)
                    {

                        m_bCamerMoving = false;
                    }
                }
            }


            // Once the camera is at rest, a new selection is locked and starts the next glide.
            if (this.m_bCamerMoving == false && m_nLockCarModel != (int)_pgd.m_nCarModelIndex)
            {
                
                m_nLockCarModel = (int)_pgd.m_nCarModelIndex;
                m_bCamerMoving = true;
            }

            CameraController.GetInstance().GetCamera(0).m_CameraTarget = new Vector3(m_fXCamera, 100, 0);

            // With m_vecCameraRotation at zero the matrix is identity, so the offset is 50 up and
            // 200 along Z from the target.
            Matrix matUp = Matrix.CreateRotationX(m_vecCameraRotation.X) *
                Matrix.CreateRotationZ(m_vecCameraRotation.Z) * Matrix.CreateRotationY(m_vecCameraRotation.Y);
            Vector3 vec1 = new Vector3(0, 50, 200);
            Vector3 vecFinal = Vector3.TransformNormal(vec1, matUp);
            m_fCameraOffSetTime += 0.01f;
            // The bob of cos(t)*2 + 10 keeps the camera between 158 and 162 high above a target at
            // height 100.
            float _fv = (float)Math.Cos(m_fCameraOffSetTime) * 2;
            vecFinal.Y += _fv + 10;
            Vector3 vecCenter = new Vector3(m_fXCamera, 100, 0);

            CameraController.GetInstance().GetCamera(0).m_CameraPosition = vecCenter + vecFinal;
        }


        /// <summary>
        /// Draws one car's parts around _vecCarPos. Each part offset is rotated by the car's Y
        /// rotation and added to the car position.
        /// </summary>
        public void DrawCarOne(Vector3 _vecCarPos , int _nIndex)
        {
            PlayerGamerData _pgd = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);

            Table_Car_Discription.Car_Parts_Detials[] _ModelArray = Table_Car_Discription.GetCarPartsTable((Table_Car_Discription.CARS)_nIndex);
         
            // Paint layout from the player's colour index. Only the base body uses it.
            int nPaintLayout = Table_Color.ColorTable[_pgd.m_nCarColorIndex];

            // Static flag raised for this car's draw calls and cleared at the end, so it does not
            // carry over to the next car.
            if (TABLE_LockedCars.GetLockedCarsTable().IsVehicleUseable((Table_Car_Discription.CARS)_nIndex) == false)
            {
                Table_Envioment.m_bShowLocked = true;
            }

            // Only the selected car turns: right stick X divided by 100, plus a constant 0.002 per
            // frame.
            if (_nIndex == (int)_pgd.m_nCarModelIndex)
            {
                float f = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBX;
                f /= 100;
                m_fRotationArray[_nIndex] += f;
                m_fRotationArray[_nIndex] += 0.002f;
            }

            m_vecCarRotation.Y = m_fRotationArray[_nIndex];
     
            Matrix matUp = Matrix.CreateRotationX(m_vecCarRotation.X) *
                Matrix.CreateRotationZ(m_vecCarRotation.Z) * Matrix.CreateRotationY(m_vecCarRotation.Y);

            for (int nLoop = 0; nLoop < (int)Table_Car_Discription.Car_Parts.MAX_SIZE; nLoop++)
            {
                if (_ModelArray[nLoop] != null)
                {
                    Table_Car_Discription.Car_Parts_Detials _cpd = _ModelArray[nLoop];

                    Vector3 vec1 = _cpd.m_vecOffSetPos;

                    Vector3 vecFinal = Vector3.TransformNormal(vec1, matUp);
                    Vector3 vecPartsPos = _vecCarPos + vecFinal;


                    switch (nLoop)
                    {

                        case ((int)Table_Car_Discription.Car_Parts.ANIMATED_DRIVER):
                            // Driver avatar for this car at index + 14. It gets idle animations
                            // again whenever none is playing, and the quad gets its own idles.
                            AvatarControl _aniDriver = Table_Car_Discription.GetAvatarControl((_nIndex + 14));

                            if (_aniDriver.Update_IsPlaying() == false)
                            {
                                if (_nIndex == (int)Table_Car_Discription.CARS.CARS_QUAD)
                                {
                                    _aniDriver.SetQuadBikeIdles();
                                }
                                else
                                {
                                    _aniDriver.SetDriverIdles();
                                }

                            }
                            _aniDriver.Draw(vecPartsPos, m_vecCarRotation);
                            break;

                        case ((int)Table_Car_Discription.Car_Parts.DRIVER_SLOT):
                            Table_Envioment.Table_Envioment_Detials _ted = Table_Envioment.GetCurrentLevelDetials();
                            // The seat is drawn only in NIGHT environments, with alpha blending
                            // and no culling. Afterwards blending is set to NonPremultiplied and
                            // culling to counter-clockwise.
                            if (_ted.m_nEnviomentID == ENVIOMENTS.NIGHT)
                            {
                                // draw seat only on night maos 
                                GraphicsDevice graphicsDevice = TheGame.Game1.graphics.GraphicsDevice;

                                graphicsDevice.BlendState = BlendState.Opaque;
                                graphicsDevice.BlendState = BlendState.AlphaBlend;
                                graphicsDevice.DepthStencilState = DepthStencilState.Default;
                                graphicsDevice.RasterizerState = RasterizerState.CullNone;

                                Table_Car_Discription.Car_Parts_Detials _csd = _ModelArray[(int)Table_Car_Discription.Car_Parts.DRIVER_SLOT];

                                if (_csd != null)
                                {
                                    vec1 = _ModelArray[(int)Table_Car_Discription.Car_Parts.DRIVER_SLOT].m_vecOffSetPos;
                                    vecFinal = Vector3.TransformNormal(vec1, matUp);
                                    Vector3 vecFinalPos = vecPartsPos + vecFinal;
                                    TheGame.Game1.m_gDisplay3DBase.DrawModel_Jeep(vecFinalPos, m_vecCarRotation, _csd.m_ModelID, 0.5f, 93);
                                }

                                graphicsDevice.BlendState = BlendState.NonPremultiplied;
                                graphicsDevice.DepthStencilState = DepthStencilState.Default;
                                graphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
                            }
                            break;

                        case ((int)Table_Car_Discription.Car_Parts.WHEEL_1):
                        case ((int)Table_Car_Discription.Car_Parts.WHEEL_2):
                        case ((int)Table_Car_Discription.Car_Parts.WHEEL_3):
                        case ((int)Table_Car_Discription.Car_Parts.WHEEL_4):
                            // Wheels are lowered by half the CRASH_ZONE part's X offset: an X of
                            // 10 drops them 5 units.
                            float _fOneg = _ModelArray[(int)Table_Car_Discription.Car_Parts.CRASH_ZONE].m_vecOffSetPos.X;
                            vecPartsPos.Y -= _fOneg / 2;
                            Game1.m_gDisplay3DBase.DrawModel_Basic(vecPartsPos, m_vecCarRotation, _cpd.m_ModelID, 1f, 0);
                            break;

                        case ((int)Table_Car_Discription.Car_Parts.BOARD_1):
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(vecPartsPos, m_vecCarRotation, _cpd.m_ModelID, 0.5f, 19);
                            break;

                        case ((int)Table_Car_Discription.Car_Parts.BASE_BODY):
                            // The body is drawn at the car position itself, without its offset,
                            // and is the only part given the paint layout.
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Jeep(_vecCarPos, m_vecCarRotation, _cpd.m_ModelID, 1f, nPaintLayout);
                            break;
                        case ((int)Table_Car_Discription.Car_Parts.BOARD_2):
                            // BOARD_2 is skipped and not drawn.
                            break;
                        default:
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(vecPartsPos, m_vecCarRotation, _cpd.m_ModelID, 1f, 0);
                            break;
                    }
                }
            }
            Table_Envioment.m_bShowLocked = false;
        }

    }
}

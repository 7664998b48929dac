/*
 * Builds the shapes-mode level choice screen and the item types that it and a level grid use.
 * Menu_Shapes_Level_Optons lists four level entries plus select and back pad buttons. Each entry's
 * lock state comes from gold trophies earned against a per-entry threshold, and tapping B returns
 * to Menu_MainOptions. Menu_Data_Item_Frame draws a locked entry with a small lock frame, or, when
 * selected, with an animated lock and a message giving the gold still needed.
 * Menu_Shapes_Level_Grid_BIT is a grid cell that moves the selection to neighbouring items and
 * shows best and medal times. It also draws spinning 3D shapes whose scale and spin ease each
 * frame. Menu_Data_PadButton draws a button panel with its label.
 */
using System;
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using TheGame;

namespace GAME
{
    public  class Menu_Shapes_Level_Optons :Menu_Base
    {
        /// <summary>
        /// Gold thresholds per level entry. Only slots 2 to 4 are read when the items are built;
        /// the first level item gets no needed count, so it never shows a lock.
        /// </summary>
        int [] m_NeededGoldsArray;
        public Menu_Shapes_Level_Optons()
        {
            m_NeededGoldsArray  = new int[9];

            m_NeededGoldsArray[1] = 0;
            m_NeededGoldsArray[2] = 2;

            m_NeededGoldsArray[3] = 8;
            m_NeededGoldsArray[4] = 16;

            // In trial mode a fixed set of level-time entries is unlocked and every threshold is
            // zeroed, so no entry on this screen can show a lock.
            if (Guide.IsTrialMode == true)
            {
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[ 1].m_bLevelLocked = false;
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[ 2].m_bLevelLocked = false;
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[ 3].m_bLevelLocked = false;

                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[13].m_bLevelLocked = false;
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[14].m_bLevelLocked = false;

                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[25].m_bLevelLocked = false;
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[26].m_bLevelLocked = false;

                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[37].m_bLevelLocked = false;
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[38].m_bLevelLocked = false;
                SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[39].m_bLevelLocked = false;


                m_NeededGoldsArray[1] = 0;
                m_NeededGoldsArray[2] = 0;
                m_NeededGoldsArray[3] = 0;
                m_NeededGoldsArray[4] = 0;
           }


            SetUpAll();

            int fPosX;
            int fPosy;
            fPosX = 512;
            fPosy = 250;

            Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect().SetHidenStartShow();

            int nItem;
            int yOff;
            int nTotalGolds;

            nItem = 1;
            yOff = 0;
            // Each threshold minus this total is the gold still needed, and zero or less means
            // unlocked. With 5 golds, for example, level 2 gets -3 (open), level 3 needs 3 and the
            // picture level needs 11.
            nTotalGolds = SHAPE_LEVTIME_Handler.GetTotalGolds();

            // The four entries run down from y 250 in 70-pixel steps at x 512 and fill slots 1 to
            // 4.
            m_MenuItemList[nItem++] = new Menu_Data_Item_Frame(MENU_TEXT.m_sLEVEL_1
                           , new Vector2(fPosX, fPosy + (70 * yOff++)), MENUPROP.SHAPES_LEVEL_1);


            Menu_Data_Item_Frame pFrameItem2 = new Menu_Data_Item_Frame(MENU_TEXT.m_sLEVEL_2
                           , new Vector2(fPosX, fPosy + (70 * yOff++)), MENUPROP.SHAPES_LEVEL_2);

            pFrameItem2.m_nNeededGolds = m_NeededGoldsArray[2] - nTotalGolds;

            // The lock frame is only drawn by Menu_Data_Item_Frame.Draw while m_nNeededGolds is
            // above zero.
            pFrameItem2.m_nFrameID = FRAMES.FRM_Locked_Small;

            m_MenuItemList[nItem++] = pFrameItem2;


            Menu_Data_Item_Frame pFrameItem3 = new Menu_Data_Item_Frame(MENU_TEXT.m_sLEVEL_3
                           , new Vector2(fPosX, fPosy + (70 * yOff++)), MENUPROP.SHAPES_LEVEL_3);

            pFrameItem3.m_nNeededGolds = m_NeededGoldsArray[3] - nTotalGolds;
            pFrameItem3.m_nFrameID = FRAMES.FRM_Locked_Small;
            m_MenuItemList[nItem++] = pFrameItem3;


            Menu_Data_Item_Frame pFrameItem4 = new Menu_Data_Item_Frame(MENU_TEXT.m_sLEVEL_PIC
                           , new Vector2(fPosX, fPosy + (70 * yOff++)), MENUPROP.SHAPES_LEVEL_4);

            pFrameItem4.m_nNeededGolds = m_NeededGoldsArray[4] - nTotalGolds;

            pFrameItem4.m_nFrameID = FRAMES.FRM_Locked_Small;
            m_MenuItemList[nItem++] = pFrameItem4;

            MenuItemsNames pSelect = new MenuItemsNames(MENU_TEXT.m_sSelect, MENUPROP.NONE);
            MenuItemsNames pBack = new MenuItemsNames(MENU_TEXT.m_sBACK, MENUPROP.MAINMENU);

            // Both pad buttons are labels that cannot take the selection; the B press is handled
            // directly in Update.
            pSelect.m_bSelectedable = false;
            pBack.m_bSelectedable = false;

            Menu_Data_PadButton pButton_A = new Menu_Data_PadButton(new Vector2(128.0f, 550.0f), pSelect);
            Menu_Data_PadButton pButton_B = new Menu_Data_PadButton(new Vector2(648.0f, 550.0f), pBack);

            pButton_A.m_nButtonFrameID = FRAMES.FRM_Buttons_A;
            pButton_B.m_nButtonFrameID = FRAMES.FRM_Buttons_B;

            m_MenuItemList[nItem++] = pButton_A;
            m_MenuItemList[nItem++] = pButton_B;
                       

            m_MenuItemList[m_CurrentSelected].SetSelected(true);
        }


        public override void Update()
        {
            // The B tap is read from the main active pad and cleared at once, so this press is
            // consumed before the main options menu is built.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB)
            {
                GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_TapB = false;
                
                // This menu is cleaned up first. The main options menu is then attached as its
                // child on the layer under the top, and the select sound plays.
                this.ClearnUp();

                Menu_MainOptions pMain = new Menu_MainOptions();
                pMain.m_ParentId = GetBaseItemId();
                SetItem(pMain);
                pMain.Init();

                pMain.SetLayer(Base_Items.LAYERS.LAYER_UNDERMAX);
                PlaySound_Selected();
                SetLasterFrame();
            }

            base.Update();
        }

        public override void Draw()
        {
            Vector2 pScreenPos = new Vector2(0.0f, 0.0f);
            // Page 53 is drawn at the origin as the backdrop, before the progress text and the
            // items.
            Game1.m_gDisplayBase.DrawPage(pScreenPos, 53);

            pScreenPos.X = 512;
            pScreenPos.Y = 128;

            // The completion percentage is hidden in trial mode. Otherwise it is shown with two
            // decimals at (512, 128); for example, 42.5 becomes "42.50%".
            if (Guide.IsTrialMode == false)
            {
                string sTemp = String.Format("{0:0.00}%",SHAPE_LEVTIME_Handler.GetPercentageDone());
                Game1.m_gDisplayBase.Draw_Text_Middle(sTemp, pScreenPos, Color.Yellow, 0.6f, 1.0f);
            }
            base.Draw();
        }

    }

   

    public class Menu_Data_Item_Frame : Menu_Data_Item
    {
        public bool m_bLocked;
        public int m_nNeededGolds;
        public Animation_2D m_LockedAnim;
        /// <summary>
        /// Keeps the lock animation's message state between frames, because each Draw copies it
        /// into a fresh SpriteData and back.
        /// </summary>
        public int m_ShowCurrentLocked = 0;
        
        public Menu_Data_Item_Frame()
        {
            m_Position = new Vector2(100.0f, 100.0f);
        }

        /// <summary>
        /// FRM_LASTID means no lock frame has been chosen.
        /// </summary>
        public FRAMES m_nFrameID = FRAMES.FRM_LASTID;

        public Menu_Data_Item_Frame(string _sText, Vector2 _Pos, MENUPROP _Prop)
        {
            m_Position = _Pos;
            m_sName = _sText;
            m_Prop = _Prop;
            m_bSelectedable = true;

            
            m_Anims = new Animation_2D();

            m_Anims.SetGraphicScriptIfNotSet(8);

            m_LockedAnim= new Animation_2D();
            m_LockedAnim.SetGraphicScriptIfNotSet(26);


        }

        public Menu_Data_Item_Frame( Vector2 _Pos, MenuItemsNames _NamedProp)
        {
            m_Position = _Pos;
            m_sName = _NamedProp.m_sName;
            m_Prop = _NamedProp.m_Prop;
            m_bSelectedable = _NamedProp.m_bSelectedable;
            m_Anims = new Animation_2D();

            m_Anims.SetGraphicScriptIfNotSet(8);

            if (_NamedProp.m_bSlider == true)
            {
                m_Anims.SetGraphicScriptIfNotSet(116);
            }
        }

        
        public override void Draw()
        {
            // Text position and scale come from the item's animation node, and the scale is cut to
            // three quarters before the lock marker is placed.
            float fScale = GetTextScalePosssitionFromNode(m_Anims);
            Vector2 fPos = new Vector2(m_Position.X, m_Position.Y);
            fPos += GetTextPosssitionFromNode(m_Anims);

           
            fScale *= 0.75f;

            base.Draw();
            // The lock is decided every frame from m_nNeededGolds. The marker sits 128 pixels left
            // of the text, slightly lower, at a third of the text scale.
            if (m_nNeededGolds > 0)
            {
                m_bLocked = true;

                fPos.X = fPos.X - 128;
                fPos.Y = fPos.Y + (10 * fScale);
                fScale /= 3;
                Vector2 fTempPos2 = fPos;
                if (m_bSelected == true)
                {
                    string sNotify;
                    // Singular or plural wording: with 5 needed, the line reads "You Need 5 More
                    // Gold Trophys to Unlock", drawn at (512, 516).
                    if( m_nNeededGolds == 1)
                    {
                        sNotify = "You Need " +m_nNeededGolds.ToString() + " More Gold Trophy to Unlock";
                    }
                    else
                    {
                        sNotify = "You Need " + m_nNeededGolds.ToString() + " More Gold Trophys to Unlock";
                    }
                    fPos.X = 512;
                    fPos.Y  = 516;

                    

                    Game1.m_gDisplayBase.Draw_Text_Middle(sNotify, fPos, Color.Yellow, 0.6f, 1.0f);

                    // The lock animation is stepped through a temporary SpriteData. Its message
                    // count and anim id are copied in, updated and copied back, so the animation
                    // continues across frames.
                    SpriteData pLocked = new SpriteData();
                    pLocked.SetX(fTempPos2.X);
                    pLocked.SetY(fTempPos2.Y);
                    pLocked.m_ReceivedMessages = m_ShowCurrentLocked;
                    pLocked.m_Anims.m_AnimId = m_LockedAnim.m_AnimId;

                    m_LockedAnim.Update(pLocked);
                    m_ShowCurrentLocked = pLocked.m_ReceivedMessages;
                    m_LockedAnim.m_AnimId = pLocked.m_Anims.m_AnimId;

                    m_LockedAnim.Draw(fTempPos2, Color.White, fScale * 0.65f);
                }
                else
                {
                    // When the entry is not selected, a static frame is drawn in place of the
                    // animated lock.
                    Game1.m_gDisplayBase.DrawFrame(fTempPos2, (int)m_nFrameID,0.0f, fScale,1);
                }
            }
        }
    }


    


    public class Menu_Shapes_Level_Grid_BIT:Menu_Data_Item
    {
        /// <summary>
        /// The number shown as the cell's text by GetTextToDisplay.
        /// </summary>
        public int m_SetId;
        public int m_ShowCurrentLocked = 0;
        public bool m_bTempLocked;
        /// <summary>
        /// This is null after construction. It must be set before Draw (when selected) or Draw3D
        /// (when displayed) run, since both read it without a check.
        /// </summary>
        public SHAPE_LEVTIME_Handler m_LevelData;
        public Animation_2D m_LockedAnim;
    




        /// <summary>
        /// Spin angle with its per-frame step, and scale with its per-frame step; Draw3D eases all
        /// four every frame.
        /// </summary>
        public float m_fSpin;
        public float m_fSpinAmount;
        public float m_fScaleAmmount;
        public float m_fScale = 1.0f;

        public Menu_Shapes_Level_Grid_BIT(int _x, int _y, int _id)
        {
            m_SetId = _id;
            m_LevelData = null;

            m_Position = new Vector2((float)_x, (float)_y);
         
            
            m_Anims = new Animation_2D();
           m_Anims.SetGraphicScriptIfNotSet(25);

            m_LockedAnim = new Animation_2D();
            m_LockedAnim.SetGraphicScriptIfNotSet(26);
        }

        public override string GetTextToDisplay()
        {
            return m_SetId.ToString();
        }
        
        /// <summary>
        /// Each direction passes the neighbour index held by the base item to SetMenuIfValid.
        /// </summary>
        public override bool TappedRight(Menu_Base _MainMenu)
        {
            return SetMenuIfValid(_MainMenu, m_Move_Right);
        }



        public override bool TappedLeft(Menu_Base _MainMenu)
        {
            return SetMenuIfValid(_MainMenu, m_Move_Left);
        }

        
        public override bool TappedUp(Menu_Base _MainMenu)
        {
            return SetMenuIfValid(_MainMenu,  m_Move_Up);
        }

        
        public override bool TappedDown(Menu_Base _MainMenu)
        {
            return SetMenuIfValid(_MainMenu, m_Move_Down);
        }

        public bool SetMenuIfValid(Menu_Base _MainMenu, int nNext)
        {
            // -1 marks no neighbour in that direction, and the target must also exist and be
            // selectable. The old item is deselected before the index changes, and then the new
            // one is selected.
            if ((nNext != -1) && _MainMenu.GetMenuItemList()[nNext] != null && _MainMenu.GetMenuItemList()[nNext].CanWeSelectIt() == true )
            {
                _MainMenu.GetMenuItemList()[_MainMenu.GetCurrentSelected()].SetSelected(false);
                _MainMenu.SetCurrentSelected(nNext);
                _MainMenu.PlaySound_MenuMove();
                _MainMenu.GetMenuItemList()[_MainMenu.GetCurrentSelected()].SetSelected(true);
                return true;
            }

            return false;
        }


        public override void Draw()
        {
            if (IsSelected() == true)
            {
                string sBestTime = "BestTime " + Menu_Base.GetStringTime(m_LevelData.m_BestTime);
               
                 // Slot 14 of the parent's list serves as the anchor. The best time is drawn 32
                 // pixels above it, with gold, silver and bronze at 64, 88 and 112 pixels below
                 // the best-time line.
                 Menu_Data_Item pImage = m_ParentItem.GetMenuItemList()[14];
                 if (pImage != null)
                 {
                    Vector2 TempPos = new Vector2(512, pImage.GetPosition().Y-32);
                    Game1.m_gDisplayBase.Draw_Text_Middle(sBestTime, TempPos, Color.Yellow, 0.75f, 1.0f);
                    TempPos.Y = TempPos.Y + 64;
                    ShowMedalTime(TempPos, m_LevelData.m_GoldTime, "Gold");

                    TempPos.Y = TempPos.Y + 24;
                    ShowMedalTime(TempPos, m_LevelData.m_SilverTime, "Silver");


                    TempPos.Y = TempPos.Y + 24;
                    ShowMedalTime(TempPos, m_LevelData.m_BronzeTime, "Bronze");
                }
            }
            
            
        }

        static private void ShowMedalTime(Vector2 pos, float fTime,  string sMedalName)
        {
            int nMin;
            int nSec;

            // Medal times hold minutes in the whole part and seconds in the first two decimals. So
            // 1.75 gives 1 minute 75 seconds, which the overflow step turns into 2 minutes 15
            // seconds.
            nMin = (int) Math.Abs(fTime);
            nSec =     (int)Math.Round((fTime - (float)nMin)*100.0f);

            if (nSec > 59)
            {
                nSec = nSec - 60;
                nMin++;
            }

            DateTime pTime = new DateTime(2009, 1, 1, 0, nMin, nSec);
            string sDisplay = sMedalName + " " + Menu_Base.GetStringTime(pTime);

            Game1.m_gDisplayBase.Draw_Text_Middle(sDisplay, pos, Color.White, 0.6f, 1.0f);

        }
         

        public override void Draw3D()
        {
            // Hidden cells draw nothing, and their spin and scale are not advanced.
            if (m_bDisplay == false)
            {
                return;
            }

            // Page 12 is requested, if not already loaded, before the models are drawn.
            Game1.m_gGameData.m_Pages.RequestLoadIfNot(12);

            // The model keeps the camera target's depth and takes the cell's position as X and Y.
            Vector3 CameraPos = CameraController.GetInstance().GetCamera(0).m_CameraTarget;
            CameraPos.X = this.m_Position.X;
            CameraPos.Y = this.m_Position.Y;

            // 78 is the value kept when no medal matches, and with it the outer model is skipped
            // below.
            int nFrame = 78;

            if (m_LevelData.m_MedalFrame == FRAMES.FRM_Medal_Bronze)
            {
                nFrame = 50;
            }


            if (m_LevelData.m_MedalFrame == FRAMES.FRM_Medal_Gold)
            {
                nFrame = 10;
            }


            if (m_LevelData.m_MedalFrame == FRAMES.FRM_Medal_Silver)
            {
                nFrame = 46;
            }

           


            // A selected cell pushes its scale step up while below 1.25 and down above it, and
            // builds spin speed up to 0.05 per frame.
            if (m_bSelected == true)
            {

                 

                if (m_fScale < 1.25f)
                {
                    m_fScaleAmmount += 0.0035f;
                }
                else
                {
                    m_fScaleAmmount -= 0.0035f;
                }
                
                m_fSpinAmount += 0.0015f;

                if (m_fSpinAmount > 0.05f)
                {
                    m_fSpinAmount = 0.05f;
                }

                m_fSpin += m_fSpinAmount;
                // Locked levels use fixed frames 13 and 60 whether selected or not. Unlocked ones
                // draw the background with 20 when selected and 14 otherwise.
                if (m_LevelData.m_bLevelLocked == true)
                {
                    Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shape_BackGround, 1.0f, 13, m_fScale);
                    Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shapes_Outter, 1.0f, 60, m_fScale);
                }
                else
                {
                    Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f ), MODELS.MOD_Shape_BackGround, 1.0f, 20, m_fScale);

                    if (nFrame != 78)
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shapes_Outter, 1.0f, nFrame, m_fScale);
                    }
                }
            }
            else
            {

                // An unselected cell nudges its scale step back toward a scale of 1, and its spin
                // speed decays by 0.002 a frame down to zero.
                if (m_fScale < 1.0035f)
                {
                    m_fScaleAmmount += 0.0035f;
                }

                if (m_fScale > 0.9965f)
                {
                    m_fScaleAmmount -= 0.0035f;
                }
               
                m_fSpin += m_fSpinAmount;
                m_fSpinAmount -= 0.002f;
                if (m_fSpinAmount < 0.0f)
                {
                    m_fSpinAmount = 0.0f;
                }

                if (m_LevelData.m_bLevelLocked == true)
                {
                    Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shape_BackGround, 1.0f, 13, m_fScale);
                    Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shapes_Outter, 1.0f, 60, m_fScale);
                }
                else
                {
                    Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shape_BackGround, 1.0f, 14, m_fScale);

                    if (nFrame != 78)
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Basic(CameraPos, new Vector3(m_fSpin, 0.0f, 0.0f), MODELS.MOD_Shapes_Outter, 1.0f, nFrame, m_fScale);
                    }
                }
            }

            // Afterwards the spin is wrapped by a quarter turn and pulled 0.01 toward zero, and
            // the scale step is damped by 0.001 toward zero. This lets the motion settle when
            // nothing drives it.
            m_fScale += m_fScaleAmmount;

            if (m_fSpin > MathHelper.PiOver2)
            {
                m_fSpin -= MathHelper.PiOver2;
            }

            if (m_fSpin > 0.0f)
            {
                m_fSpin -= 0.01f;
            }

            if (m_fSpin < 0.0f)
            {
                m_fSpin += 0.01f;
            }

            if (m_fScaleAmmount > 0.001f)
            {
                m_fScaleAmmount -= 0.001f;
            }

             if (m_fScaleAmmount < -0.001)
            {
                m_fScaleAmmount += 0.001f;
            }


            
        }
    }


    public class Menu_Data_PadButton : Menu_Data_Item
    {
        /// <summary>
        /// FRM_LASTID means no button icon; Draw checks for it before drawing one.
        /// </summary>
        public FRAMES m_nButtonFrameID = FRAMES.FRM_LASTID;

        public Menu_Data_PadButton()
        {
        }

        public Menu_Data_PadButton(Vector2 _Pos, MenuItemsNames _NamedProp)
        {
            m_Position = _Pos;
            m_sName = _NamedProp.m_sName;
            m_Prop = _NamedProp.m_Prop;
            m_bSelectedable = _NamedProp.m_bSelectedable;
        }

        public override void Draw()
        {
            if (m_bDisplay == true)
            {
                Vector2 fPos = m_Position;
                // Frame 66 is the panel. The icon goes 36 right and 26 down from the panel
                // position, and the label goes a further 96 right and 9 down. Without an icon, the
                // label starts where the icon would have been.
                Game1.m_gDisplayBase.DrawFrame(fPos, 66);

                fPos.X = fPos.X + 36;
                fPos.Y = fPos.Y + 26;

                if (m_nButtonFrameID != FRAMES.FRM_LASTID)
                {
                    Game1.m_gDisplayBase.DrawFrame(fPos, (int)m_nButtonFrameID);
                    fPos.X = fPos.X + 96;
                }

                fPos.Y = fPos.Y + 9;
                Game1.m_gDisplayBase.Draw_Text_Middle(m_sName, fPos, Color.Yellow, 0.8f, 1.0f);
            }
        }
    }
}

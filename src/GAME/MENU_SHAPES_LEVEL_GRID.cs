/*
 * Level-select screen that shows one page of twelve levels as a 3-by-4 grid, with Select and Back
 * pad buttons after it. Init builds the grid from the level-time table starting at m_BaseLevel and
 * highlights the best level to play next. SpecialOptions handles a press on a grid item and starts
 * that level unless it is locked. Update then slides the menu away for about 50 updates before
 * calling StartLevelTest, plays any unlock animation queued by SetUnlockNextLevel, and on B opens
 * the level options menu and closes this one.
 */
using System;
using TheGame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace GAME
{
    public class Menu_Shapes_Level_Grid : Menu_Shapes_Camera
    {
        /// <summary>
        /// Table index of the level shown in grid slot 1; slots 1..12 show the twelve entries from
        /// here on.
        /// </summary>
        public int m_BaseLevel = 1;
        private bool m_bStartingLevel;
        /// <summary>
        /// Updates since a level start was accepted. It drives both the slide in RemoveMenu and the
        /// delay before the start.
        /// </summary>
        private int m_Startint_LevelTime;
        private int m_LevelToStart;
        
        /// <summary>
        /// Set by SetUnlockNextLevel; Update then runs the unlock animation on slot m_nUnLockGridID
        /// until it finishes.
        /// </summary>
        private bool m_bUnlockNextLevel;
        private int m_nUnLockGridID;
        ENGINE.ParticleSystem m_ParticleSystemCursor;

        public int m_LevelId;
        float m_ShowLocked;
        string m_sErrorMessage = "";
        /// <summary>
        /// Turns off score board updates while this menu is active. The explicit cast throws if the
        /// score board is not a CScore_Controll_Shapes.
        /// </summary>
        public Menu_Shapes_Level_Grid()
        {
            SetUpAll();

            ENGINE.CScore_Controll_Shapes tmp = (ENGINE.CScore_Controll_Shapes)GetScoreBoard_System();
            tmp.m_bUpdate = false;
        }

        public override void Init()
        {
            ENGINE.Base_Items.GetSound().Play_Music_Menu();

            m_sErrorMessage = "";
            // Storage checks run first and trial mode is checked last, so the trial message
            // replaces any storage message.
            if (Game1.m_gGameData.m_SaveDataManager.GetIsStorageDeviceSet() == true)
            {
                if (Game1.m_gGameData.m_SaveDataManager.GetIsStorageDeviceConnected() == false)
                {
                    m_sErrorMessage = "Cant Save Game : Storage Device is not Connected.";
                }
            }
            else
            {
                m_sErrorMessage = "Cant Save Game : Storage Device Has not been Set.";
            }

            if (Guide.IsTrialMode == true)
            {
                m_sErrorMessage = "Cant Save Game : Trial Mode.";
            }

            ENGINE.Alien_BackGround_OverlayEffect tmpBK = ENGINE.Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect();
            tmpBK.SetHidenStartShow();

            
            int nGridId = 1;

            int tmpLevelID = m_BaseLevel;
            { 
                int hGridID = nGridId;
                // Slot ids run 1..12 row by row. x runs -120..120 in steps of 80, and y is 200,
                // 120 and 40 for rows 0, 1 and 2.
                for (int nRow = 0; nRow < 3; nRow++)
                {
                    for (int nCol = 0; nCol < 4; nCol++)
                    {
                        int nX = -120 + (nCol * 80);
                        int nY = 200 - (nRow * 80);
                
                        Menu_Shapes_Level_Grid_BIT tmpOptionItem = new Menu_Shapes_Level_Grid_BIT(nX, nY,  (nRow * 4) + nCol + 1);
                        // Level data comes from the table at tmpLevelID, so with m_BaseLevel 13
                        // slots 1..12 show entries 13..24.
                        tmpOptionItem.m_LevelData = ENGINE.SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[tmpLevelID];
                        tmpOptionItem.m_ParentItem = this;

                        
                        // Up on the top row keeps the same slot, and down on the bottom row goes
                        // to hGridID + 12, which is 13, the Select button. Left and right are
                        // linked only within a row.
                        if (nRow != 0)
                        {
                            tmpOptionItem.m_Move_Up = nGridId - 4;
                        }
                        else
                        {
                            tmpOptionItem.m_Move_Up = nGridId;
                        }
                        if (nRow != 2)
                        {
                            tmpOptionItem.m_Move_Down = nGridId + 4;
                        }
                        else
                        {
                            tmpOptionItem.m_Move_Down = hGridID + 12;
                        }


                        if (nCol != 0)
                        {
                            tmpOptionItem.m_Move_Left = nGridId - 1;
                        }
                        if (nCol != 3)
                        {
                            tmpOptionItem.m_Move_Right = nGridId + 1;
                        }

                        tmpOptionItem.SetProp(ENGINE.MENUPROP.START_GAME);

                        m_MenuItemList[nGridId] = tmpOptionItem;

                        nGridId++;

                        tmpLevelID++;  
                    }
                }
            }
          

            // Add Back and Select Menu Buttions
            ENGINE.MenuItemsNames tmpName = new ENGINE.MenuItemsNames(MENU_TEXT.m_sSelect, ENGINE.MENUPROP.NONE);
            tmpName.m_bSelectedable = false;
            ENGINE.MenuItemsNames tmpBack = new ENGINE.MenuItemsNames(MENU_TEXT.m_sBACK, ENGINE.MENUPROP.SHAPES_LEVEL_OPTIONS);
            tmpBack.m_bSelectedable = false;

            Menu_Data_PadButton tmpSelect = new Menu_Data_PadButton(new Vector2(128, 550), tmpName);
            tmpSelect.m_nButtonFrameID = FRAMES.FRM_Buttons_A;

            Menu_Data_PadButton tmpBackButton = new Menu_Data_PadButton(new Vector2(648, 550), tmpBack);
            tmpBackButton.m_nButtonFrameID = FRAMES.FRM_Buttons_B;

            // Select takes slot 13 and Back slot 14, directly after the twelve grid items.
            m_MenuItemList[nGridId++] = tmpSelect;
            m_MenuItemList[nGridId++] = tmpBackButton;

            SetNextGoodLevelToStartOn();

            ENGINE.SHAPE_LEVTIME_Handler tmpBit = ENGINE.SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[1];
        }

        /// <summary>
        /// Picks the slot to highlight: the first unlocked level with no medal, else the first
        /// unlocked one with bronze, then silver, then gold, else slot 1. A value of 0 in
        /// m_CurrentSelected means nothing has been found yet.
        /// </summary>
        public void SetNextGoodLevelToStartOn()
        {
            m_CurrentSelected = 0;
            // first lets tern all off
            for (int nX = 1; nX < 13; nX++)
            {
                Menu_Shapes_Level_Grid_BIT tmp_Button = m_MenuItemList[nX] as Menu_Shapes_Level_Grid_BIT;
                if (tmp_Button != null)
                {
                    m_MenuItemList[nX].SetSelected(false);
                    
                }
            }
            for (int nX = 1; nX < 13; nX++)
            {
                Menu_Shapes_Level_Grid_BIT tmp_Button = m_MenuItemList[nX] as Menu_Shapes_Level_Grid_BIT;
                if (tmp_Button != null)
                {
                    // got the next uncompleted level
                    if (tmp_Button.m_LevelData.m_bLevelLocked == false && (int)tmp_Button.m_LevelData.m_MedalFrame == 0)
                    {
                        m_CurrentSelected = nX;
                        break;
                    }
                }
                
            }
            if (m_CurrentSelected == 0)
            {
                CheckForMedal(FRAMES.FRM_Medal_Bronze);

            }
            if (m_CurrentSelected == 0)
            {
                CheckForMedal(FRAMES.FRM_Medal_Silver);

            }
            if (m_CurrentSelected == 0)
            {
                CheckForMedal(FRAMES.FRM_Medal_Gold);

            }
            if (m_CurrentSelected == 0)
            {
                m_CurrentSelected = 1;
            }

            m_MenuItemList[m_CurrentSelected].SetSelected(true);


        }


        /// <summary>
        /// Stops at the first unlocked slot whose medal is nFrame, and leaves m_CurrentSelected
        /// unchanged when no slot matches.
        /// </summary>
        void CheckForMedal(FRAMES nFrame)
        {
            for (int nX = 1; nX < 13; nX++)
            {
                Menu_Shapes_Level_Grid_BIT tmp_Button = m_MenuItemList[nX] as Menu_Shapes_Level_Grid_BIT;
                if (tmp_Button != null)
                {
                    // got the first unlocked level with this medal
                    if (tmp_Button.m_LevelData.m_bLevelLocked == false && tmp_Button.m_LevelData.m_MedalFrame == nFrame)
                    {
                        m_CurrentSelected = nX;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the table entry after the one whose level id is _nLevelID, then saves; nothing
        /// happens in trial mode. The search covers entries 1..47, and the unlocked entry is nX +
        /// 1.
        /// </summary>
        public void SetUnlockNextLevel(int _nLevelID)
        {
            if (Guide.IsTrialMode == false)
            {
                m_bUnlockNextLevel = true;
                int tmpPassedLevelID = _nLevelID;
                for (int nX = 1; nX < 48; nX++)
                {
                    ENGINE.SHAPE_LEVTIME_Handler tmpLev = ENGINE.SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[nX];
                    if (tmpLev.m_LevelID == tmpPassedLevelID)
                    {
                        tmpLev = ENGINE.SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[nX + 1];
                        m_LevelId = tmpLev.m_LevelID;

                        // Gives the slot of the next entry on its page: nX 5 gives slot 6. nX 12
                        // gives 13, the Select button, so the cast below yields null and no lock
                        // animation is set.
                        int nGrid = GetCurrentGrid(nX);
                        m_nUnLockGridID = nX - nGrid + 2;

                        tmpLev.m_bLevelLocked = false;

                        // save the new unlocked level
                        Game1.m_gGameData.m_SaveDataManager.Save_RawData();

                        Menu_Shapes_Level_Grid_BIT tmpGrid = GetMenuItemList()[m_nUnLockGridID] as Menu_Shapes_Level_Grid_BIT;

                        if (tmpGrid != null)
                        {
                            // Keeps the slot temporarily locked until Update sees its lock
                            // animation id return to 0.
                            tmpGrid.m_bTempLocked = true;
                        }
                        break;
                    }
                }
                int nCurrentGrid = GetCurrentGrid(tmpPassedLevelID);
                int tmpCurGrid = GetCurrentGrid(m_LevelId);
            }
            
        }

        /// <summary>
        /// Returns the first position of the twelve-position page that holds nPositionId: 1..12
        /// give 1, 13..24 give 13, 25..36 give 25, and 37 or more give 37. A value of 0 or less
        /// gives 1.
        /// </summary>
        public int GetCurrentGrid(int nPositionId)
        {
            // first get the grid the level item in 
            int nGrid = 1;
          
            if (nPositionId > 12) nGrid = 13;
            if (nPositionId > 24) nGrid = 25;
            if (nPositionId > 36) nGrid = 37;
            return nGrid;
        }

    

        // set the selected
        public void SetCurrentLevel(int _LevelId)
        {
            // Moves the highlight to the slot for _LevelId, which is its table position minus the
            // page start plus 1; position 15 gives 15 - 13 + 1 = 3. When no entry matches, the
            // position stays 0 and the slot works out to 0.
            m_MenuItemList[m_CurrentSelected].SetSelected(false);

            int tmpPos = 0;
            for (int nX = 1; nX < 48; nX++)
            {
                ENGINE.SHAPE_LEVTIME_Handler tmpLev = ENGINE.SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[nX];
                if (tmpLev.m_LevelID == _LevelId)
                {
                    tmpPos = nX;
                    break;
                }
            }
            int nGrid = GetCurrentGrid(tmpPos);
            m_CurrentSelected = (tmpPos - nGrid) + 1;

            Menu_Shapes_Level_Grid_BIT tmpGrid = GetMenuItemList()[(tmpPos -nGrid) + 1] as Menu_Shapes_Level_Grid_BIT;
            if (tmpGrid != null)
            {
                tmpGrid.SetSelected(true);
            }
        }

        public  void SetStaticOverlayEffect(ENGINE.Alien_BackGround_OverlayEffect.Overlay_Effect _Mode)
        {
            ENGINE.Alien_BackGround_OverlayEffect tmpBK = ENGINE.Alien_BackGround_OverlayEffect.GetBackGround_OverlayEffect();
            tmpBK.SetEffectMode(_Mode);
        }

        public override void ClearnUp()
        {
            // Ends the cursor particle system if one exists; Update calls this before leaving on
            // B.
            if (m_ParticleSystemCursor != null)
            {
                m_ParticleSystemCursor.SetLasterFrame();
            }
        }

        /// <summary>
        /// Returns true for START_GAME whether or not the level starts, and false for every other
        /// option.
        /// </summary>
        public override bool SpecialOptions(ENGINE.MENUPROP _option)
        {
         
            switch (_option)
            {
                case ENGINE.MENUPROP.START_GAME:
                    // got to activate the level
                    Menu_Shapes_Level_Grid_BIT tmpOption = (Menu_Shapes_Level_Grid_BIT)GetMenuItemList()[GetCurrentSelected()];
                     
                    // A locked level only flags its item to show the locked state and never
                    // starts.
                    if (tmpOption.m_LevelData.m_bLevelLocked == true)
                    {
                        SetShowDisplay(true);
                        tmpOption.m_ShowCurrentLocked = 1;
                        return true;
                    }
                 
                    SetShowDisplay(true);
                    // Presses after a start is under way are ignored, so the level id and timer
                    // are captured only once.
                    if (m_bStartingLevel == false)
                    {
                        SetShowDisplay(true);
                        m_bStartingLevel = true;
                        m_Startint_LevelTime = 0;
                        m_LevelToStart = tmpOption.m_LevelData.m_LevelID;
                        // remove the overlay
                        SetStaticOverlayEffect(ENGINE.Alien_BackGround_OverlayEffect.Overlay_Effect.HIDE);
                    }
                   
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on each update while a level is starting. It shifts every item down by
        /// m_Startint_LevelTime / 2, so the integer steps go 0, 0, 1, 1, 2 and the slide speeds up.
        /// </summary>
        public void RemoveMenu()
        {
            if (m_MenuItemList != null)
            {
                for (int nX = 0; nX < (int)CONST.MAX_MENU_ITEMS; nX++)
                {
                    if (m_MenuItemList[nX] != null)
                    {
                        Vector2 tmpPos = m_MenuItemList[nX].GetPosition();
                        tmpPos.Y += (m_Startint_LevelTime / 2);
                        m_MenuItemList[nX].SetPosition(tmpPos);
                    }
                }
            }
        }

        public override void Update()
        {
           
            if (m_bStartingLevel == true)
            {
                // lets remove the menu and start the level
                RemoveMenu();
                // The counter is compared before it is incremented, so values 0..50 fail and
                // StartLevelTest first runs on the 52nd update of the sequence.
                if (m_Startint_LevelTime++ > 50)
                {
                    StartLevelTest(m_LevelToStart);
                }
            }

            // Finishes the unlock once the slot's lock animation id is 0. While the level or slot
            // is still locked, the unlock animation script is started if it is not already set.
            if (m_bUnlockNextLevel == true)
            {
                Menu_Shapes_Level_Grid_BIT tmpGrid = GetMenuItemList()[m_nUnLockGridID] as Menu_Shapes_Level_Grid_BIT;
                if (tmpGrid != null)
                {
                    if (tmpGrid.m_LockedAnim.m_AnimId == 0)
                    {
                        tmpGrid.m_LevelData.m_bLevelLocked = false;
                        tmpGrid.m_bTempLocked = false;
                        m_bUnlockNextLevel = false;
                    }
                    if (tmpGrid.m_LevelData.m_bLevelLocked == true || tmpGrid.m_bTempLocked == true)
                    {
                        tmpGrid.m_LockedAnim.SetGraphicScriptIfNotSet(GRAPHICSSTAGE.GFS_Menu_Grid_ShowUnLockedAnim);


                    }
                }
            }

            // see if we should go back
            if (ENGINE.GameCode.m_Controls.pControl[ENGINE.GameCode.m_Controls.GetMainActivePad()].m_TapB)
            {
                // Consumes the tap so later code reading this pad does not act on it again.
                ENGINE.GameCode.m_Controls.pControl[ENGINE.GameCode.m_Controls.GetMainActivePad()].m_TapB = false;
                // Ends the cursor, then creates and registers the options menu with this item as
                // parent, initialises it, and finally ends this menu.
                ClearnUp();
                Menu_Shapes_Level_Optons tmpLevel = new Menu_Shapes_Level_Optons();
                tmpLevel.m_ParentId = GetBaseItemId();
                SetItem(tmpLevel);
                tmpLevel.Init();
                tmpLevel.SetLayer(ENGINE.Base_Items.LAYERS.LAYER_UNDERMAX);
                PlaySound_Selected();
                SetLasterFrame();
            }

            base.Update();
        }

        public override void Draw()
        {
            Vector2 tmpPos = new Vector2(0, 0);
            tmpPos.X = 512;
            tmpPos.Y = 104;

            // Shows completion with two decimals, so 37.5 shows as 37.50%. It is hidden in trial
            // mode.
            if (Guide.IsTrialMode == false)
            {
                String sText = String.Format("{0:0.00}%", ENGINE.SHAPE_LEVTIME_Handler.GetPercentageDone());
                Game1.m_gDisplayBase.Draw_Text_Middle(sText, tmpPos, Color.Yellow, 0.6f, 1.0f);
            }
            tmpPos.X = 512;
            tmpPos.Y = 545;
            Game1.m_gDisplayBase.Draw_Text_Middle(m_sErrorMessage, tmpPos, Color.Red, 0.6f, 1.0f);
            base.Draw();
        }

        public override void Draw3D()
        {
            base.Draw3D();
            UpdateCamera();
        }

    }
}

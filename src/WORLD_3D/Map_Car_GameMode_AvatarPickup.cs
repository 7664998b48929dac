/*
 * Tracks level progress for several car game modes and draws their HUDs, and drives a cut-scene
 * fade overlay. Each mode scans item slots 0 to 189 through Base_Items.GetItem to count its
 * targets: avatar model triggers, barrier or sign sprites and gate triggers, or hole triggers. It
 * draws a column of bobbing icons that shows progress. Once nothing is left while the timer runs,
 * it sets m_bLevelDone and, after a 150-frame countdown, calls StartEndOfLevel(true).
 * Cut_Scene_OverLay is a lazily created singleton, registered with the game code, that moves
 * m_fFadeValue between 0 and 1 each update and draws a scaled full-screen frame with it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;
using CAR_3D;
using ENGINE;
using VEHICLE_3D;

namespace WORLD_3D
{
    /// <summary>
    /// Avatar pickup mode: it counts avatar triggers still in the world and shows each avatar as in
    /// the world (white), on the car (green), delivered to the UFO (red) or otherwise collected.
    /// Each new UFO delivery earns a ten-second bonus.
    /// </summary>
    public class Car_GameMode_AvatarPickup : Car_GameMode_Base
    {
        /// <summary>
        /// Set when Draw sees the UFO count change, and cleared when the popup countdown ends.
        /// </summary>
        public bool m_bShowExtraTime;
        /// <summary>
        /// Frames left for the "+10.00" popup. Draw sets it to 96 and counts it down only while the
        /// timer is started; the ten seconds are added on the frame it reaches 0.
        /// </summary>
        public int m_nShowExtraTime;
        /// <summary>
        /// Filled once by GameModeStart with the number of avatars in the world at the start, so it
        /// stays fixed while the live count drops.
        /// </summary>
        public int m_nGateTotal; // for HUD

        public override void Update()
        {
            UpdateTimer();
        }
        public override void PauseUpdate()
        {
            PauseTimer();
        }


        /// <summary>
        /// Counts MODEL_3D triggers whose model id is 3 across slots 0 to 189. _nTotal is set to 0
        /// and not touched again, so callers get 0 through it.
        /// </summary>
        public override int Get_Targets_Left( ref  int _nTotal)
        {
            _nTotal = 0;
            int nTarget = 0;
            for (int n = 0; n < 190; n++)
            {
                if (ENGINE.Base_Items.GetItem(n) != null)
                {
                    ENGINE.Base_Items iPtr = ENGINE.Base_Items.GetItem(n);
                    if (iPtr.IsItemValidTrigger())
                    {
                        // The direct cast depends on IsItemValidTrigger having accepted the item;
                        // an item that is not a TriggerData_Base would throw InvalidCastException
                        // here.
                        TriggerData_Base pTriggerData = (ENGINE.TriggerData_Base)ENGINE.Base_Items.GetItem(n);
                        if (pTriggerData.GetTriggerType() == TRIGGER_TYPES.MODEL_3D)
                        {
                            TriggerData_Model3D pTriggerData_Model3D = pTriggerData as TriggerData_Model3D;
                            // The `as` cast gives null for any other trigger class that reports
                            // MODEL_3D, and the null check skips it.
                            if (pTriggerData_Model3D != null && pTriggerData_Model3D.m_nModelId == 3) // avatar
                            {
                                nTarget++;
                            }
                        }
                    }
                }
            }

            return nTarget;
        }

        /// <summary>
        /// Must run before Draw, because Draw takes the icon total from m_nGateTotal rather than
        /// from a fresh scan.
        /// </summary>
        public override void GameModeStart()
        {
            int dummy = 0;
            m_nGateTotal = Get_Targets_Left(ref dummy);
        }
        
        /// <summary>
        /// Runs every frame. It ticks the bonus popup, draws the icon column, runs the end-of-level
        /// countdown, draws collected avatars and then shows the timer or the level-done screen.
        /// </summary>
        public override void Draw()
        {
            // The popup sits before the pause-menu return, so it keeps counting down while only
            // the pause menu is shown.
            if (m_nShowExtraTime > 0 && m_bTimerStarted)
            {
                m_nShowExtraTime--;

                float fCos = (float)Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 15);
                // This pulses the alpha: cos 1 gives (1.5)*128 = 192, cos 0 gives 64 and cos -0.5
                // gives 0.
                fCos = (fCos + 0.5f) * 128f;

                Vector2 vPos;
                vPos.X = 472;
                vPos.Y = 64;

                Color vColor = new Color((byte)255, (byte)0, (byte)0, (byte)fCos);

                // The popup bobs ±5 pixels around Y = 64 + 32 = 96.
                float fRangeY = (float)((float)Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f) * 5);

                vPos.Y += fRangeY + 32;

                Game1.m_gDisplayBase.DrawText("+10.00", vPos, vColor, 1.3f);

                // The bonus is granted only when the popup finishes, 96 drawn frames after the
                // delivery was detected.
                if (m_nShowExtraTime == 0)
                {
                    m_bShowExtraTime = false;
                    TimeSpan extraTime = new TimeSpan(0, 0, 10);
                    m_LevelCurrentTime += extraTime;
                }

            }

            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
                return;


            ENGINE.PlayerGamerData Pad1 = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            
            if (m_bTimerStarted)
            {
               // The car's passenger count decides how many icons are drawn green.
               PhysicsBaseCar pCar = m_PlayerBase.m_VehicleControl as PhysicsBaseCar;


                int nTargetDummy = 0;
                int nTotalTargetsLeft = Get_Targets_Left(ref nTargetDummy);

                int nTotalTargets =  m_nGateTotal;


                // Avatars gone from the world, minus those delivered to the UFO. For example,
                // total 6, 2 left and 1 at the UFO gives 3.
                int nTargetsCollected = (nTotalTargets- nTotalTargetsLeft)- m_PlayerBase.m_UFO_Avatars;


                // vPos is not reset inside the loop, so each icon sits 40 pixels below the
                // previous one, and the sine and cosine wobbles add up down the column.
                Vector2 vPos = new Vector2(64, 64);

                for (int n = 0; n < nTotalTargets; n++)
                {

                    vPos.Y += 40;


                    // The n * 5 phase offset makes each icon bob out of step with its neighbours.
                    float fRangeY = (float)((float)Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);
                    float fRangeX = (float)((float)Math.Sin(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);

                    vPos.Y += fRangeY;
                    vPos.X += fRangeX;

                    // Icons are filled in order: indices below the left count are white, then one
                    // green per passenger, then one red per UFO avatar, then IDT_FACE1 for the
                    // rest.
                    if (n < nTotalTargetsLeft)//not collected, in world
                    {
                        Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_AVATAR_FACE, 0.0f, Color.White);
                    }
                    else
                    {
                        if (n < pCar.m_nPassangers + nTotalTargetsLeft)
                        {
                            //on car - green
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_AVATAR_FACE, 0.0f, Color.Green);
                        }
                        else if (n < pCar.m_nPassangers + nTotalTargetsLeft + m_PlayerBase.m_UFO_Avatars)
                        {

                            // This picks the red icon whose offset past the world icons equals the
                            // UFO count. For example, with total 4, 2 left, 0 passengers and 1 at
                            // the UFO, icon n = 2 gives 2 + 1 - 2 = 1. m_nCached_UFOCount makes
                            // the popup start once per change in that count.
                            if (n + 1 - nTotalTargetsLeft == m_PlayerBase.m_UFO_Avatars)
                            {
                                if (m_nCached_UFOCount != m_PlayerBase.m_UFO_Avatars)
                                {
                                    m_nCached_UFOCount = m_PlayerBase.m_UFO_Avatars;

                                    m_bShowExtraTime = true;
                                    m_nShowExtraTime = 96;
                                }
                            }
                            // UFO collected - red
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_AVATAR_FACE, fRangeY / 10, Color.Red);
                        }
                        else
                        {
                            // The particle burst fires once per change in nTargetsCollected, at
                            // the icon matching the newest count; m_nCached_TargetCount blocks
                            // repeats on later frames.
                            if (n + 1 - nTotalTargetsLeft == nTargetsCollected)
                            {
                                if (m_nCached_TargetCount != nTargetsCollected)
                                {
                                    m_pParticle = MapData.CreateParticaleEffectFrom(-1, 2, 0, vPos.X, vPos.Y);
                                    m_nCached_TargetCount = nTargetsCollected;
                                }
                            }
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE1, 0.0f, Color.White);
                        }
                    }

                }

                // The level counts as complete only when no avatar is left in the world and none
                // rides the car.
                if (nTotalTargetsLeft + pCar.m_nPassangers == 0)
                {
                    // The first frame of the countdown, when it still reads 150, marks the level
                    // done. Because of the post-decrement, StartEndOfLevel runs on the 151st
                    // frame, when the value read is 0. After that the value is negative, so it
                    // does not fire again.
                    if (m_fEndOfLevelDelay == 150)
                    {
                        m_bLevelDone = true;
                    }

                    if (m_fEndOfLevelDelay-- == 0)
                    {
                        StartEndOfLevel(true);
                    }
                }
                else
                {
                    // Any frame where the condition fails restores the full 150 frames;
                    // m_bLevelDone is not cleared here.
                    m_fEndOfLevelDelay = 150;
                }
            }





            // draw cats collected
            CAR_3D.Table_Level_Discription pLevelDis = CAR_3D.Table_Level_Discription.GetBase();

            // Collected avatars are drawn in m_AvatarOrder order from x = 400 leftward, 30 apart,
            // whether or not the timer has started.
            Vector3 vAvatarPos = new Vector3(400, 0, 500);

            for (int nCats = 0; nCats < pLevelDis.m_nAvatarsCollected; nCats++)
            {
                AvatarControl p = CAR_3D.Table_Car_Discription.GetAvatarControl(pLevelDis.m_AvatarOrder[nCats]);

                p.Draw(vAvatarPos, default( Vector3));

                vAvatarPos.X -= 30;
            }

            // Once the level is done, ShowLevelDone takes the place of the running timer.
            if (m_bLevelDone)
            {
                ShowLevelDone();
            }
            else
            {
                if (m_bTimerStarted)
                {
                    DrawCurrentTime();
                }
            }
            DrawOthers();
        }


    };


    /// <summary>
    /// Parking mode: progress is the number of barriers, signs and gate triggers that no longer
    /// count as left, measured against the total cached at start.
    /// </summary>
    public class Car_GameMode_Parking : Car_GameMode_Base
    {
        /// <summary>
        /// Filled once by GameModeStart with the starting left count, which Draw treats as the
        /// total.
        /// </summary>
        public int m_nGateTotal; // for HUD

        public override void Update()
        {
            UpdateTimer();
        }

        public override void PauseUpdate()
        {
            PauseTimer();
        }

        public override void GameModeStart()
        {
            int dummy = 0;
            m_nGateTotal = Get_Targets_Left(ref dummy);
        }

        /// <summary>
        /// Counts two kinds of item. The first is a scripted 3D sprite whose animation is a closed
        /// barrier, swing barrier or express sign. The second is a GATE_3D trigger. Each one found
        /// adds to _nTotalGates. Sprites count as left when their base type is TCONE, and gate
        /// triggers count as left when m_bTriggered is true.
        /// </summary>
        public override int Get_Targets_Left(ref int _nTotalGates)
        {
            _nTotalGates = 0;
            int nGateLeft = 0;

            for (int n = 0; n < 190; n++)
            {
                if (ENGINE.Base_Items.GetItem(n) != null)
                {
                    ENGINE.Base_Items iPtr = ENGINE.Base_Items.GetItem(n);

                    // do gates
                    if (iPtr.IsItemValidSprite3D())
                    {
                        // Valid 3D sprites that are not Solid_Object3D_Script are skipped by the
                        // `as` cast.
                        Solid_Object3D_Script pSprite3DScript = iPtr as Solid_Object3D_Script;
                        if (pSprite3DScript != null)
                        {
                         
                            if (pSprite3DScript.m_pAnim3D.m_AnimId == (int)ANIMATIONS_TYPES.CLOSED_BARRIER ||
                                pSprite3DScript.m_pAnim3D.m_AnimId == (int)ANIMATIONS_TYPES.CLOSED_BARRIER_SWING
                                || pSprite3DScript.m_pAnim3D.m_AnimId == (int)ANIMATIONS_TYPES.EXPRESS_LARGE_SIGN || pSprite3DScript.m_pAnim3D.m_AnimId == (int)ANIMATIONS_TYPES.EXPRESS_SMALL_SIGN)
                            
                            {
                                if (pSprite3DScript.m_BaseType == (int)BaseTypes.TCONE)
                                {
                                    nGateLeft++;
                                }

                                _nTotalGates++;
                            }
                        }
                    }

                    if (iPtr.IsItemValidTrigger())
                    {
                        // The direct cast depends on IsItemValidTrigger having accepted the item.
                        TriggerData_Base pTriggerData = (ENGINE.TriggerData_Base )ENGINE.Base_Items.GetItem(n);
                        if (pTriggerData.GetTriggerType() == TRIGGER_TYPES.GATE_3D)
                        {
                            TriggerData_Gate3D pTriggerData_Gate3D = pTriggerData as TriggerData_Gate3D;
                            if (pTriggerData_Gate3D != null)
                            {
                                if (pTriggerData_Gate3D.m_bTriggered)
                                {
                                    nGateLeft++;
                                }

                                _nTotalGates++;
                            }
                        }
                    }
                }
            }

            return nGateLeft;
        }

        /// <summary>
        /// The total comes from m_nGateTotal and the remaining count from a fresh scan each frame.
        /// </summary>
        public override void Draw()
        {
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
                return;

            ENGINE.PlayerGamerData Pad1 = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);


            int nGatesDummy=0;
            int nGateLeft = Get_Targets_Left(ref nGatesDummy);

            int nGatesTotal = m_nGateTotal;


            // For example, a start count of 5 with 2 left gives 3 passed: icons 0 to 2 use
            // IDT_FACE1 and icons 3 and 4 use IDT_FACE2.
            int nGatesPassed = nGatesTotal- nGateLeft;

            if (!m_bLevelDone)
            {
                if (m_bTimerStarted)
                {

                    DrawCurrentTime();

                    Vector2 vPos = new Vector2(64, 64);

                    for (int n = 0; n < nGatesTotal; n++)
                    {

                        vPos.Y += 40;


                        float fRangeY = (float)((float)Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);
                        float fRangeX = (float)((float)Math.Sin(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);

                        vPos.Y += fRangeY;
                        vPos.X += fRangeX;

                        if (n + 1 > nGatesPassed)
                        {
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE2, 0.0f, Color.White);
                        }
                        else
                        {
                            // On the newest passed icon, once per change in the passed count, this
                            // spawns a particle, rumbles the pad and plays the task-completed
                            // sound.
                            if (n + 1 == nGatesPassed)
                            {
                                if (m_nCached_TargetCount != nGatesPassed)
                                {
                                    m_pParticle = MapData.CreateParticaleEffectFrom(-1, 2, 0, vPos.X, vPos.Y);
                                    m_nCached_TargetCount = nGatesPassed;
                                    SetRumble_ParkingDone();
                                    GetSound().PlaySoundEffect(SOUNDS.SND_TaskCompleted);

                                }
                            }
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE1, 0.0f, Color.White);
                        }

                    }
                }
            }

            // This is the same 150-frame countdown as avatar mode, but here the icon column is
            // hidden once m_bLevelDone is set.
            if (nGateLeft == 0 && m_bTimerStarted)
            {
                if (m_fEndOfLevelDelay == 150)
                {
                    m_bLevelDone = true;
                }

                if (m_fEndOfLevelDelay-- == 0)
                {
                    StartEndOfLevel(true);
                }
            }
            else
            {
                m_fEndOfLevelDelay = 150;
            }

            if (m_bLevelDone)
            {
                ShowLevelDone();
            }

            DrawOthers();
        }

        /// <summary>
        /// Turns rumble on and sends it to the main active pad, cast to PlayerIndex, with the fixed
        /// values shown.
        /// </summary>
        public void SetRumble_ParkingDone()
        {
            RumbleControll pRumbleControll = m_PlayerBase.GetRumbleControll();
            pRumbleControll.SetUsingRumble(true);
            pRumbleControll.Set((PlayerIndex)ENGINE.GameCode.m_Controls.GetMainActivePad(), 1.0f, 1, 0.05f);
        }

    };

    /// <summary>
    /// Gates mode: it takes both the remaining count and the total from the inherited
    /// Get_Targets_Left every frame, so the total is live rather than cached at start.
    /// </summary>
    public class Car_GameMode_Gates : Car_GameMode_Base
    {
       
        public override void Update()
        {
            UpdateTimer();
        }

        public override void PauseUpdate()
        {
            PauseTimer();
        }

        /// <summary>
        /// Gives access to the scoreboard held by the game code.
        /// </summary>
        public ENGINE.CScore_Controll GetScoreBoard_System()
        {
            return Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;
        }


        public override void Draw()
        {
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
                return;

            ENGINE.PlayerGamerData Pad1 = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);


            int nGatesTotal=0;
            int nGateLeft = Get_Targets_Left( ref nGatesTotal);


            // For example, a total of 4 with 1 left gives 3 passed, so three IDT_FACE1 icons and
            // one IDT_FACE2.
            int nGatesPassed = nGatesTotal- nGateLeft;

            if (!m_bLevelDone)
            {
                if (m_bTimerStarted)
                {

                    DrawCurrentTime();

                    Vector2 vPos = new Vector2(64, 64);

                    for (int n = 0; n < nGatesTotal; n++)
                    {

                        vPos.Y += 40;


                        float fRangeY = (float)((float)Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);
                        float fRangeX = (float)((float)Math.Sin(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);

                        vPos.Y += fRangeY;
                        vPos.X += fRangeX;

                        if (n + 1 > nGatesPassed)
                        {
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE2, 0.0f, Color.White);
                        }
                        else
                        {
                            // The newest passed icon triggers one particle and one sound per
                            // change in the passed count, with no rumble, unlike parking mode.
                            if (n + 1 == nGatesPassed)
                            {
                                if (m_nCached_TargetCount != nGatesPassed)
                                {
                                    m_pParticle = MapData.CreateParticaleEffectFrom(-1, 2, 0, vPos.X, vPos.Y);
                                    m_nCached_TargetCount = nGatesPassed;

                                    GetSound().PlaySoundEffect(SOUNDS.SND_TaskCompleted);
                                }
                            }
                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE1, 0.0f, Color.White);
                        }

                    }
                }
            }

            // Ends the level after the same 150-frame countdown once no gate is left.
            if (nGateLeft == 0 && m_bTimerStarted)
            {
                if (m_fEndOfLevelDelay == 150)
                {
                    m_bLevelDone = true;
                }

                if (m_fEndOfLevelDelay-- == 0)
                {
                    StartEndOfLevel(true);
                }
            }
            else
            {
                m_fEndOfLevelDelay = 150;
            }

            if (m_bLevelDone)
            {
                ShowLevelDone();
            }

            DrawOthers();
        }

    };

    /// <summary>
    /// Cones mode only ticks the timer. Its empty Draw shows no HUD and never ends the level from
    /// this class.
    /// </summary>
    public class Car_GameMode_Cones : Car_GameMode_Base
    {

        public override void Update()
        {
            UpdateTimer();
        }

        public override void Draw()
        {
        }

    };


    /// <summary>
    /// Mole mode: the holes are MODEL_3D triggers with model id 4, and the level ends when none of
    /// them is open.
    /// </summary>
    public class Car_GameMode_Mole : Car_GameMode_Base
    {
        public override void Update()
        {
            UpdateTimer();
        }

        /// <summary>
        /// Counts hole triggers and how many are open. _nTotalHoles is added to, not reset, so
        /// callers must pass 0, as Draw does.
        /// </summary>
        public int GetMoleOpenHoles(ref int _nTotalHoles)
        {
            int nHolesOpen = 0;

            for (int n = 0; n < 190; n++)
            {
                if (ENGINE.Base_Items.GetItem(n) != null)
                {
                    ENGINE.Base_Items iPtr = ENGINE.Base_Items.GetItem(n);
                    if (iPtr.IsItemValidTrigger())
                    {
                        TriggerData_Base pTriggerData = (ENGINE.TriggerData_Base )ENGINE.Base_Items.GetItem(n);
                        if (pTriggerData.GetTriggerType() == TRIGGER_TYPES.MODEL_3D)
                        {
                            TriggerData_Model3D pTriggerData_Model3D = pTriggerData as TriggerData_Model3D;
                            if (pTriggerData_Model3D != null && pTriggerData_Model3D.m_nModelId == 4) // hole
                            {
                                _nTotalHoles++;
                                if (pTriggerData_Model3D.m_bOpen)
                                {
                                    nHolesOpen++;
                                }
                            }
                        }
                    }
                }
            }

            return nHolesOpen;
        }
    
        public override void Draw()
        {
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
                return;


            ENGINE.PlayerGamerData Pad1 = ENGINE.Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);


            int nTotalHoles =0;
            int nHolesOpen = GetMoleOpenHoles( ref nTotalHoles);



            if (!m_bLevelDone)
            {
                if (m_bTimerStarted)
                {

                    DrawCurrentTime();


                    Vector2 vPos = new Vector2(64, 64);

                    int nHolesChecked = 0;
                    // A second scan walks the slots again to draw one icon per hole in slot order:
                    // IDT_FACE1 when closed and IDT_FACE2 when open. The wobble phase uses the
                    // slot index n, not the hole's position in the column.
                    for (int n = 0; n < 190; n++)
                    {
                        if (ENGINE.Base_Items.GetItem(n) != null)
                        {
                            ENGINE.Base_Items iPtr = ENGINE.Base_Items.GetItem(n);
                            if (iPtr.IsItemValidTrigger())
                            {
                                TriggerData_Base pTriggerData = (ENGINE.TriggerData_Base)ENGINE.Base_Items.GetItem(n);
                                if (pTriggerData.GetTriggerType() == TRIGGER_TYPES.MODEL_3D)
                                {
                                    TriggerData_Model3D pTriggerData_Model3D = pTriggerData as TriggerData_Model3D;
                                    if (pTriggerData_Model3D != null && pTriggerData_Model3D.m_nModelId == 4) // hole
                                    {
                                        nHolesChecked++;


                                        float fRangeY = (float)((float)Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);
                                        float fRangeX = (float)((float)Math.Sin(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5f + n * 5) * 5);

                                        vPos.Y += fRangeY;
                                        vPos.X += fRangeX;

                                        if (!pTriggerData_Model3D.m_bOpen)
                                        {
                                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE1, 0.0f, Color.White);
                                        }
                                        else
                                        {
                                            Game1.m_gDisplayBase.DrawFrame(vPos, (int)MENU.ENUM_TEXTURES.IDT_FACE2, 0.0f, Color.White);
                                        }
                                         // The 48-pixel step comes after drawing, so the first
                                         // hole sits at Y = 64 plus its wobble.
                                         vPos.Y += 48;
                                    }
                                }
                            }
                        }
                    }                
                }
            }

            // The countdown starts when no hole is open. A hole reopening during it resets the
            // delay but leaves m_bLevelDone set.
            if (nHolesOpen == 0 && m_bTimerStarted)
            {
                if (m_fEndOfLevelDelay == 150)
                {
                    m_bLevelDone = true;
                }

                if (m_fEndOfLevelDelay-- == 0)
                {
                    StartEndOfLevel(true);
                }
            }
            else
            {
                m_fEndOfLevelDelay = 150;
            }

            if (m_bLevelDone)
            {
                ShowLevelDone();
            }
            DrawOthers();
        }

    }



    /// <summary>
    /// A trigger item used as a single shared cut-scene overlay. It draws an Animation_2D and a
    /// full-screen frame whose fade argument is m_fFadeValue.
    /// </summary>
    public class Cut_Scene_OverLay : TriggerData_Base
    {
        public enum FADE_MODE
        {
            NONE,
            FADE_TO_BLACK,
            FADE_TO_BLACK_FAST,
            FADE_FROM_BLACK,
            START_BLACK,
            FADE_DELAY,
        }
        /// <summary>
        /// Created and registered by GetOverlay on first use.
        /// </summary>
        static public Cut_Scene_OverLay m_StaticOverLay;

        FADE_MODE m_FadeMode;

        /// <summary>
        /// Kept between 0 and 1 by every fading branch of Update. Draw skips the full-screen frame
        /// when it is 0.
        /// </summary>
        float m_fFadeValue;

        /// <summary>
        /// FADE_DELAY counts it down to 0 and then switches to FADE_FROM_BLACK; ReSet_Start sets it
        /// to 100.
        /// </summary>
        int m_nDelay; // delay at start

        Animation_2D m_pAnim;

        public Cut_Scene_OverLay()
        {
            SetStaticItem(true);
        }

        /// <summary>
        /// Starts at a value of 1 in FADE_TO_BLACK mode, which only climbs while below 1, so the
        /// overlay holds at full until another mode is set.
        /// </summary>
        public override void Init()
        {
            SetTriggerBase();        

            m_pAnim = new Animation_2D();
            m_pAnim.SetGraphicScript(TheGame.GRAPHICSSTAGE.GFS_Menu_CutScene, null);
            
            m_bOverdraw = true;
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_UNDERMAX);
            m_fFadeValue = 1f;
            m_FadeMode = FADE_MODE.FADE_TO_BLACK;
        }

        /// <summary>
        /// The item is registered with the game code before Init runs, and later calls return the
        /// same instance.
        /// </summary>
        static public Cut_Scene_OverLay GetOverlay()
        {
            if (m_StaticOverLay == null)
            {
                m_StaticOverLay = new Cut_Scene_OverLay();
                Game1.m_gGameBase.GetGameCode().SetItem(m_StaticOverLay);
                m_StaticOverLay.Init();
            }
            return m_StaticOverLay;
        }

        /// <summary>
        /// Calls Init on the shared instance and then switches to FADE_DELAY. The overlay holds at
        /// 1 for about 100 updates, then FADE_FROM_BLACK lowers it by 0.005 per update, reaching 0
        /// after 200 more.
        /// </summary>
        public void ReSet_Start()
        {
            m_StaticOverLay.Init();
            m_fFadeValue = 1f;
            m_FadeMode = FADE_MODE.FADE_DELAY;
            m_nDelay = 100;
            SetUpdate(true);
        }

        /// <summary>
        /// Rises from 0 to 1 at 0.001 per update, so it takes 1000 updates; the fast version adds
        /// 0.01 and takes 100.
        /// </summary>
        public void SetFadeToBlack()
        {
            m_fFadeValue = 0f;
            m_FadeMode = FADE_MODE.FADE_TO_BLACK;
        }

        public void SetFadeToBlackFast()
        {
            m_fFadeValue = 0f;
            m_FadeMode = FADE_MODE.FADE_TO_BLACK_FAST;
        }
  
        
        /// <summary>
        /// Stops fading and sets the value to 0 so Draw skips the full-screen frame. It also sends
        /// message 2 to the animation through Clear.
        /// </summary>
        public void SetClearAll()
        {
            m_FadeMode = FADE_MODE.NONE;
            m_fFadeValue = 0f;
            Clear();
        }

        /// <summary>
        /// Changes only the mode; m_fFadeValue and m_nDelay keep their current values.
        /// </summary>
        public void SetMode(  FADE_MODE _Mode  )
        {
            m_FadeMode = _Mode;
        }

        /// <summary>
        /// m_Message is passed to m_pAnim.Update on each Update; SetAppear sends 1 and Clear sends
        /// 2.
        /// </summary>
        public void SetAppear()
        {
            m_Message = 1;
        }

        public void Clear()
        {
            m_Message = 2;
        }

        /// <summary>
        /// Advances the animation and moves the fade value by the per-update step for the current
        /// mode.
        /// </summary>
        public override void Update()
        {
            if (m_pAnim != null)
            {
                m_pAnim.Update(m_Message);
                // Forced visible on every update while the animation exists.
                SetShow(true);
            }
            // NONE and START_BLACK have no case, so they leave the fade value unchanged.
            switch (m_FadeMode)
            {
                case FADE_MODE.FADE_TO_BLACK:
                    if (m_fFadeValue < 1f)
                    {
                        m_fFadeValue += 0.001f;
                        if (m_fFadeValue > 1f)
                        {
                            m_fFadeValue = 1f;
                        }
                    }
                    break;

                case FADE_MODE.FADE_TO_BLACK_FAST:
                    if (m_fFadeValue < 1f)
                    {
                        m_fFadeValue += 0.01f;
                        if (m_fFadeValue > 1f)
                        {
                            m_fFadeValue = 1f;
                        }
                    }
                    break;
                case FADE_MODE.FADE_DELAY:
                    // When m_nDelay reaches 0, the switch happens on the next update, so
                    // FADE_DELAY lasts m_nDelay + 1 updates.
                    if (m_nDelay == 0)
                    {
                        m_FadeMode = FADE_MODE.FADE_FROM_BLACK;
                    }
                    else
                    {
                        m_nDelay--;
                    }

                    break;

                case FADE_MODE.FADE_FROM_BLACK:
                    if (m_fFadeValue > 0f)
                    {
                        m_fFadeValue -= 0.005f;
                        if (m_fFadeValue < 0f)
                        {
                            m_fFadeValue = 0f;
                        }
                    }
                    else
                    {
                        m_fFadeValue = 0f;
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws only for slots holding a 3D map item that reports ready. With no ready map nothing
        /// is drawn, and with several ready maps the overlay is drawn once for each.
        /// </summary>
        public override void Draw()
        {
            for (int n = 0; n < 190; n++)
            {
                if (ENGINE.Base_Items.GetItem(n) != null)
                {
                    ENGINE.Base_Items iPtr = ENGINE.Base_Items.GetItem(n);

                    if (iPtr.IsItemValidMap3D())
                    {
                        MapData3D_Item pMapItem = (MapData3D_Item)iPtr;
                        if (pMapItem.IsMapReady())
                        {
                            if (m_pAnim != null)
                            {
                                m_pAnim.Draw(new Vector2(512, 384));
                            }

                            if (m_fFadeValue != 0)
                            {
                                // The full-screen frame is centred at (512, 384) with a scale of
                                // 14 and m_fFadeValue as its last argument.
                                Game1.m_gDisplayBase.DrawFrame(new Vector2(512, 384), (int)MENU.ENUM_TEXTURES.IDT_White, 0.0f, 14f, m_fFadeValue);
                            }

                        }
                    }
                }
            }
        }
    }
}

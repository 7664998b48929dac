/*
 * Runs the player's car in the 3D car world, from the "press A" wait, through a three-shot intro
 * camera, to driving and the end-of-level handover. Init builds a physics car, picks a game-mode
 * controller from player 0's saved car game mode and places the car, and SetOneOffs then spawns
 * the mode's actors, the particle effects tied to the environment and layer effect, and the
 * start-line fences. Each frame Update caches the map item and steps the m_Mode state machine, and
 * during play UpdateCarCamera picks an in-car, sky or follow camera. All camera code writes the
 * CameraController camera selected by m_ControllPad, mostly easing its position through
 * GapSmother. Update clears the overdraw flag, so the next Draw3D call draws the game mode, car
 * and drop-off arrow, and a further call with the flag set draws only the car glass.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using MATH_LIB;
using CAR_3D;
using VEHICLE_3D;
using ENGINE;
using TheGame;

namespace WORLD_3D
{
    /// <summary>
    /// Overrides the SpriteData3D Init, PauseUpdate, Update, Draw and Draw3D hooks, and adds the
    /// camera and fence helpers that those hooks call.
    /// </summary>
    public class PlayerData_World3D : SpriteData3D
    {
        public Vector3 m_HightMap;
        public bool m_bOnLand;
        public int m_nCoines; 
        public int m_JumpCount;
        public int m_IdleCount;

        public Map3D_Camera m_PlayerCamera;

        /// <summary>
        /// Index of the CameraController camera that every camera method in this class writes; Init
        /// sets it to 0.
        /// </summary>
        public int m_ControllPad;

        public BoundingSphere m_BoundingSphere;

        
        public Vector3 m_CenterCameraPos;

        public float m_fMarkerTimer, m_fCameraPoint = 400.0f, m_fTargetRotation;

        /// <summary>
        /// Distance of the follow camera from its pivot. The right stick Y moves it within
        /// 100..800, and with the stick centred it drifts 0.5 per frame toward 350, so from the
        /// starting 600 it settles after 500 frames.
        /// </summary>
        private float m_fCameraGap = 600;
        /// <summary>
        /// Lagging camera orientation (X pitch, Y yaw, Z roll) that UpdateCarCamera_Follow turns
        /// toward the car's m_Rotation each frame, so the follow camera swings round after the car
        /// instead of snapping.
        /// </summary>
        private Vector3 m_CameraVector = new Vector3(-1.0f, 0.5f, 0.0f);
        /// <summary>
        /// Per-frame change added to m_CameraVector in the follow camera, capped to plus or minus
        /// 0.06 on each axis and slowed by a drag of 0.001.
        /// </summary>
        private Vector3 m_vecCameraVelecity;

        public string m_UserName = "";

        /// <summary>
        /// Created as a PhysicsBaseCar in Init; Update_Walk and Draw3D cast it back to
        /// PhysicsBaseCar to read and clear the passenger list.
        /// </summary>
        public VEHICLE_Base m_VehicleControl;
        /// <summary>
        /// Filled the first time GetPlayerGamerData runs and reused after that.
        /// </summary>
        private PlayerGamerData m_pPlayerGamerData;

        /// <summary>
        /// Base controller kept for any car game mode the switch in Init does not list.
        /// </summary>
        public Car_GameMode_Base m_GameModeControl = new Car_GameMode_Base();

        /// <summary>
        /// Map item found by Update's scan of item slots 0..189; the scan keeps the last match and
        /// runs again on each frame while this is still null.
        /// </summary>
        public MapData3D_Item m_Cached3dMap = null;

        public int m_UFO_Avatars;

        /// <summary>
        /// True once the "press A" prompt delay has run out; Draw shows the prompt animation while
        /// it is set.
        /// </summary>
        private bool m_bShowButton;
        /// <summary>
        /// True while the 3-2-1-Go animation plays during the intro camera shots; Draw shows it
        /// higher on screen.
        /// </summary>
        private bool m_bShowReady;
        public Animation_2D m_pAnimButton;
        /// <summary>
        /// Frames of a ready map to wait before the "press A" prompt appears; Init sets it to 150.
        /// </summary>
        private int m_nButtonDelay;

        /// <summary>
        /// Orbit angle, height-bob phase and radius phase for the waiting camera in Update_Camera,
        /// each advanced a fixed step per call.
        /// </summary>
        private float m_fSpinCameraAngle;
        private float m_fCamera_Bob;
        private float m_fCamera_Far;
        private float m_fCameraAngle;
        /// <summary>
        /// Bob phase and spin angle of the drop-off arrow drawn in Draw3D while the car carries
        /// passengers.
        /// </summary>
        private float m_fArrowTime;
        private float m_fArrowRot;
        /// <summary>
        /// Turn rate that DiffAngle steps toward its wanted value and returns.
        /// </summary>
        private float m_LastTurn;
        private float m_Camera_Angle_Y;

        /// <summary>
        /// Must run before SetOneOffs and Update: it creates the vehicle, camera, button animation
        /// and game-mode controller they use.
        /// </summary>
        public override void Init()
        {
            m_UFO_Avatars = 0;

            SetTriggerBase();
            // The car gets a back-reference to this player object.
            m_VehicleControl = new PhysicsBaseCar(this);

            m_fSizeWidth = 30;

            m_ControllPad = 0;

    

            // Set Base Stuff
            SetBaseItemType(ENGINE.Base_Items.ITEMS.ITEM_SPRITE3D);
            m_BaseType = 1;

            // Separate camera object given a fixed starting position and angles; the camera
            // methods below write the CameraController camera, not this one.
            m_PlayerCamera = new Map3D_Camera();
            m_PlayerCamera.m_Position3D.X = -800;
            m_PlayerCamera.m_Position3D.Y = 200;
            m_PlayerCamera.m_Position3D.Z = -200;
            m_PlayerCamera.m_CameraAngleX = -2.52f;
            m_PlayerCamera.m_CameraAngleY = -2.36f;

            
            m_CenterCameraPos = new Vector3(0.0f, 0.0f, 0.0f);

            // The random calls still draw from the shared random generator, even though the
            // assignments that follow replace X and Z.
            m_Position.Z = Base_Items.GetRandomClass().Next(800) - 400;
            m_Position.X = Base_Items.GetRandomClass().Next(800) - 400;



            m_Position.X = Base_Items.GetRandomClass().Next(2000) - 1500;
            m_Position.Y += 25;
            m_Position.X = -1100;
            m_Position.Y = 40;
            m_Position.Z = -700.4691f;

            // These last assignments set the start position; with the 50-unit lift added after the
            // level settings are cleared, the car starts at (400, 40, 400).
            m_Position.X = 400;
            m_Position.Y = -10;
            m_Position.Z = 400;

            
            SetLayer(ENGINE.Base_Items.LAYERS.LAYER_MAX);

            // Set up gamemode
            Table_Level_Discription LD = Table_Level_Discription.GetBase();
            // The level settings are cleared before the game mode is chosen, so values from an
            // earlier level do not carry into the new controller.
            LD.ClearLevelSettings();

            // CAR_CAMERA is the waiting state in Update: orbiting camera and "press A" prompt
            // until the player presses A.
            m_Mode = ENGINE.ALIEN_MODE.CAR_CAMERA;

            m_Position.Y += 50.0f;  // Up it Up a little bit




            // Player 0's stored car game mode picks the controller class below.
            PlayerGamerData PlayerData = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);



            // AVATAR_DEFENDER shares the avatar-pickup controller with AVATAR_PICKUP, and any
            // other mode keeps the base controller made at construction.
            switch (PlayerData.m_nCarGameMode)
            {
                default:
                        break;

                case CARGAMEMODE.AVATAR_PICKUP: m_GameModeControl = new Car_GameMode_AvatarPickup();
                    break;

                case CARGAMEMODE.PARKING: m_GameModeControl = new Car_GameMode_Parking();
                    break;

                case CARGAMEMODE.GATE: m_GameModeControl = new Car_GameMode_Gates();
                    break;

                case CARGAMEMODE.AVATAR_DEFENDER: m_GameModeControl = new Car_GameMode_AvatarPickup();
                    break;

                case CARGAMEMODE.MOLE_CHASER: m_GameModeControl = new Car_GameMode_Mole();
                    break;
            }

            // The new controller starts not done and gets this player as its base before the first
            // Update reaches it.
            m_GameModeControl.m_bLevelDone = false;
            m_GameModeControl.SetPlayerBase(this);


            m_pAnimButton = new Animation_2D();

            // Counted down only on frames when the map is ready, so with 150 the prompt appears on
            // the 151st such frame.
            m_nButtonDelay = 150;
          

            // Restarts the shared cut-scene overlay, which the wait state later fades in from
            // black.
            GetBorderEffect().ReSet_Start();
         
            Base_Items.GetSound().Play_Music_Maps();
            
        }
        /// <summary>
        /// Clears the lowest bit of m_State and the active flag; Draw3D draws the car body only
        /// while the item reports itself active.
        /// </summary>
        public void StartInactive()
        {
            m_State &= ~1;
            m_bActive = false;
        }
        /// <summary>
        /// Spawns the level's extra items once: a mode-specific actor, particle effects chosen by
        /// environment and level layer effect, and two rings of fences around the start area. Each
        /// item is registered with SetItem before its Init call.
        /// </summary>
        public void SetOneOffs()
        {
            GameCode GCode = Game1.m_gGameBase.GetGameCode();
            PlayerGamerData PlayerData = GCode.m_GamePlayInfo.GetPlayerGamerData(0);

            // Level data is looked up by player 0's car game mode and level index, and the
            // environment by the current level.
            Table_Level_Discription.LEVELDATA Level = Table_Level_Discription.GetLevelDataFromIndex(PlayerData.m_nCarGameMode, PlayerData.m_nCarLevel);
            Table_Envioment.Table_Envioment_Detials Env = Table_Envioment.GetCurrentLevelDetials();

            // AVATAR_DEFENDER adds a UFO at (400, 200, 400).
            if (PlayerData.m_nCarGameMode == CARGAMEMODE.AVATAR_DEFENDER)
            {
                Alien_UFO UFO = new Alien_UFO();
                if (UFO != null)
                {
                    if (UFO != null)
                    {
                        UFO.m_Position.X = 400.0f;
                        UFO.m_Position.Y = 200.0f;
                        UFO.m_Position.Z = 400.0f;
                        Game1.m_gGameBase.GetGameCode().SetItem(UFO);
                        UFO.Init();
                    }
                }
            }

            // MOLE_CHASER adds a mole at (-500, 0, -500).
            if (PlayerData.m_nCarGameMode == CARGAMEMODE.MOLE_CHASER)
            {
                Alien_Mole Mole = new Alien_Mole();
                if (Mole != null)
                {
                    if (Mole != null)
                    {
                        Mole.m_Position.X = -500;
                        Mole.m_Position.Y = 0;
                        Mole.m_Position.Z = -500;
                        Game1.m_gGameBase.GetGameCode().SetItem(Mole);
                        Mole.Init();
                    }
                }
            }

            // Sandy daytime environments get a dust particle effect; its item id goes in link slot
            // 0.
            if (Env.m_nEnviomentID == ENVIOMENTS.DAY_SAND)
            {
                Effect_Particle Particle = new Effect_Particle();

                if (Particle != null)
                {
                    if (Particle != null)
                    {
                        Particle.m_Position.X = 0;
                        Particle.m_Position.Y = 100;
                        Particle.m_Position.Z = 0;
                        Game1.m_gGameBase.GetGameCode().SetItem(Particle);
                        Particle.SetParticleType(PARTICLE_TYPE.CAR_DUST);
                        Particle.Init();

                        // Kept in m_Links so the dust effect can be found again by item id.
                        m_Links[0] = Particle.GetBaseItemId();
                    }
                }
            }


            // Mud and water are values of the single m_LayerEffect field, so at most one of these
            // two blocks runs and link slot 1 is never written twice.
            if (Level.m_LayerEffect == Table_Level_Discription.LAYEREFFECT.MUD)
            {
                Effect_Particle Particle = new Effect_Particle();

                if (Particle != null)
                {
                    if (Particle != null)
                    {
                        Particle.m_Position.X = 0;
                        Particle.m_Position.Y = 100;
                        Particle.m_Position.Z = 0;
                        Game1.m_gGameBase.GetGameCode().SetItem(Particle);
                        Particle.SetParticleType(PARTICLE_TYPE.CAR_MUD);
                        Particle.Init();

                        m_Links[1] = Particle.GetBaseItemId();
                    }
                }
            }


            // Water uses two effects: the water spray in link slot 1 and the splash in link slot
            // 2.
            if (Level.m_LayerEffect == Table_Level_Discription.LAYEREFFECT.WATER)
            {
                Effect_Particle Particle;

                Particle = new Effect_Particle();

                if (Particle != null)
                {
                    if (Particle != null)
                    {
                        Particle.m_Position.X = 0;
                        Particle.m_Position.Y = 100;
                        Particle.m_Position.Z = 0;
                        Game1.m_gGameBase.GetGameCode().SetItem(Particle);
                        Particle.SetParticleType(PARTICLE_TYPE.CAR_WATER);
                        Particle.Init();

                        m_Links[1] = Particle.GetBaseItemId();
                    }
                }

                Particle = new Effect_Particle();

                if (Particle != null)
                {
                    if (Particle != null)
                    {
                        Particle.m_Position.X = 0;
                        Particle.m_Position.Y = 100;
                        Particle.m_Position.Z = 0;
                        Game1.m_gGameBase.GetGameCode().SetItem(Particle);
                        Particle.SetParticleType(PARTICLE_TYPE.CAR_WATER_SPLASH);
                        Particle.Init();

                        m_Links[2] = Particle.GetBaseItemId();
                    }
                }
            }


            MapData3D_Item MyMap = GetCurrentMap3D();
      
            // Offset is a Vector3 struct, so each fence gets its own copy of the position and
            // changing a fence's Z or X does not move Offset.
            Vector3 Offset = new Vector3(-1300.0f, 100.0f, 480);


            // Start Line fence
            for (int i = 0; i < 5; i++)
            {
         
                // Each pass places a full fence at Z 480 and a matching one 1960 units away at Z
                // -1480; the five passes use X -1300, -956, -612, -268 and 76.
                Solid_Object3D Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset; 
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence();
                }

                Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset;
                    Fence.m_Position.Z -= 1960;
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence();
                }
                
                Offset.X += 344;
            }


            // After the loop Offset.X is 420; stepping back 115 puts the two small fences at X 305
            // and 420, filling the gap to the end of the row.
            Offset.X -= 115;
            for (int i = 0; i < 2; i++)
            {
         
                Solid_Object3D Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset; 
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence_Small();
                }
                
                Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset;
                    Fence.m_Position.Z -= 1960;
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence_Small();
                }

                Offset.X += 115;
            }

            // The east-west rows run at X -1480 and X 480 (1960 apart), stepping Z down by 344
            // from 305 to -1071.
            Offset = new Vector3(-1480.0f, 100.0f, 305);

            for (int i = 0; i < 5; i++)
            {
         
                Solid_Object3D Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset; 
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence_EW();
                }
                
                Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset;
                    Fence.m_Position.X += 1960;
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence_EW();
                }
                Offset.Z -= 344;
            }

            // After the loop Offset.Z is -1415; the step back puts the two small fences at Z -1300
            // and -1415.
            Offset.Z += 115;
            for (int i = 0; i < 2; i++)
            {
         
                Solid_Object3D Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset; 
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence_EW_Small();
                }
                
                Fence = new Solid_Object3D();
                if (Fence != null)
                {
                    Fence.m_Position = Offset;
                    Fence.m_Position.X += 1960;
                    Game1.m_gGameBase.GetGameCode().SetItem(Fence);
                    Fence.Init();
                    Fence.SetFence_EW_Small();
                }
                Offset.Z -= 115;
            }
        }
    




        /// <summary>
        /// Gives the level id to every valid 3D map item in item slots 0..189 through its
        /// m_ApplyWorld.SetNew call; with no map item loaded nothing happens.
        /// </summary>
        public static void ApplyLevelID(int _nLevelID)
        {
            for (int i = 0; i < 190; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidMap3D() == true)
                    {
                        MapData3D_Item MapData = (MapData3D_Item)Base_Items.GetItem(i);
                        MapData.m_ApplyWorld.SetNew(MapData, _nLevelID);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns player 0's gamer data, fetched on the first call and cached in
        /// m_pPlayerGamerData after that.
        /// </summary>
        public PlayerGamerData GetPlayerGamerData()
        {
            if(m_pPlayerGamerData == null)
            {
                m_pPlayerGamerData = Base_Items.GetGamePlayInfo().GetPlayerGamerData(0);
            }

            return m_pPlayerGamerData;
        }

        /// <summary>
        /// Returns the shared cut-scene overlay, used for fades and borders during the wait,
        /// countdown and end of level.
        /// </summary>
        public Cut_Scene_OverLay GetBorderEffect()
        {
            return Cut_Scene_OverLay.GetOverlay();
        }


        /// <summary>
        /// While paused only the game-mode controller is stepped; the car, camera and state machine
        /// stay frozen.
        /// </summary>
        public override void PauseUpdate()
        {
            m_GameModeControl.PauseUpdate();
        }

        /// <summary>
        /// Runs once per frame: finds the map, flattens grass under the car once the map is ready,
        /// then advances the m_Mode state machine. Each intro camera state lasts 100 frames before
        /// moving on.
        /// </summary>
        public override void Update()
        {
            int i;

            // The map may not exist yet when Init runs, so the slots are scanned each frame until
            // a valid map item is found.
            if (m_Cached3dMap == null)
            {
                for (i = 0; i < 190; i++)
                {
                    if (Base_Items.GetItem(i) != null)
                    {
                        if (Base_Items.GetItem(i).IsItemValidMap3D() == true)
                        {
                            m_Cached3dMap = (MapData3D_Item)Base_Items.GetItem(i);
                        }
                    }
                }
            }
             
            // Clearing the flag each frame means the next Draw3D call draws the main pass rather
            // than the glass pass.
            SetOverdraw(false);

            if (m_Cached3dMap != null)
            { 
                if (m_Cached3dMap.IsMapReady() == true)
                {
                    // Grass is flattened only once the map reports it is ready.
                    UpdateGround();
                }
            }

            switch (m_Mode)
            {
                case ALIEN_MODE.CAR_CAMERA:

                    // The wait state does nothing, not even the orbit camera, until the map is
                    // loaded and ready.
                    if (m_Cached3dMap != null && m_Cached3dMap.IsMapReady() == true)
                    {
                        if (m_Cached3dMap.IsMapReady() == true)
                        {

                            m_bShowReady = false;

                            // The prompt delay is counted only while the prompt is hidden; once it
                            // reaches 0 the prompt is shown and the counter is no longer checked.
                            if (m_bShowButton == false)
                            {
                                if (m_nButtonDelay == 0)
                                {
                                    m_bShowButton = true;
                                    m_pAnimButton.SetGraphicScriptIfNotSet(TheGame.GRAPHICSSTAGE.GFS_Press_A_Start);
                                }
                                m_nButtonDelay--;
                            }
                        }


                        if (m_Cached3dMap.IsMapReady() == true)
                        {
                            // Requested on every ready frame; the overlay's own Update moves the
                            // fade along.
                            GetBorderEffect().SetMode(Cut_Scene_OverLay.FADE_MODE.FADE_FROM_BLACK);
                        }

                        // Pressing A starts the countdown: the overlay is cleared, the animation
                        // switches to 3-2-1-Go and the engine start sound plays for the player's
                        // car model.
                        if (GetPlayerController().m_Button_A == true)
                        {
                            m_Mode = ALIEN_MODE.CAR_START;
                            GetBorderEffect().Clear();
                            m_bShowButton = false;

                            m_pAnimButton.SetGraphicScriptIfNotSet(TheGame.GRAPHICSSTAGE.GFS_321_Go);
                            m_bShowReady = true;
                            Base_Items.GetSound().Play_CAR_Start(m_pPlayerGamerData.m_nCarModelIndex);
                        }
                        else
                        {
                            // Taps are cleared while waiting so presses made during the wait do
                            // not reach the car or camera controls once play begins.
                            GetPlayerController().ClearAllTaps();

                            GetBorderEffect().SetAppear();
                            GetBorderEffect().Update();
                            Update_Camera();
                        }
                    }
                    break;

                // One-frame step that loads the 100-frame timer used by each of the three intro
                // camera shots.
                case ALIEN_MODE.CAR_START:

                    m_Mode = ALIEN_MODE.CAR_SHOW_CAM_A;
                    m_Delay = 100;
                    break;


                case ALIEN_MODE.CAR_SHOW_CAM_A:

                    // m_Delay counts 100 down to 1, so each shot receives 100..1 and the camera
                    // moves in toward the car as the timer falls.
                    ShowReadyCam_A(m_Delay);

                    m_Delay--;
                    if (m_Delay < 1)
                    {
                        m_Delay = 100;
                        m_Mode = ALIEN_MODE.CAR_SHOW_CAM_B;
                    }
                    break;

                case ALIEN_MODE.CAR_SHOW_CAM_B:

                    ShowReadyCam_B(m_Delay);

                    m_Delay--;
                    if (m_Delay < 1)
                    {
                        m_Delay = 100;
                        m_Mode = ALIEN_MODE.CAR_SHOW_CAM_C;
                    }
                    break;

                case ALIEN_MODE.CAR_SHOW_CAM_C:

                    ShowReadyCam_C(m_Delay);

                    m_Delay--;
                    if (m_Delay < 1)
                    {
                        m_Delay = 100;
                        // After the third shot the countdown image is hidden and driving begins.
                        m_Mode = ALIEN_MODE.CAR_PLAY;
                        m_bShowReady = false;
                    }
                    break;

                case ALIEN_MODE.CAR_PLAY:

                    // Driving: game mode, passenger drop-off and vehicle physics first, then the
                    // camera from the updated car position.
                    Update_Walk();
                    UpdateCarCamera();

                    break;

                // End of level: the car and camera keep running under the overlay until the timer
                // runs out.
                case ALIEN_MODE.CAR_CAMERA_END:
                    Update_Walk();
                    UpdateCarCamera();
                    GetBorderEffect().Update();
    
                    // The timer is compared before it is decremented; SetAfterLevelMenu moves
                    // m_Mode to CAR_ENDOFLEVEL, which no case handles, so the menu is built only
                    // once.
                    if (m_Delay-- < 1)
                    {
                        SetAfterLevelMenu();
                    }
                    break;

                // Final state with nothing to update.
                case ALIEN_MODE.CAR_END:

            
                    break;
            }
        }

        /// <summary>
        /// Replaces the level with the end-of-level menu: the item list is cleared, the menu is
        /// created and registered, it receives the finished level time, and the game code is put in
        /// the continue-menu state.
        /// </summary>
        public void SetAfterLevelMenu()
        {
            // Clear the Current Item List (Out with the old)
            TheGame.Game1.m_gGameBase.GetGameCode().ClearItemList();
            // Create New Continue Menu


            m_Mode = ENGINE.ALIEN_MODE.CAR_ENDOFLEVEL;
    
                GAME.Menu_EndOfLevel CurrentItem = new GAME.Menu_EndOfLevel();

                Game1.m_gGameBase.GetGameCode().SetItem(CurrentItem);

                // A fresh TimeSpan is built from the ticks of the game mode's current level time
                // and handed to the menu.
                System.TimeSpan New = new System.TimeSpan(m_GameModeControl.m_LevelCurrentTime.Ticks);
                CurrentItem.SetCurrentLevelTime(New);
                CurrentItem.Init();
                CurrentItem.SetOverdraw(true);

                // The overlay is cleared so the end fade does not cover the menu.
                GetBorderEffect().SetClearAll();

            TheGame.Game1.m_gGameBase.GetGameCode().SetStateMenuContinue();
        }

        /// <summary>
        /// Second intro shot, behind the car. _fPercent 100..1 becomes 1.0..0.01; at 1.0 the camera
        /// sits 300 units back on world Z and 62.5 above the target, and at 0.01 it is 151.5 back
        /// and about 25.4 above. Offsets are along world axes, not the car's heading.
        /// </summary>
        public void ShowReadyCam_B(float _fPercent)
        {
            _fPercent /= 100;
            Vector3 NewCam = m_Position;

            NewCam.Z -= 50;
            NewCam.Y += 20;

            Vector3 TargetCam = NewCam;

            NewCam.Z -= ((150 * _fPercent)+150);
            NewCam.Y += (((150 * _fPercent)+100)/4);

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = NewCam;
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = TargetCam;
        }

        /// <summary>
        /// Third intro shot from the front and side: at 1.0 the camera is 83.3 along X, 300 along Z
        /// and 83.3 up from the target, and at 0.01 it is about 33.8, 151.5 and 33.8.
        /// </summary>
        public void ShowReadyCam_C(float _fPercent)
        {
            _fPercent /= 100;
            Vector3 NewCam = m_Position;

            NewCam.Z -= 50;
            NewCam.Y += 20;

            Vector3 TargetCam = NewCam;

            NewCam.X += ((((150 * _fPercent)+100))/3);
            NewCam.Z += ((150 * _fPercent)+150);
            NewCam.Y += (((150 * _fPercent)+100)/3);

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = NewCam;
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = TargetCam;
        }

        /// <summary>
        /// First intro shot: the target is 50 units along world -Z and 20 up from the car, and the
        /// camera sits 150 times the fraction plus 100 along X and up, so 250 each at the start of
        /// the shot and 101.5 at its end.
        /// </summary>
        public void ShowReadyCam_A(float _fPercent)
        {
            _fPercent /= 100;
            Vector3 NewCam = m_Position;

            NewCam.Z -= 50;
            NewCam.Y += 20;

            Vector3 TargetCam = NewCam;

            NewCam.X += ((150 * _fPercent)+100);
            NewCam.Y += ((150 * _fPercent)+100);

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = NewCam;
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = TargetCam;
        }
 

        /// <summary>
        /// Flattens grass at a point fScale units along the car's local -Z axis, using fScale as
        /// the radius as well. With zero rotation and a 40 scale the point is the car position plus
        /// (0, 0, -40); quad bikes use 25 for both.
        /// </summary>
        public void UpdateGround()
        {
            float fScale = 40;

            PlayerGamerData PlayerData = TheGame.Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);

            if (PlayerData.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_QUAD_BIKE)
            {
                fScale = 25;
            }

            // Rotations are combined X, then Z, then Y, the same order every vehicle-space offset
            // in this class uses.
            Matrix PlayerRotX = Matrix.CreateRotationX(m_Rotation.X) * Matrix.CreateRotationZ(m_Rotation.Z) * Matrix.CreateRotationY(m_Rotation.Y);
            Vector3 vecVector = new Vector3(0, 0, -fScale);
            Vector3 vecRotated = Vector3.TransformNormal(vecVector, PlayerRotX);

            Base_Items.GetCurrentMap3D().FlattenGrass(m_Position + vecRotated, fScale);
        }

        /// <summary>
        /// Waiting-screen camera: orbits (-500, 100, -500) at 0.002 radians per frame, a full
        /// circle in about 3142 frames, with a radius swinging between 1100 and 1400 and a height
        /// of 150 plus or minus 25. It also steps the game mode and the vehicle so the scene stays
        /// live.
        /// </summary>
        public void Update_Camera()
        {
            m_GameModeControl.Update();

            m_VehicleControl.Update();

            float fDist = 1250;
            float fCamPos = 150;
            float fCamPosBob = 25;

            m_fCamera_Bob += 0.01f;
            m_fCamera_Far += 0.004f;
            m_fSpinCameraAngle += 0.002f;

            Vector3 vecFrom;
            Vector3 vecFromOff;
            Vector3 NewCam;

            vecFrom = new Vector3(-500, fCamPos, -500);
            vecFrom.Y += ((float)System.Math.Cos((double)m_fCamera_Bob) * fCamPosBob);
            Matrix RotX = Matrix.CreateRotationX(0) * Matrix.CreateRotationZ(0) * Matrix.CreateRotationY(m_fSpinCameraAngle);
            // The cosine term makes the radius 1250 plus or minus 150 over a slow cycle.
            vecFromOff = new Vector3((float)System.Math.Cos(m_fCamera_Far) * 150 + fDist,0,0);  
            Vector3 vecResultOff = Vector3.TransformNormal(vecFromOff, RotX);
            NewCam = vecFrom + vecResultOff;
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = NewCam;
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = new Vector3(-500, 100, -500);

        }

        /// <summary>
        /// Driving update: steps the game mode, unloads passengers at the drop-off point, keeps
        /// delivered avatars idling, and then steps the vehicle.
        /// </summary>
        public void Update_Walk()
        {
            m_GameModeControl.Update();

            // Process the gamemode

            Table_Level_Discription Level_D = Table_Level_Discription.GetBase();

            // The drop-off point is (300, 0, 300), the spot the Draw3D arrow hovers over;
            // unloading happens when Math_Lib.GetRangeOf gives a range under 150 for the car's
            // offset from it.
            Vector3 vecDolly = m_Position;
            vecDolly -= new Vector3(300, 0, 300);
            float fRange = Math_Lib.GetRangeOf(vecDolly);

            if (fRange < 150.0f)
            {
                PhysicsBaseCar Vehicle = (PhysicsBaseCar)m_VehicleControl;

                if (Vehicle.m_nPassangers > 0)
                {
                    for (int i = 0; i < Vehicle.m_nPassangers; i++)
                    {
                        // Passengers are appended in seat order, and m_nAvatarsCollected grows by
                        // one for each, so m_AvatarOrder keeps the delivery order across trips.
                        Level_D.m_AvatarOrder[(Level_D.m_nAvatarsCollected++)] = Vehicle.m_nAvatarPassangerIndex[i];
                    }
                }
                // Cleared after copying so the same passengers are not delivered again on the next
                // frame in range.
                Vehicle.ClearPassangerList();

            }
      

            // Each delivered avatar that has no animation playing is put back into its standing
            // idle.
            for (int i = 0; i < Level_D.m_nAvatarsCollected; i++)
            {
                AvatarControl AV = Table_Car_Discription.GetAvatarControl(Level_D.m_AvatarOrder[i]);

                if (AV.Update_IsPlaying() == false)
                {
                    AV.SetStandingIdles();
                }

            }
    

            m_VehicleControl.Update();




        }
        
        /// <summary>
        /// Checks CarBall against five spheres placed in the car's local frame: one of radius 30 at
        /// (0, 30, -35) and four of radius 23 at X plus or minus 12, Y 20, Z -70 and Z 0, each
        /// rotated by the car's rotation.
        /// </summary>
        public void TestCarWith(SpriteData3D CarBall)
        {
            
            Matrix PlayerRotX = Matrix.CreateRotationX(m_Rotation.X) * Matrix.CreateRotationZ(m_Rotation.Z) * Matrix.CreateRotationY(m_Rotation.Y);
            Vector3 vecVector = new Vector3(0, 30, -35);
            Vector3 vecRotated = Vector3.TransformNormal(vecVector, PlayerRotX);
            TestPos(CarBall, m_Position + vecRotated,30);

            vecVector = new Vector3(12, 20, -70);
            vecRotated = Vector3.TransformNormal(vecVector, PlayerRotX);
            TestPos(CarBall, m_Position + vecRotated,23);

            vecVector = new Vector3(-12, 20, -70);
            vecRotated = Vector3.TransformNormal(vecVector, PlayerRotX);
            TestPos(CarBall, m_Position + vecRotated,23);

            vecVector = new Vector3(12, 20, 0);
            vecRotated = Vector3.TransformNormal(vecVector, PlayerRotX);
            TestPos(CarBall, m_Position + vecRotated,23);

            vecVector = new Vector3(-12, 20, 0);
            vecRotated = Vector3.TransformNormal(vecVector, PlayerRotX);
            TestPos(CarBall, m_Position + vecRotated,23);


        }

        /// <summary>
        /// Finds CarBall's offset from _Pos and its range through Math_Lib.GetRangeOf.
        /// </summary>
        public bool TestPos(SpriteData3D CarBall, Vector3 _Pos, float _Range)
        {

            Vector3 vecDolly = CarBall.m_Position;
            vecDolly -= _Pos;
            float fRange = Math_Lib.GetRangeOf(vecDolly);

            return false;
        }

        /// <summary>
        /// Sets m_bTriggered back to false on every GATE_3D trigger in item slots 0..189.
        /// </summary>
        public void ReSetGatesInMap()
        {
            for (int i = 0; i < 190; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger() == true)
                    {
                        TriggerData_Base Data = (TriggerData_Base)Base_Items.GetItem(i);
                        if (Data.GetTriggerType() == TRIGGER_TYPES.GATE_3D)
                        {
                            TriggerData_Gate3D Data1 = Data as TriggerData_Gate3D;
                            if (Data1 != null)
                            {
                                Data1.m_bTriggered = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts GATE_3D triggers in item slots 0..189: triggered ones only when _bOpen is true,
        /// all of them when it is false. With five gates of which two are triggered, it returns 2
        /// or 5.
        /// </summary>
        public int GetTotalGatesInMap(bool _bOpen)
        {
            int nCount = 0;

            for (int i = 0; i < 190; i++)
            {
                if (Base_Items.GetItem(i) != null)
                {
                    if (Base_Items.GetItem(i).IsItemValidTrigger() == true)
                    {
                        TriggerData_Base Data = (TriggerData_Base)Base_Items.GetItem(i);
                        if (Data.GetTriggerType() == TRIGGER_TYPES.GATE_3D)
                        {
                            TriggerData_Gate3D Data1 = Data as TriggerData_Gate3D;
                            if (Data1 != null)
                            {
                                if (_bOpen == true)
                                {
                                    if (Data1.m_bTriggered == true)
                                    {
                                        nCount++;
                                    }
                                }
                                else
                                {
                                    nCount++;
                                }
                            }
                        }
                    }
                }
            }
            return nCount;
        }

        /// <summary>
        /// 2D overlay: the "press A" prompt near the bottom of the screen and the countdown higher
        /// up. The animation is advanced here, so it only moves while it is drawn.
        /// </summary>
        public override void Draw()
        {
            // Nothing is drawn when only the pause menu should show.
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                return;

            if (m_Cached3dMap != null)
            {
                if (m_Cached3dMap.IsMapReady() == true)
                {

                    if (m_bShowButton == true)
                    {
                        m_pAnimButton.Update();
                        m_pAnimButton.Draw(new Vector2(480, 716));
                    }

                    if (m_bShowReady == true)
                    {
                        m_pAnimButton.Update();
                        m_pAnimButton.Draw(new Vector2(480, 300));
                    }
                }
            } 
        }

        /// <summary>
        /// Two passes per frame driven by the overdraw flag: with the flag clear it draws the game
        /// mode, the car and the arrow and sets the flag; with it set it draws only the glass and
        /// clears it again.
        /// </summary>
        public override void Draw3D()
        {
            if (GetOverdraw() == true)
            {
                m_VehicleControl.Draw_Glass();

                SetOverdraw(false);
            }
            else
            {
                SetOverdraw(true);

                

      


                m_GameModeControl.Draw();


                // The game mode is still drawn behind the pause menu, but the car and arrow are
                // not.
                if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                    return;



                if (GetActive() == true)
                {
                    m_VehicleControl.Draw();

                    PhysicsBaseCar VehicleControl = m_VehicleControl as PhysicsBaseCar;

                    // While carrying passengers, a down arrow spins and bobs over the drop-off
                    // point (300, 120, 300), rising and falling 40 units.
                    if (VehicleControl.m_nPassangers > 0)
                    {


                        // Draw Target Arrow 
                        m_fArrowTime += 0.035f;
                        m_fArrowRot += 0.05f;

                        Vector3 vecArrowPos = new Vector3(300, 120, 300);
                        vecArrowPos.Y += ((float)System.Math.Cos((double)m_fArrowTime) * 40);

                        Game1.m_gDisplay3DBase.DrawModel_Basic(vecArrowPos, new Vector3(0, m_fArrowRot, 0), MODELS.MOD_ArrowDown, 0.7f, 20);

                    }
                }

            }
        }

        /// <summary>
        /// Control data of the pad the game code reports as the main active one.
        /// </summary>
        public ControlData GetPlayerController()
        {
           return GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()];
        }

        /// <summary>
        /// In-car camera: the position eases toward the car position plus car part 13's offset,
        /// turned into the car's frame. The target is a point 65 units ahead in that frame, tilted
        /// and turned by the right stick, or turned round when B is held.
        /// </summary>
        public void UpdateCarCamera_InCar()
        {
            PlayerGamerData PlayerData = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);

            Table_Car_Discription.Car_Parts_Detials[] CarPartsTable = Table_Car_Discription.GetCarPartsTable(PlayerData.m_nCarModelIndex);

            Vector3 VehiclePos = m_Position;

            Matrix PlayerRotX = Matrix.CreateRotationX(m_Rotation.X) * Matrix.CreateRotationZ(m_Rotation.Z) * Matrix.CreateRotationY(m_Rotation.Y);

            Vector3 vecOffPos = CarPartsTable[13].m_vecOffSetPos;
            Vector3 vecOffTransform = Vector3.TransformNormal(vecOffPos, PlayerRotX);
            VehiclePos += vecOffTransform;

            // Car Position
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = GapSmother(CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition, VehiclePos);

            // Calc Look LR
            float TempAng, TempUD;
            TempAng = 0;
            TempUD = 0;

            float StickX = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBX;
            float StickY = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY;

            // Stick X has a 0.1 dead zone that is taken off the value, so 0.5 becomes 0.4, giving
            // a yaw of -1.0 radian and a tilt of 0.06.
            if ((StickX > 0.1f) || (StickX < -0.1f))
            {
                if (StickX > 0.1f)
                {
                    StickX -= 0.1f;
                }
                else
                {
                    StickX += 0.1f;
                }
                TempAng-=(StickX * 2.5f);
                TempUD = Math.Abs(StickX) * 0.15f;
            }

            // Stick Y adds 0.35 radians of pitch per unit of stick, with no dead-zone subtraction.
            if ((StickY > 0.1f) || (StickY < -0.1f))
            {
                TempUD += StickY * 0.35f;
            }

            // Holding B looks backwards: yaw turns by pi and all pitch from the stick is dropped.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_Button_B == true)
            {
                TempUD = 0;
                TempAng += MathHelper.Pi;
            }

            PlayerRotX = Matrix.CreateRotationX(m_Rotation.X + TempUD) * Matrix.CreateRotationZ(m_Rotation.Z) * Matrix.CreateRotationY(m_Rotation.Y+TempAng);

            // The look point sits 11 below the eye, or 3 above it (-11 minus -14) while B is held.
            float TempLook = -11;
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_Button_B == true)
            {
                TempLook -= (-14);
            }

            vecOffPos = new Vector3(0, TempLook, -65);

            vecOffTransform = Vector3.TransformNormal(vecOffPos, PlayerRotX);
            VehiclePos += vecOffTransform;

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = VehiclePos;
        }

        /// <summary>
        /// Sky camera: looks at (-500, 0, -500) from (-500, 800, 1050), easing the position there
        /// through GapSmother.
        /// </summary>
        public void UpdateCarCamera_Sky()
        {
            Vector3 vecTarget = new Vector3(-500, 0, -500);

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = vecTarget;

            vecTarget.Y += 800;
            vecTarget.Z += 1550;

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = GapSmother(CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition, vecTarget);
        }

        /// <summary>
        /// Returns a turn rate that moves 0.0025 per call toward a wanted rate. The wrapped
        /// difference is read as 0..2 pi: below pi the wanted rate is negative, above pi it uses 2
        /// pi minus the difference and is positive. Its size is 0.0025 above pi/4, 0.0015 above
        /// pi/8, 0.0005 above pi/16, and 0 inside pi/16.
        /// </summary>
        public float DiffAngle(float _fCurrentAngle, float _fTargetAngle)
        {
            float fWantedTurn = 0.0f;

            _fCurrentAngle = Math_Lib.ClampAngle(_fCurrentAngle);
            _fTargetAngle = Math_Lib.ClampAngle(_fTargetAngle);

            _fCurrentAngle = Math_Lib.ClampAngle(_fCurrentAngle);
            _fTargetAngle = Math_Lib.ClampAngle(_fTargetAngle);

            _fCurrentAngle = Math_Lib.ClampAngle(_fCurrentAngle);
            _fTargetAngle = Math_Lib.ClampAngle(_fTargetAngle);

            float fDiff = _fCurrentAngle - _fTargetAngle;
            fDiff = Math_Lib.ClampAngle(fDiff);

            if (fDiff < MathHelper.Pi)
            {
                if (fDiff > MathHelper.PiOver4)
                {
                    fWantedTurn = -0.0025f;
                }
                else if (fDiff > MathHelper.PiOver4 / 2)
                {
                    fWantedTurn = -0.0015f;
                }
                else if (fDiff > MathHelper.PiOver4 / 4)
                {
                    fWantedTurn = -0.0005f;
                }
            }

            if (fDiff > MathHelper.Pi)
            {
                fDiff = (MathHelper.Pi * 2.0f) - fDiff;
                if (fDiff > MathHelper.PiOver4)
                {
                    fWantedTurn = 0.0025f;
                }
                else if (fDiff > MathHelper.PiOver4 / 2)
                {
                    fWantedTurn = 0.0015f;
                }
                else if (fDiff > MathHelper.PiOver4 / 4)
                {
                    fWantedTurn = 0.0005f;
                }
            }

            // Moves by a fixed 0.0025 whichever side m_LastTurn is on, including when it already
            // equals the wanted rate, so the result changes on every call.
            if (m_LastTurn < fWantedTurn) m_LastTurn += 0.0025f;
            else m_LastTurn -= 0.0025f;

            return m_LastTurn;
        }



        /// <summary>
        /// Follow camera: turns the lagging m_CameraVector toward the car's rotation, applies its
        /// capped and dragged velocity, handles stick zoom and orbit, and then eases the camera
        /// position. The target is a pivot 50 behind and 20 above the car in the car's frame.
        /// </summary>
        public void UpdateCarCamera_Follow()
        {
            // Get Wanted Angle
            m_Rotation.Y = Math_Lib.ClampAngle(m_Rotation.Y);
            m_Rotation.Y = Math_Lib.ClampAngle(m_Rotation.Y);
            m_Rotation.Y = Math_Lib.ClampAngle(m_Rotation.Y);

            m_CameraVector.Y = Math_Lib.ClampAngle(m_CameraVector.Y);
            m_CameraVector.Y = Math_Lib.ClampAngle(m_CameraVector.Y);
            m_CameraVector.Y = Math_Lib.ClampAngle(m_CameraVector.Y);




            // Yaw goes through several turn calls per frame and pitch through one slow call, so
            // the camera follows heading changes much faster than slope changes.
            m_CameraVector.X = Math_Lib.TurnToFaceAngle(m_CameraVector.X, m_Rotation.X, 0.001f);
            m_CameraVector.Y = Math_Lib.TurnToFaceAngle(m_CameraVector.Y, m_Rotation.Y, 0.01f);
            m_CameraVector.Y = Math_Lib.TurnToFaceAngleLarge(m_CameraVector.Y, m_Rotation.Y, 0.01f);
            m_CameraVector.Y = Math_Lib.TurnToFaceAngle(m_CameraVector.Y, m_Rotation.Y, 0.005f);
            m_CameraVector.Y = Math_Lib.TurnToFaceAngle(m_CameraVector.Y, m_Rotation.Y, 0.005f);
            m_CameraVector.Z = Math_Lib.TurnToFaceAngle(m_CameraVector.Z, m_Rotation.Z, 0.01f);

            m_CameraVector.Y = Math_Lib.TurnToFaceAngleGap(m_CameraVector.Y, m_Rotation.Y, 0.01f, 0.8f);
            m_CameraVector.Y = Math_Lib.TurnToFaceAngleGap(m_CameraVector.Y, m_Rotation.Y, 0.01f, 0.8f);
            m_CameraVector.Y = Math_Lib.TurnToFaceAngleGap(m_CameraVector.Y, m_Rotation.Y, 0.01f, 0.8f);



            float  CapV = 0.06f;

            Math_Lib.Cap(ref m_vecCameraVelecity.X, CapV, -CapV);
            Math_Lib.Cap(ref m_vecCameraVelecity.Y, CapV, -CapV);
            Math_Lib.Cap(ref m_vecCameraVelecity.Z, CapV, -CapV);
            
            m_CameraVector += m_vecCameraVelecity;

            float Drag = 0.001f;
            Math_Lib.Drag_Both(ref m_vecCameraVelecity.X, Drag);
            Math_Lib.Drag_Both(ref m_vecCameraVelecity.Y, Drag);
            Math_Lib.Drag_Both(ref m_vecCameraVelecity.Z, Drag);


            Vector3 VehiclePos = m_Position;

            Matrix PlayerRotX = Matrix.CreateRotationX(m_Rotation.X) * Matrix.CreateRotationZ(m_Rotation.Z) * Matrix.CreateRotationY(m_Rotation.Y);

            Vector3 vecOffPos;
            Vector3 vecOffTransform;

            // Stick Y beyond a 0.2 dead zone zooms: at full stick the gap changes by 1 unit per
            // frame, held within 100..800.
            if ((GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY > 0.2f) || (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY < -0.2f))
            {
                m_fCameraGap -= GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY;
                Math_Lib.Cap(ref m_fCameraGap, 800, 100);
            }
            else
            {
                // With the stick centred the gap moves back toward 350 by 0.5 per frame.
                if (m_fCameraGap < 350) m_fCameraGap += 0.5f;
                if (m_fCameraGap > 350) m_fCameraGap -= 0.5f;
            }

            // Stick X beyond 0.2 orbits the camera round the car at up to 1/80 radian per frame,
            // kept within minus pi to pi by MathHelper.WrapAngle.
            if ((GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBX > 0.2f) || (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBX < -0.2f))
            {
                m_fCameraAngle += GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBX / 80;
                m_fCameraAngle = MathHelper.WrapAngle(m_fCameraAngle);
            }


            float fBGack = -50;
            float fBGackUp = 20;

            float fEndZNormal = m_fCameraGap;
            float fEndZInverted = m_fCameraGap;

            float CameraOffSet = 100;

            // Holding B flips the rig to look backwards: the pivot moves 50 ahead instead of
            // behind, and the gap and height offset change sign.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_Button_B == true)
            {
                fBGack = 50;
                fEndZNormal = -m_fCameraGap;
                fEndZInverted = -m_fCameraGap;
                CameraOffSet = -100;
                fBGackUp = 20;
            }

            vecOffPos = new Vector3(0, fBGackUp, fBGack);
            vecOffTransform = Vector3.TransformNormal(vecOffPos, PlayerRotX);
            VehiclePos += vecOffTransform;

            vecOffPos = new Vector3(0, 0,fEndZNormal);
            vecOffTransform = Vector3.TransformNormal(vecOffPos, PlayerRotX);
            Vector3 vecNewPos = VehiclePos + vecOffTransform;

            Vector3 vecCameraTarget = VehiclePos;


            // The camera offset is rotated by the lagging camera orientation plus the stick orbit,
            // not by the car's own rotation.
            Matrix RotX = Matrix.CreateRotationX(m_CameraVector.X) * Matrix.CreateRotationZ(m_CameraVector.Z) * Matrix.CreateRotationY(m_CameraVector.Y + m_fCameraAngle);




            Vector3 vecCameraLookAt = new Vector3(0, CameraOffSet, fEndZInverted);
            Vector3 LengthTargetNew = Vector3.TransformNormal(vecCameraLookAt, RotX);
            Vector3 TargetCameraLocation = VehiclePos + LengthTargetNew;
            // The height is then fixed at 100 above the pivot, so zoom and pitch change only the
            // horizontal distance.
            TargetCameraLocation.Y = VehiclePos.Y + 100;

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = GapSmother(CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition, TargetCameraLocation);
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = vecCameraTarget;
        }

        public Vector3 RotateToAngle(Vector3 vecFrom, Vector3 vecTo)
        {

            vecFrom.Normalize();
            vecTo.Normalize();

            if (vecFrom.X > vecTo.X)
            {
                vecFrom.X -= 0.1f;
            }
            else
            {
                vecFrom.X += 0.1f;
            }

            if (vecFrom.Z > vecTo.Z)
            {
                vecFrom.Z -= 0.1f;
            }
            else
            {
                vecFrom.Z += 0.1f;
            }

            if (vecFrom.Y > vecTo.Y)
            {
                vecFrom.Y -= 0.1f;
            }
            else
            {
                vecFrom.Y += 0.1f;
            }
            return vecTo;
        }

        /// <summary>
        /// Position and velocity kept between frames by the vector follow camera below.
        /// </summary>
        Vector3 TempPos, CamVelocot;
        //-----------------------------------------------------------------------------
        // Update the camera view, using the cameraRotation
        //-----------------------------------------------------------------------------
        public void UpdateCarCamera_Follow_vectorcam()
        {
            // Other follow camera variant: a desired position 60 above and m_fCameraGap behind a
            // look point in the car's frame, chased by TempPos, which accelerates 0.2 per frame
            // toward it on each axis under 0.02 drag. The camera position then eases halfway to
            // TempPos.
            Vector3 vecCameraPos;
            Vector3 vecTarget = m_Position;

            Matrix PlayerRotX = Matrix.CreateRotationX(m_Rotation.X) * Matrix.CreateRotationZ(m_Rotation.Z) * Matrix.CreateRotationY(m_Rotation.Y);
            Matrix RotMatrix = Matrix.CreateRotationX(m_CameraVector.X) * Matrix.CreateRotationZ(m_CameraVector.Z) * Matrix.CreateRotationY(m_CameraVector.Y);

            Vector3 vecOffPos = new Vector3(0, -40, 75);
            Vector3 vecOffTransform = Vector3.TransformNormal(vecOffPos, PlayerRotX);

            if ((GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY > 0.2f) || (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY < -0.2f))
            {
                m_fCameraGap -= GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_StickBY;
                Math_Lib.Cap(ref m_fCameraGap, 800, 100);
            }
            else
            {
                if (m_fCameraGap < 350) m_fCameraGap += 0.5f;
                if (m_fCameraGap > 350) m_fCameraGap -= 0.5f;
            }

            vecCameraPos = CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition;
            // The look point is the car position minus (0, -40, 75) in the car's frame, so 40
            // above the car and 75 along its -Z axis.
            Vector3 vecCameraLookPos = vecTarget - vecOffTransform;     // Direction To Camera


            Vector3 CameraInterest, CameraPosition;

            Vector3 vecPointAway = new Vector3(0.0f, 60.0f, m_fCameraGap);
            Vector3 vecPointAwayPos = Vector3.TransformNormal(vecPointAway, PlayerRotX);

            CameraInterest = vecCameraLookPos;
            CameraPosition = vecCameraLookPos + vecPointAwayPos;

            float speed = -0.2f;

            // With speed at -0.2, a TempPos past the desired point gets its velocity lowered and
            // one short of it gets it raised, pulling TempPos back each frame.
            if (TempPos.X > CameraPosition.X)
            {
                CamVelocot.X += speed;
            }
            else
            {
                CamVelocot.X -= speed;
            }

            if (TempPos.Z > CameraPosition.Z)
            {
                CamVelocot.Z += speed;
            }
            else
            {
                CamVelocot.Z -= speed;
            }



            if (TempPos.Y > CameraPosition.Y)
            {
                CamVelocot.Y += speed;
            }
            else
            {
                CamVelocot.Y -= speed;
            }

            Math_Lib.Drag_Negitave(ref CamVelocot.X, 0.02f);
            Math_Lib.Drag_Positive(ref CamVelocot.X, 0.02f);

            Math_Lib.Drag_Negitave(ref CamVelocot.Y, 0.02f);
            Math_Lib.Drag_Positive(ref CamVelocot.Y, 0.02f);

            Math_Lib.Drag_Negitave(ref CamVelocot.Z, 0.02f);
            Math_Lib.Drag_Positive(ref CamVelocot.Z, 0.02f);

            TempPos += CamVelocot;

            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraTarget = CameraInterest;
            CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition = GapSmother(CameraController.GetInstance().GetCamera(m_ControllPad).m_CameraPosition, TempPos);
        }



        /// <summary>
        /// Y cycles the camera mode stored in player 0's gamer data, wrapping from MAX back to
        /// FOLLOW_CAM, so the choice lasts beyond this level. The matching camera update then runs,
        /// and at most one of the three checks matches.
        /// </summary>
        public void UpdateCarCamera()
        {
            if (GetPlayerController().IsTapYSet() == true)
            {
                PlayerGamerData PlayerData = GetPlayerGamerData();
                PlayerData.m_CameraMode++;
                if (GetPlayerGamerData().m_CameraMode == CAMERA_MODE.MAX)
                {
                   GetPlayerGamerData().m_CameraMode = CAMERA_MODE.FOLLOW_CAM;
                }
            }


            if (GetPlayerGamerData().m_CameraMode == CAMERA_MODE.INCAR_CAM)
            { 
                UpdateCarCamera_InCar();
            }

            if (GetPlayerGamerData().m_CameraMode == CAMERA_MODE.SKY_CAM)
            { 
                UpdateCarCamera_Sky();
             }

            if (GetPlayerGamerData().m_CameraMode == CAMERA_MODE.FOLLOW_CAM)
            {
                UpdateCarCamera_Follow();
            }
        }

        /// <summary>
        /// Moves _From halfway to _To on each axis and returns the result, which callers store back
        /// as the camera position. From X 0 toward 100 it goes 50, 75, 87.5, halving the distance
        /// each frame.
        /// </summary>
        public Vector3 GapSmother(Vector3 _From, Vector3 _To)
        {
            float f = _From.X - _To.X;
            f /= 2;

            _From.X -= f;

            f = _From.Y - _To.Y;
            f /= 2;

            _From.Y -= f;

            f = _From.Z - _To.Z;
            f /= 2;

            _From.Z -= f;

            return _From;
        }
    }
}

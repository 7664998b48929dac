/*
 * Drives a four-wheeled player vehicle and draws it. Each frame, Update turns pad triggers and
 * stick into a signed power and a steering angle. It then adjusts power for slope, sand, water and
 * mud, and moves the player's position along the car's rotated Z axis only when CanWeMoveInTo
 * allows it. After the move it settles the four suspension wheels and tilts the body to match
 * their heights. Position and rotation live in m_PlayerBase, and Update and Draw each rebuild
 * m_CarFinalPos from them with the same X, Z, Y rotation order, so body parts and wheels line up.
 * Collision treats car-part entries 16 to 20 as spheres, and touching a model trigger with model
 * id 3 while fewer than three passengers ride picks up an avatar instead of blocking.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using ENGINE;
using WORLD_3D;
using CAR_3D;
using TheGame;

namespace VEHICLE_3D
{
    /// <summary>
    /// The vehicle owns no transform of its own: it reads and writes m_PlayerBase.m_Position and
    /// m_PlayerBase.m_Rotation, so anything else moving the player also moves this car.
    /// </summary>
    public class PhysicsBaseCar : VEHICLE_Base
    {
        /// <summary>
        /// Steering angle built up from stick X at 0.05 per frame and clamped to plus or minus 0.5
        /// in Update. Its negation is copied to the front wheels 2 and 3, and it scales yaw by
        /// power.
        /// </summary>
        float m_fCarTurnAngle;
        /// <summary>
        /// Exactly four wheels, in INDEX order, built in the constructor from car-part entries 2 to
        /// 5. Update, FixBodyRoll and Draw address them by index 0 to 3, so the order must not
        /// change.
        /// </summary>
        public List<SuspensionBase> m_Suspension = new List<SuspensionBase>();
        /// <summary>
        /// Wheel clearance. The constructor replaces the 15 with the Y offset of car-part entry 12,
        /// and FixBodyRoll and Draw add it to wheel and anchor heights.
        /// </summary>
        public float m_fWheelOffGround = 15;

        public int m_AvatarId = -1;
        /// <summary>
        /// Shared anchor point for the wheels. Update sets it 40 units back along the rotated Z
        /// axis and passes it to FixWheels, while Draw and Draw_Glass reset it 36 units back and
        /// Draw then lifts it by the clearance before drawing wheels.
        /// </summary>
        Vector3 m_CarFinalPos;

        /// <summary>
        /// Signed drive power. The position step subtracts the rotated (0, 0, power), so positive
        /// power moves toward the car's rotated minus Z. It is capped at 4.5 every frame, floored
        /// at -1.5 only while the left trigger is held, and zeroed by the X button or a blocked
        /// move.
        /// </summary>
        public float m_fPower = 0;

        /// <summary>
        /// Driver animation; its renderer is built in the constructor from the player's master
        /// avatar description.
        /// </summary>
        AvatarControl m_AvatarControl;
        /// <summary>
        /// Passenger count, 0 to 3. It grows only through PlayerPickUpAvatar, which CanWeMoveInTo
        /// calls only while the count is below 3, and Draw uses it to decide which seats to draw.
        /// </summary>
        public int m_nPassangers;
        /// <summary>
        /// Avatar indices per seat, where -1 means empty. The array has four slots, but pickups
        /// fill only slots 0 to 2 and Update and Draw read only those.
        /// </summary>
        public int[] m_nAvatarPassangerIndex;

        public int m_AvatarDelay = 0;

        /// <summary>
        /// Height difference between the back and front axles' ground points. It ends each Update
        /// step as back minus front, so it is positive when the nose points downhill, and it raises
        /// the engine sound value.
        /// </summary>
        float m_fHillDiff = 0;
        /// <summary>
        /// Drying countdown. Each water effect call refills it to 25, and it drops by one per frame
        /// while no wheel is under the water line. When it reaches zero, the next water contact
        /// plays the splash instead of the running water sound.
        /// </summary>
        int m_nDryingCar = 0;

        /// <summary>
        /// Gap between water rumbles. SetRumble_InWater sets it to 5, the front-left wheel check
        /// post-decrements it, and a slow frame resets it to 0.
        /// </summary>
        int m_nRumbleDelay_Water = 0;

        /// <summary>
        /// Builds the car from player 0's car-part table: entry 12's Y offset becomes the clearance
        /// and entries 2 to 5 become the wheels in INDEX order. It then clears the seats and
        /// attaches the driver avatar with idles that match the model.
        /// </summary>
        public PhysicsBaseCar(PlayerData_World3D _PlayerBase)
        {
            // Must be allocated before ClearPassangerList runs further down, because that method
            // writes all four slots.
            m_nAvatarPassangerIndex = new int[4];

            m_VehicleType = VEHICLETYPES.PHYSIC_CAR2;
            m_PlayerBase = _PlayerBase;
            // The constructor, Update_WaterMudSound and Draw_Glass take player data for index 0,
            // whereas Draw and the collision tests ask m_PlayerBase for its own data.
            PlayerGamerData pInfo = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);

            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);
            m_fWheelOffGround = m_MyParts[12].m_vecOffSetPos.Y;

            SuspensionBase Wheel = new SuspensionBase(m_MyParts[2]);
            // Every wheel receives the same clearance value through SetMax.
            Wheel.SetMax(m_fWheelOffGround);
            m_Suspension.Add(Wheel);

            Wheel = new SuspensionBase(m_MyParts[3]);
            Wheel.SetMax(m_fWheelOffGround);
            m_Suspension.Add(Wheel);

            Wheel = new SuspensionBase(m_MyParts[4]);
            Wheel.SetMax(m_fWheelOffGround);
            m_Suspension.Add(Wheel);

            Wheel = new SuspensionBase(m_MyParts[5]);
            Wheel.SetMax(m_fWheelOffGround);
            m_Suspension.Add(Wheel);

            m_AvatarControl = new AvatarControl();
            ClearPassangerList();

            // The random description is stored back on the player data, so later cars built for
            // this player reuse the same avatar instead of rolling a new one.
            if (pInfo.m_MasterAvatarDescription == null)
            {
                pInfo.m_MasterAvatarDescription =  Microsoft.Xna.Framework.GamerServices.AvatarDescription.CreateRandom();
            }

            
            m_AvatarControl.m_AvatarDescription = pInfo.m_MasterAvatarDescription;
            m_AvatarControl.m_AvatarRenderer = new Microsoft.Xna.Framework.GamerServices.AvatarRenderer(m_AvatarControl.m_AvatarDescription);

            // Quad bikes get their own idle set; Update makes the same choice again whenever the
            // driver's animation stops.
            if (pInfo.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_QUAD_BIKE)
                m_AvatarControl.SetQuadBikeIdles();
            else
                m_AvatarControl.SetDriverIdles(m_PlayerBase);
                
        }

        //==============================================================================================
        public enum INDEX
        {
            /// <summary>
            /// Names the m_Suspension slots. Update treats 2 and 3 as the front axle for slope and
            /// steering, and 0 and 1 as the back axle. MAX equals 4, the wheel count.
            /// </summary>
            BACKLEFT = 0,
            BACKRIGHT,
            FRONTLEFT,
            FRONTRIGHT,
            MAX,
        };

        //==============================================================================================
        public void ClearPassangerList()
        {
            // Empties the car: count to zero and every slot to -1, which Update's passenger loop
            // treats as no avatar.
            m_nPassangers = 0;
            m_nAvatarPassangerIndex[0] = -1;
            m_nAvatarPassangerIndex[1] = -1;
            m_nAvatarPassangerIndex[2] = -1;
            m_nAvatarPassangerIndex[3] = -1;
        }

        //==============================================================================================
        public SoundControl_Game GetSound()
        {
            // All sounds go through the shared game sound controller instead of a per-car
            // instance.
            return Game1.m_gGameBase.GetGameCode().m_SoundControl;
        }

        //==============================================================================================
        public void DrawLinePos(Vector3 _Pos, Color _color)
        {
        }
        //==============================================================================================
        void MarkWheelTracks(int _nIndex, float _fAngleExtra)
        {
            Vector3 OldPos = m_Suspension[_nIndex].GetWorldPosition();
            float nAngle = m_Suspension[_nIndex].m_yAngle;
            nAngle += _fAngleExtra;

            if (m_Suspension[_nIndex].m_ModelID == MODELS.MOD_Car_Wheel_Left)
                nAngle += (float)Math.PI;

            Vector3 NewPos = OldPos;

            float OffX = (float)Math.Cos(nAngle) * 14;
            float OffY = (float)Math.Sin(nAngle) * 14;

            NewPos.X += OffX;
            NewPos.Z -= OffY;

            OffX = (float)Math.Cos(nAngle) * 4;
            OffY = (float)Math.Sin(nAngle) * 4;
            OldPos.X += OffX;
            OldPos.Z -= OffY;

            Vector3 NewPos2 = Base_Items.GetCurrentMap3D().GetHightMap(OldPos);
            Vector3 NewPos3 = Base_Items.GetCurrentMap3D().GetHightMap(NewPos);

            if (NewPos2.Y + 25 > OldPos.Y)
            {
                NewPos2.Y += 3;
                NewPos3.Y += 3;
            }
        }
        //==============================================================================================
        public void SetRumble_HitWall()
        {
            // Rumbles the main active pad, cast to PlayerIndex, with this method's own strength
            // and duration arguments; Update calls it only on a blocked move at more than 1 unit
            // of power in either direction.
            RumbleControll rRumble = m_PlayerBase.GetRumbleControll();
            rRumble.SetUsingRumble(true);
            rRumble.Set((PlayerIndex)ENGINE.GameCode.m_Controls.GetMainActivePad(), 1.00f, 1, 0.25f);
        }
        //==============================================================================================
        public void SetRumble_InWater()
        {
            // The delay is set before rumbling. Traced through Update's `m_nRumbleDelay_Water-- <
            // 0` check, 5 counts down 5, 4, 3, 2, 1, 0 without firing and fires on the seventh
            // fast wet frame. A fresh 0 fires on the second wet frame.
            m_nRumbleDelay_Water = 5;
            RumbleControll rRumble = m_PlayerBase.GetRumbleControll();
            rRumble.SetUsingRumble(true);
            rRumble.Set((PlayerIndex)ENGINE.GameCode.m_Controls.GetMainActivePad(), 0.50f, 3, 0.25f);
        }

        //==============================================================================================
        public void Update_WaterMudSound()
        {
            // Picks the current level's layer effect and applies it once per call. Update calls
            // this once for each wheel found under the water line, so drag stacks per wheel: with
            // mud and four wet wheels, power 3 falls 3, 2.8, 2.6, 2.4, 2.2 in one frame.
            PlayerGamerData pInfo = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);
            Table_Level_Discription.LEVELDATA LevelData = Table_Level_Discription.GetLevelDataFromIndex(pInfo.m_nCarGameMode, pInfo.m_nCarLevel);
            if (LevelData.m_LayerEffect == Table_Level_Discription.LAYEREFFECT.WATER)
            {
                // A dry car (countdown at 0) gets the splash once. Every later contact keeps the
                // countdown full, plays the running water sound, and bleeds 0.025 power while
                // power is above 2.
                if (m_nDryingCar == 0)
                {
                    m_nDryingCar = 25;
                    GetSound().Play_WaterSplash_Effect();
                }
                else
                {
                    m_nDryingCar = 25;
                    GetSound().Play_Water_Effect(SOUNDS.SND_Water);

                    if (m_fPower > 2)
                        m_fPower -= 0.025f;
                }
            }

            if (LevelData.m_LayerEffect == Table_Level_Discription.LAYEREFFECT.MUD)
            {
                // Mud bleeds 0.2 per call while power is above 1, much harder than water.
                GetSound().Play_Water_Effect(SOUNDS.SND_Mud);

                if (m_fPower > 1)
                    m_fPower -= 0.2f;
            }
        }
        
        //==============================================================================================
        public override void Update()
        {
            #region Update Avatar
            // Restarts idles when the driver's current animation has ended, using the same
            // quad-bike test as the constructor.
            if (m_AvatarControl.Update_IsPlaying() == false)
            {
                PlayerGamerData pInfo = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);
                if (pInfo.m_nCarModelIndex == Table_Car_Discription.CARS.CARS_QUAD_BIKE)
                    m_AvatarControl.SetQuadBikeIdles();
                else
                    m_AvatarControl.SetDriverIdles(m_PlayerBase);
            }

            // Only seats 0 to 2 are checked, matching the three-passenger limit; empty seats hold
            // -1.
            for (int i = 0; i < 3; i++)
            {
                if (m_nAvatarPassangerIndex[i] != -1)
                {
                    AvatarControl rControl = Table_Car_Discription.GetAvatarControl(m_nAvatarPassangerIndex[i]);
                    if (rControl.Update_IsPlaying() == false)
                        rControl.SetPassangerIdels();
                }
            }
            #endregion

            Vector3 pos = m_PlayerBase.m_Position;
            Vector3 rot = m_PlayerBase.m_Rotation;

            // Rotation composed as X, then Z, then Y. The collision tests and the draw methods
            // build the same matrix, so offsets computed here match what is drawn and tested.
            Matrix CarRotation = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) * Matrix.CreateRotationY(rot.Y);

            Vector3 CarOff = new Vector3(0, 0, -40);
            Vector3 CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);

            // Anchor 40 units back along the rotated Z axis, used by FixWheels further down this
            // frame.
            m_CarFinalPos = pos + CarOff2;


            // Ground heights under the two front wheels, averaged; the next statement does the
            // same for the back pair.
            Vector3 FrontCenter = Vector3.Lerp(ENGINE.Base_Items.GetCurrentMap3D().GetHightMap(m_Suspension[2].GetWorldPosition()),
                                               ENGINE.Base_Items.GetCurrentMap3D().GetHightMap(m_Suspension[3].GetWorldPosition()), 0.5f);

            Vector3 BackCenter = Vector3.Lerp(  ENGINE.Base_Items.GetCurrentMap3D().GetHightMap(m_Suspension[0].GetWorldPosition()),
                                                ENGINE.Base_Items.GetCurrentMap3D().GetHightMap(m_Suspension[1].GetWorldPosition()), 0.5f);

            // A lower front adds the height difference divided by 400 to power: back ground at 120
            // and front at 80 gives 40 / 400 = 0.1 extra per frame. A higher front subtracts the
            // same way.
            if (FrontCenter.Y < BackCenter.Y)
            {
                m_fHillDiff = BackCenter.Y - FrontCenter.Y;
                m_fPower += m_fHillDiff / 400;
            }

            if (FrontCenter.Y > BackCenter.Y)
            {
                m_fHillDiff = FrontCenter.Y - BackCenter.Y;
                m_fPower -= m_fHillDiff / 400;
            }

            m_fHillDiff = BackCenter.Y - FrontCenter.Y;


            // X zeroes power at this point, but trigger input further down still adds this frame's
            // throttle.
            if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_Button_X)
            {
                m_fPower = 0;
            }

            // Cleared by the sand start-up path so the normal throttle step does not add power a
            // second time in the same frame.
            bool bAdjustSpeed = true;

            // Set during the sand start-up so the back wheels get extra spin further down.
            bool bManFly = false;
            Table_Envioment.Table_Envioment_Detials EnviomentInfo = CAR_3D.Table_Envioment.GetCurrentLevelDetials();

            // Raised when any wheel sits below height -2 while particle link 1 is set; it stops
            // the drying countdown for this frame.
            bool bInSand = false;

            // On sand, a car nearly at rest (power under 0.03) with the right trigger past 0.5
            // takes this start-up path instead of normal throttle: it sprays sand from the
            // back-left wheel and gets a reduced boost.
            if (EnviomentInfo.m_nEnviomentID == CAR_3D.ENVIOMENTS.DAY_SAND)
            {
                if (m_fPower >= 0.03f)
                {
                }
                else
                    if (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_fRightTrigger > 0.5f)
                    {
                        // Link 0 names the sand particle item; the cast result is checked for null
                        // before use, so a missing emitter only skips the spray.
                        Effect_Particle Sand = (Effect_Particle)GetItem(m_PlayerBase.m_Links[0]);

                        Vector3 SandOff = new Vector3(0, 30, 150);
                        Vector3 SandOff2 = Vector3.TransformNormal(SandOff, CarRotation);

                        if (Sand != null)
                            Sand.AddExtra(m_Suspension[0].GetWorldPosition(), SandOff2);

                        bAdjustSpeed = false;
                        bManFly = true;

                        // Boost is trigger / 12.5, then divided by 3: a full trigger gives 1.0 /
                        // 12.5 / 3, about 0.027 per frame.
                        float fNewPower = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_fRightTrigger;
                        fNewPower = fNewPower / 12.5f;

                        if (EnviomentInfo.m_nEnviomentID == CAR_3D.ENVIOMENTS.DAY_SAND)
                            fNewPower /= 3;

                        m_fPower += fNewPower;

                    }
            }

            // Normal throttle above a 0.02 trigger dead zone adds trigger / 12.5: a full trigger
            // gives 0.08 per frame, or 0.064 on sand after the 0.8 factor.
            if ((bAdjustSpeed == true) && (GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_fRightTrigger > 0.02f))
            {
                float fNewPower = GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()].m_fRightTrigger;
                fNewPower = fNewPower / 12.5f;

                if (EnviomentInfo.m_nEnviomentID == CAR_3D.ENVIOMENTS.DAY_SAND)
                    fNewPower *= 0.8f;

                m_fPower += fNewPower;
            }


            // Spray, sound and water drag run only above 0.4 power either way and only when
            // particle link 1 is set. A wheel below height -2 counts as submerged.
            if ((m_fPower > 0.4f) || (m_fPower < -0.4f))
            {
                if (m_PlayerBase.m_Links[1] > 0)
                {
                    // Front-left wheel. It is the only wheel that drives the water rumble, and its
                    // spray comes from particle link 2.
                    Vector3 OldPos = m_Suspension[2].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        if (m_nRumbleDelay_Water-- < 0)
                            SetRumble_InWater();
                        Effect_Particle water = (Effect_Particle)GetItem(m_PlayerBase.m_Links[2]);
                        if (water != null)
                        {
                            // Turning the car matrix a quarter turn about Y makes the 20-unit
                            // offset and 50-unit velocity point across the car instead of along
                            // it; the sign follows the direction of travel.
                            Matrix CarRotationWheel = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) *

                                                      Matrix.CreateRotationY(rot.Y - (float)(Math.PI / 2));

                            if (m_fPower < 0)
                            {
                                Vector3 TruckOff = new Vector3(0, 0, -20);
                                Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotationWheel);

                                Vector3 TruckOffVelocity = new Vector3(0, 10, -50);
                                Vector3 TruckOffVelocity2 = Vector3.TransformNormal(TruckOffVelocity, CarRotationWheel);

                                water.AddExtra(OldPos + TruckOff2, TruckOffVelocity2);
                            }
                            else
                            {
                                Vector3 TruckOff = new Vector3(0, 0, 20);
                                Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotationWheel);

                                Vector3 TruckOffVelocity = new Vector3(0, 10, 50);
                                Vector3 TruckOffVelocity2 = Vector3.TransformNormal(TruckOffVelocity, CarRotationWheel);

                                water.AddExtra(OldPos + TruckOff2, TruckOffVelocity2);
                            }
                            // For the front wheels, sound, drag and the contact flag apply only
                            // when the link-2 particle item exists.
                            Update_WaterMudSound();
                            bInSand = true;
                        }

                    }

                    // Front-right wheel mirrors the front-left one with a plus quarter turn so its
                    // spray leaves the opposite side; it never rumbles.
                    OldPos = m_Suspension[3].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        Effect_Particle water = (Effect_Particle)GetItem(m_PlayerBase.m_Links[2]);
                        if (water != null)
                        {
                            Matrix CarRotationWheel = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) *

                                                    Matrix.CreateRotationY(rot.Y + (float)(Math.PI / 2));

                            if (m_fPower < 0)
                            {
                                Vector3 TruckOff = new Vector3(0, 0, -20);
                                Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotationWheel);

                                Vector3 TruckOffVelocity = new Vector3(0, 10, -50);
                                Vector3 TruckOffVelocity2 = Vector3.TransformNormal(TruckOffVelocity, CarRotationWheel);

                                water.AddExtra(OldPos + TruckOff2, TruckOffVelocity2);
                            }
                            else
                            {
                                Vector3 TruckOff = new Vector3(0, 0, 20);
                                Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotationWheel);

                                Vector3 TruckOffVelocity = new Vector3(0, 10, 50);
                                Vector3 TruckOffVelocity2 = Vector3.TransformNormal(TruckOffVelocity, CarRotationWheel);

                                water.AddExtra(OldPos + TruckOff2, TruckOffVelocity2);
                            }
                            Update_WaterMudSound();
                            bInSand = true;
                        }
                    }

                    //==============================
                    OldPos = m_Suspension[0].GetWorldPosition();
                    // The back wheels spray from particle link 1 along the car's own axis,
                    // pointing forward or back with the sign of power. The left wheel uses a
                    // 100-unit push and the right wheel 90 with a slightly higher lift.
                    if (OldPos.Y < -2)
                    {
                        Effect_Particle water = (Effect_Particle)GetItem(m_PlayerBase.m_Links[1]);

                        if (m_fPower < 0)
                        {
                            Vector3 TruckOff = new Vector3(0, 10, -100);
                            Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotation);
                            water.AddExtra(OldPos, TruckOff2);

                        }
                        else
                        {
                            Vector3 TruckOff = new Vector3(0, 10, 100);
                            Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotation);
                            water.AddExtra(OldPos, TruckOff2);
                        }

                        Update_WaterMudSound();
                        bInSand = true;
                    }

                    OldPos = m_Suspension[1].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        Effect_Particle water1 = (Effect_Particle)GetItem(m_PlayerBase.m_Links[1]);
                        if (m_fPower < 0)
                        {
                            Vector3 TruckOff = new Vector3(0, 13, -90);
                            Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotation);
                            water1.AddExtra(OldPos, TruckOff2);

                        }
                        else
                        {
                            Vector3 TruckOff = new Vector3(0, 13, 90);
                            Vector3 TruckOff2 = Vector3.TransformNormal(TruckOff, CarRotation);
                            water1.AddExtra(OldPos, TruckOff2);
                        }
                        Update_WaterMudSound();
                        bInSand = true;
                    }
                }
            }
            else
            {
                // Slow cars only record wheel contact, with no spray, sound or drag, so the drying
                // countdown still pauses while parked in water.
                if (m_PlayerBase.m_Links[1] > 0)
                {
                    Vector3 OldPos = m_Suspension[0].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        bInSand = true;
                    }

                    OldPos = m_Suspension[1].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        bInSand = true;
                    }

                    //=========================
                    OldPos = m_Suspension[2].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        bInSand = true;
                    }

                    OldPos = m_Suspension[3].GetWorldPosition();
                    if (OldPos.Y < -2)
                    {
                        bInSand = true;
                    }
                }
                // Resetting the delay means the first fast wet frame after slowing down rumbles on
                // the second frame, as traced in SetRumble_InWater.
                m_nRumbleDelay_Water = 0;
            }

            if ((bInSand == false) && (m_nDryingCar > 0))
            {
                m_nDryingCar -= 1;
            }


            // The left trigger removes 0.05 per frame, braking and then reversing. The -1.5 floor
            // is enforced only here, while the trigger is held.
            if (GameCode.m_Controls.pControl[ENGINE.GameCode.m_Controls.GetMainActivePad()].m_fLeftTrigger > 0.02f)
            {
                m_fPower -= 0.05f;

                if (m_fPower < -1.5f)
                    m_fPower = -1.5f;
            }

            // Forward cap, applied every frame after all additions.
            if (m_fPower > 4.5f)
                m_fPower = 4.5f;

            // Rolling friction of 0.01 per frame toward about 0.01: power 1.0 becomes 0.99, -0.5
            // becomes -0.49, 0.005 goes up to 0.015 then back down to 0.005, and exactly 0.01
            // stays put.
            if (m_fPower < 0.01f)
                m_fPower += 0.01f;

            if (m_fPower > 0.01f)
                m_fPower -= 0.01f;

            //===================================================================

            float fTurn = GameCode.m_Controls.pControl[ENGINE.GameCode.m_Controls.GetMainActivePad()].m_StickX;

            float fAmountOff = 0.5f;
            // At full stick the angle reaches the 0.5 limit in 10 frames. fAmountOff is only a
            // local setting here, and fMinTurnAmount is the clamp limit.
            m_fCarTurnAngle += fTurn * 0.05f;

            float fMinTurnAmount = 0.5f;
            if (m_fCarTurnAngle > fMinTurnAmount)
            {
                m_fCarTurnAngle = fMinTurnAmount;
            }

            if (m_fCarTurnAngle < -fMinTurnAmount)
            {
                m_fCarTurnAngle = -fMinTurnAmount;
            }

            // The drag helpers are applied to the angle only when the stick is inside plus or
            // minus 0.1, so a held stick keeps its angle.
            if ((fTurn > -0.1f) && (fTurn < 0.1f))
            {
                MATH_LIB.Math_Lib.Drag_Negitave(ref m_fCarTurnAngle, 0.1f);
                MATH_LIB.Math_Lib.Drag_Positive(ref m_fCarTurnAngle, 0.1f);
            }


            // Yaw scales with power, so a stopped car does not turn and reverse power flips the
            // steering direction. At angle 0.5 and power 4.5, yaw drops by 0.5 × 4.5 / 64, about
            // 0.035 radians per frame.
            m_PlayerBase.m_Rotation.Y -= m_fCarTurnAngle * (m_fPower / 64);


            // The front wheels show the steering angle with the opposite sign to the stored value.
            m_Suspension[2].m_yAngle = -m_fCarTurnAngle;
            m_Suspension[3].m_yAngle = -m_fCarTurnAngle;


            //===================================================================
            Vector3 ManOff = new Vector3(0, 0, m_fPower);
            // Actual movement step, subtracted from the position below, so positive power moves
            // toward the rotated minus Z.
            Vector3 ManOff2 = Vector3.TransformNormal(ManOff, CarRotation);

            // The collision probe reaches 1.2 times the step, and slow forward motion adds 1 so
            // the test still looks ahead: power 0.5 gives 0.6 + 1 = 1.6. Reverse and zero power
            // are not extended.
            Vector3 ManOff3 = new Vector3(0, 0, m_fPower * 1.2f);

            if ((ManOff3.Z > 0.0f) && (ManOff3.Z < 1.0f))
                ManOff3.Z += 1;


            Vector3 ManOff32 = Vector3.TransformNormal(ManOff3, CarRotation);

            // Engine sound value is 2 + hill difference / 25, plus power / 4 when moving forward:
            // a hill difference of 50 at power 4 gives 2 + 2 + 1 = 5.
            float fSpeed = m_fHillDiff / 25;
            fSpeed += 2;
            if (m_fPower > 0)
                fSpeed += (m_fPower / 4);

            GetSound().Play_CAR_UpdateSpeed(fSpeed);

            // The move happens only if the probe point is free. CanWeMoveInTo may also pick up a
            // passenger during this call and still return true.
            if (CanWeMoveInTo(m_PlayerBase.m_Position - ManOff32) == true)
            {
                m_PlayerBase.m_Position -= ManOff2;
            }
            else
            {
                // Crash feedback needs more than 1 unit of power either way; any blocked move
                // zeroes power whatever its size.
                if (m_fPower > 1.0f)
                {
                    SetRumble_HitWall();
                    GetSound().Play_CAR_Crash();
                }

                if (m_fPower < -1.0f)
                {
                    SetRumble_HitWall();
                    GetSound().Play_CAR_Crash();
                }

                m_fPower = 0;
            }

            // Wheel spin per frame is proportional to power; negative power spins the wheels the
            // other way.
            float fRoll = m_fPower / 30;

            foreach (SuspensionBase _Wheel in m_Suspension)
            {
                // Each wheel's own Update runs before its roll is adjusted for this frame.
                _Wheel.Update();
                _Wheel.m_fRoll -= fRoll;
            }

            // Back wheels spin an extra 0.15 during the sand start-up, shown as wheel spin while
            // the car barely moves.
            if (bManFly == true)
            {
                m_Suspension[0].m_fRoll -= 0.15f;
                m_Suspension[1].m_fRoll -= 0.15f;
            }


            // Eight passes of FixWheels against the current rotation and anchor before settling
            // begins.
            for (int i = 0; i < 8; i++)
            {
                foreach (SuspensionBase _Wheel in m_Suspension)
                {
                    _Wheel.FixWheels(CarRotation, m_CarFinalPos, rot);
                }
            }

            float fOffSpeed = 0.5f;
            // Four settling passes with steps of 0.5, 0.25, 0.125 and 0.0625, at most 0.9375 units
            // per frame. The body moves down only when all four wheels report m_bMoveDown and up
            // only when all four report m_bMoveUp, and each wheel's offset changes by the same
            // step.
            for (int i = 0; i < 4; i++)
            {
                foreach (SuspensionBase _Wheel in m_Suspension)
                {
                    _Wheel.FixWheels(CarRotation, m_CarFinalPos, rot);
                }

                Vector3 FinalOff = Vector3.TransformNormal(new Vector3(0, fOffSpeed, 0), CarRotation);

                if ((m_Suspension[2].m_bMoveDown == true) &&
                    (m_Suspension[3].m_bMoveDown == true) &&
                    (m_Suspension[0].m_bMoveDown == true) &&
                    (m_Suspension[1].m_bMoveDown == true))
                {
                    m_PlayerBase.m_Position.Y -= fOffSpeed;
                    m_Suspension[2].ModOffSet(fOffSpeed);
                    m_Suspension[3].ModOffSet(fOffSpeed);

                    m_Suspension[0].ModOffSet(fOffSpeed);
                    m_Suspension[1].ModOffSet(fOffSpeed);
                }


                if ((m_Suspension[2].m_bMoveUp == true) &&
                    (m_Suspension[3].m_bMoveUp == true) &&
                    (m_Suspension[0].m_bMoveUp == true) &&
                    (m_Suspension[1].m_bMoveUp == true))
                {
                    m_PlayerBase.m_Position.Y += fOffSpeed;
                    m_Suspension[2].ModOffSet(fOffSpeed);
                    m_Suspension[3].ModOffSet(fOffSpeed);

                    m_Suspension[0].ModOffSet(fOffSpeed);
                    m_Suspension[1].ModOffSet(fOffSpeed);
                }

                fOffSpeed /= 2;
            }

            // Tilt is worked out from the wheel positions after settling, so it sees this frame's
            // heights.
            FixBodyRoll();

        }
        //==============================================================================================
        private void FixBodyRoll()
        {
            // Wheel points raised by the clearance; the tilt below is computed from these raised
            // points.
            Vector3 m_Position0 = m_Suspension[0].GetWorldPosition();
            m_Position0.Y += m_fWheelOffGround;


            Vector3 m_Position1 = m_Suspension[1].GetWorldPosition();
            m_Position1.Y += m_fWheelOffGround;

            Vector3 m_Position2 = m_Suspension[2].GetWorldPosition();
            m_Position2.Y += m_fWheelOffGround;

            Vector3 m_Position3 = m_Suspension[3].GetWorldPosition();
            m_Position3.Y += m_fWheelOffGround;

            //================================================
            Vector3 FinalPosition0 = Vector3.Lerp(m_Position2, m_Position3, 0.5f);
            Vector3 NewVector0 = m_Position2 - m_Position3;
            NewVector0.Normalize();

            Vector3 FinalPosition1 = Vector3.Lerp(m_Position0, m_Position1, 0.5f);
            Vector3 NewVector1 = m_Position0 - m_Position1;
            NewVector1.Normalize();

            // Pitch is taken from the back-axle midpoint minus the front-axle midpoint,
            // normalised. acos(Y) - pi/2 gives 0 when level, and a Y component of 0.1 gives about
            // 1.4706 - 1.5708 = -0.100, so a raised back yields a negative target.
            Vector3 FinalPositionZ = Vector3.Lerp(FinalPosition1, FinalPosition0, 0.5f);
            Vector3 FinalVectorZ = FinalPosition1 - FinalPosition0;
            FinalVectorZ.Normalize();

            float tempVecHeight0 = (float)Math.Acos(FinalVectorZ.Y);
            tempVecHeight0 -= (float)(Math.PI / 2);

            for (int i = 0; i < 3; i++)
            {
                // The angle helper is applied three times per frame to rotation X, with 0.01 and
                // 0.03 as its extra arguments, toward the pitch target.
                m_PlayerBase.m_Rotation.X = MATH_LIB.Math_Lib.TurnToFaceAngleGap(m_PlayerBase.m_Rotation.X, tempVecHeight0, 0.01f, 0.03f);
            }

            //==========================================================




            Vector3 FinalPosition0a = Vector3.Lerp(m_Position2, m_Position0, 0.5f);
            // Roll uses the left pair (2, 0) against the right pair (3, 1), with the same acos(Y)
            // - pi/2 formula, and is applied to rotation Z.
            Vector3 NewVector0a = m_Position2 - m_Position0;
            NewVector0a.Normalize();

            Vector3 FinalPosition1a = Vector3.Lerp(m_Position3, m_Position1, 0.5f);
            Vector3 NewVector1a = m_Position3 - m_Position1;
            NewVector1a.Normalize();

            Vector3.Lerp(FinalPosition0a, FinalPosition1a, 0.5f);

            Vector3 FinalVectorX = FinalPosition0a - FinalPosition1a;
            FinalVectorX.Normalize();

            float tempVecHeight1 = (float)Math.Acos(FinalVectorX.Y);
            tempVecHeight1 -= (float)(Math.PI / 2);

            for (int i = 0; i < 3; i++)
            {
                m_PlayerBase.m_Rotation.Z = MATH_LIB.Math_Lib.TurnToFaceAngleGap(m_PlayerBase.m_Rotation.Z, tempVecHeight1, 0.01f, 0.03f);
            }
        }

        //==============================================================================================
        public bool CanWeMoveInTo(Vector3 _NewPos)
        {
            // Scans item slots 0 to 189 and returns false at the first blocking item. Map items
            // are tested at any distance, while solid sprites and model triggers are tested only
            // within 250 and 160 units. Items later in the scan are never reached once an earlier
            // one decides the result.
            PlayerGamerData pInfo = m_PlayerBase.GetPlayerGamerData();
            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);

            for (int k = 0; k < 190; k++)
            {
                if (GetItem(k) == null)
                    continue;

                if (GetItem(k).IsItemValidMap3D() == true)
                {
                    MapData3D_Item rItem = (MapData3D_Item)GetItem(k);

                    if (TestCarWith(rItem, _NewPos) == true)
                        return false;
                }

                if (GetItem(k).IsItemValidSprite3D() == true)
                {
                    SpriteData3D rItem = (SpriteData3D)GetItem(k);

                    // Only base types 0 and 5 that are also Solid_Object3D are tested as solids.
                    if ((rItem.m_BaseType == 0) || (rItem.m_BaseType == 5))
                    {
                        CAR_3D.Solid_Object3D rItem2 = rItem as CAR_3D.Solid_Object3D;

                        if (rItem2 != null)
                        {
                            if (rItem2.m_Collision != null)
                            {
                                // A collision range of 0 exempts the object. A null collision
                                // falls through to the Solid_Object3D test, which routes it to the
                                // script test.
                                if (rItem2.m_Collision.m_nRange == 0)
                                    continue;
                            }

                            Vector3 MidDif = rItem2.m_Position - _NewPos;
                            float fRange = MATH_LIB.Math_Lib.GetRangeOf(MidDif);
                            if (fRange < 250)
                            {
                                if (TestCarWith(rItem2, _NewPos) == true)
                                    return false;
                            }
                        }
                    }
                }

                if (GetItem(k).IsItemValidTrigger() == true)
                {
                    TriggerData_Base rItem = (TriggerData_Base)GetItem(k);

                    if (rItem.m_TriggerType == TRIGGER_TYPES.MODEL_3D)
                    {
                        ENGINE.TriggerData_Model3D rTrigger = rItem as ENGINE.TriggerData_Model3D;

                        if (rTrigger != null)
                        {
                            Vector3 MidDif = rItem.GetVector3() - _NewPos;
                            float fRange = MATH_LIB.Math_Lib.GetRangeOf(MidDif);
                            if (fRange < 160)
                            {
                                if (TestCarWith(rTrigger, _NewPos) == true)
                                {
                                    // Touching a model-3 trigger with a free seat boards that
                                    // avatar and allows the move, returning at once without
                                    // testing the remaining items for this position.
                                    if ((rTrigger.m_nModelId == 3) && (m_nPassangers < 3))
                                    {
                                        PlayerPickUpAvatar(rTrigger);
                                        return true;
                                    }

                                    return false;
                                }
                            }
                        }
                    }
                }

            }
            return true;
        }

        //==============================================================================================
        public void PlayerPickUpAvatar(TriggerData_Model3D _TriggerModel)
        {
            // Fills the next free seat. Only the first passenger is set to the sitting idle here;
            // the others get their idle from Update once their current animation is not playing. A
            // count of 3 writes no seat but still runs the trigger, rumble and sound calls.
            switch (m_nPassangers)
            {
                case 0:
                    m_nAvatarPassangerIndex[0] = _TriggerModel.m_nAvatarIndex;
                    SetPassangerSittingIdle(0);
                    m_nPassangers++;
                    break;

                case 1:
                    m_nAvatarPassangerIndex[1] = _TriggerModel.m_nAvatarIndex;
                    m_nPassangers++;
                    break;

                case 2:
                    m_nAvatarPassangerIndex[2] = _TriggerModel.m_nAvatarIndex;
                    m_nPassangers++;
                    break;
            }

            _TriggerModel.SetLasterFrame();
            SetRumble_PickUpAvatar();
            GetSound().Play_CAR_PickUpAvatar();
        }


        //==============================================================================================
        public void SetPassangerSittingIdle(int nPassanger)
        {
            // Looks up the avatar by the index stored in the seat, so the seat must already be
            // filled before this is called.
            AvatarControl rControl = Table_Car_Discription.GetAvatarControl(m_nAvatarPassangerIndex[nPassanger]);
            rControl.SetPassangerIdels();
        }

        //==============================================================================================
        public void SetRumble_PickUpAvatar()
        {
            RumbleControll rRumble = m_PlayerBase.GetRumbleControll();
            rRumble.SetUsingRumble(true);
            // Same pad and rumble pattern as the other rumble setters, with its own arguments.
            rRumble.Set((PlayerIndex)ENGINE.GameCode.m_Controls.GetMainActivePad(), 1.00f, 2, 0.05f);
        }
        //==============================================================================================
        public bool TestCarWith(MapData3D_Item _MapObject, Vector3 _pos)
        {
            // Returns true on collision, the opposite of the item's CanWeMoveTo. The five car-part
            // entries 16 to 20 become spheres at the candidate position, with non-null entries
            // only; offsets are rotated by the car's current rotation, not a predicted one.
            PlayerGamerData pInfo = m_PlayerBase.GetPlayerGamerData();
            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);
            Matrix CarRotation = Matrix.CreateRotationX(m_PlayerBase.m_Rotation.X) * Matrix.CreateRotationZ(m_PlayerBase.m_Rotation.Z) * Matrix.CreateRotationY(m_PlayerBase.m_Rotation.Y);



            for (int i = 16; i < 21; i++)
            {
                if (m_MyParts[i] != null)
                {
                    Vector3 BodyOff = Vector3.TransformNormal(m_MyParts[i].m_vecOffSetPos, CarRotation);

                    BoundingSphere Sphere = new BoundingSphere(_pos + BodyOff, m_MyParts[i].m_nCollisionRange);

                    if (_MapObject.CanWeMoveTo(Sphere, _pos, this.m_PlayerBase) == false)
                        return true;
                }
            }

            return false;
        }

        //==============================================================================================
        public bool TestCarWith_Script(Solid_Object3D_Script _SolidObject, Vector3 _pos)
        {
            // An object whose animation id is 0 never blocks. Otherwise each body sphere is tested
            // by the object's graphic script against the object's own position.
            if (_SolidObject.m_pAnim3D.m_AnimId == 0)
                return false;


            PlayerGamerData pInfo = m_PlayerBase.GetPlayerGamerData();
            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);
            Matrix CarRotation = Matrix.CreateRotationX(m_PlayerBase.m_Rotation.X) * Matrix.CreateRotationZ(m_PlayerBase.m_Rotation.Z) * Matrix.CreateRotationY(m_PlayerBase.m_Rotation.Y);

            for (int i = 16; i < 21; i++)
            {
                if (m_MyParts[i] != null)
                {
                    Vector3 BodyOff = Vector3.TransformNormal(m_MyParts[i].m_vecOffSetPos, CarRotation);

                    BoundingSphere Sphere = new BoundingSphere(_pos + BodyOff, m_MyParts[i].m_nCollisionRange);

                    if (_SolidObject.m_pAnim3D.m_pGraphicScript.CanWeMoveTo(_SolidObject.m_pAnim3D, Sphere, _SolidObject.m_Position) == false)
                        return true;
                }
            }

            return false;
        }
        //==============================================================================================
        public bool TestCarWith(Solid_Object3D _SolidObject, Vector3 _pos)
        {

            // Solids without collision data are handled as scripted objects through
            // TestCarWith_Script.
            Solid_Object3D_Script rScript;

            if (_SolidObject.m_Collision == null)
            {
                rScript = _SolidObject as Solid_Object3D_Script;
                return TestCarWith_Script(rScript, _pos);
            }

            PlayerGamerData pInfo = m_PlayerBase.GetPlayerGamerData();
            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);
            Matrix CarRotation = Matrix.CreateRotationX(m_PlayerBase.m_Rotation.X) * Matrix.CreateRotationZ(m_PlayerBase.m_Rotation.Z) * Matrix.CreateRotationY(m_PlayerBase.m_Rotation.Y);

            for (int i = 16; i < 21; i++)
            {
                if (m_MyParts[i] != null)
                {
                    Vector3 BodyOff = Vector3.TransformNormal(m_MyParts[i].m_vecOffSetPos, CarRotation);

                    // Each non-null body sphere is tested against the object's collision shape;
                    // the first hit reports a collision.
                    if (_SolidObject.m_Collision.TestSphere(_SolidObject, _pos + BodyOff, m_MyParts[i].m_nCollisionRange) == true)
                        return true;
                }
            }

            return false;
        }
        //==============================================================================================
        public bool TestCarWith(ENGINE.TriggerData_Model3D _SolidObject, Vector3 _pos)
        {
            Matrix CarRotation = Matrix.CreateRotationX(m_PlayerBase.m_Rotation.X) * Matrix.CreateRotationZ(m_PlayerBase.m_Rotation.Z) * Matrix.CreateRotationY(m_PlayerBase.m_Rotation.Y);

            PlayerGamerData pInfo = m_PlayerBase.GetPlayerGamerData();
            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);

            // A trigger with a collision range of 0 never blocks, matching the zero-range skip for
            // solids in CanWeMoveInTo.
            if (_SolidObject.m_Collision.m_nRange != 0)
            {
                for (int i = 16; i < 21; i++)
                {
                    if (m_MyParts[i] != null)
                    {
                        Vector3 BodyOff = Vector3.TransformNormal(m_MyParts[i].m_vecOffSetPos, CarRotation);

                        if (_SolidObject.m_Collision.TestSphere(_SolidObject, _pos + BodyOff, m_MyParts[i].m_nCollisionRange) == true)
                            return true;
                    }
                }
            }

            return false;
        }

        //==============================================================================================
        public override void Draw_Glass()
        {
            // Glass pass: rebuilds the same anchor and raised centre as Draw, so the glass sits
            // exactly on the body. It draws the night-only part 14, and part 11 when the camera is
            // inside the car.
            PlayerGamerData pInfo = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);
            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);

            Vector3 pos = m_PlayerBase.m_Position;
            Vector3 rot = m_PlayerBase.m_Rotation;

            ENGINE.Base_Items.GetCurrentMap3D().GetHightMap(pos);

            Matrix CarRotation = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) * Matrix.CreateRotationY(rot.Y);

            Vector3 CarOff = new Vector3(0, 0, -36);
            Vector3 CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);

            m_CarFinalPos = pos + CarOff2;




            // The body centre is lifted along the car's rotated up axis by the X component of part
            // 12's offset; Draw uses the same lift.
            CarOff = new Vector3(0, m_MyParts[12].m_vecOffSetPos.X, 0);
            CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);

            Vector3 DonutCentrePos = m_CarFinalPos + CarOff2;

            Table_Envioment.Table_Envioment_Detials pEnviomentInfo = CAR_3D.Table_Envioment.GetCurrentLevelDetials();

            // At night, part 14 is drawn alpha-blended with no face culling. Afterwards blending
            // goes to NonPremultiplied and culling to counter-clockwise, which later draws
            // inherit.
            if (pEnviomentInfo.m_nEnviomentID == CAR_3D.ENVIOMENTS.NIGHT)
            {

                GraphicsDevice _device = Game1.graphics.GraphicsDevice;

                _device.BlendState = BlendState.Opaque;
                _device.BlendState = BlendState.AlphaBlend;
                _device.DepthStencilState = DepthStencilState.Default;
                _device.RasterizerState = RasterizerState.CullNone;
                {
                    Table_Car_Discription.Car_Parts_Detials Body = m_MyParts[14];

                    if (Body != null)
                    {
                        CarOff = m_MyParts[14].m_vecOffSetPos;
                        CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                        Vector3 WheelPos = DonutCentrePos + CarOff2;

                        Game1.m_gDisplay3DBase.DrawModel_Jeep(WheelPos, rot, Body.m_ModelID, 0.5f, 93);
                    }
                }
                _device.BlendState = BlendState.NonPremultiplied;
                _device.DepthStencilState = DepthStencilState.Default;
                _device.RasterizerState = RasterizerState.CullCounterClockwise;
            }


            // From the in-car camera part 11 is drawn here at 0.2, instead of at 0.5 in Draw,
            // which skips it for that camera.
            if (this.m_PlayerBase.GetPlayerGamerData().m_CameraMode == CAMERA_MODE.INCAR_CAM)
            {
                CarOff = new Vector3(0, 0, 0);
                CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                Vector3 WheelPos = DonutCentrePos + CarOff2;

                Table_Car_Discription.Car_Parts_Detials Body = m_MyParts[11];
                if (Body != null)
                {
                    Game1.m_gDisplay3DBase.DrawModel_Basic(WheelPos, rot, Body.m_ModelID, 0.2f, 19);
                }
            }
        }

        //==============================================================================================
        public override void Draw()
        {
            Table_Envioment.GetCurrentLevelDetials();

            // Draw takes part and colour data from the vehicle's own player, unlike Draw_Glass,
            // which uses player 0.
            PlayerGamerData pInfo = m_PlayerBase.GetPlayerGamerData();

            Table_Car_Discription.Car_Parts_Detials[] m_MyParts = Table_Car_Discription.GetCarPartsTable(pInfo.m_nCarModelIndex);

            Vector3 pos = m_PlayerBase.m_Position;
            Vector3 rot = m_PlayerBase.m_Rotation;

            ENGINE.Base_Items.GetCurrentMap3D().GetHightMap(pos);

            Matrix CarRotation = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) * Matrix.CreateRotationY(rot.Y);

            Vector3 CarOff = new Vector3(0, 0, -36);
            Vector3 CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);

            m_CarFinalPos = pos + CarOff2;




            // Same centre as Draw_Glass; every part offset below is rotated by the car matrix and
            // added to this point.
            CarOff = new Vector3(0, m_MyParts[12].m_vecOffSetPos.X, 0);
            CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);

            Vector3 DonutCentrePos = m_CarFinalPos + CarOff2;

            #region Draw Driver
            Vector3 WheelPos;
            // The driver is hidden from the in-car camera and sits at part 7's offset.
            if (pInfo.m_CameraMode != CAMERA_MODE.INCAR_CAM)
            {
                CarOff = m_MyParts[7].m_vecOffSetPos;
                CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                WheelPos = DonutCentrePos + CarOff2;

                m_AvatarControl.Draw(WheelPos, rot);
            }


            // Seats 8, 9 and 10 are drawn only once enough passengers have boarded and the model
            // defines that seat part.
            if ((m_nPassangers > 0) && (m_MyParts[8] != null))
            {
                CarOff = m_MyParts[8].m_vecOffSetPos;
                CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                WheelPos = DonutCentrePos + CarOff2;

                Table_Car_Discription.GetAvatarControl(m_nAvatarPassangerIndex[0]).Draw(WheelPos, rot);
            }

            if ((m_nPassangers > 1) && (m_MyParts[9] != null))
            {
                CarOff = m_MyParts[9].m_vecOffSetPos;
                CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                WheelPos = DonutCentrePos + CarOff2;

                Table_Car_Discription.GetAvatarControl(m_nAvatarPassangerIndex[1]).Draw(WheelPos, rot);
            }

            if ((m_nPassangers > 2) && (m_MyParts[10] != null))
            {
                CarOff = m_MyParts[10].m_vecOffSetPos;
                CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                WheelPos = DonutCentrePos + CarOff2;

                Table_Car_Discription.GetAvatarControl(m_nAvatarPassangerIndex[2]).Draw(WheelPos, rot);
            }

            {
                // Part 15 is optional and tinted with the player's chosen car colour, like the
                // body.
                Table_Car_Discription.Car_Parts_Detials Body = m_MyParts[15];
                if (Body != null)
                {
                    CarOff = m_MyParts[15].m_vecOffSetPos;
                    CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                    WheelPos = DonutCentrePos + CarOff2;

                    Game1.m_gDisplay3DBase.DrawModel_Jeep(WheelPos, rot, Body.m_ModelID, 1.0f, Table_Color.ColorTable[pInfo.m_nCarColorIndex]);
                }
            }
            #endregion

            #region Draw BODY
            {
                // Part 1 is the only part drawn without a presence check, so every car table needs
                // it.
                Table_Car_Discription.Car_Parts_Detials Body = m_MyParts[1];
                Game1.m_gDisplay3DBase.DrawModel_Jeep(DonutCentrePos, rot, Body.m_ModelID, 1.0f, Table_Color.ColorTable[pInfo.m_nCarColorIndex]);
            }
            #endregion

            #region Draw CarRoof
            // Optional roof part, drawn with the basic model call.
            if (m_MyParts[6] != null)
            {
                Table_Car_Discription.Car_Parts_Detials Body = m_MyParts[6];

                CarOff = m_MyParts[6].m_vecOffSetPos;
                CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
                WheelPos = DonutCentrePos + CarOff2;

                Game1.m_gDisplay3DBase.DrawModel_Basic(WheelPos, rot, Body.m_ModelID, 1.0f, 0);
            }
            #endregion

            #region Draw Back Glass
            // Outside the in-car camera the back glass is drawn here; inside it, Draw_Glass draws
            // it.
            if (pInfo.m_CameraMode != CAMERA_MODE.INCAR_CAM)
            {
                Table_Car_Discription.Car_Parts_Detials Body = m_MyParts[11];
                if (Body != null)
                {
                    Game1.m_gDisplay3DBase.DrawModel_Basic(DonutCentrePos, rot, Body.m_ModelID, 0.5f, 19);
                }
            }
            #endregion

            #region Draw Wheels

            // Lifts the anchor by the clearance before the wheels are drawn. Update rebuilds the
            // anchor each frame, so this lift does not carry into the next frame's wheel fixing.
            CarOff = new Vector3(0, m_fWheelOffGround, 0);
            CarOff2 = Vector3.TransformNormal(CarOff, CarRotation);
            m_CarFinalPos += CarOff2;

            // Each wheel is drawn with its own index and the car's shared rotation and anchor.
            m_Suspension[0].DrawWorld(0, CarRotation, m_CarFinalPos, rot);
            m_Suspension[1].DrawWorld(1, CarRotation, m_CarFinalPos, rot);
            m_Suspension[2].DrawWorld(2, CarRotation, m_CarFinalPos, rot);
            m_Suspension[3].DrawWorld(3, CarRotation, m_CarFinalPos, rot);

            MarkWheelTracks(0, rot.Y);
            MarkWheelTracks(1, rot.Y);
            MarkWheelTracks(2, rot.Y);
            MarkWheelTracks(3, rot.Y);
            #endregion

            int rControllPad = m_PlayerBase.m_ControllPad;
        }

        //==============================================================================================
        public Base_Items GetItem(int _index)
        {
            // Items come from the shared game item table by slot; a slot can be empty, which
            // CanWeMoveInTo checks before use.
            return Game1.m_gGameBase.GetGameCode().GetItem(_index);
        }

    }
}

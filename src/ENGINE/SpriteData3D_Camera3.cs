/*
 * Drives the view of camera 0 of the CameraController singleton, in one of two ways on each
 * Update. While m_bFollowCamera is set, it glides along a fixed loop of position/target pairs from
 * m_Table_CameraList. Otherwise it reads the keyboard, turns the resulting angles into
 * m_fViewMatrix according to currentCameraMode, and copies target, position, projection and view
 * to that camera. Init has to run before Update, because it calls SetUpCameraList, which places
 * the camera on the first pair and resets the path timer. Position, target, the rotation matrix
 * and the yaw, pitch and roll values are shared by the input handler, the per-mode view code and
 * the path follower.
 */
using System;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TheGame;

namespace ENGINE
{
    public class SpriteData3D_Camera3 : SpriteData3D
    {
        /// <summary>
        /// Read as consecutive pairs: each even entry is an eye position and the odd entry after it
        /// is the point looked at, giving seven pairs. The last pair equals the first, so when the
        /// path wraps from the pair at index 10 back to index 0, the camera ends where it restarts.
        /// </summary>
        public static Vector3[] m_Table_CameraList = {new Vector3(-53.99991f, -2.4f, 365.2975f),
            new Vector3(-53.99991f, -2.4f, 364.2975f),
            new Vector3(-53.99991f, -2.4f, 0.2975f),
            new Vector3(-53.99991f, -2.4f, -1.2975f),
            new Vector3(-53.86253f, -2.739766f, -0.03599f),
            new Vector3(-52.87219f, -2.874614f, -0.06825f),
            
            new Vector3(153.86253f, -2.739766f, -0.03599f),
            new Vector3(154.8722f, -2.874614f, -0.06825f),
            new Vector3(-53.86253f, -2.739766f, -0.03599f),
            new Vector3(-52.87219f, -2.874614f, -0.06825f),
            new Vector3(-53.99991f, -2.4f, 0.2975f),
            new Vector3(-53.99991f, -2.4f, -1.2975f),
            new Vector3(-53.99991f, -2.4f, 365.2975f),
            new Vector3(-53.99991f, -2.4f, 364.2975f),
            };

        /// <summary>
        /// SwitchCameraMode steps through these by integer value, so the numbers set the cycle
        /// order: free, then chase, then orbit.
        /// </summary>
        public enum CameraMode { free = 0, chase = 1, orbit = 2};
            public CameraMode currentCameraMode;

            private Vector3 m_Position;
            private Vector3 m_DesiredPosition;
            private Vector3 m_Target;
            private Vector3 m_DesiredTarget;
            /// <summary>
            /// Offset from the followed point in local space. Chase transforms it by the followed
            /// object's world matrix and orbit by the camera's own rotation, so (0, 0, 50) puts the
            /// camera 50 units along local +Z, the opposite of XNA's Forward.
            /// </summary>
            private Vector3 m_OffsetDistance;

            /// <summary>
            /// In free mode these hold per-frame deltas that are cleared after each
            /// UpdateViewMatrix. In chase they decay toward zero. In orbit, yaw and pitch are
            /// absolute angles that keep accumulating.
            /// </summary>
            float m_fYaw = 0.0f;
            float m_fPitch = 0.0f;
            float m_fRoll = 0.0f;
            /// <summary>
            /// Units moved per frame for each movement key held in free mode.
            /// </summary>
            float m_fSpeed = 0.3f;

            public Matrix m_fViewMatrix;
            /// <summary>
            /// Its Forward, Right and Up axes steer free-mode movement, and its Up is the up vector
            /// for every CreateLookAt here; after ResetCamera that is world +Y.
            /// </summary>
            Matrix m_fCameraRotation;
            public Matrix m_ProjectionMatrix;

            public bool m_bFollowCamera = true;
            /// <summary>
            /// Frames left on the current path leg, counting down from 100; it also sets the
            /// interpolation progress as (100 - m_fTime) / 100.
            /// </summary>
            public float m_fTime = 100;

            /// <summary>
            /// Even index of the current start pair in m_Table_CameraList; each leg heads toward
            /// the pair at m_Index + 2.
            /// </summary>
            public int m_Index;

            /// <summary>
            /// Gives every field its default before Init, which later overwrites position and
            /// target with the first path pair.
            /// </summary>
            public SpriteData3D_Camera3()
            {
                ResetCamera();
            }
            public override void Init()
            {
                SetTriggerBase();
                SetUpCameraList();
            }

            public ControlData GetPlayerController()
            {
                return GameCode.m_Controls.pControl[0];
            }
            public void ResetCamera()
            {
                /// SET DEFAULT VALUES.
                m_Position = new Vector3(0.0f, 0.0f, 50.0f);
                m_DesiredPosition = m_Position;
                m_Target = new Vector3(0, 0, 0);
                m_DesiredTarget = m_Target;
                m_OffsetDistance = new Vector3(0, 0, 50.0f);
                m_fYaw = 0;
                m_fPitch = 0;
                m_fRoll = 0;
                m_fSpeed = 0.3f;

                m_fCameraRotation = Matrix.Identity;
                m_fViewMatrix = Matrix.Identity;
                // 45-degree vertical field of view, square aspect ratio, near plane 0.5 and far
                // plane 5500.
                m_ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), 1.0f, 0.5f, 5500.0f);
            }
            /// <summary>
            /// Polls the keyboard on every call with no edge detection, so holding a key adds its
            /// step every frame. J/L change yaw, I/K pitch and U/O roll. Chase uses steps ten times
            /// larger (0.2 against 0.02) and reverses the sign of pitch; in that mode these values
            /// shift the target along the followed object's axes instead of rotating the camera.
            /// </summary>
            private void HandleInput()
            {
                KeyboardState currentKeyboardState = Keyboard.GetState();

                /// CAMERA EULER ANGLES.
                if (currentKeyboardState.IsKeyDown(Keys.J))
                {
                    if (currentCameraMode != CameraMode.chase)
                    {
                        m_fYaw += 0.02f;
                    }
                    else
                    {
                        m_fYaw += 0.2f;
                    }
                }
                if (currentKeyboardState.IsKeyDown(Keys.L))
                {
                    if (currentCameraMode != CameraMode.chase)
                    {
                        m_fYaw += -0.02f;
                    }
                    else
                    {
                        m_fYaw += -0.2f;
                    }
                }
                if (currentKeyboardState.IsKeyDown(Keys.I))
                {
                    if (currentCameraMode != CameraMode.chase)
                    {
                        m_fPitch += -0.02f;
                    }
                    else
                    {
                        m_fPitch += 0.2f;
                    }
                }
                if (currentKeyboardState.IsKeyDown(Keys.K))
                {
                    if (currentCameraMode != CameraMode.chase)
                    {
                        m_fPitch += 0.02f;
                    }
                    else
                    {
                        m_fPitch += -0.2f;
                    }
                }
                if (currentKeyboardState.IsKeyDown(Keys.U))
                {
                    // Roll uses the same 0.02 step in every mode.
                    m_fRoll += -0.02f;
                }
                if (currentKeyboardState.IsKeyDown(Keys.O))
                {
                    m_fRoll += 0.02f;
                }


                /// CAMERA MOVE FREE MODE
                if (currentCameraMode == CameraMode.free)
                {
                    // Each key adds m_fSpeed times the matching axis of m_fCameraRotation to
                    // m_Position, so holding W moves 0.3 units along Forward per frame. Chase and
                    // orbit set the position themselves in UpdateViewMatrix.
                    if (currentKeyboardState.IsKeyDown(Keys.W))
                    {
                        MoveCamera(m_fCameraRotation.Forward);
                    }

                    if (currentKeyboardState.IsKeyDown(Keys.S))
                    {
                        MoveCamera(-m_fCameraRotation.Forward);
                    }

                    if (currentKeyboardState.IsKeyDown(Keys.A))
                    {
                        MoveCamera(-m_fCameraRotation.Right);
                    }

                    if (currentKeyboardState.IsKeyDown(Keys.D))
                    {
                        MoveCamera(m_fCameraRotation.Right);
                    }

                    if (currentKeyboardState.IsKeyDown(Keys.E))
                    {
                        MoveCamera(m_fCameraRotation.Up);
                    }

                    if (currentKeyboardState.IsKeyDown(Keys.Q))
                    {
                        MoveCamera(-m_fCameraRotation.Up);
                    }
                }
            }
            private void MoveCamera(Vector3 addedVector)
            {
                m_Position += m_fSpeed * addedVector;
            }

            /// <summary>
            /// Works out the target, and for chase and orbit also the position, from the current
            /// mode, then rebuilds m_fViewMatrix. chasedObjectsWorld is read only by chase and
            /// orbit: its Translation is the followed point, and chase also uses its Right and Up
            /// axes and its full transform.
            /// </summary>
            private void UpdateViewMatrix(Matrix chasedObjectsWorld)
            {
                switch (currentCameraMode)
                {
                    case CameraMode.free:
                        Vector3 fCameraOriginalForward = m_fCameraRotation.Forward;
                        fCameraOriginalForward.Normalize();
                        Vector3 fCameraOriginalUp = m_fCameraRotation.Up;
                        fCameraOriginalUp.Normalize();
                        Vector3 fCameraOriginalRight = m_fCameraRotation.Right;
                        fCameraOriginalRight.Normalize();

                        /// ROTATE THE CAMERA.
                        m_fCameraRotation *= Matrix.CreateFromAxisAngle(m_fCameraRotation.Right, m_fPitch);
                        // Each axis is read from the rotation as already changed by the line
                        // before, so pitch, then yaw, then roll turn about the camera's own
                        // current axes, and the result builds up in m_fCameraRotation across
                        // frames.
                        m_fCameraRotation *= Matrix.CreateFromAxisAngle(m_fCameraRotation.Up, m_fYaw);
                        m_fCameraRotation *= Matrix.CreateFromAxisAngle(m_fCameraRotation.Forward, m_fRoll);

                        // Clearing the angles makes them per-frame increments: holding J turns the
                        // camera a steady 0.02 radians each frame instead of speeding up.
                        m_fYaw = 0;
                        m_fPitch = 0;
                        m_fRoll = 0;

                        // Aims one unit ahead along Forward, so the view direction follows the
                        // accumulated rotation.
                        m_Target = m_Position + m_fCameraRotation.Forward;
                        break;

                    // The rotation is rebuilt from roll alone each frame, about the previous
                    // rotation's Forward, so yaw and pitch never turn it; instead they move the
                    // aim point.
                    case CameraMode.chase:
                        Vector3 fCameraOriginalForwardChase = m_fCameraRotation.Forward;
                        fCameraOriginalForwardChase.Normalize();
                        Vector3 fCameraOriginalRightChase = chasedObjectsWorld.Right;
                        fCameraOriginalRightChase.Normalize();
                        Vector3 fCameraOriginalUpChase = chasedObjectsWorld.Up;
                        fCameraOriginalUpChase.Normalize();

                        /// CALCULATE CAMERA ROTATION
                        m_fCameraRotation = Matrix.CreateFromAxisAngle(m_fCameraRotation.Forward, m_fRoll);

                        ///// Apply camera parameters to see the relative position the camera would be.
                        m_DesiredTarget = chasedObjectsWorld.Translation;
                        // Aims at the followed object's origin, then pushes the aim point along
                        // its Right by yaw and along its Up by pitch.
                        m_Target = m_DesiredTarget;
                        m_Target += chasedObjectsWorld.Right * m_fYaw;
                        m_Target += chasedObjectsWorld.Up * m_fPitch;

                        /// CALCULATE POSITION TAKING IN ACCOUNT ACTOR'S ORIENTATION.
                        m_DesiredPosition = Vector3.Transform(m_OffsetDistance, chasedObjectsWorld);

                        ///// INTERPOLATE BETWEEN WHERE THE CAMERA IS NOW AND WHERE IT NEED TO BE.
                        m_Position = Vector3.SmoothStep(m_Position, m_DesiredPosition, 0.15f);


                        ///// FADE OUT THE CAMERA PARAMETERS.
                        m_fYaw = MathHelper.SmoothStep(m_fYaw, 0, 0.1f);
                        // SmoothStep here is Hermite interpolation: amounts 0.1 and 0.2 give
                        // weights 0.028 and 0.104, so yaw and pitch keep about 97% of their value
                        // each frame and roll about 90%, easing back to zero after keys are
                        // released. The 0.15 used for position above gives a weight of about
                        // 0.061, closing roughly 6% of the gap to m_DesiredPosition per frame.
                        m_fPitch = MathHelper.SmoothStep(m_fPitch, 0, 0.1f);
                        m_fRoll = MathHelper.SmoothStep(m_fRoll, 0, 0.2f);

                        break;

                    // Pitch about X, then yaw about Y, are taken as absolute angles and never
                    // cleared, so the orbit angle is the sum of all key steps since the last
                    // ResetCamera. The rotated offset, moved to the followed point, becomes the
                    // position directly with no smoothing, and only roll decays.
                    case CameraMode.orbit:
                        m_fCameraRotation.Forward.Normalize();
                        m_fCameraRotation = Matrix.CreateRotationX(m_fPitch) * Matrix.CreateRotationY(m_fYaw) * Matrix.CreateFromAxisAngle(m_fCameraRotation.Forward, m_fRoll);
                        m_DesiredPosition = Vector3.Transform(m_OffsetDistance, m_fCameraRotation);
                        m_DesiredPosition += chasedObjectsWorld.Translation;
                        m_Position = m_DesiredPosition;

                        m_Target = chasedObjectsWorld.Translation;

                        m_fRoll = MathHelper.SmoothStep(m_fRoll, 0, 0.2f);
                        break;
                }

                m_fViewMatrix = Matrix.CreateLookAt(m_Position, m_Target, m_fCameraRotation.Up);
            }

            /// <summary>
            /// ResetCamera runs first, so angles, offset and rotation start fresh in the new mode.
            /// The step past orbit (2) wraps to free.
            /// </summary>
            public void SwitchCameraMode()
            {
                ResetCamera();
                currentCameraMode = (CameraMode)((int)currentCameraMode + 1);
                if ((int)currentCameraMode > 2)
                    currentCameraMode = CameraMode.free;
            }

            /// <summary>
            /// Restarts the scripted path: the camera sits on pair 0 and has 100 frames for the
            /// first leg toward pair 2. m_fCameraRotation is left as it was, so the path's up
            /// vector comes from the camera's last rotation.
            /// </summary>
            public void SetUpCameraList()
            {
                m_bFollowCamera = true;
                m_fTime = 100;
                m_Index = 0;
                Vector3 fVector = m_Table_CameraList[m_Index];
                Vector3 fVectorTarget = m_Table_CameraList[m_Index + 1];
                m_Position = fVector;
                m_Target = fVectorTarget;
            }

            /// <summary>
            /// Moves one frame along the path by linear interpolation. Subtracting (start - next) /
            /// 100 * (100 - m_fTime) from the start gives start + (next - start) * progress; with
            /// m_fTime at 60, for example, the camera is 40% of the way from pair m_Index to pair
            /// m_Index + 2.
            /// </summary>
            public void UpdateFollowPosition()
            {
                Vector3 fVector = m_Table_CameraList[m_Index];
                Vector3 fVectorTarget = m_Table_CameraList[m_Index + 1];

                Vector3 fNextVector = m_Table_CameraList[m_Index+2];
                Vector3 fNextVectorTarget = m_Table_CameraList[m_Index + 3];

                m_fTime--;
                // At zero the leg ends: the index advances one pair and the timer returns to 100.
                // That makes the progress factor zero, so the offset built from the old pair
                // vanishes and the camera lands exactly on the new start pair.
                if (m_fTime <= 0)
                {
                    m_fTime = 100;
                    m_Index += 2;
                    // Wrapping at Length - 2 (12) keeps m_Index + 3 inside the table.
                    if (m_Index >= m_Table_CameraList.Length - 2)
                    {
                        m_Index = 0;
                    }
                }
                fVector -= fNextVector;
                fVector/= 100.0f;
                fVector *= 100- m_fTime;
                fVectorTarget -= fNextVectorTarget;
                fVectorTarget /= 100.0f;
                fVectorTarget *= 100 - m_fTime;

                // Read after m_Index may have advanced, which is why the offset above has to be
                // zero on the frame the leg changes.
                Vector3 fNextVectorPos = m_Table_CameraList[m_Index];
                Vector3 fNextVectorTargetPos = m_Table_CameraList[m_Index + 1];
                fNextVectorPos -= fVector;
                fNextVectorTargetPos -= fVectorTarget;

                m_Position = fNextVectorPos;
                m_Target = fNextVectorTargetPos;
                CameraController.GetInstance().GetCamera(0).m_CameraTarget=m_Target;
                CameraController.GetInstance().GetCamera(0).m_CameraPosition=m_Position;

                m_fViewMatrix = Matrix.CreateLookAt(m_Position, m_Target, m_fCameraRotation.Up);
                CameraController.GetInstance().GetCamera(0).m_Projection=m_ProjectionMatrix;
                CameraController.GetInstance().GetCamera(0).m_View= m_fViewMatrix;
            }
            public override void Update()
            {
                if (m_bFollowCamera == true)
                {
                    UpdateFollowPosition();
                }
                else
                {

                    // HandleInput has to come before UpdateViewMatrix so this frame's key steps
                    // reach the view that is then copied to camera 0.
                    HandleInput();
                    UpdateViewMatrix(new Matrix());

                    CameraController.GetInstance().GetCamera(0).m_CameraTarget = m_Target;
                    CameraController.GetInstance().GetCamera(0).m_CameraPosition = m_Position;
                    CameraController.GetInstance().GetCamera(0).m_Projection = m_ProjectionMatrix;
                    CameraController.GetInstance().GetCamera(0).m_View = m_fViewMatrix;

                    if (GetPlayerController().m_Button_X == true)
                    {
                    }
                }
            }

            public override void Draw3D()
            {
            }
    }
}

/*
 * Runs particle effects. A ParticleSystem item emits bursts of Element particles on a countdown,
 * at its own position or at a linked sprite's position. Each Element then moves, decays and spins,
 * and reads its scale, speed, gravity and fade from ParticleData curves at its own age. Elements
 * look up their curve data again by index in the 2D or 3D particle table on every update. Call
 * Start or SetStart to emit and SetEnd to stop. After SetEnd, the system calls SetLasterFrame once
 * its element list is empty, and Draw retypes the item as ITEM_BASE when nothing is left to draw
 * or emit.
 */
using System;
using System.Collections.Generic;
using TheGame;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    /// <summary>
    /// One particle. Position and velocity live in m_pPhysics, and the flag bits are copied from
    /// the ParticleData it was built from. m_ParticleDataID and m_bUsing3D pick the table entry
    /// whose curves drive it on each update.
    /// </summary>
    public class Element
    {
        public Physics_2D_Base_Element m_pPhysics;   
            
        public int m_Flags;
        public FrameDataEffect m_Effects;
        public int m_Frame;
        public float m_Turn;
        public int m_FadeValue;

        /// <summary>
        /// Life counter. It starts at 320 and counts down to 1 but never past it. The owning
        /// ParticleSystem removes the element when it reads 1, which happens after 319 updates.
        /// </summary>
        public int m_Timer;
        /// <summary>
        /// Updates left before velocity decay begins. After the first decay step it is reset to 1,
        /// so decay then runs every second update.
        /// </summary>
        public int m_Decay_Delay;
        /// <summary>
        /// Age in updates. It is the time value for every curve lookup in Update.
        /// </summary>
        public int m_TimerUp;

        public int m_ParticleDataID;
        public bool m_bUsing3D;
        public float m_Angle;
        public float m_ScaleX = 1;
        public float m_ScaleY = 1;
        /// <summary>
        /// Builds a particle from fixed values: position (300, 300, 0), a small velocity and frame
        /// 3. m_ParticleDataID keeps its default of 0.
        /// </summary>
        public Element()
        {
            m_pPhysics = new Physics_2D_Base_Element();

            m_Flags = 0;

            m_Timer = 320;

            m_Decay_Delay = 8;

            SetVX(0.1f);
            SetVY(-0.1f);
            SetVZ(0.0f);

            SetX(300);
            SetY(300);
            SetZ(0);

            m_Frame = 3;

            m_FadeValue = 0;
            m_Effects = new FrameDataEffect();

            m_TimerUp = 0;

            m_Angle = 0;
        }

        /// <summary>
        /// Angles are in radians. _Angle sets the X/Y direction and _AngleB only the Z speed.
        /// Flags, frame and fade come from _pFrameData, but scale and speed are read from the table
        /// entry at _ParticleDataID.
        /// </summary>
        public Element(float _x, float _y, float _z, ParticleData _pFrameData, int _ParticleDataID, float _Angle, float _AngleB, bool b3D)
        {
            m_ParticleDataID = _ParticleDataID;
            m_bUsing3D = b3D;
            m_pPhysics = new Physics_2D_Base_Element();

            m_pPhysics.SetWidth(16);
            m_Flags = _pFrameData.m_Flags;

            m_Frame = _pFrameData.m_Parts_Frame;

            m_FadeValue = _pFrameData.m_FadeValue;

            m_Timer = 320;
            m_TimerUp = 0;

            m_Decay_Delay = 16;

            m_Angle = _Angle;

            SetX(_x);
            SetY(_y);
            SetZ(_z);

            

            m_Effects = new FrameDataEffect();

            float nRnd;
            // Next(100) minus 50 gives -50..49, so m_Turn lies between -0.025 and 0.0245 rotation
            // per update; a roll of 70 gives 20 * 0.0005 = 0.01.
            if (UsingFlag(PS_FLAGS.RANDOM_SPIN) == true)
            {
                nRnd = GetRandomClass().Next(100);
                nRnd -= 50;
                m_Turn = 0.0005f * nRnd;
            }
            else
            {
                m_Turn = 0.0f;
            }
            // Next(128) returns 0..127, so each channel is 127..254 and random colours stay light.
            // Alpha starts at 255, and Update later replaces it from the fade curve.
            if (UsingFlag(PS_FLAGS.START_RANDOM_COLOUR) == true)
            {
                m_Effects.m_Color = new Color(
                    (byte)(GetRandomClass().Next(128) + 127),
                    (byte)(GetRandomClass().Next(128) + 127),
                    (byte)(GetRandomClass().Next(128) + 127), (byte)255);
            }
            else
            {
                m_Effects.m_Color = Color.White;
            }

            // random allow
            int nSizeOf = _pFrameData.m_FrameList.Count;
            // A non-empty frame list overrides m_Parts_Frame with one of its entries, chosen at
            // random.
            if (nSizeOf > 0)
            {
                int nRndFrame = GetRandomClass().Next(nSizeOf);
                m_Frame = _pFrameData.m_FrameList[nRndFrame];

            }

            ParticleData tmpData = GetParticleData(m_ParticleDataID, m_bUsing3D);

            // When the entry is null, the velocity is not set here and both scales stay at 1.
            if (tmpData != null)
            {
                float fScale = tmpData.m_ScaleControl.GetValueFromTime(0);

                // Curve values map so that 64 means a scale of 1.0; a value of 32 gives 0.5.
                m_ScaleX = fScale / 64.0f;
                m_ScaleY = m_ScaleX;
                // Power is divided by 100 to give speed. Power 200 at angle 0 gives vx 2 and vy 0,
                // and at angle π/2 it gives vx 0 and vy 2.
                float fPower = tmpData.m_PowerControl.GetValueFromTime(0);
                
                // set the velocitys
                float vx = (float)((Math.Cos(m_Angle) * (fPower / 100)));
                float vy = (float)((Math.Sin(m_Angle) * (fPower / 100)));
                // Z speed is the sine of the second angle, scaled by the same power.
                float vz = (float)((Math.Sin(_AngleB) * (fPower / 100)));
               
                SetVX(vx);
                SetVY(vy);
                SetVZ(vz);
            }
            
            


        }

        public Random GetRandomClass()
        {
            // Every particle shares the game-wide Random instance, so all draws come from one
            // sequence.
            return Game1.m_gGameBase.GetGameCode().m_RandomClass;
        }

        /// <summary>
        /// True when any bit of TestFlags is also set in m_Flags.
        /// </summary>
        public bool UsingFlag(PS_FLAGS TestFlags)
        {
            if ((((int)TestFlags & m_Flags)) == 0) return false;
            else return true;
        }

        public float GetX()
        {
            return m_pPhysics.GetX();
        }

        public float GetY()
        {
            return m_pPhysics.GetY();
        }

        public float GetZ()
        {
            return m_pPhysics.GetZ();
        }

         public Vector3 GetVectorPos()
        {
            return new Vector3(GetX(), GetY(), GetZ());
        }

         /// <summary>
         /// The same position with Y negated; Draw3D places models with this one.
         /// </summary>
         public Vector3 GetVectorPosNegY()
         {
             return new Vector3(GetX(), -GetY(), GetZ());
         }

        public float GetVX()
        {
            return m_pPhysics.GetVX();
        }

        public float GetVY()
        {
            return m_pPhysics.GetVY();
        }

        public virtual void SetX(float _x)
        {
            m_pPhysics.SetX(_x);
        }

        public virtual void SetY(float _y)
        {
            m_pPhysics.SetY(_y);
        }

        public virtual void SetZ(float _z)
        {
            m_pPhysics.SetZ(_z);
        }

        public void SetVX(float _vx)
        {
            m_pPhysics.SetVX(_vx);
        }

        public void SetVY(float _vy)
        {
            m_pPhysics.SetVY(_vy);
        }

        public void SetVZ(float _vz)
        {
            m_pPhysics.SetVZ(_vz);
        }

        public void ApplyDeltaValues()
        {
            m_pPhysics.ApplyDeltaValues();
        }

        public void ApplyDeltaVX()
        {
            m_pPhysics.ApplyDeltaVX();
        }

        public void ApplyDeltaVY()
        {
            m_pPhysics.ApplyDeltaVY();
        }

        public MapData GetCurrentMap()
        {
            // Always returns entry 0 of the map list.
            return Game1.m_gGameData.m_Maps.Maps[0];
        }

        public ParticleSystem GetParticaleSystem(int _id)
        {
            return (ParticleSystem)Game1.m_gGameBase.GetGameCode().GetItem(_id);
        }

        public ParticleData GetParticleData(int _ParticleID, bool bUsing3D)
        {
            // Chooses the 3D or the 2D particle table by the flag, then indexes it directly by
            // _ParticleID.
            if (bUsing3D)
            {
                return Game1.m_gGameData.m_Particles3D.m_pParticle[_ParticleID];
            }
                return Game1.m_gGameData.m_Particles.m_pParticle[_ParticleID]; 
        }

        

        /// <summary>
        /// One step of the particle: move, count down life, decay, spin, then reapply the curves at
        /// the new age. With _Collide, the map is asked about X and Y separately, so a blocked axis
        /// reverses its speed while the other axis still moves.
        /// </summary>
        public void Update(bool _Collide)
        {
            m_TimerUp++;

            if (_Collide)
            {
                if (GetCurrentMap().CanWeMove(this, GetVX(), 0) == true)
                {
                    ApplyDeltaVX();
                }
                else
                {
                    SetVX(-GetVX());
                }
                if (GetCurrentMap().CanWeMove(this, 0, GetVY()) == true)
                {
                    ApplyDeltaVY();
                }
                else
                {
                    SetVY(-GetVY());
                }
            }
            else
            {
                
                ApplyDeltaValues();
            }

            if (m_Timer > 1) m_Timer--;

            // The test runs before the decrement. Starting from 16, it first passes on the 17th
            // update; setting 1 then makes it pass on every second update.
            if (m_Decay_Delay-- == 0)
            {
                m_Decay_Delay = 1;
                // Each axis steps 0.01 toward zero. When GRAVITY is set, positive VY is not
                // reduced, but negative VY still is.
                if (GetVX() > 0) SetVX(GetVX() - 0.01f);
                if (GetVX() < 0) SetVX(GetVX() + 0.01f);

                if (UsingFlag(PS_FLAGS.GRAVITY) == false)
                {
                    if (GetVY() > 0) SetVY(GetVY() - 0.01f);
                }
                if (GetVY() < 0) SetVY(GetVY() + 0.01f);

            }

            // DIR_SPIN turns by |m_Turn| in the direction of X travel. Without it, m_Turn is added
            // as is and may be negative.
            if (UsingFlag(PS_FLAGS.DIR_SPIN) == true)
            {
                float nVal = (float)System.Math.Abs(m_Turn);

                if (GetVX() > 0) m_Effects.m_Rotation += nVal;
                else m_Effects.m_Rotation -= nVal;

            }
            else m_Effects.m_Rotation += m_Turn;

            // modify the particles
            ParticleData tmpData = GetParticleData(m_ParticleDataID, m_bUsing3D);
            // Without a table entry, the scale, speed, gravity and fade steps are all skipped, so
            // the particle keeps its last velocity and alpha.
            if (tmpData == null) return;
            float fScale = tmpData.m_ScaleControl.GetValueFromTime(m_TimerUp);

            // Uses the same 64-to-1 mapping as the constructor. Curve values under 3.2 would give
            // less than 0.05, so they are clamped up to 0.05.
            m_ScaleX = fScale / 64.0f;

            // clamp the scale
            if (m_ScaleX < 0.05f)
            {
                m_ScaleX = 0.05f;
            }
           
            m_ScaleY = m_ScaleX;
            // X and Y speed are rebuilt each update from the power curve at the current age,
            // replacing the velocity left by the movement and decay steps above. The gravity curve
            // value is then added to VY, plus a further 1.5 when GRAVITY is set; Z velocity is not
            // touched here.
            float fPower = tmpData.m_PowerControl.GetValueFromTime(m_TimerUp);

            // set the velocitys
            float vx = (float)((Math.Cos(m_Angle) * (fPower / 100)));
            float vy = (float)((Math.Sin(m_Angle) * (fPower / 100)));

            SetVX(vx);
            SetVY(vy);
            float fGravity = tmpData.m_GravityControl.GetValueFromTime(m_TimerUp);
            SetVY(GetVY() + fGravity);

            if (UsingFlag(PS_FLAGS.GRAVITY) == true)
            {
                SetVY(GetVY() + 1.5f);
            }

            // The fade value becomes the alpha byte. Negative values are raised to 0, which also
            // makes Draw3D skip the particle.
            float fFadeValue = tmpData.m_FadeControl.GetValueFromTime(m_TimerUp);
            if (fFadeValue < 0)
            {
                fFadeValue = 0.0f;
            }

            m_Effects.m_Color = new Color(m_Effects.m_Color.R, m_Effects.m_Color.G, m_Effects.m_Color.B, (byte)(fFadeValue));
        }


        public FrameData GetFrameData(int _FrameId)
        {
            return Game1.m_gGameData.m_Frames.m_Frames[_FrameId];
        }


        /// <summary>
        /// Converts the world position to draw position by subtracting the current map's X and Y
        /// offsets. Nothing is drawn when there is no current map.
        /// </summary>
        public void Draw()
            {
                if (ENGINE.GameCode.GetCurrentMap() != null)
                {
                    Vector2 tmpDisplay = new Vector2((GetX() - ENGINE.GameCode.GetCurrentMap().GetMapXOffSet()), (GetY() - ENGINE.GameCode.GetCurrentMap().GetMapYOffSet()));
                    FrameData tmpFrame = GetFrameData(m_Frame);

                    Game1.m_gDisplayBase.DrawFrame(tmpDisplay, m_Frame, m_Effects, m_ScaleX);
                }
            }

            /// <summary>
            /// Turns the alpha byte into a factor by dividing by 256, so 128 gives 0.5. A particle
            /// with alpha 0 is not drawn.
            /// </summary>
            public void Draw3D()
            {
                Vector3 tmpOrigin = new Vector3(0.0f, 0.0f, 0.0f);

                float tmpA = m_Effects.m_Color.A;
                tmpA /= 256.0f;
                if (tmpA != 0.0f)
                {
                    Game1.m_gDisplay3DBase.DrawModel_Frame(GetVectorPosNegY(), tmpOrigin, (FRAMES)m_Frame, m_ScaleX, m_ScaleY, tmpA);
                }
                
            }

        
    }

    /// <summary>
    /// Shared settings for one particle effect: four time curves read at each element's age, plus
    /// the emission settings that ParticleSystem uses.
    /// </summary>
    public class ParticleData
    {
        public int m_index;

        public EDITOR.TIME_Data_Controller m_FadeControl;
        public EDITOR.TIME_Data_Controller m_ScaleControl;
        public EDITOR.TIME_Data_Controller m_PowerControl;
        public EDITOR.TIME_Data_Controller m_GravityControl;

        public int m_Parts_StartNumber;
        public int m_Parts_Frame;
        /// <summary>
        /// Updates between emission bursts.
        /// </summary>
        private int m_Interval_Delay;
        /// <summary>
        /// Added to the burst size after each burst while the system is not ending.
        /// </summary>
        private int m_Interval_ModifyCount;
        public int m_Gen_Dir;
        /// <summary>
        /// m_Gen_Angle is half the emission spread in degrees and m_Gen_Dir shifts its centre;
        /// ParticleSystem.Update turns both into a random angle.
        /// </summary>
        public int m_Gen_Angle;
        /// <summary>
        /// Frame whose width and height give the area particles start in. A value of 0 or less
        /// makes them start at the system position.
        /// </summary>
        public int m_EmitterID;
        public int m_Flags;
        public int m_FadeValue;
        
        public bool m_Collision;

        /// <summary>
        /// When not empty, each new element takes a random frame from this list instead of
        /// m_Parts_Frame.
        /// </summary>
        public List<int> m_FrameList;
        

        public ParticleData()
        {
            SetDefaultParticles();
        }

        /// <summary>
        /// Defaults are four particles per burst, a 40-update interval and a 180-degree half spread
        /// (a full circle), with no flags and no collision.
        /// </summary>
        public void SetDefaultParticles()
        {
            m_FadeControl = new EDITOR.TIME_Data_Controller();
            m_ScaleControl = new EDITOR.TIME_Data_Controller();
            m_PowerControl = new EDITOR.TIME_Data_Controller();
            m_GravityControl = new EDITOR.TIME_Data_Controller();
            
            m_Flags = 0;

            m_Parts_Frame = 3;

            m_Parts_StartNumber = 4;

            m_Interval_Delay = 40;

            m_Interval_ModifyCount = 0;

            m_Gen_Dir = 0;

            m_Gen_Angle = 180;

            m_FadeValue = 0;

            m_Collision = false;

            m_FrameList = new List<int>();
        }

        #region Get_SET

        public void SetInterval_ModifyCount(int _val)
        {
            m_Interval_ModifyCount = _val;
        }

        public int GetInterval_ModifyCount()
        {
            return m_Interval_ModifyCount;
        }

        public void SetGen_Angle(int _val)
        {
            m_Gen_Angle = _val;
        }

        public int GetGen_Angle()
        {
            return m_Gen_Angle;
        }

        public void SetGen_Dir(int _val)
        {
            m_Gen_Dir = _val;
        }

        public int GetGen_Dir()
        {
            return m_Gen_Dir;
        }

        public void SetParts_StartNumber(int _val)
        {
            m_Parts_StartNumber = _val;
        }

        public int GetParts_StartNumber()
        {
            return m_Parts_StartNumber;
        }

        public void SetInterval_Delay(int _val)
        {
            m_Interval_Delay = _val;
        }

        public int GetInterval_Delay()
        {
            return m_Interval_Delay;
        }


        public void SetParts_Frame(int _val)
        {
            m_Parts_Frame = _val;
        }

        public int GetParts_Frame()
        {
            return m_Parts_Frame;
        }
        #endregion

    }

    /// <summary>
    /// Base_Items entry that emits Element particles and owns the list of them.
    /// </summary>
    public class ParticleSystem : Base_Items
    {
        public bool m_bUsing3D;
        /// <summary>
        /// Index passed to each Element for its curve lookup. It is separate from m_pData, which
        /// supplies flags, frames and emission settings.
        /// </summary>
        public int m_DataIndex;
        
        public float m_x;
        public float m_y;
        public float m_z;
        
        /// <summary>
        /// Countdown to the next burst; 0 means emission has stopped.
        /// </summary>
        public int m_Timer;

        /// <summary>
        /// Number of elements to create at the next burst.
        /// </summary>
        public int m_AddElements;

        /// <summary>
        /// Item id of a SpriteData to follow; 0 turns following off.
        /// </summary>
        public int m_LinkSpriteID;

        public bool m_bCheckForEnd = true;

        /// <summary>
        /// Set by SetEnd. It stops the burst size from growing and lets Update call SetLasterFrame
        /// once the list is empty.
        /// </summary>
        public bool m_bSetLastFrameWhenEnded;

        public ParticleData m_pData;
        public List<Element> m_ElelentList;
        /// <summary>
        /// m_Timer starts at 0, so there are no bursts until Start sets it.
        /// </summary>
        public ParticleSystem()
        {
            SetBaseItemType(ITEMS.ITEM_PARTICLE);
            m_Timer = 0;
            m_x = 0;
            m_y = 0;

            m_pData = new ParticleData();

            m_AddElements = 1;

            m_LinkSpriteID = 0;
            // The link id ends up as 1, so a new system follows item 1 whenever that item is a
            // SpriteData.
            m_LinkSpriteID = 1;
            m_bSetLastFrameWhenEnded = false;
            m_ElelentList = new List<Element>();
            m_bCheckForEnd = true;
        }


        /// <summary>
        /// A timer of 1 makes the very next Update emit the first burst of m_Parts_StartNumber
        /// elements.
        /// </summary>
        public void Start()
        {
            m_Timer = 1;
            m_AddElements = m_pData.m_Parts_StartNumber;
        }

        public int GetEmitterID()
        {
            return m_pData.m_EmitterID;
        }


        /// <summary>
        /// Restores the burst size and clears the ending flag but leaves m_Timer alone, so bursts
        /// resume only if the countdown is still running.
        /// </summary>
        public void SetStart()
        {
            m_bSetLastFrameWhenEnded = false;
            m_AddElements = m_pData.GetParts_StartNumber();
        }

        /// <summary>
        /// Bursts keep firing on the countdown but create nothing; existing elements live out their
        /// time.
        /// </summary>
        public void SetEnd()
        {
            m_bSetLastFrameWhenEnded = true;
            m_AddElements = 0;
        }

        public  override void Update()
        {
            
            Update(0.0f);
        
        }
            /// <summary>
            /// _AngleMod shifts the emission direction in degrees. The order is: follow the linked
            /// sprite, run the burst countdown, update and cull elements, then finish if ending and
            /// empty.
            /// </summary>
            public  void Update(float _AngleMod)
            {
                if (m_LinkSpriteID != 0)
                {
                    SpriteData tmpSprite = GetItem(m_LinkSpriteID) as SpriteData;
                    if (tmpSprite != null)
                    {
                        m_x = tmpSprite.GetIntGameX();
                        // Takes the sprite's whole-number game position, placed 16 units above its
                        // Y.
                        m_y = tmpSprite.GetIntGameY() - 16;
                    }
                }

                
                // see if we should create some particles
                if (m_Timer != 0)
                {
                    // On reaching 0 the countdown reloads from the interval delay. An interval
                    // delay of 0 leaves m_Timer at 0, so no further bursts happen.
                    if (--m_Timer == 0)
                    {
                        m_Timer = m_pData.GetInterval_Delay();

                        // After each burst, unless ending, the modify count is added to the burst
                        // size; a start of 4 with modify 2 gives bursts of 4, 6, 8.
                        if (m_AddElements != 0)
                        {
                            for (int nX = 0; nX < m_AddElements; nX++)
                            {
                                // Draws a random angle over twice the half spread, then shifts it
                                // back by the half spread, the direction and 90. With Gen_Angle
                                // 180, Gen_Dir 0 and no modifier, the result is -270..89 degrees.
                                // Next(0) returns 0, so a half spread of 0 gives every particle
                                // the same angle.
                                int nAngle = m_pData.GetGen_Angle() * 2;
                                float fAngle = (float)GetRandomClass().Next(nAngle);
                                fAngle -= (m_pData.GetGen_Angle() + m_pData.GetGen_Dir() + 90 + _AngleMod);

                                

                                // Degrees to radians, multiplying by π/180.
                                double fRadsAngleA = (double)fAngle * 0.0174532925;

                                // The Z angle repeats the draw without the 90-degree offset.
                                fAngle = (float)GetRandomClass().Next(nAngle);
                                fAngle -= (m_pData.GetGen_Angle() + m_pData.GetGen_Dir() + _AngleMod);
                                double fRadsAngleB = (double)fAngle * 0.0174532925;

                                

                                float rndX = 0;
                                float rndY = 0;
                                float rndZ = 0;

                                //--------Emitter--
                                int nEmitterFrameID = GetEmitterID();
                                // A positive emitter id spreads start points over that frame's
                                // width and height from its offsets; width 32 with X offset -16
                                // gives -16..15.
                                if (nEmitterFrameID > 0)
                                {
                                    FrameData tmpFrameData = GetFrameData(nEmitterFrameID);
                                    if (tmpFrameData != null)
                                    {
                                        rndX = GetRandomClass().Next(tmpFrameData.m_Width) + tmpFrameData.m_XOffSet;
                                        rndY = GetRandomClass().Next(tmpFrameData.m_Height) + tmpFrameData.m_YOffSet;
                                    }
                                }
                                // add a particle
                                Element tmpElement = new Element((m_x + rndX), (m_y + rndY), (m_z + rndZ), m_pData, m_DataIndex, (float)fRadsAngleA,(float)fRadsAngleB, m_bUsing3D);

                                // add to the list
                                m_ElelentList.Add(tmpElement);
                            }
                        }

                        // modify the number to added
                        if (m_bSetLastFrameWhenEnded == false)
                            m_AddElements += m_pData.GetInterval_ModifyCount();
                    }
                }

                // Becomes true when any element is updated this frame, and stays false for an
                // empty list.
                bool bLoopElements = false;

                // update the Elements
                int end = m_ElelentList.Count;
                for (int x = 0; x < end; x++)
                {
                    Element tmpElement = m_ElelentList[x];
                    if (tmpElement != null)
                    {
                        bLoopElements = true;
                        tmpElement.Update(m_pData.m_Collision);

                        // Removing an element shifts the later ones down, so x and end step back
                        // to avoid skipping the next element.
                        if (tmpElement.m_Timer == 1)
                        {
                            m_ElelentList.RemoveAt(x);
                            x--;
                            end--;
                        }
                    }
                }
                // The item is ended only after SetEnd and only once no element was left to update.
                if (m_bSetLastFrameWhenEnded == true)
                {
                    if (bLoopElements == false)
                    {
                        SetLasterFrame();
                    }
                }
            }

        public FrameData GetFrameData(int _FrameId)
        {
            return Game1.m_gGameData.m_Frames.m_Frames[_FrameId];
        }

        /// <summary>
        /// m_AddElements counts as live here, so a system still due to emit is not retyped even
        /// when its list is empty.
        /// </summary>
        public override void Draw()
        {
            int nCountParticles = 0;

            nCountParticles += m_AddElements;

            // draw the Elements
            int end = m_ElelentList.Count;
            for (int x = 0; x < end; x++)
            {
                Element tmpElement = m_ElelentList[x];
                if (tmpElement != null)
                {
                    tmpElement.Draw();
                    nCountParticles++;
                }
            }
            // see if there are no more particles
            if (m_bCheckForEnd == true)
            {
                if (nCountParticles == 0)
                {
                    m_BaseItemType = ITEMS.ITEM_BASE;

                }
            }
        }

        public override void Draw3D()
        {
            // Returns at once for 2D systems, so only 3D systems are retyped from this method.
            if (m_bUsing3D == false) return;

            int nCountParticles = 0;

            nCountParticles += m_AddElements;

            // draw the Elements
            int end = m_ElelentList.Count;
            for (int x = 0; x < end; x++)
            {
                Element tmpElement = m_ElelentList[x];
                if (tmpElement != null)
                {
                    tmpElement.Draw3D();
                    nCountParticles++;
                }
            }
            // see if there are no more particles
            if (m_bCheckForEnd == true)
            {
                if (nCountParticles == 0)
                {
                    m_BaseItemType = ITEMS.ITEM_BASE;

                }
            }
        }
    }
}

/*
 * Runs a blocker enemy as a per-frame state machine keyed on the inherited alien mode, and does
 * nothing while the enemy is off screen. Several modes share the single m_Delay counter as their
 * timer. Temporary modes (wait, ram, attack) end through ReturnToMode, which restores the backup
 * mode that GoSubMode records. The tracking movers pick a direction from the player returned by
 * GetCloestPlayerLowerThan and reverse whenever a step returns RETCODE.NEXT.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ENGINE
{
    public class Aliens_BM_Blocker : Aliens
    {
        /// <summary>
        /// Countdown for whichever timed mode is active: WAIT, ramming, attacking, laughing after a
        /// hit, and the turn cooldown in Move_Tracking_LeftRight. Each setter overwrites it, so
        /// entering a new timed mode discards what was left of the old count.
        /// </summary>
        public int  m_Delay; 

        public Aliens_BM_Blocker () 
        {
        }
        public Aliens_BM_Blocker(int _MapID)
        {
            m_BaseMap = _MapID;

        }
        /// <summary>
        /// Selects animation set 0 and advances it once before the physics body is sized from its
        /// display frame. It then marks this item as harming the player on the current map, loads
        /// its speed and puts it on layer 5.
        /// </summary>
        public override void Init()
        {
            SetAnimDatFromCSet(0);
            m_Anims.Update();
            m_pPhysics.SetSizeFromFrame(m_Anims.m_Display_Frame);
            TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);
            SetSpeedFromData();


            SetLayer(Base_Items.LAYERS.LAYER_5);
        }
        /// <summary>
        /// A later ReturnToMode resumes the saved mode; two calls in a row save the mode set by the
        /// first call, not the original one.
        /// </summary>
        public void GoSubMode(ALIEN_MODE _NewMode)
        {
            SetBackUpMode(GetMode());
            SetMode(_NewMode);
        }
        public void ReturnToMode()
        {
            SetMode(GetBackUpMode());

        }
        /// <summary>
        /// Only these three modes count as walking; the right-walk wait used for laughing returns
        /// false.
        /// </summary>
        public bool IsWalkerMode()
        {
            switch (GetMode())
            {
                case(ALIEN_MODE.WALKING_LEFT_WAIT):
                    return true;
               
                case (ALIEN_MODE.TRACKING_SPEEDUP):
                    return true;
                   
                case (ALIEN_MODE.TRACKING_STEPBACK):
                    return true;
                   
            }
            return false;
        }

        public void UpdateBlockerRushEffect()
        {

        }
        public override void Update()
        {
            // While off screen every mode is frozen, including any running countdown.
            if (TriggerData_Base.GetCurrentMap().AreWeOnScreen(this) == false)
                return;
            ALIEN_MODE CurrentMode = GetMode();

            switch (CurrentMode)
            {
                case (ALIEN_MODE.DEAD):
                    {
                        m_Anims.Update(this);
                        // The death animation keeps advancing, and SetLasterFrame is called on
                        // every update in which its id is 0.
                        if (m_Anims.m_AnimId == 0)
                            SetLasterFrame();
                        return;
                    }
                case (ALIEN_MODE.WALKING_LEFT_WAIT):
                    {
                        Move_LeftRight();
                        break;
                    }
                case (ALIEN_MODE.WALKING_RIGHT_WAIT):
                    {
                        Laughing();
                        return;
                    }
               case (ALIEN_MODE.RAMMED_LEFT):
                    {
                        RamLeft();
                        break;
                    }
                case (ALIEN_MODE.RAMMED_RIGHT):
                    {
                        RamRight();
                        return;
                    }
                case (ALIEN_MODE.TRACKING_STEPBACK):
                    {
                        Move_Tracking_LeftRight();
                        break;
                    }
                case (ALIEN_MODE.TRACKING_SPEEDUP):
                    {
                        Move_Tracking_SpeedUp();
                        break;
                    }
                case (ALIEN_MODE.WAIT):
                    {
                        // The post-decrement compares the old value: SetWaitMode(24) keeps waiting
                        // while it reads 24 down to 0 and returns on the 26th update, when it
                        // reads -1.
                        if (m_Delay-- < 0)
                        {
                            ReturnToMode();
                        }
                        break;
                    }     
                case (ALIEN_MODE.ANIMWAIT):
                    {
                        // This Update never changes mode in ANIMWAIT; it only advances the
                        // animation.
                        m_Anims.Update();
                        break;
                    }
                case (ALIEN_MODE.WALKING_LEFT_ATTACK):
                    {
                        // Each update advances three steps while the delay lasts: a delay of 10
                        // gives 10 moving updates and returns on the 11th.
                        if (m_Delay-- > 0)
                        {
                            m_Anims.Update(this);
                            Update_Blocker_Left(false);
                            Update_Blocker_Left(false);
                            Update_Blocker_Left(false);
                            UpdateBlockerRushEffect();
                        }
                        else
                        {
                            ReturnToMode();
                        }
                        return;
                    }
                case (ALIEN_MODE.WALKING_RIGHT_ATTACK):
                    {
                        if (m_Delay-- > 0)
                        {
                            m_Anims.Update(this);
                            Update_Blocker_Right(false);
                            Update_Blocker_Right(false);
                            Update_Blocker_Right(false);
                            UpdateBlockerRushEffect();
                        }
                        else
                        {
                            ReturnToMode();
                        }
                        return;
                    }



            }


        }

        public void SetAnimWait(FrameTypes _FrameTypes)
        {
            SetAnimDatFromCSet((int)_FrameTypes);
            SetMode(ALIEN_MODE.ANIMWAIT);
        }

        public void SetWaitMode(int _Delay)
        {
            SetMode(ALIEN_MODE.WAIT);
            m_Delay = _Delay;
        }


        public virtual void RamLeft()
        {

            // A count below zero restores the backup mode. Otherwise one rammed step is taken; a
            // NEXT result starts a 24-count WAIT, which later returns to that same backup, because
            // SetWaitMode leaves it untouched.
            if (m_Delay-- < 0)
            {
                ReturnToMode();
                return;
            }

            if (Update_Blocker_Left_Rammed() == RETCODE.NEXT)
            {
                SetWaitMode(24);
            }

        }

        public virtual void RamRight()
        {

            if (m_Delay-- < 0)
            {
                ReturnToMode();
                return;
            }


            if (Update_Blocker_Right_Rammed() == RETCODE.NEXT)
            {
                SetWaitMode(24);
            }
       
                      
        }

        public void SetCollisionStageOff()
        {
             m_Anims.m_pGraphicScript = null;
        }



        protected void UpdatePlayformData(float _OffSet)
        {

            // The body is lifted by the offset only for the probe. When CanWeMoveIntersect(this,
            // 0, 12) is true at that height, standing-on is not updated and the body ends one
            // pixel lower than it started.
            SetY(GetY() - _OffSet);
            if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0, 12))
            {
                SetY(GetY() + 1); // already on a platform, fake collision is colliding early
            }
            else
            {
                m_pPhysics.SetStandingOn(m_pPhysics.GetCollisionData());
            }
            SetY(GetY() + _OffSet);


            if (m_pPhysics.GetStandingOn() == null)
                return;
            int NewX = (int)m_pPhysics.GetStandingOn().GetStoreStartX(); //ignore rounded islands     
            int NewEnd = (int)m_pPhysics.GetStandingOn().GetStoreEndX();  //ignore rounded islands  


            // Each call is fed the previous result, so the start bound goes through nine
            // successive searches at the start height and the end bound through three at the end
            // height.
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            NewX = FindFullStartOfLine(NewX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());

            NewEnd = FindFullEndOfLine(NewEnd, (int)m_pPhysics.GetStandingOn().GetStoreEndY());
            NewEnd = FindFullEndOfLine(NewEnd, (int)m_pPhysics.GetStandingOn().GetStoreEndY());
            NewEnd = FindFullEndOfLine(NewEnd, (int)m_pPhysics.GetStandingOn().GetStoreEndY());

            // Patrol limits are inset by 60% of the body width from each end: a line from 100 to
            // 300 with a 40-pixel body gives 124 and 276.
            m_LeftPlatform = NewX + m_pPhysics.GetWidth() * 0.60f;
            m_RightPlatform = NewEnd - m_pPhysics.GetWidth() * 0.60f;
        }

        public void SetCollisionStage(KeyBase_Game _Stage)
        {
        }
       public void SetBlockerJustHitPlayer()
       {
           // Animation set 4 plus the mode that Update routes to Laughing; walking resumes on the
           // 97th call.
           SetAnimDatFromCSet(4);
           SetMode( ALIEN_MODE.WALKING_RIGHT_WAIT);
           m_Delay = 96;
       }
       public void Laughing()
       {
           // The old value is compared against 1, so from 96 the switch to left walking and
           // animation set 0 happens on the 97th call. The animation still advances on that call.
           if (m_Delay-- < 1)
           {
               SetMode(ALIEN_MODE.WALKING_LEFT_WAIT);
               SetAnimDatFromCSet(0); 
           }
           m_Anims.Update();
       }

       public void FadeUp()
       {
           // Alpha rises 0.01 per call and is clamped at 1, so from 0 it takes about 100 calls to
           // reach full opacity.
           if (m_Alpha <= 1.0f)
           {
               m_Alpha += 0.01f;
               if (m_Alpha > 1.0f)
                m_Alpha = 1.0f;
           }
       }
       public bool FadeDown()
       {
           // Alpha is clamped to 0 and the method returns true once it goes below zero. Later
           // calls keep returning true, since each one drops it below zero again.
           m_Alpha -= 0.01f;
           if (m_Alpha < 0.0f)
           {
               m_Alpha = 0.0f;
               return true;
           }
           return false;

       }

       public void Move_Tracking_SpeedUp()
        {
            bool Accelorate = true;
            SpriteData m_ClosestPlayer = GetCloestPlayerLowerThan();
            // Faster and faster
            if (m_ClosestPlayer != null)
            {
                //player is left
                if (m_ClosestPlayer.GetX() < GetX() - 16)
                {
                    // Moving right (dir 0) with the player more than 16 pixels to the left brakes
                    // instead of accelerating. It flips to left only once speed is below 1, and
                    // still brakes on that update. A player within 16 pixels on either side causes
                    // no reaction.
                    if (m_Dir == 0)
                    {
                        Accelorate = false;
                        if (m_CurrentSpeed < 1)
                        {
                            m_Dir = 1;

                        }
                    }
                }
                else if (m_ClosestPlayer.GetX() > GetX() + 16)
                {
                    if (m_Dir == 1)
                    {
                        Accelorate = false;
                        if (m_CurrentSpeed < 1)
                        {
                            m_Dir = 0;

                        }
                    }
                }
            }
            if (Accelorate)
                Move_SpeedUpToMax(0.5f);
            else
                Move_Speed_Down(0.5f);

            // Direction 1 steps left and 0 steps right; a NEXT result reverses direction without
            // touching speed.
            if (m_Dir == 1)
            {
                if (Update_Blocker_Left(true) == RETCODE.NEXT)
                {
                    m_Dir = 0;
                    return;
                }
            }
            else
            {
                if (Update_Blocker_Right(true) == RETCODE.NEXT)
                {
                    m_Dir = 1;
                }

            }

        }
       public void Move_Tracking_LeftRight()
       {
           Move_SpeedUpToMax(0.075f);

           // Turns at once toward a player more than 16 pixels away. Any reversal loads a
           // 16-update cooldown during which the player is ignored.
           if (m_Delay <= 0)
           {
               SpriteData m_ClosestPlayer = GetCloestPlayerLowerThan();
               if (m_ClosestPlayer != null)
               {
                   //player is left
                   if (m_ClosestPlayer.GetX() < GetX() - 16)
                   {
                       if (m_Dir == 0)
                       {
                           m_Delay = 16; // turnspeed
                       }
                       m_Dir = 1;
                   }
                   else if (m_ClosestPlayer.GetX() > GetX() + 16)
                   {
                       if (m_Dir == 1)
                       {
                           m_Delay = 16; // turnspeed
                       }
                       m_Dir = 0;
                   }
               }
           }
           else
               m_Delay--;

           if (m_Dir == 1)
           {
               if (Update_Blocker_Left(true) == RETCODE.NEXT)
               {
                   m_Dir = 0;
                   return;
               }
           }
           else
           {
               if (Update_Blocker_Right(true) == RETCODE.NEXT)
               {
                   m_Dir = 1;
               }
           }
       }
    }
}

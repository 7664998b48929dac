using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;
using CustomAvatarAnimation;

#if PLATFORM_WINDOWS
using System.Windows.Forms;
#endif

namespace ENGINE
{
    public class PlayerData : SpriteData
    {
        //INSTANCE  DATA
        public bool m_bCPU = false;
        public int m_ControllPad = 0;
        public int m_Ramming = 0;
        public float m_SpeedX = 0;
        public int m_Jumping = 0;
        public int m_FireDlay = 0;

        public PlayerGamerData m_PlayerGamerData = new PlayerGamerData();
        public int m_PlayerNumber = 1;

        #region INIT


        public PlayerData(int _MapID)
        {
            m_BaseMap = _MapID;
            m_ControllPad = 0;
            m_PlayerGamerData.m_PadNumber = 1;
            SetSize(48, 48);
        }

        public PlayerData()
        {
            m_ControllPad = 0;
            m_PlayerGamerData.m_PadNumber = 1;
            SetSize(48, 48);
        }
        public override void Init()
        {
            SetX(m_X); 
            SetY(m_Y);
            SetLayer(Base_Items.LAYERS.LAYER_2);
        }

        #endregion INIT

        public void UpdatePlayerNetWorkPosition()
        {
            m_PlayerGamerData.m_Position.X = GetX();
            m_PlayerGamerData.m_Position.Y = GetY();
        }

        public ControlData GetPlayerController()
        {
            return m_PlayerGamerData.m_Controll;
        }

        public int GetPlayerId()
        {
            if (m_PlayerGamerData.m_ID == -1) return 0;
            return m_PlayerGamerData.m_ID;
        }

        public virtual bool PlayerPressButton_Jump()
        {
            if (GetPlayerController().m_Button_A) return (true);
            return false;
        }

        public virtual bool PlayerPressButton_Action()
        {
            if (GetPlayerController().m_Button_B) return (true);
            return false;
        }

        public virtual bool PlayerPressButton_Action2()
        {
            if (GetPlayerController().m_Button_X) return (true);
            return false;
        }

        public virtual bool PlayerPressButton_Y()
        {
            if (GetPlayerController().m_Button_Y) return (true);
            return false;
        }

        public virtual bool PlayerPressButton_JumpAction()
        {
            if (GameCode.m_Controls.pControl[m_ControllPad].m_Button_A)
                return (true);

            return false;
        }

        public void ApplyGravity_old()
        {
            float Cap = 8;

            UpdateGravity();
            SetVY(GetVY() + 1);

            if (GetVY() > Cap) SetVY(Cap);
            if (GetVX() > Cap) SetVX(Cap);
            if (GetVX() < -Cap) SetVX(-Cap);

        }

        public void UpdateGravity()
        {
        }

        public int FindAnimBrickUnder()
        {
            for (int i = 0; i < TriggerData_Base.GetCurrentMap().m_BrickAnimList.Length; i++)
            {
                if (TriggerData_Base.GetCurrentMap().m_BrickAnimList[i] != null)
                {
                    int xpos = TriggerData_Base.GetCurrentMap().m_BrickAnimList[i].m_X;
                    int ypos = TriggerData_Base.GetCurrentMap().m_BrickAnimList[i].m_Y;

                    int yUnder = (int)(GetY() + 15) / 16;
                    yUnder++;

                    if (ypos == yUnder)
                    {
                        int x = (int)GetX() / 32;
                        if ((xpos - 2 < x) && (xpos + 2 > x))
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }



        public SpriteData GetAlienOnSamePlatform(int aType, CollisionData_Lines _pLine)
        {
            SpriteData sprite = null;

            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null)
                    if (Base_Items.GetItem(i).IsItemValidSprite())
                    {
                        SpriteData _Spr = ((SpriteData)Base_Items.GetItem(i));

                        if (_Spr.m_Type == aType)
                        {
                            if (_Spr.m_pPhysics.GetStandingOn() == _pLine)
                            {
                                sprite = _Spr;
                                return sprite;
                            }
                        }
                    }
            }
            return sprite;
        }

        public float IncressSpeedTo(float _CurrentSpeed, float _NewSpeed, float _Step)
        {
            if (_CurrentSpeed > _NewSpeed)
            {
                _CurrentSpeed -= _Step;
                if (_CurrentSpeed < _NewSpeed)
                    _CurrentSpeed = _NewSpeed;
            }

            if (_CurrentSpeed < _NewSpeed)
            {
                _CurrentSpeed += _Step;
                if (_CurrentSpeed > _NewSpeed)
                    _CurrentSpeed = _NewSpeed;
            }

            return _CurrentSpeed;

        }

        public Vector2 GetStandingVector()
        {
            Vector2 v = new Vector2(1, 0);

            if (m_pPhysics.GetStandingOn() != null)
            {
                if (m_pPhysics.GetStandingOn().GetMapCollType() == MAPCOLL_TYPE.LINE)
                {
                    float angle = m_pPhysics.GetStandingOn().GetAngle() + (float)(System.Math.PI / 2);

                    if (angle < -0.5f & angle > -2.0f)
                    {
                        float _A = m_pPhysics.GetStandingOn().GetAngle_A();
                        float _B = m_pPhysics.GetStandingOn().GetAngle_B();


                        float rx = (float)(System.Math.Sin(angle));
                        float ry = (float)(System.Math.Cos(angle));
                        v.X = rx;
                        v.Y = ry;
                    }

                    if (angle > 3.5f & angle < 5.6f)
                    {
                        float _A = m_pPhysics.GetStandingOn().GetAngle_A() + (float)(System.Math.PI / 2);
                        float _B = m_pPhysics.GetStandingOn().GetAngle_B() + (float)(System.Math.PI / 2);

                        float tAngle = GetAngleFromXY(0, 1);

                        tAngle += (float)(System.Math.PI); if (tAngle > 2 * (float)(System.Math.PI)) tAngle -= 2 * (float)(System.Math.PI);
                        if (tAngle < 0) tAngle += 2 * (float)(System.Math.PI);


                        angle = angle - tAngle;
                        _A = _A - tAngle;
                        _B = _B - tAngle;
                        if (_B <-2 * (float)(System.Math.PI)) _B +=  (float)(System.Math.PI)*2;

                        float dist = 1;

                        tAngle = 0;

                        float qA = Physics_2D_Base.GetAngleBetween(_A, tAngle);
                        float qB = Physics_2D_Base.GetAngleBetween(_B, tAngle);

                        float xAngle = 0;
                        if (qA < qB)
                        {
                            xAngle = m_pPhysics.GetStandingOn().GetAngle_B();
                        }
                        else
                        {
                            xAngle = m_pPhysics.GetStandingOn().GetAngle_A();
                        }
                        xAngle += (float)(System.Math.PI / 2);


                        float rx = (float)(System.Math.Cos(xAngle) * dist);
                        float ry = 0.0f - (float)(System.Math.Sin(xAngle) * dist);

                        v.X = rx;
                        v.Y = ry;
                    }


                }
            }
            return v;
        }

        public bool TestForSlope()
        {
            //-------------
            //now check if we are moving up a slope.

            if (m_pPhysics.GetCollisionData() != null)
            {
                if (m_pPhysics.GetCollisionData().GetMapCollType() == MAPCOLL_TYPE.LINE)
                {
                    float angle = m_pPhysics.GetCollisionData().GetAngle() + (float)(Math.PI / 2);
                    float _A = m_pPhysics.GetCollisionData().GetAngle_A() + (float)(Math.PI / 2);
                    float _B = m_pPhysics.GetCollisionData().GetAngle_B() + (float)(Math.PI / 2);


                    float vAngle = GetAngleFromXY(0, GetVY());

                    vAngle += (float)(System.Math.PI); if (vAngle > 2 * (float)(System.Math.PI)) vAngle -= 2 * (float)(System.Math.PI);
                    if (vAngle < 0) vAngle += 2 * (float)(System.Math.PI);

                    angle = angle - vAngle;
                    _A = _A - vAngle;
                    _B = _B - vAngle;

                    if (System.Math.Abs(angle) > 0.1)
                    {
                        if (_B < -2 * (float)(System.Math.PI)) _B += (float)(System.Math.PI) * 2;
                        float dist = 2;

                        vAngle = 0;

                        float qA = Physics_2D_Base.GetAngleBetween(_A, vAngle);
                        float qB = Physics_2D_Base.GetAngleBetween(_B, vAngle);

                        float xAngle = 0;
                        if (qA < qB)
                        {
                            xAngle = m_pPhysics.GetCollisionData().GetAngle_B();
                        }
                        else
                        {
                            xAngle = m_pPhysics.GetCollisionData().GetAngle_A();
                        }
                        xAngle += (float)(System.Math.PI / 2);


                        float rx = (float)(System.Math.Cos(xAngle) * dist);
                        float ry = 0.0f - (float)(System.Math.Sin(xAngle) * dist);
                        return false;
                    }

                }

            }
            return false;
        }

        public void AdjustForFloor()
        {
            //-------------
            //now check if we are moving up a slope.

            if (m_pPhysics.GetCollisionData() != null)
            {
                if (m_pPhysics.GetCollisionData().GetMapCollType() == MAPCOLL_TYPE.LINE)
                {
                    float angle = m_pPhysics.GetCollisionData().GetAngle() + (float)(Math.PI / 2);
                    float _A = m_pPhysics.GetCollisionData().GetAngle_A() + (float)(Math.PI / 2);
                    float _B = m_pPhysics.GetCollisionData().GetAngle_B() + (float)(Math.PI / 2);

                    float vAngle = GetAngleFromXY(0, 1);

                    vAngle += (float)(System.Math.PI); if (vAngle > 2 * (float)(System.Math.PI)) vAngle -= 2 * (float)(System.Math.PI);
                    if (vAngle < 0) vAngle += 2 * (float)(System.Math.PI);

                    angle = angle - vAngle;
                    _A = _A - vAngle;
                    _B = _B - vAngle;

                    if (System.Math.Abs(angle) > 0.1)
                    {
                        if (_B < -2 * (float)(System.Math.PI)) _B += (float)(System.Math.PI) * 2;
                        float dist = 7;

                        vAngle = 0;

                        float qA = Physics_2D_Base.GetAngleBetween(_A, vAngle);
                        float qB = Physics_2D_Base.GetAngleBetween(_B, vAngle);

                        float xAngle = 0;
                        if (qA < qB)
                        {
                            xAngle = m_pPhysics.GetCollisionData().GetAngle_B();
                        }
                        else
                        {
                            xAngle = m_pPhysics.GetCollisionData().GetAngle_A();
                        }
                        xAngle += (float)(System.Math.PI / 2);


                        float rx = (float)(System.Math.Cos(xAngle) * dist);
                        float ry = 0.0f - (float)(System.Math.Sin(xAngle) * dist);
                        if (m_PlayerGamerData.m_Controll.m_StickX > 0)
                        {
                            SetVY(0 - ry); return;
                        }
                        SetVY(ry);
                    }

                }

            }
        }

        public void StopRamming()
        {
            m_Ramming = 0;
        }

        public void StopJumpimg()
        {
            m_Jumping = 0;
        }

        public void ApplyDragSpeedX()
        {
            float dragspeed = 0.4f;
            if (m_SpeedX > 0)
            {
                m_SpeedX -= dragspeed;
                if (m_SpeedX < 0) m_SpeedX = 0;
            }
            if (m_SpeedX < 0)
            {
                m_SpeedX += dragspeed;
                if (m_SpeedX > 0) m_SpeedX = 0;
            }
        }

        public void CapSpeedX()
        {
            CapSpeedX(4f);
        }

        public void CapSpeedX(float _XCap)
        {
            if (m_SpeedX > _XCap) m_SpeedX = _XCap;
            if (m_SpeedX < -_XCap) m_SpeedX = -_XCap;
        }

        public void SetFaceLeft()
        {
            m_Dir = 1;
        }

        public void SetFaceRight()
        {
            m_Dir = 0;
        }

        public bool IsJumpping()
        {
            return (m_Jumping > 0);
        }

        public bool IsNotJumpping()
        {
            return !(IsJumpping());
        }

        public bool IsOnLand()
        {
            return m_bWeAreOnLand;
        }

        public virtual bool PickUpObject(Alien_PickUp Pickup)
        {
            return false;
        }

        public override void Update()
        {
            UpdateStage(); 
            
            CheckHarmfulToPlayer(true);
        }

        public void Update_Walk_Force()
        {
            m_pPhysics.m_bIgnorSprites = true;
            CapGravity();
            m_bWeAreOnLand = false;
            m_Jumping = 0;

            m_pPhysics.m_nForceDelay--;

            if (m_pPhysics.m_nForceDelay == 0)
            {
                m_pPhysics.m_bActive = true;
                m_pPhysics.m_bIgnorPlatforms = false;
                m_pPhysics.m_bIgnorSprites = false;
                m_Ramming = 0;

            }

            if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, GetVX(), 0))
            {

                SetX(GetX() + GetVX());
            }

         
            if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0, GetVY()))
            {
                SetY(GetY() + GetVY());
            }
        }

        public void RammingPlayerHitPlayer(SpriteData spr)
        {
            PlayerData _Spr = (PlayerData)spr;
            m_Ramming = 0;
            SetVX(0);

            float vy = GetY() - _Spr.GetY();
            float vx = GetX() - _Spr.GetX();

            m_pPhysics.m_nForceDelay = 5;

            _Spr.SetVX(GetVX() - (vx * 0.2f));
            _Spr.SetVY((GetVY() * 2.0f) - (vy * 0.2f));
            _Spr.m_Jumping = 0;

            PlaySound_HitByPlayer();

        }

        public bool IsPlayerRamming()
        {
            if (m_Ramming > 0 && m_Ramming != 55) return (true);
            return (false);
        }

        public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
        {
            PlayerData _Spr = (PlayerData)_HitBy;
            if (IsPlayerRamming())
            {
                RammingPlayerHitPlayer(_HitBy);
                return (true);
            }
            return false;



        }

        public void StepBackOneFrame(SpriteData _MovingItem)
        {
            float xo = -_MovingItem.m_pPhysics.GetVX();
            float yo = -_MovingItem.m_pPhysics.GetVY();

            _MovingItem.SetX(_MovingItem.GetX() + xo);
            _MovingItem.SetY(_MovingItem.GetY() + yo);
        }

        public bool HitBy_Blocker_KeepHealth(SpriteData _HitSprite)
        {
            return HitBy_Blocker_KeepHealth(_HitSprite, 7f);
        }

        public bool HitBy_Blocker_KeepHealth(SpriteData _HitSprite, float _Speed)
        {
            if (_HitSprite.IsRammable() == true)
                if (IsPlayerRamming() == true)
                {
                    return (false);
                }

            float vx = _HitSprite.GetX() - GetX();
            float vy = _HitSprite.GetY() - GetY();
            if (vy < 1 && vy > -1) vy = 0;

            float angleA = GetAngleFromXY(vx, vy);
            if (GetPhysics().AreWeMoving() && GetPhysics().MovingTo(_HitSprite.GetX()))
            {
                StepBackOneFrame(this);	//make us move back one frame of animation.

                SetVX(0 - (float)(System.Math.Cos(angleA) * _Speed));
                SetVY(0 - (float)(System.Math.Sin(angleA) * _Speed));

                bool canmove = true;

                if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, GetVX() * 3, GetVY() * 3) == false)
                    canmove = false;


                if (AnyAlienInMyNextSpace() != 0) canmove = false;

                if (canmove == false)
                {
                    StepBackOneFrame(_HitSprite);	//make us move back one frame of animation.
                    _HitSprite.SetDirectionAway(GetX());

                    m_pPhysics.m_bIgnorPlatforms = true;

                    float _Y = -(float)(System.Math.Sin(angleA) * _Speed);
                    if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0, _Y) == false)
                        angleA = (float)(System.Math.PI / 2);

                    if (vy > 0) angleA = (float)(System.Math.PI / 2);

                    SetVX(0 - (float)(System.Math.Cos(angleA) * _Speed));
                    SetVY(0 - (float)(System.Math.Sin(angleA) * _Speed));

                    SetX(GetX() + GetVX());
                    SetY(GetY() + GetVY());
                }
            }
            else
            {
                bool canmove = true;

                if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, _HitSprite.GetVX(), _HitSprite.GetVY()) == false)
                    canmove = false;
                SetVX(_HitSprite.GetVX());
                SetVY(_HitSprite.GetVY());
                if (AnyAlienInMyNextSpace() != 0) canmove = false;

                if (canmove == true)
                {
                    SetX(GetX() + (_HitSprite.GetVX() * 2));
                }
                else
                {
                    StepBackOneFrame(_HitSprite);	//make us move back one frame of animation.
                    _HitSprite.FlipDirection();

                    m_pPhysics.m_bIgnorPlatforms = true;

                    float t = -(float)(System.Math.Sin(angleA) * _Speed);
                    if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0, t) == false)
                        angleA = (float)(System.Math.PI / 2);
                }

            }

            SetVX(0 - (float)(System.Math.Cos(angleA) * _Speed));
            SetVY(0 - (float)(System.Math.Sin(angleA) * _Speed));
            m_pPhysics.m_nForceDelay = 12;

            if (GetVY() > 4)
            {
                m_pPhysics.m_bIgnorPlatforms = true;
            }

            m_Ramming = 0;
            PlaySound_HitByAlien();
            return true;

        }

        public override void Draw(SpriteBatch m_SpriteBatch)
        {
             if (m_bDisplay == true)
            {
                if (m_Anims != null)
                {
                    if (m_Anims.m_Type == Animation_2D.TYPE.GRAPHIC_SCRIPT)
                    {
                        m_Anims.Draw(this);
                        return;
                    }
                }

                Vector2 pos = new Vector2(GetX(), GetY());

                FrameData _FrameData = GetFrameData(m_Anims.m_Display_Frame);
            }
        }

        public Physics_2D_Base_Sprite GetPhysics()
        {
            return ((Physics_2D_Base_Sprite)m_pPhysics);
        }






    }
}

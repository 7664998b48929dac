/*
 * Drives an alien enemy that patrols between path nodes, walking left or right on flat ground or
 * slopes and pausing for a turn animation where the path says so. Init loads type data, sets speed
 * and size, and picks the starting direction from the state flags; Update then dispatches on the
 * current mode each frame. Each walk step moves by m_CurrentSpeed until X reaches the current
 * node's Data1 plus half the body width. A turn test then reads the next path command and either
 * starts a wait mode or moves straight to the next node, whose command becomes the new mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;

namespace ENGINE
{
    public class TriggerData_Alien_PlatformWalker : SpriteData
    {
        /// <summary>
        /// Speeds per update, indexed by m_SpeedIndex in Init; valid indices are 0 to 16, and index
        /// 0 leaves the alien standing still. Example: index 4 gives 1 unit per update, index 16
        /// gives 7.5.
        /// </summary>
        public float[] m_SpeedTable = new float[]
        {
                0,0.1f,0.2f,0.5f,
                1,1.5f,2,2.5f, 
                3,3.5f,4,4.5f, 
                5,5.5f,6,7, 
                7.5f
        };

        public TriggerData_Alien_PlatformWalker() : base()
        {
            
        }

        public TriggerData_Alien_PlatformWalker(int _MapID)
        {
            m_BaseMap = _MapID;
        }

        /// <summary>
        /// The path jump uses the mode held before SetMode below replaces it with a plain walk
        /// direction. The walk animation is chosen before the physics size is taken from its
        /// display frame, so the size matches that frame.
        /// </summary>
        public override void Init()
        {
            SetX(m_X);
            SetY(m_Y);

            // An unknown alien type leaves base type, stage and character set as they were.
            AlienTypeData a = GetAlienTypes(m_AlienType);
            if (a != null)
            {
                m_BaseType = a.m_BaseType;
               
                m_Stage.StageId = a.m_StageId;
                m_CharacterSet = a.m_CharSetId;
            }

            GetCurrentMap().SetHarmPlayer(m_BaseItemId);

            base.Init();

            SetBaseItemType(Base_Items.ITEMS.ITEM_TRIGGER_ALIEN);

            m_CurrentSpeed = m_SpeedTable[m_SpeedIndex];

            JumpToNextPathNodeOfType((int)GetMode());

            SetAnimDatFromCSet(0);
            m_pPhysics.SetSizeFromFrame(m_Anims.m_Display_Frame);
          
            // The FACE_RIGHT state bit picks the starting direction; without it the alien starts
            // walking left.
            if ((m_State & (int)STATE_VALUES.FACE_RIGHT) > 0)
            {
                SetMode(ALIEN_MODE.WALKING_RIGHT);
            }
            else
            {
                SetMode(ALIEN_MODE.WALKING_LEFT);
            }
            SetLayer(Base_Items.LAYERS.LAYER_5);
        }

        /// <summary>
        /// Consumes the next path command and uses its value directly as the new mode, so path
        /// commands must hold ALIEN_MODE values.
        /// </summary>
        public void SetNextNode()
        {
            int iNewMode = GetNextCommand();
            SetMode((ALIEN_MODE)iNewMode);
        }

        /// <summary>
        /// Moves left by one speed step while X is right of the stop point, Data1 plus half the
        /// width. Example: Data1 100, width 32, speed 2 and X 120 give 118, then 116, then the turn
        /// test. X can pass the stop point by less than one step before the test runs. With false,
        /// only the position changes and m_Dir and the animation are left alone.
        /// </summary>
        public void WalkLeft(bool _bDoAnimate)
        {
            if (_bDoAnimate)
            {
                m_Dir = 1;
                SetAnimDatFromCSet(0);
                m_Anims.Update(this);
            }
            
            int iCheckXpos = GetCurrentData1() + (int)m_pPhysics.GetWidthHalf();
            if (GetX() > iCheckXpos)
            {
                SetX(GetX() - m_CurrentSpeed);
            }
            else
            {
                // The left end is handled by TestRightForTurn, which looks for left-walk pause
                // commands.
                TestRightForTurn();
            }
        }

        public void WalkRight(bool _bDoAnimate)
        {
            if (_bDoAnimate)
            {
                m_Dir = 0;
                SetAnimDatFromCSet(0);
                m_Anims.Update(this);
            }
            int iCheckXpos = GetCurrentData1() + (int)m_pPhysics.GetWidthHalf();
            if (GetX() < iCheckXpos)
            {
                SetX(GetX() + m_CurrentSpeed);
            }
            else
            {
                TestLeftForTurn();
            }
        }

        #region Turn Tests

        /// <summary>
        /// Called at the right-hand end of a walk. If the next command is a right-walk wait,
        /// face-zone or attack, animation set 11 plays in WALKING_LEFT_WAIT, and Update advances
        /// the path once it finishes; any other command is taken at once through SetNextNode.
        /// </summary>
        public void TestLeftForTurn()
        {
            int iCmd = CheckNextCommand();
            switch (iCmd)
            {
                case (int)ALIEN_MODE.WALKING_RIGHT_WAIT:
                case (int)ALIEN_MODE.WALKING_RIGHT_FACEZONE:
                case (int)ALIEN_MODE.WALKING_RIGHT_ATTACK:
                    SetAnimDatFromCSet(11);
                    SetMode(ALIEN_MODE.WALKING_LEFT_WAIT);

                    break;

                default:
                    SetNextNode();
                    break;
            }
        }

        /// <summary>
        /// Mirror of TestLeftForTurn for the left-hand end: left-walk pause commands give animation
        /// set 11 in WALKING_RIGHT_WAIT.
        /// </summary>
        public void TestRightForTurn()
        {
            int iCmd = CheckNextCommand();
            switch (iCmd)
            {
                case (int)ALIEN_MODE.WALKING_LEFT_WAIT:
                case (int)ALIEN_MODE.WALKING_LEFT_FACEZONE:
                case (int)ALIEN_MODE.WALKING_LEFT_ATTACK:
                    SetAnimDatFromCSet(11);
                    SetMode(ALIEN_MODE.WALKING_RIGHT_WAIT);
                    break;

                default:
                    SetNextNode();
                    break;
            }
        }

        #endregion 

        #region Special Movements for left and right slopes 

        /// <summary>
        /// Slope walks move X like the flat walks and change Y by speed divided by the slope
        /// divisor each step. Example: speed 3 with divisor 6 changes Y by 0.5, with divisor 3 by
        /// 1. Unlike the flat walks they always animate, and they update the animation before
        /// choosing set 0.
        /// </summary>
        public void RightSlope_Down(int _DownSpeed)
        {
            m_Dir = 0;
            m_Anims.Update(this);
            SetAnimDatFromCSet(0);

            int iCheckXpos = GetCurrentData1() + (int)m_pPhysics.GetWidthHalf();
            if (GetX() < iCheckXpos)
            {
                SetX(GetX() + m_CurrentSpeed);
                SetY(GetY() + (m_CurrentSpeed / _DownSpeed));
            }
            else
            {
                TestLeftForTurn();
            }
          
        }

        /// <summary>
        /// Same stop point as RightSlope_Down, with Y decreasing instead of increasing.
        /// </summary>
        public void RightSlope_Up(int _UpSpeed)
        {
            m_Dir = 0;
            m_Anims.Update(this);
            SetAnimDatFromCSet(0);

            int iCheckXpos = GetCurrentData1() + (int)m_pPhysics.GetWidthHalf();
            if (GetX() < iCheckXpos)
            {
                SetX(GetX() + m_CurrentSpeed);
                SetY(GetY() - (m_CurrentSpeed / _UpSpeed) );
            }
            else
            {
                TestLeftForTurn();
            }
        }

        /// <summary>
        /// Leftward slope walks use the same stop point as WalkLeft; this one decreases Y and
        /// LeftSlope_Up increases it.
        /// </summary>
        public void LeftSlope_Down(int _DownSpeed)
        {
            m_Dir = 1;
            m_Anims.Update(this);
            SetAnimDatFromCSet(0);

            int iCheckXpos = GetCurrentData1() + (int)m_pPhysics.GetWidthHalf();
            if (GetX() > iCheckXpos)
            {
                SetX(GetX() - m_CurrentSpeed);
                SetY(GetY() - (m_CurrentSpeed / _DownSpeed));
            }
            else
            {
                TestRightForTurn();
            }
        }

        public void LeftSlope_Up(int _UpSpeed)
        {
            m_Dir = 1;
            m_Anims.Update(this);
            SetAnimDatFromCSet(0);

            int iCheckXpos = GetCurrentData1() + (int)m_pPhysics.GetWidthHalf();
            if (GetX() > iCheckXpos)
            {
                SetX(GetX() - m_CurrentSpeed);
                SetY(GetY() + (m_CurrentSpeed / _UpSpeed));
            }
            else
            {
                TestRightForTurn();
            }
        }

        #endregion 

        /// <summary>
        /// Runs the behaviour for the current mode once per frame; modes with no case here, such as
        /// the face-zone and attack modes, leave the alien unchanged.
        /// </summary>
        public override void Update()
        {
            switch (GetMode())
            {
                case ALIEN_MODE.DEAD:
                    m_Anims.Update(this);
                    // Once the animation id reads 0, the dead alien is held on its last frame.
                    if (m_Anims.m_AnimId == 0)
                    {
                        
                        SetLasterFrame();
                    }
                    break;

                case ALIEN_MODE.WALKING_LEFT_WAIT:
                    m_Anims.Update(this);
                    // When the turn animation has run out, the scripted animation is reset to a
                    // plain one, the path advances, and Update runs again so the new mode moves
                    // this same frame instead of idling for one.
                    if (m_Anims.m_AnimId == 0)
                    {
                        m_Anims.m_Type = Animation_2D.TYPE.ANIMATION;
                        m_Anims.m_pGraphicScript = null;

                        SetNextNode();

                        Update();
                    }
                    break;

                case ALIEN_MODE.WALKING_LEFT:
                    WalkLeft(true);
                    break;

                case ALIEN_MODE.WALKING_RIGHT_WAIT:
                    m_Anims.Update(this);
                    if (m_Anims.m_AnimId == 0)
                    {
                        m_Anims.m_Type = Animation_2D.TYPE.ANIMATION;
                        m_Anims.m_pGraphicScript = null;

                        SetNextNode();

                        Update();
                    }
                    break;

                case ALIEN_MODE.WALKING_RIGHT:
                    WalkRight(true);
                    break;

                case ALIEN_MODE.WALKING_RIGHT_DOWNSLOPE:
                    RightSlope_Down( 6 );
                    break;

                case ALIEN_MODE.WALKING_RIGHT_UPSLOPE:
                    RightSlope_Up(6);
                    break;

                // The left slope modes call the opposite-named methods: LEFT_UPSLOPE runs
                // LeftSlope_Down, which decreases Y, and LEFT_DOWNSLOPE runs LeftSlope_Up, which
                // increases it.
                case ALIEN_MODE.WALKING_LEFT_UPSLOPE:
                    LeftSlope_Down(6);
                    break;

                case ALIEN_MODE.WALKING_LEFT_DOWNSLOPE:
                    LeftSlope_Up(6);
                    break;

                // The 3in1 variants use divisor 3, so Y changes twice as much per step as on the
                // divisor-6 slopes.
                case ALIEN_MODE.WALKING_RIGHT_DOWNSLOPE_3in1:
                    RightSlope_Down(3);
                    break;

                case ALIEN_MODE.WALKING_RIGHT_UPSLOPE_3in1:
                    RightSlope_Up(3);
                    break;

                case ALIEN_MODE.WALKING_LEFT_UPSLOPE_3in1:
                    LeftSlope_Down(3);
                    break;

                case ALIEN_MODE.WALKING_LEFT_DOWNSLOPE_3in1:
                    LeftSlope_Up(3);
                    break;
            }
        }


        #region Misc

        /// <summary>
        /// True as soon as any player other than this item gives a GetRangeOf offset below _range;
        /// the test is strict, so a value equal to _range does not count. A null item is skipped,
        /// and an item that is not PlayerData makes the cast throw.
        /// </summary>
        public bool IsPlayerInRange(int _x, int _y, int _range)
        {
            foreach (int id in GetCurrentMap().m_pPlayerList)
            {
                if (id != m_BaseItemId)
                {
                    PlayerData pData = (PlayerData)Base_Items.GetItem(id);

                    if (pData != null)
                    {
                        float x = pData.GetX() - _x;
                        float y = pData.GetY() - _y;
                        float lengh = MATH_LIB.Math_Lib.GetRangeOf(x, y);
                        if (lengh < _range)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion 
    }
}

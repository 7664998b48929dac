/*
 * Ground-walking alien sprite driven by stage commands. SpecialFunctions maps each command number
 * to a movement step and writes that step's RETCODE back into m_Stage; the NEXT and TIMER values
 * come from the Update_* helpers. Walking steps share one pattern. CheckBlockerGravity settles the
 * alien onto a collision line, and Check_EndLeft/RightPlatform compare its position with the full
 * extent of that line, which UpdatePlayformData builds on first use from joined segments in the
 * map's collision list and caches in m_LeftPlatform/m_RightPlatform. TestMoveAcross then asks the
 * current map's CanWeMoveIntersect whether the horizontal step is clear. m_Dir is 1 while walking
 * left and 0 while walking right.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class Aliens : SpriteData
    {
        /// <summary>
        /// Speed per m_SpeedIndex, read by SetSpeedFromData: index 4 gives 1 pixel per step and
        /// index 19 gives 8.5.
        /// </summary>
        public static float[] m_SpeedTable = new float[20] {0f, 0.1f, 0.2f, 0.5f, 1f, 1.5f, 2f, 2.5f, 3f, 3.5f, 4f, 4.5f, 5f, 5.5f, 6f, 6.5f, 7f, 7.5f, 8f, 8.5f};

        /// <summary>
        /// Left and right x bounds of the joined platform line the alien stands on. -1 means not
        /// yet computed, and both are reset to -1 whenever the alien is found standing on nothing.
        /// </summary>
        public float m_LeftPlatform;

        public float m_RightPlatform;

        /// <summary>
        /// Starts with uncached platform bounds and no horizontal velocity; the map-id overload
        /// also records m_BaseMap.
        /// </summary>
        public Aliens()
        {
            m_LeftPlatform = -1f;
            m_RightPlatform = -1f;
            SetVX(0f);
        }

        public Aliens(int _MapID)
        {
            m_LeftPlatform = -1f;
            m_RightPlatform = -1f;
            SetVX(0f);
            m_BaseMap = _MapID;
        }

        /// <summary>
        /// Adds this alien's base item id to the current map's harm-player list; each call adds
        /// another entry.
        /// </summary>
        public override void Init()
        {
            TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);
            SetRamlable();
            SetLayer(Base_Items.LAYERS.LAYER_5);
        }

        /// <summary>
        /// Falls back to 2 when m_SpeedIndex is outside 0 to 19, because the table read throws and
        /// the empty catch keeps the default. Example: index 3 gives 0.5.
        /// </summary>
        public void SetSpeedFromData()
        {
            m_CurrentSpeed = 2f;
            try
            {
                m_CurrentSpeed = m_SpeedTable[m_SpeedIndex];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the stage command is handled here and false for any other command.
        /// Handled commands set m_Stage.RetCode, except 90 and 104, which are accepted without
        /// changing it.
        /// </summary>
        public override bool SpecialFunctions()
        {
            switch (m_Stage.m_nCommand)
            {
                // Command 74 switches to animation set 1 and returns NEXT at once.
                case 74:
                    SetAnimDatFromCSet(1);
                    m_Stage.RetCode = RETCODE.NEXT;
                    return true;
                case 42:
                    // Commands 42 and 43 nudge the alien one pixel left or right, show fixed
                    // frames 12 and 13, and return TIMER.
                    m_Anims.SetFrame(12);
                    SetX(GetX() - 1f);
                    m_Stage.RetCode = RETCODE.TIMER;
                    return true;
                case 43:
                    m_Anims.SetFrame(13);
                    SetX(GetX() + 1f);
                    m_Stage.RetCode = RETCODE.TIMER;
                    return true;
                case 73:
                    m_Stage.RetCode = Update_Blocker_Hop_Left();
                    return true;
                case 72:
                    m_Stage.RetCode = Update_Blocker_Hop_Right();
                    return true;
                case 106:
                    m_Stage.RetCode = Update_GG_AlienWalk();
                    return true;
                // Commands 78 to 81 move the alien one 32-pixel map cell down, up, left or right.
                // The cell under its old position is set to 0 and the cell under its new position
                // to 2. Example: at (100, 64), command 78 clears cell [3, 2] and marks [3, 3].
                case 78:
                    m_Stage.RetCode = RETCODE.NONE;
                    TriggerData_Base.GetCurrentMap().m_MapArray[(int)GetX() / 32, (int)GetY() / 32] = 0;
                    SetY(GetY() + 32f);
                    m_Stage.RetCode = RETCODE.NEXT;
                    TriggerData_Base.GetCurrentMap().m_MapArray[(int)GetX() / 32, (int)GetY() / 32] = 2;
                    return true;
                case 79:
                    m_Stage.RetCode = RETCODE.NONE;
                    TriggerData_Base.GetCurrentMap().m_MapArray[GetIntGameX() / 32, GetIntGameY() / 32] = 0;
                    SetY(GetY() - 32f);
                    m_Stage.RetCode = RETCODE.NEXT;
                    TriggerData_Base.GetCurrentMap().m_MapArray[GetIntGameX() / 32, GetIntGameY() / 32] = 2;
                    return true;
                case 80:
                    m_Stage.RetCode = RETCODE.NONE;
                    TriggerData_Base.GetCurrentMap().m_MapArray[GetIntGameX() / 32, GetIntGameY() / 32] = 0;
                    SetX(GetX() - 32f);
                    m_Stage.RetCode = RETCODE.NEXT;
                    TriggerData_Base.GetCurrentMap().m_MapArray[GetIntGameX() / 32, GetIntGameY() / 32] = 2;
                    return true;
                case 81:
                    m_Stage.RetCode = RETCODE.NONE;
                    TriggerData_Base.GetCurrentMap().m_MapArray[GetIntGameX() / 32, GetIntGameY() / 32] = 0;
                    SetX(GetX() + 32f);
                    m_Stage.RetCode = RETCODE.NEXT;
                    TriggerData_Base.GetCurrentMap().m_MapArray[GetIntGameX() / 32, GetIntGameY() / 32] = 2;
                    return true;
                case 68:
                    m_Stage.RetCode = Update_Blocker_Left(bSetAnim: true);
                    return true;
                case 69:
                    m_Stage.RetCode = Update_Blocker_Right(bSetAnim: true);
                    return true;
                case 70:
                    m_Stage.RetCode = Update_Blocker_Left_Rammed();
                    return true;
                case 71:
                    m_Stage.RetCode = Update_Blocker_Right_Rammed();
                    return true;
                case 75:
                    m_Stage.RetCode = Update_Left_Walk();
                    return true;
                case 76:
                    m_Stage.RetCode = Update_Right_Walk();
                    return true;
                // Command 77 moves by minus the velocity each step and flips a velocity's sign
                // once the position leaves the box x 32 to 570, y 16 to 272, so the alien bounces
                // inside it. It returns NONE.
                case 77:
                    SetX(GetX() - GetVX());
                    SetY(GetY() - GetVY());
                    if (GetX() > 570f)
                    {
                        SetVX(0f - GetVX());
                    }
                    if (GetX() < 32f)
                    {
                        SetVX(0f - GetVX());
                    }
                    if (GetY() < 16f)
                    {
                        SetVY(0f - GetVY());
                    }
                    if (GetY() > 272f)
                    {
                        SetVY(0f - GetVY());
                    }

                    m_Stage.RetCode = RETCODE.NONE;
                    return true;
                case 90:
                case 104:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Adds 1.5 to the vertical speed on each call, with no upper limit.
        /// </summary>
        public override void ApplyGravity()
        {
            SetVY(GetVY() + 1.5f);
        }

        /// <summary>
        /// Widens the physics box to 256 and moves right one pixel per step. Past x 2048 it wraps
        /// back to -256. Always returns NEXT.
        /// </summary>
        private RETCODE Update_Left_Walk()
        {
            m_Anims.Update();
            m_pPhysics.SetWidth(256f);
            SetVX(1f);
            SetX(GetX() + 1f);
            if (GetX() > 2048f)
            {
                SetX(-256f);
            }
            return RETCODE.NEXT;
        }

        /// <summary>
        /// Only advances the animation and returns TIMER; the position is left unchanged.
        /// </summary>
        private RETCODE Update_Right_Walk()
        {
            m_Anims.Update();
            return RETCODE.TIMER;
        }

        /// <summary>
        /// Walks left while m_Dir is 1 and right otherwise. A NEXT from the walk step (platform
        /// end, another alien ahead, or a blocker) reverses m_Dir for the following call.
        /// </summary>
        public void Move_LeftRight()
        {
            if (m_Dir == 1)
            {
                if (Update_Blocker_Left(bSetAnim: true) == RETCODE.NEXT)
                {
                    m_Dir = 0;
                }
            }
            else if (Update_Blocker_Right(bSetAnim: true) == RETCODE.NEXT)
            {
                m_Dir = 1;
            }
        }

        /// <summary>
        /// Only acts while the physics has no standing line. It zeroes VX, sets VY to 1, then falls
        /// up to three pixels, testing before each pixel. If the very first test is blocked, the
        /// line that blocked it (recorded by CanWeMoveIntersect) becomes the standing line. A fall
        /// stopped on the second or third pixel leaves the alien still not standing, so the next
        /// call tries again.
        /// </summary>
        public void CheckBlockerGravity()
        {
            if (m_pPhysics.GetStandingOn() == null)
            {
                SetVY(1f);
                SetVX(0f);
                if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0f, 1f))
                {
                    SetY(GetY() + GetVY());
                    if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0f, 1f))
                    {
                        SetY(GetY() + GetVY());
                        if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0f, 1f))
                        {
                            SetY(GetY() + GetVY());
                        }
                    }
                }
                else
                {
                    m_pPhysics.SetStandingOn(m_pPhysics.GetCollisionData());
                }
            }
        }

        /// <summary>
        /// True once both platform bounds lie left of GetX plus half the physics width, truncated.
        /// Example: bounds 100 and 300, width 32 and X 290 give 306, so the right end is reached.
        /// The bounds are computed on first use and cleared when nothing is under the alien.
        /// </summary>
        public bool Check_EndRightPlatform()
        {
            if (m_pPhysics.GetStandingOn() != null)
            {
                if (m_RightPlatform == -1f)
                {
                    UpdatePlayformData();
                }
                if (m_LeftPlatform < (float)(int)(GetX() + m_pPhysics.GetWidth() / 2f) && m_RightPlatform < (float)(int)(GetX() + m_pPhysics.GetWidth() / 2f))
                {
                    return true;
                }
            }
            else
            {
                m_RightPlatform = -1f;
                m_LeftPlatform = -1f;
            }
            return false;
        }

        public int FindFullEndOfLine(int _x, int _y)
        {
            for (int i = 1; i <= 1299; i++)
            {
                if (TriggerData_Base.GetCurrentMap().m_CollisionList[i] != null)
                {
                    CollisionData_Lines collisionData_Lines = (CollisionData_Lines)TriggerData_Base.GetCurrentMap().m_CollisionList[i];
                    if (collisionData_Lines.GetStoreStartY() == _y && collisionData_Lines.GetStoreEndY() == _y && collisionData_Lines.GetStoreStartX() > _x - 2 && collisionData_Lines.GetStoreStartX() < _x + 2)
                    {
                        _x = (int)collisionData_Lines.GetStoreEndX();
                    }
                }
            }
            return _x;
        }

        /// <summary>
        /// Mirror of FindFullEndOfLine: matches a line at height _y whose end lies less than 2
        /// pixels from _x, and moves _x back to that line's start.
        /// </summary>
        public int FindFullStartOfLine(int _x, int _y)
        {
            for (int i = 1; i <= 1299; i++)
            {
                if (TriggerData_Base.GetCurrentMap().m_CollisionList[i] != null)
                {
                    CollisionData_Lines collisionData_Lines = (CollisionData_Lines)TriggerData_Base.GetCurrentMap().m_CollisionList[i];
                    if (collisionData_Lines.GetStoreEndY() == _y && collisionData_Lines.GetStoreStartY() == _y && collisionData_Lines.GetStoreEndX() > _x - 2 && collisionData_Lines.GetStoreEndX() < _x + 2)
                    {
                        _x = (int)collisionData_Lines.GetStoreStartX();
                    }
                }
            }
            return _x;
        }

        /// <summary>
        /// Needs a standing line, which both callers check for. One FindFull call cannot reach a
        /// segment stored earlier in the list than the one it just joined, so repeated calls extend
        /// the search: nine calls for the start side and three for the end side.
        /// </summary>
        public void UpdatePlayformData()
        {
            int nStartX = (int)m_pPhysics.GetStandingOn().GetStoreStartX();
            int nEndX = (int)m_pPhysics.GetStandingOn().GetStoreEndX();
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nStartX = FindFullStartOfLine(nStartX, (int)m_pPhysics.GetStandingOn().GetStoreStartY());
            nEndX = FindFullEndOfLine(nEndX, (int)m_pPhysics.GetStandingOn().GetStoreEndY());
            nEndX = FindFullEndOfLine(nEndX, (int)m_pPhysics.GetStandingOn().GetStoreEndY());
            nEndX = FindFullEndOfLine(nEndX, (int)m_pPhysics.GetStandingOn().GetStoreEndY());
            m_LeftPlatform = nStartX;
            m_RightPlatform = nEndX;
        }

        /// <summary>
        /// True once both platform bounds lie right of GetX minus half the physics width,
        /// truncated. Example: bounds 100 and 300, width 32 and X 110 give 94, which is below 100,
        /// so the left end is reached.
        /// </summary>
        public bool Check_EndLeftPlatform()
        {
            if (m_pPhysics.GetStandingOn() != null)
            {
                if (m_LeftPlatform == -1f)
                {
                    UpdatePlayformData();
                }
                if (m_LeftPlatform > (float)(int)(GetX() - m_pPhysics.GetWidth() / 2f) && m_RightPlatform > (float)(int)(GetX() - m_pPhysics.GetWidth() / 2f))
                {
                    return true;
                }
            }
            else
            {
                m_RightPlatform = -1f;
                m_LeftPlatform = -1f;
            }
            return false;
        }

        /// <summary>
        /// Tries a horizontal step of VX with VY zeroed. Returns false when the step was clear and
        /// taken, or when the blocker is a sprite entry belonging to a player, in which case the
        /// alien stays put. Returns true for any other blocker, which the walk steps answer with
        /// NEXT.
        /// </summary>
        public bool TestMoveAcross()
        {
            SetVY(0f);
            if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, GetVX(), 0f))
            {
                SetX(GetX() + GetVX());
            }
            else
            {
                if (m_pPhysics.GetCollisionData() != null)
                {
                    if (m_pPhysics.GetCollisionData().GetMapCollType() == MAPCOLL_TYPE.SPRITE)
                    {
                        CollisionData_Base_Sprite collisionData_Base_Sprite = (CollisionData_Base_Sprite)m_pPhysics.GetCollisionData();
                        SpriteData sprite = GetSprite(collisionData_Base_Sprite.m_SpriteID);
                        if (sprite.IsPlayer())
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// One walking step to the left. Gravity runs first so the platform-end test has a standing
        /// line. VX is then set to minus m_CurrentSpeed. A non-zero AnyAlienInMyNextSpace result
        /// flips VX and returns NEXT without moving. TIMER means the step was taken.
        /// </summary>
        public RETCODE Update_Blocker_Left(bool bSetAnim)
        {
            m_Dir = 1;
            if (bSetAnim)
            {
                SetAnimDatFromCSet(0);
                m_Anims.Update();
            }
            CheckBlockerGravity();
            if (Check_EndLeftPlatform())
            {
                return RETCODE.NEXT;
            }
            SetVX((0f - m_CurrentSpeed) * 1f);
            if (AnyAlienInMyNextSpace() != 0)
            {
                SetVX(m_CurrentSpeed * 1f);
                return RETCODE.NEXT;
            }
            if (TestMoveAcross())
            {
                return RETCODE.NEXT;
            }
            return RETCODE.TIMER;
        }

        /// <summary>
        /// Right-hand mirror of Update_Blocker_Left, setting m_Dir to 0.
        /// </summary>
        public RETCODE Update_Blocker_Right(bool bSetAnim)
        {
            m_Dir = 0;
            if (bSetAnim)
            {
                SetAnimDatFromCSet(0);
                m_Anims.Update();
            }
            CheckBlockerGravity();
            if (Check_EndRightPlatform())
            {
                return RETCODE.NEXT;
            }
            SetVX(m_CurrentSpeed * 1f);
            if (AnyAlienInMyNextSpace() != 0)
            {
                SetVX((0f - m_CurrentSpeed) * 1f);
                return RETCODE.NEXT;
            }
            if (TestMoveAcross())
            {
                return RETCODE.NEXT;
            }
            return RETCODE.TIMER;
        }

        /// <summary>
        /// Walks left without the platform-end and alien checks. The standing line is cleared after
        /// the gravity check, so the next CheckBlockerGravity call tests downward again and the
        /// alien can fall off an edge.
        /// </summary>
        public RETCODE Update_Walker_Left_Drop_Off()
        {
            m_Dir = 1;
            SetAnimDatFromCSet(0);
            m_Anims.Update();
            CheckBlockerGravity();
            m_pPhysics.SetStandingOn(null);
            SetVX((0f - m_CurrentSpeed) * 1f);
            if (TestMoveAcross())
            {
                return RETCODE.NEXT;
            }
            return RETCODE.TIMER;
        }

        /// <summary>
        /// Right-hand mirror of Update_Walker_Left_Drop_Off.
        /// </summary>
        public RETCODE Update_Walker_Right_Drop_Off()
        {
            m_Dir = 0;
            SetAnimDatFromCSet(0);
            m_Anims.Update();
            CheckBlockerGravity();
            m_pPhysics.SetStandingOn(null);
            SetVX(m_CurrentSpeed * 1f);
            if (TestMoveAcross())
            {
                return RETCODE.NEXT;
            }
            return RETCODE.TIMER;
        }

        /// <summary>
        /// Pushed step at a fixed 8 pixels per step, whatever m_CurrentSpeed is. Another alien
        /// ahead or the platform end returns NEXT before any movement, as does a blocker reported
        /// by TestMoveAcross.
        /// </summary>
        public RETCODE Update_Blocker_Left_Rammed()
        {
            m_Anims.Update(this);
            CheckBlockerGravity();
            if (AnyAlienInMyNextSpace() != 0)
            {
                return RETCODE.NEXT;
            }
            if (Check_EndLeftPlatform())
            {
                return RETCODE.NEXT;
            }
            SetVX(-8f);
            if (TestMoveAcross())
            {
                return RETCODE.NEXT;
            }
            UpdateBlockerRammerEffect();
            return RETCODE.TIMER;
        }

        public RETCODE Update_Blocker_Right_Rammed()
        {
            m_Anims.Update(this);
            CheckBlockerGravity();
            if (AnyAlienInMyNextSpace() != 0)
            {
                return RETCODE.NEXT;
            }
            if (Check_EndRightPlatform())
            {
                return RETCODE.NEXT;
            }
            SetVX(8f);
            if (TestMoveAcross())
            {
                return RETCODE.NEXT;
            }
            UpdateBlockerRammerEffect();
            return RETCODE.TIMER;
        }

        public void UpdateBlockerRammerEffect()
        {
        }

        /// <summary>
        /// Hop steps set m_Dir and a horizontal speed, then share Update_Blocker_Hop for the
        /// vertical part. They only set velocities and do not move the alien themselves.
        /// </summary>
        public RETCODE Update_Blocker_Hop_Left()
        {
            m_Dir = 1;
            m_Anims.Update();
            SetVX((0f - m_CurrentSpeed) * 1f);
            return Update_Blocker_Hop();
        }

        public RETCODE Update_Blocker_Hop_Right()
        {
            m_Dir = 0;
            m_Anims.Update();
            SetVX(m_CurrentSpeed * 1f);
            return Update_Blocker_Hop();
        }

        /// <summary>
        /// Chooses VY from m_Stage.nData1; later tests overwrite earlier ones, so the highest
        /// threshold passed wins. Example: 20 gives VY -4 and animation set 2, and 25 gives -5 with
        /// set 2 still applied by the 18 test. Below 2, animation set 1 is chosen, nData1 is raised
        /// to 2, and VY grows by 1 while under 3. Exactly 2 leaves VY unchanged. Always returns
        /// NEXT.
        /// </summary>
        public RETCODE Update_Blocker_Hop()
        {
            if (m_Stage.nData1 > 2)
            {
                SetVY(0f);
            }
            if (m_Stage.nData1 > 6)
            {
                SetVY(-1f);
            }
            if (m_Stage.nData1 > 8)
            {
                SetVY(-2f);
            }
            if (m_Stage.nData1 > 14)
            {
                SetVY(-3f);
            }
            if (m_Stage.nData1 > 18)
            {
                SetVY(-4f);
                SetAnimDatFromCSet(2);
            }
            if (m_Stage.nData1 > 22)
            {
                SetVY(-5f);
            }
            if (m_Stage.nData1 < 2)
            {
                SetAnimDatFromCSet(1);
                m_Stage.nData1 = 2;
                if (GetVY() < 3f)
                {
                    SetVY(GetVY() + 1f);
                }
            }
            return RETCODE.NEXT;
        }

        public RETCODE Update_GG_AlienWalk()
        {
            return RETCODE.NONE;
        }

        /// <summary>
        /// Always returns true, which makes CanWeMoveIntersect treat the touched sprite as a
        /// blocker.
        /// </summary>
        public override bool ContactWithSprite(int _SpriteId, int _CollisionID)
        {
            SpriteData sprite = GetSprite(_SpriteId);
            if (sprite != null && sprite.IsPlayer())
            {
                PlayerData playerData = (PlayerData)sprite;
            }
            return true;
        }

        /// <summary>
        /// Adds _Step while speed is below m_StartingSpeed, so it can pass the target by up to one
        /// step: starting speed 3, current 2.5 and step 1 give 3.5. A negative result is clamped to
        /// 0.
        /// </summary>
        public void Move_SpeedUpToMax(float _Step)
        {
            if (m_CurrentSpeed < m_StartingSpeed)
            {
                m_CurrentSpeed += _Step;
            }
            if (m_CurrentSpeed < 0f)
            {
                m_CurrentSpeed = 0f;
            }
        }

        /// <summary>
        /// Subtracts _Step only while speed is positive, and clamps at 0: 1.5 with step 2 gives 0.
        /// </summary>
        public void Move_Speed_Down(float _Step)
        {
            if (m_CurrentSpeed > 0f)
            {
                m_CurrentSpeed -= _Step;
                if (m_CurrentSpeed < 0f)
                {
                    m_CurrentSpeed = 0f;
                }
            }
        }

        /// <summary>
        /// Finds a base-type-1 sprite that is either on the same standing line as this alien or
        /// above a zero-width line (start X equals end X) touching one end of this alien's line at
        /// its start Y. The last match in item order wins, and the result is null when there is
        /// none. The else branch reads this alien's own standing line, so it needs one.
        /// </summary>
        protected SpriteData GetAnyPlayerStandingOn(CollisionData_Lines _Line)
        {
            SpriteData pFound = null;
            for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
            {
                if (Base_Items.GetItem(i) != null && Base_Items.GetItem(i).IsItemValidSprite())
                {
                    SpriteData pSprite = (SpriteData)Base_Items.GetItem(i);
                    if (pSprite.m_BaseType == 1 && pSprite.m_pPhysics.GetStandingOn() != null)
                    {
                        if (m_pPhysics.GetStandingOn() == pSprite.m_pPhysics.GetStandingOn())
                        {
                            pFound = pSprite;
                        }
                        else if (pSprite.GetY() < pSprite.m_pPhysics.GetStandingOn().GetStoreStartY())
                        {
                            if (pSprite.m_pPhysics.GetStandingOn().GetStoreStartY() == m_pPhysics.GetStandingOn().GetStoreStartY() && pSprite.m_pPhysics.GetStandingOn().GetStoreStartX() == pSprite.m_pPhysics.GetStandingOn().GetStoreEndX())
                            {
                                if (pSprite.m_pPhysics.GetStandingOn().GetStoreStartX() == m_pPhysics.GetStandingOn().GetStoreStartX() || pSprite.m_pPhysics.GetStandingOn().GetStoreStartX() == m_pPhysics.GetStandingOn().GetStoreEndX())
                                {
                                    pFound = pSprite;
                                }
                            }
                            if (pSprite.m_pPhysics.GetStandingOn().GetStoreEndY() == m_pPhysics.GetStandingOn().GetStoreStartY() && pSprite.m_pPhysics.GetStandingOn().GetStoreStartX() == pSprite.m_pPhysics.GetStandingOn().GetStoreEndX() && (pSprite.m_pPhysics.GetStandingOn().GetStoreStartX() == m_pPhysics.GetStandingOn().GetStoreStartX() || pSprite.m_pPhysics.GetStandingOn().GetStoreStartX() == m_pPhysics.GetStandingOn().GetStoreEndX()))
                            {
                                pFound = pSprite;
                            }
                        }
                    }
                }
            }
            return pFound;
        }
    }
}

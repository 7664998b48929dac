/*
 * Polls up to four XNA gamepads each frame and turns their raw state into per-pad held-button
 * flags, stick values and one-shot tap flags. GameControl owns one ControlData per pad. Each
 * Update clears a pad's held flags and then has StoreButtons refill them from the current
 * GamePadState, so a held flag is true only for the poll in which the button was read as pressed.
 * Tap flags are raised once, on the press edge, guarded by a matching Hold flag, and stay set
 * until a consumer method clears them, which is how the menu queries report each press exactly
 * once. GameControl also samples the mouse and keyboard and tracks which pad is the main active
 * one for menu input.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Input;

namespace ENGINE
{
    /// <summary>
    /// One pad's input state. Held flags describe only the latest poll, while tap flags persist
    /// across polls until something consumes or clears them.
    /// </summary>
    public class ControlData
    {
        /// <summary>
        /// Left stick axes as the pad reports them. StoreButtons overrides an axis with -1 or 1
        /// while a D-pad direction is down, so the D-pad and the stick feed the same value.
        /// </summary>
        public float m_StickX, m_StickY;
        /// <summary>
        /// Right stick axes. The D-pad never overrides these.
        /// </summary>
        public float m_StickBX, m_StickBY;
        public bool m_Button_X, m_Button_Y, m_Button_A, m_Button_B;
        public bool m_Button_Start, m_Button_Back;
        public bool m_Button_LB, m_Button_RB;
        /// <summary>
        /// Trigger values as read from the pad. ClearButtons resets both to 0 before each poll.
        /// </summary>
        public float m_fLeftTrigger, m_fRightTrigger;              

        /// <summary>
        /// Bit layout written by PackDataForSend: X 0x01, Y 0x02, A 0x04, B 0x08, Start 0x10, Back
        /// 0x20, connected 0x40. Shoulders, triggers, sticks and taps are not included.
        /// </summary>
        public int m_PackedButtons;    // used to pack button data into an int for sending
        /// <summary>
        /// The constructor overrides this initializer to false, so a new instance counts as
        /// disconnected until StoreButtons finds a connected pad.
        /// </summary>
        public bool m_bConnected = true;

        // taps used to capture button press only once. Mostly used on attack buttons
        public bool m_TapA, m_TapAHold;
        /// <summary>
        /// For this pair and each pair below, Tap is set on the poll where the input becomes active
        /// while Hold is false. Hold then stays true until the input is released, so holding a
        /// button down yields a single tap.
        /// </summary>
        public bool m_TapB, m_TapBHold;
        public bool m_TapX, m_TapXHold;
        public bool m_TapY, m_TapYHold;
        /// <summary>
        /// The directional pairs are driven by the stick values rather than by buttons;
        /// UpdateTapUpDownLeftRight fires them.
        /// </summary>
        public bool m_TapUp, m_TapUpHold;
        public bool m_TapDown, m_TapDownHold;
        public bool m_TapLeft, m_TapLeftHold;
        public bool m_TapRight, m_TapRightHold;
        /// <summary>
        /// Start uses the same tap and hold pattern, only with the hold flag named first.
        /// </summary>
        public bool m_Button_Start_TapHold;
        public bool m_Button_Start_Tap;
        
        /// <summary>
        /// Starts with every held button and trigger cleared and marked disconnected; taps, holds
        /// and sticks keep their default false and 0.
        /// </summary>
        public ControlData()
        {
            ClearButtons();
            m_bConnected = false;
        }
        /// <summary>
        /// Resets only the per-poll held state: face, shoulder, Start and Back buttons and the
        /// triggers. Sticks, taps and Hold flags are left alone, so a pending tap survives the
        /// per-frame clear in GameControl.Update, and a button still held does not tap again after
        /// the clear.
        /// </summary>
        public void ClearButtons()
        {
            m_Button_X = false;
            m_Button_Y = false;
            m_Button_A = false;
            m_Button_B = false;
            m_Button_LB = false;
            m_Button_RB = false;
            m_fLeftTrigger = 0.0f;
            m_fRightTrigger = 0.0f;
            m_Button_Start = false;
            m_Button_Back = false;

        }
        /// <summary>
        /// Drops every pending tap on top of the held state. Hold flags stay set, so a button that
        /// is still down fires no new tap until it is released and pressed again.
        /// </summary>
        public void ClearAllTaps()
        {            
            ClearButtons();
            m_TapA = false;
            m_TapB = false;
            m_TapX = false;
            m_TapY = false;
            m_TapUp = false;
            m_TapDown = false;
            m_TapLeft = false;
            m_TapRight = false;
            m_Button_Start_Tap = false;
        }
        /// <summary>
        /// Maps ids 0 to 3 onto PlayerIndex One to Four. Any other id returns player one's state,
        /// because the variable is seeded with it before the checks.
        /// </summary>
        public GamePadState GetGamePadState(int _id)
        {
            GamePadState _gamePadState = GamePad.GetState(PlayerIndex.One);
            if (_id == 0)
                _gamePadState = GamePad.GetState(PlayerIndex.One);
            if (_id == 1)
                _gamePadState = GamePad.GetState(PlayerIndex.Two);
            if (_id == 2)
                _gamePadState = GamePad.GetState(PlayerIndex.Three);
            if (_id == 3)
                _gamePadState = GamePad.GetState(PlayerIndex.Four);

            return _gamePadState;
        }
        /// <summary>
        /// Example: X and A held on a connected pad gives 0x01 | 0x04 | 0x40 = 0x45.
        /// </summary>
        public void PackDataForSend()
        {
            // pack up all the XXX Buttons bools into an int to send
            int _data = 0;
            if(m_Button_X)				_data = _data|0x01;
            if(m_Button_Y)				_data = _data|0x02;
            if(m_Button_A)				_data = _data|0x04;
            if(m_Button_B)				_data = _data|0x08;
            if(m_Button_Start)			_data = _data|0x10;
            if(m_Button_Back)			_data = _data|0x20;
            if(m_bConnected)			_data = _data|0x40;

            m_PackedButtons = _data;
        }
        /// <summary>
        /// Reverses PackDataForSend; for example, 0x45 sets X, A and connected. ClearButtons runs
        /// first so that any absent bit leaves its button false. This method only ever sets
        /// m_bConnected true and does not reset it.
        /// </summary>
        public void UnPackDataForSend()
        {
            ClearButtons();            
            if ((m_PackedButtons & 0x01) != 0)	m_Button_X = true;
            if ((m_PackedButtons & 0x02) != 0)	m_Button_Y = true;
            if ((m_PackedButtons & 0x04) != 0)	m_Button_A = true;
            if ((m_PackedButtons & 0x08) != 0)	m_Button_B = true;
            if ((m_PackedButtons & 0x10) != 0)	m_Button_Start = true;
            if ((m_PackedButtons & 0x20) != 0)	m_Button_Back = true;
            if ((m_PackedButtons & 0x40) != 0)	m_bConnected = true;
        }
        /// <summary>
        /// Reads pad _id and sets flags for pressed buttons but never sets a held flag false, so
        /// the caller must call ClearButtons first, as GameControl.Update does. If the pad is not
        /// connected, only m_bConnected changes and every other field keeps its last value.
        /// _OverRide is returned unchanged.
        /// </summary>
        public int StoreButtons(int _id,int _OverRide)
        {           
            GamePadState padState = GetGamePadState(_id);
            if (padState.IsConnected)
            {
                m_bConnected = true;
                m_StickX = padState.ThumbSticks.Left.X;
                m_StickY = padState.ThumbSticks.Left.Y;
                m_StickBX = padState.ThumbSticks.Right.X;
                m_StickBY = padState.ThumbSticks.Right.Y;

                m_fLeftTrigger = padState.Triggers.Left;
                m_fRightTrigger = padState.Triggers.Right;

                // D-pad directions stand in for full stick deflection. These values are replaced
                // by the second read further down before anything uses them.
                if (padState.DPad.Right == ButtonState.Pressed)
                    m_StickX = 1.0f;
                if (padState.DPad.Left == ButtonState.Pressed)
                    m_StickX = -1.0f;
                if (padState.DPad.Up == ButtonState.Pressed)
                    m_StickY = 1.0f;
                if (padState.DPad.Down == ButtonState.Pressed)
                    m_StickY = -1.0f;

                // store all the button presses
                if (padState.Buttons.A == ButtonState.Pressed)
                {
                    m_Button_A = true;
                    // Edge detection for A. If A is held for three polls, one tap is raised. If it
                    // is then released for one poll and pressed again, a second tap is raised.
                    if (m_TapAHold == false)
                    {
                        m_TapA = true;
                        m_TapAHold = true;
                    }
                }
                else
                    m_TapAHold = false;
                
                if (padState.Buttons.B == ButtonState.Pressed)
                {
                    m_Button_B = true;
                    if (m_TapBHold == false)
                    {
                        m_TapB = true;
                        m_TapBHold = true;
                    }
                }
                else
                    m_TapBHold = false;
                
                if (padState.Buttons.X == ButtonState.Pressed)
                {
                    m_Button_X = true;
                    if (m_TapXHold == false)
                    {
                        m_TapX = true;
                        m_TapXHold = true;
                    }
                }
                else
                    m_TapXHold = false;
                

                if (padState.Buttons.Y == ButtonState.Pressed)
                {
                    m_Button_Y = true;
                    if (m_TapYHold == false)
                    {
                        m_TapY = true;
                        m_TapYHold = true;
                    }
                }
                else
                    m_TapYHold = false;

                // The shoulders have no tap tracking; only the held flag is set.
                if (padState.Buttons.LeftShoulder == ButtonState.Pressed)
                    m_Button_LB = true;
                if (padState.Buttons.RightShoulder == ButtonState.Pressed)
                    m_Button_RB = true;

                if (padState.Buttons.Start == ButtonState.Pressed)
                {
                    m_Button_Start = true;
                    // Start's press edge feeds the menu Start queries in GameControl.
                    if (m_Button_Start_TapHold == false)
                    {
                        m_Button_Start_Tap = true;
                        m_Button_Start_TapHold = true;
                    }
                }
                else
                    m_Button_Start_TapHold = false;

                // Back has no tap tracking; only the held flag is set.
                if (padState.Buttons.Back == ButtonState.Pressed)            
                    m_Button_Back = true;

                // Sticks and D-pad are read again, and these are the values that remain after the
                // poll. With Left and Right both down, Right wins; with Up and Down both down,
                // Down wins.
                m_StickX = padState.ThumbSticks.Left.X;
                m_StickY = padState.ThumbSticks.Left.Y;
                m_StickBX = padState.ThumbSticks.Right.X;
                m_StickBY = padState.ThumbSticks.Right.Y;

                if (padState.DPad.Left == ButtonState.Pressed)
                    m_StickX = -1.0f;
                if (padState.DPad.Right == ButtonState.Pressed)
                    m_StickX = 1.0f;
                if (padState.DPad.Up == ButtonState.Pressed)
                    m_StickY = 1.0f;
                if (padState.DPad.Down == ButtonState.Pressed)
                    m_StickY = -1.0f;

                // Must run after the final stick values are set, because it derives the
                // directional taps from them.
                UpdateTapUpDownLeftRight();
            }
            else
            {
                // A disconnected pad keeps the stick values and held flags from its last connected
                // poll.
                m_bConnected = false;                
            }
            return _OverRide;
        }
        /// <summary>
        /// Consume-once read: it returns true at most once per Y press, because it clears the tap
        /// it reports.
        /// </summary>
        public bool IsTapYSet()
        {
            if (m_TapY)
            {
                m_TapY = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Treats an axis beyond 0.9 in either direction as a press. Example: StickY reading 0.5,
        /// 0.95, 0.97, 0.3, 0.92 over five polls raises TapUp on the second and fifth polls only.
        /// Exactly 0.9 does not count, since the comparisons are strict. Taps are raised here but
        /// never cleared.
        /// </summary>
        public void UpdateTapUpDownLeftRight()
        {
            // if we down than set the down taps 
            if (m_StickY < -0.9f)
            {
                if (m_TapDownHold == false)
                {
                    m_TapDown = true;
                    m_TapDownHold = true;
                }
            }
            else
                m_TapDownHold = false;

            // up taps
            if (m_StickY > 0.9f)
            {
                if (m_TapUpHold == false)
                {
                    m_TapUp = true;
                    m_TapUpHold = true;
                }
            }
            else
                m_TapUpHold = false;

            // left taps
            if (m_StickX < -0.9f)
            {
                if (m_TapLeftHold == false)
                {
                    m_TapLeft = true;
                    m_TapLeftHold = true;
                }
            }
            else
                m_TapLeftHold = false;

            // if we right than set the right taps 
            if (m_StickX > 0.9f)
            {
                if (m_TapRightHold == false)
                {
                    m_TapRight = true;
                    m_TapRightHold = true;
                }
            }
            else
                m_TapRightHold = false;
        }
    }

    /// <summary>
    /// Holds the polled pads plus mouse, keyboard and rumble state, and answers menu queries by
    /// consuming tap flags on the main active pad.
    /// </summary>
    public class GameControl
    {
        /// <summary>
        /// Shared rumble state, ticked once at the start of each Update.
        /// </summary>
        public RumbleControll m_RumbleControll = new RumbleControll();

        /// <summary>
        /// Passed into StoreButtons on every poll and written back from its return value, which is
        /// the same value that was passed in.
        /// </summary>
        protected int m_OverridePlayerControlls;
        /// <summary>
        /// Five entries are created, but Update and the menu loops only use indexes 0 to 3.
        /// </summary>
        public ControlData[] pControl;
        MouseState m_MouseState;
        /// <summary>
        /// Update shifts the current snapshot into this field before sampling again, so a release
        /// edge is visible for exactly one Update.
        /// </summary>
        MouseState m_MouseState_Previous;
        public KeyboardState m_KeyboardState;

        /// <summary>
        /// Latched true on the S key's press edge; nothing in this class resets it.
        /// </summary>
        public bool m_Edit_Step;
        public bool m_Edit_Step_TapHold;
        public bool m_bSlowModeHolderDown;

        /// <summary>
        /// Index into pControl that is used by the menu queries. It starts at 0 and changes only in
        /// HaveWePressedStartOnly_Menu; the &gt; -1 checks below guard against a negative value.
        /// </summary>
        int m_nMainActivePad;
        public GameControl()
        {
            pControl = new ControlData[5];
            for (int _i = 0; _i < 5; _i++)
            {
                pControl[_i] = new ControlData();
            }
            m_OverridePlayerControlls = 0;
        }
        public int GetMainActivePad()
        {
            return (m_nMainActivePad);
        }
        public ButtonState GetMouse_LeftButton()
        {
            return (m_MouseState.LeftButton);
        }
        /// <summary>
        /// True only on the Update in which the left button went from pressed to released, since it
        /// compares the two snapshots that Update takes.
        /// </summary>
        public bool GetMouse_HasLeftButtonReleased()
        {
            if (m_MouseState_Previous.LeftButton == ButtonState.Pressed)
            {
                if (m_MouseState.LeftButton == ButtonState.Released)
                {
                    return true;
                }
            }
            return false;
        }
        public ButtonState GetMouse_RightButton()
        {
            return (m_MouseState.RightButton);
        }
        public int GetMouse_X()
        {
            return (m_MouseState.X);
        }
        public int GetMouse_Y()
        {
            return (m_MouseState.Y);
        }

        /// <summary>
        /// Call once per frame. Rumble ticks first, then each pad's held flags are cleared and
        /// refilled, then the mouse snapshots shift and the keyboard S edge is checked. Calling
        /// this twice between reads overwrites the previous mouse snapshot and loses a release
        /// edge.
        /// </summary>
        public void Update()
        {
            // rumble update
            m_RumbleControll.Update();

            // check all incoming data
            for (int _i = 0; _i < 4; _i++)
            {
                // The clear must come before the store, because StoreButtons only sets flags.
                // Without it, a button would read as held for good after one press.
                pControl[_i].ClearButtons();
                m_OverridePlayerControlls = pControl[_i].StoreButtons(_i, m_OverridePlayerControlls);
            }

            m_MouseState_Previous = m_MouseState;
            m_MouseState = Mouse.GetState();
            m_KeyboardState = Keyboard.GetState();

            if (m_KeyboardState.IsKeyDown(Keys.S))
            {
                if (m_Edit_Step_TapHold == false)
                {
                    m_Edit_Step = true;
                    m_Edit_Step_TapHold = true;
                }
            }
            else
                m_Edit_Step_TapHold = false;
      
        }              
        public void Menu_ClearAllButtons()
        {
            for (int _i = 0; _i < 4; _i++)
            {
                pControl[_i].ClearAllTaps();
            }
        }
        /// <summary>
        /// Scans pads 0 to 3 in order and consumes the first pending Start tap. If two pads tapped,
        /// the second one is reported on the next call.
        /// </summary>
        public bool HaveWePressedStart_Menu()
        {
            for (int _i = 0; _i < 4; _i++)
            {
                if (pControl[_i].m_Button_Start_Tap)
                {
                    pControl[_i].m_Button_Start_Tap = false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This query and the ones below it work the same way: they consume the matching tap on the
        /// main active pad, so each press answers true once.
        /// </summary>
        public bool HaveWePressedBack_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapB == true)
                {
                    pControl[GetMainActivePad()].m_TapB = false;
                    return true;
                }
            }
            return false;
        }
        public bool HaveWeTappedDown_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapDown == true)
                {
                    pControl[GetMainActivePad()].m_TapDown = false;
                    return true;
                }
            }
            return false;
        }
        public bool HaveWeTappedUp_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapUp == true)
                {
                    pControl[GetMainActivePad()].m_TapUp = false;
                    return true;
                }
            }
            return false;
        }
        public bool HaveWeTappedLeft_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapLeft == true)
                {
                    pControl[GetMainActivePad()].m_TapLeft = false;
                    return true;
                }
            }
            return false;
        }
        public bool HaveWeTappedRight_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapRight == true)
                {
                    pControl[GetMainActivePad()].m_TapRight = false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads the hold flag rather than the tap, so it stays true on every poll while the stick
        /// is held left past 0.9, and it consumes nothing.
        /// </summary>
        public bool HaveWePressedLeft_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapLeftHold == true)
                {                    
                    return true;
                }
            }
            return false;
        }
        public bool HaveWePressedRight_Menu()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_TapRightHold == true)
                {                   
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Start and A both count as confirm. Start is checked first, so if both are pending only
        /// Start is consumed, and A stays pending for the next call.
        /// </summary>
        public bool HaveWePressedStart_Buttons()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_Button_Start_Tap == true)
                {
                    pControl[GetMainActivePad()].m_Button_Start_Tap = false;
                    return true;
                }
                if (pControl[GetMainActivePad()].m_TapA == true)
                {
                    pControl[GetMainActivePad()].m_TapA = false;
                    return true;
                }
            }
            return false;
        }
        public bool HaveWePressedStart_InGame()
        {
            if (GetMainActivePad() > -1)
            {
                if (pControl[GetMainActivePad()].m_Button_Start_Tap == true)
                {
                    pControl[GetMainActivePad()].m_Button_Start_Tap = false;
                    return true;
                }                
            }
            return false;
        }

        /// <summary>
        /// Same as the parameterless version but for an explicit pad; nPad must be a valid pControl
        /// index, 0 to 4.
        /// </summary>
        public bool HaveWePressedStart_InGame(int nPad )
        {
                if (pControl[nPad].m_Button_Start_Tap == true)
                {
                    pControl[nPad].m_Button_Start_Tap = false;
                    return true;
                }                
            return false;
        }
        /// <summary>
        /// Explicit-pad version of the Start-or-A check; _nPad must be a valid pControl index.
        /// </summary>
        public bool HaveWePressedStart_Buttons(int _nPad)
        {            
                if (pControl[_nPad].m_Button_Start_Tap == true)
                {
                    pControl[_nPad].m_Button_Start_Tap = false;
                    return true;
                }
                if (pControl[_nPad].m_TapA == true)
                {
                    pControl[_nPad].m_TapA = false;
                    return true;
                }            
            return false;
        }
        /// <summary>
        /// Like HaveWePressedStart_Menu, but also makes the pad that pressed Start the main active
        /// pad, which redirects every other menu query to that pad.
        /// </summary>
        public bool HaveWePressedStartOnly_Menu()
        {
            for (int _i = 0; _i < 4; _i++)
            {
                if (pControl[_i].m_Button_Start_Tap)
                {
                    pControl[_i].m_Button_Start_Tap = false;
                    m_nMainActivePad = _i;
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Drives the vibration of one gamepad at a time. A Set call starts the motors at a given strength
 * and holds it for a number of Update calls; after that, each Update lowers both motors by the
 * fade step until they reach zero. Switching to a different player first silences the previous
 * pad. When rumble is off, Set calls are ignored and Update forces both motors to zero.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace ENGINE
{
    public class RumbleControll
    {
        /// <summary>
        /// Number of Update calls to hold the starting strength before fading begins.
        /// </summary>
        int m_nOnTimer;
        float m_fFade;
        float m_fVal_Left;
        float m_fVal_Right;
        PlayerIndex m_PlayerNumber;

        bool m_bUsingRumble=true;

        public void Update()
        {
            // While holding, Update returns before SetVibration, so the value sent by Set stays in
            // effect. Example: Set with v 1, time 2, fade 0.25 holds for two updates, then sends
            // 0.75, 0.5, 0.25 and 0 on the next four.
            if (m_nOnTimer > 0)
            {
                m_nOnTimer--;
                return;
            }
            if (m_fVal_Left > 0)
            {
                m_fVal_Left -= m_fFade;
                if (m_fVal_Left < 0)
                    m_fVal_Left = 0;
            }

            if (m_fVal_Right > 0)
            {
                m_fVal_Right -= m_fFade;
                if (m_fVal_Right < 0)
                    m_fVal_Right = 0;
            }
            if (GetUsingRumble() == false)
            {
                m_fVal_Left = 0;
                m_fVal_Right = 0;
            }        
            GamePad.SetVibration(m_PlayerNumber, m_fVal_Left, m_fVal_Right);
        }

        public void Set(PlayerIndex _player,float _v,int _time,float _fFade)
        {
    
            if (GetUsingRumble() == false)
                return;
           
            // Stops the pad that was rumbling before handing control to the new player.
            if (m_PlayerNumber != _player)
                GamePad.SetVibration(m_PlayerNumber, 0.0f, 0.0f);
            m_PlayerNumber=_player;
            m_fVal_Left    = _v;
            m_fVal_Right   = _v;
            m_nOnTimer = _time;
            m_fFade = _fFade;

            GamePad.SetVibration(m_PlayerNumber, m_fVal_Left, m_fVal_Left);
        }
        public void Set_Left(PlayerIndex _player, float _fVLeft, int _time, float _fFade)
        {
            if (GetUsingRumble() == false)
                return;

            if (m_PlayerNumber != _player)
                GamePad.SetVibration(m_PlayerNumber, 0.0f, 0.0f);
            m_PlayerNumber = _player;
            m_fVal_Left = _fVLeft;
            m_fVal_Right = 0.0f;
            m_nOnTimer = _time;
            m_fFade = _fFade;

            GamePad.SetVibration(m_PlayerNumber, m_fVal_Left, m_fVal_Right);
        }
        public void Set_Right(PlayerIndex _player, float _fVRight, int _time, float _fFade)
        {
            if (GetUsingRumble() == false)
                return;

            if (m_PlayerNumber != _player)
                GamePad.SetVibration(m_PlayerNumber, 0.0f, 0.0f);
            m_PlayerNumber = _player;
            m_fVal_Left = 0.0f;
            m_fVal_Right = _fVRight;
            m_nOnTimer = _time;
            m_fFade = _fFade;

            GamePad.SetVibration(m_PlayerNumber, m_fVal_Left, m_fVal_Right);
        }

        public void SetUsingRumble(bool bUsingRumble)
        {
            m_bUsingRumble = bUsingRumble;
        }
        public bool GetUsingRumble()
        {
            return(m_bUsingRumble);
        }
    }
}

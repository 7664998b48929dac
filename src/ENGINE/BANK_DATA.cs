/*
 * Wraps one XACT wave bank and sound bank pair, loaded by name from the audio content folder. The
 * id constructor only acts when a sound control exists. It then loads the bank and stores itself
 * in that control's m_BankList under the given id. LoadBank and RequestLoad load lazily and only
 * once.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using TheGame;

namespace ENGINE
{
    // **********************************************
    // SoundData - List of Wave Banks
    // **********************************************
    public class BANK_DATA
    {
        public bool m_bIsLoaded = false;
        WaveBank m_WaveBank = null;
        SoundBank m_SoundBank = null;

        public string m_sBankName;
        public int m_nBankId;

        public BANK_DATA()
        {
        }

        public BANK_DATA(int _id, string _sBankName, int _BankId)
        {
            if (GetSound() != null)
            {
                m_sBankName = _sBankName;
                LoadBank();
                GetSound().m_BankList[_BankId] = this;
                m_nBankId = _BankId;
            }
        }

        public bool LoadBank()
        {
            try
            {
                if (!m_bIsLoaded)
                {
                    string sFolder = @"Content\Audio\" + GAME_DETAILS.mg_sSoundSubFolder + @"\";
                    // File names are m_sBankName plus "WB.xwb" and "SB.xsb". Any exception is
                    // swallowed and leaves m_bIsLoaded false, so a later call tries again.
                    m_WaveBank = new WaveBank(GetSound().GetAudioEngine(), sFolder + m_sBankName + "WB.xwb");
                    m_SoundBank = new SoundBank(GetSound().GetAudioEngine(), sFolder + m_sBankName + "SB.xsb");
                    m_bIsLoaded = true;
                }
            }
            catch
            {
            }
            return m_bIsLoaded;
        }

        public SoundBank GetSoundBank()
        {
            return m_SoundBank;
        }


        public bool RequestLoad()
        {
            if (m_bIsLoaded)
                return true;

            LoadBank();
            // Returns true whatever LoadBank achieved; m_bIsLoaded holds the real outcome.
            return true;
        }

        public SoundControl GetSound()
        {
            return Game1.m_gGameBase.GetGameCode().m_SoundControl;
        }

    }
}

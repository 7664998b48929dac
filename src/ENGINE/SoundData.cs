/*
 * Wraps one sound effect. The constructor cuts the file name down to the text before its first
 * dot. LoadNow loads the asset from Graphics\SFX, and PlayNow plays it only after a load has
 * succeeded.
 */
using Microsoft.Xna.Framework.Audio;

namespace ENGINE
{
    public class SoundData
    {
        int m_Id;
        string m_sFileName;
        public bool m_bLoaded;

        int m_BankID = 0;

        SoundEffect m_SoundEffect;

        public SoundData()
        {
            m_bLoaded = false;
        }

        public SoundData(int _id, string _sFileName , int _BankId )
        {
            m_Id = _id;
            m_sFileName = _sFileName;

            // Only the text before the first dot survives, so "boom.v2.wav" becomes "boom".
            string[] filename = _sFileName.Split('.');

            m_sFileName = filename[0];

            m_BankID = _BankId;
        }

        public int GetBankId()
        {
            return m_BankID;
        }

        public string GetAssetName()
        {
            return m_sFileName;
        }

        public void LoadNow()
        {
            try
            {
                m_SoundEffect = TheGame.Game1.content.Load<SoundEffect>("Graphics\\SFX\\" + m_sFileName);

                // This line is reached only if Load returns. A failed load is swallowed, leaving
                // m_bLoaded false, so PlayNow does nothing.
                m_bLoaded = true;
            }
            catch(System.Exception){}
        }

        public void PlayNow()
        {
            if( m_bLoaded)
            {
                m_SoundEffect.Play();
            }
        }
    }
}

/*
 * Wraps an XACT audio engine and plays the sounds listed in the game's sound table. GetAudioEngine
 * creates the engine on first use. LoadSoundNow then takes the Music and SFX categories and sets
 * both volumes to 0.8; the categories are assigned nowhere else, so the volume setters rely on
 * that call having run. To play a sound, its SoundData is looked up by SOUNDS id. A bank id of -1
 * makes the entry play itself once it is loaded; any other id takes a cue from that slot of
 * m_BankList after the bank agrees to load. Exceptions from the engine and banks are caught, and
 * the call then stays silent.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;
using TheGame;

namespace ENGINE
{
    public class SoundControl
    {
        public enum CONST
        {
            MAX_BANKS = 5
        }
        protected float m_fMusic_Volume;
        protected float m_fSFX_Volume;

        public AudioEngine m_AudioEngine;
        /// <summary>
        /// Indexed by the bank id from SoundData, so ids must lie in 0 to 4; empty slots stay null
        /// and are skipped.
        /// </summary>
        public BANK_DATA[] m_BankList = new BANK_DATA[(int)CONST.MAX_BANKS];

        private bool bLoadedBanks;                          // Have Banks been loaded (opened)...

        private AudioCategory m_MusicCategory;
        private AudioCategory m_SfxCategory;

        public SoundControl()
        {
            
        }

        public AudioEngine GetAudioEngine()
        {
            // If construction throws, the field stays null, null is returned and the next call
            // tries again.
            if (m_AudioEngine == (AudioEngine)null)
            {
                try
                {
                    String strFileName = "Content\\Audio\\" + GAME_DETAILS.mg_sSoundSubFolder + "\\" + GAME_DETAILS.mg_sSoundFileName;
                    // Every "xap" in the path becomes "xgs", so a name such as sounds.xap opens
                    // sounds.xgs.
                    strFileName = strFileName.Replace("xap", "xgs");
                    m_AudioEngine = new AudioEngine(strFileName);
                }
                catch
                {
                }
            }

            return m_AudioEngine;
        }

        public void LoadDefaultSoundBanks()
        {
            // Only raises m_bLoadDefaultFiles on m_Pages; this method loads nothing itself.
            TheGame.Game1.m_gGameData.m_Pages.m_bLoadDefaultFiles = true;
        }

        public void LoadSoundNow()
        {
            // If the engine is null, GetCategory throws and the catch swallows it. bLoadedBanks
            // then stays false, so a later call tries again.
            if (bLoadedBanks == false)
            {
                try
                {
                    m_MusicCategory = GetAudioEngine().GetCategory("Music");
                    m_SfxCategory = GetAudioEngine().GetCategory("SFX");

                    SetMusicVolume(0.8f);
                    SetMusicVolume(0.8f);
                    SetSFXVolume(0.8f);

                    bLoadedBanks = true;
                }
                catch{}
            }
        }

        public void SetMusicVolume(float _NewVolume)
        {
            // Both volumes start at 0, so a first call with 0 sends nothing to the category. The
            // test compares the unclamped value: 2.5 is stored as 2.0, so a second call with 2.5
            // sends it again.
            if (m_fMusic_Volume != _NewVolume)
            {
                m_fMusic_Volume = _NewVolume;
                m_fMusic_Volume = MathHelper.Clamp(m_fMusic_Volume, 0.0f, 2.0f);

                m_MusicCategory.SetVolume(m_fMusic_Volume);
            }
        }
        public void SetSFXVolume(float _NewVolume)
        {
                if (m_fSFX_Volume != _NewVolume)
                {
                    m_fSFX_Volume = _NewVolume;
                    m_fSFX_Volume = MathHelper.Clamp(m_fSFX_Volume, 0.0f, 2.0f);

                    m_SfxCategory.SetVolume(m_fSFX_Volume);
                }
        }
        public float GetMusicVolume()
        {
            return m_fMusic_Volume;
        }
        public float GetSFXVolume()
        {
            return m_fSFX_Volume;
        }

        public void PlayEffect(TheGame.SOUNDS _SoundId)
        {
        }

        public bool IsSoundEffectLoaded(SoundData pSoundData, TheGame.SOUNDS _ID)
        {
            // An unloaded sound asks m_Pages to load it and still returns false. This request is
            // skipped, and a later one can play.
            if (pSoundData.m_bLoaded == false)
            {
                TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadSound(_ID);
            }
            return pSoundData.m_bLoaded;
        }

        /// <summary>
        /// Returns the cue without playing it. The result is null when the table entry or the bank
        /// slot is null, when the bank refuses the load or when the lookup throws. It is also null
        /// when the entry has bank id -1; that sound has already been played directly.
        /// </summary>
        public Cue GetPlaySoundEffect(TheGame.SOUNDS _SoundID, bool bIsEffect)
        {
            Cue _pCue = null;

            SoundData pSoundData = TheGame.Game1.m_gGameData.m_Sounds.m_Sounds[(int)_SoundID];
            if (pSoundData != null)
            {
                int DataBankId = pSoundData.GetBankId();
                if (DataBankId == -1)
                {
                    if (IsSoundEffectLoaded(pSoundData, _SoundID) == true)
                    {
                        pSoundData.PlayNow();
                    }
                }
                else
                {
                    BANK_DATA pBANK_DATA = m_BankList[DataBankId];
                    if (pBANK_DATA != null)
                    {
                        if (pBANK_DATA.RequestLoad() == true)
                        {                           
                            try
                            {
                                _pCue = pBANK_DATA.GetSoundBank().GetCue(pSoundData.GetAssetName());
                            }
                            catch (Exception _e)
                            {
                                Console.WriteLine("{0} Exception caught.", _e);
                            }
                        }
            
                    }
                }
            }

            return _pCue;
        }

        /// <summary>
        /// Same lookup as GetPlaySoundEffect, but PlayCue starts a cue that is not returned, so
        /// nothing here can pause or stop it.
        /// </summary>
        public void PlaySoundEffect(TheGame.SOUNDS _SoundID)
        {
            SoundData pSoundData = TheGame.Game1.m_gGameData.m_Sounds.m_Sounds[(int)_SoundID];
            if (pSoundData != null)
            {
                int DataBankId = pSoundData.GetBankId();
                if (DataBankId == -1)
                {
                    if (IsSoundEffectLoaded(pSoundData, _SoundID) == true)
                    {
                        pSoundData.PlayNow(); 
                    }
                }
                else
                {
                    BANK_DATA pBANK_DATA = m_BankList[DataBankId];
                    if (pBANK_DATA != null)
                    {
                        if (pBANK_DATA.RequestLoad() == true)
                        {
                            try
                            {
                                pBANK_DATA.GetSoundBank().PlayCue(pSoundData.GetAssetName());
                            }
                            catch (Exception _e)
                            {
                                Console.WriteLine("{0} Exception caught.", _e);
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Empty here; SoundControl_Game overrides both this method and Update.
        /// </summary>
        public virtual void StopSoundAllEffects()
        {
        }

        public virtual void Update()
        {
        }
    }
}

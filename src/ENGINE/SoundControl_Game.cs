/*
 * Extends SoundControl with long-lived cues for four music tracks and for the looping cart and UFO
 * sounds, plus frame-counted effects. A Play_Music_ call for a track that is not playing starts or
 * resumes its cue. If nothing is playing, that track takes over at once; otherwise it becomes the
 * requested track at volume 0. Update, called each frame, then moves 0.0025 of volume per call
 * from the playing cue to the requested one. Once the old cue reaches 0 it is paused and the
 * requested track takes its place. The engine, ant and wading sounds count down their own delay
 * fields, so requests made every frame play only now and then.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

using TheGame;

namespace ENGINE
{
    public class SoundControl_Game : ENGINE.SoundControl
    {
        /// <summary>
        /// Next map track for Play_Music_Maps: 1 for A, 2 for B, 3 for C, then back to 1.
        /// </summary>
        private int m_nMusicCount = 1;
        public enum MUSIC_TRACKS
        {
            NONE = 0,
            MAP_A = 1,
            MAP_B = 2,
            MAP_C = 3,
            MENUS = 4
        };

        /// <summary>
        /// Track heard now; it is NONE until the first Play_Music_ call, which sets it directly.
        /// </summary>
        private MUSIC_TRACKS m_MusicIndex_Playing;
        /// <summary>
        /// Track being faded in by Update; NONE when no fade is under way.
        /// </summary>
        private MUSIC_TRACKS m_MusicIndex_Requested;

        /// <summary>
        /// Kept after a fade pauses them, so returning to a track resumes it where it stopped
        /// instead of fetching a new cue.
        /// </summary>
        public Cue m_pMusic_Menu;
        public Cue m_pMusic_Map_A;
        public Cue m_pMusic_Map_B;
        public Cue m_pMusic_Map_C;

        // Cues of the cart and UFO sounds, and the frames left before the engine, ant and wading
        // sounds, which are asked for every frame, play again. The sound table has no sounds of
        // their own for the car, cart and UFO, so the Play_ methods below use the nearest ones.
        public Cue m_pCartRide;
        public Cue m_pUFO_Buzz;
        public Cue m_pUFO_Beam;
        private int m_nEngineDelay;
        private int m_nAntsDelay;
        private int m_nWaterDelay;

        /// <summary>
        /// Only pauses; the cue stays in the variable, so Play_Effect or UnPause_Effect can resume
        /// it.
        /// </summary>
        public void Pause_Effect(ref Cue _pCue)
        {
            if (_pCue != null)
            {
                _pCue.Pause();
            }
        }

        public void UnPause_Effect(ref Cue _pCue)
        {
            if (_pCue != null)
            {
                _pCue.Resume();
            }
        }

        public void Play_Music_Effect(TheGame.SOUNDS _SoundID, ref Cue _pCue)
        {
            Play_Effect(_SoundID, ref _pCue, true);
        }

        public void Play_Effect(TheGame.SOUNDS _SoundID, ref Cue _pCue)
        {
            Play_Effect(_SoundID, ref _pCue, false);
        }
        
        /// <summary>
        /// Fire-and-forget: each call fetches a new cue and keeps none, so the sound can't be
        /// paused later.
        /// </summary>
        public void Play_Effect(TheGame.SOUNDS _SoundID)
        {
            Play_Effect(_SoundID, false);
        }

        /// <summary>
        /// A cue fetched once is kept through the ref argument and reused. Later calls resume a
        /// paused cue; a stopped cue cannot be played again, so a new one is fetched for it.
        /// </summary>
        public void Play_Effect(TheGame.SOUNDS _SoundID, ref Cue _pCue, bool _bIsEffect)
        {
            if (_pCue == null)
            {
                _pCue = GetPlaySoundEffect(_SoundID, _bIsEffect);
            }

            if (_pCue != null && _pCue.IsStopped == true)
            {
                _pCue = GetPlaySoundEffect(_SoundID, _bIsEffect);
            }

            if (_pCue != null)
            {
                if (_pCue.IsPaused == true)
                {
                    _pCue.Resume();
                }
                if (_pCue.IsPlaying == false)
                {
                    _pCue.Play();
                }
            }
        }

        public void Play_Effect(TheGame.SOUNDS _SoundID, bool _bIsEffect)
        {
            Cue pCue = GetPlaySoundEffect(_SoundID, _bIsEffect);
            if (pCue != null)
            {
                pCue.Play();
            }
        }

        /// <summary>
        /// A full fade takes about 400 calls (1 / 0.0025).
        /// </summary>
        public override void Update()
        {
            if (m_MusicIndex_Requested != MUSIC_TRACKS.NONE)
            {
                Cue pCue_Playing = GetCue(m_MusicIndex_Playing);
                Cue pCue_Requested = GetCue(m_MusicIndex_Requested);

                // Raises the requested cue by 0.0025 per call until it passes 1.0, then pins it at
                // 1.0 and ends the request.
                if (m_MusicIndex_Playing == m_MusicIndex_Requested)
                {
                    float fVolume = pCue_Requested.GetVariable("Volume");
                    fVolume += 0.0025f;

                    pCue_Requested.SetVariable("Volume", fVolume);

                    if (fVolume > 1.0f)
                    {
                        pCue_Requested.SetVariable("Volume", 1.0f);
                        m_MusicIndex_Playing = m_MusicIndex_Requested;
                        m_MusicIndex_Requested = MUSIC_TRACKS.NONE;
                    }
                }
                else
                {
                    // With no playing cue the fade starts from 0. Then 0 - 0.0025 is below 0, so
                    // the switch happens on the first call.
                    float fVolume = (pCue_Playing != null) ? pCue_Playing.GetVariable("Volume") : 0.0f;
                    fVolume -= 0.0025f;
                    if (fVolume < 0.0f)
                    {
                        fVolume = 0.0f;
                        if (pCue_Playing != null)
                        {
                            pCue_Playing.SetVariable("Volume", 0.0f);
                        }
                        if (pCue_Requested != null)
                        {
                            pCue_Requested.SetVariable("Volume", 1.0f);
                        }
                        // The indices are switched before the pause. pCue_Playing is a local copy,
                        // so the field still holds the paused cue for a later resume.
                        m_MusicIndex_Playing = m_MusicIndex_Requested;
                        m_MusicIndex_Requested = MUSIC_TRACKS.NONE;
                        Pause_Effect(ref pCue_Playing);
                    }
                    else
                    {
                        // pCue_Playing is not null here, since a null cue always takes the branch
                        // above. The two volumes add up to 1: a playing cue at 1.0 drops to 0.9975
                        // while the requested one rises to 0.0025.
                        pCue_Playing.SetVariable("Volume", fVolume);

                        fVolume = 1.0f - fVolume;
                        if (pCue_Requested != null)
                        {
                            pCue_Requested.SetVariable("Volume", fVolume);
                        }
                    }
                }
            }
        }
        public override void StopSoundAllEffects()
        {
        }

        /// <summary>
        /// The counter advances even when the chosen track is already playing, in which case that
        /// track method does nothing. Values outside 1 to 3 restart at A.
        /// </summary>
        public void Play_Music_Maps()
        {
            if (m_nMusicCount == 1)
            {
                Play_Music_Track_A();
                m_nMusicCount = 2;
            }
            else if (m_nMusicCount == 2)
            {
                Play_Music_Track_B();
                m_nMusicCount = 3;
            }
            else if (m_nMusicCount == 3)
            {
                Play_Music_Track_C();
                m_nMusicCount = 1;
            }
            else
            {
                Play_Music_Track_A();
                m_nMusicCount = 2;
            }
        }

        /// <summary>
        /// Play_Effect starts or resumes the cue at its last volume. In the fade case the volume is
        /// set to 0 right after, and the next Update sets it to 1 minus the old track's volume.
        /// Example: A is fading out at 0.7 and B is fading in at 0.3 when C is asked for. B is
        /// paused, and on the next Update A goes to 0.6975 while C jumps from 0 to 0.3025.
        /// </summary>
        private void Play_Music_Track_A()
        {
            if (m_MusicIndex_Playing != MUSIC_TRACKS.MAP_A)
            {
                Play_Effect(TheGame.SOUNDS.SND_Music_Track_A, ref m_pMusic_Map_A);
                if (m_MusicIndex_Playing == MUSIC_TRACKS.NONE)
                {
                    m_MusicIndex_Playing = MUSIC_TRACKS.MAP_A;
                    m_MusicIndex_Requested = MUSIC_TRACKS.NONE;
                }
                else
                {
                    Pause_Requested_Music(MUSIC_TRACKS.MAP_A);
                    m_MusicIndex_Requested = MUSIC_TRACKS.MAP_A;
                    // As with the other tracks, this cue is checked for null in case it could not
                    // be fetched.
                    if (m_pMusic_Map_A != null)
                    {
                        m_pMusic_Map_A.SetVariable("Volume", 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as Play_Music_Track_A, for MAP_B.
        /// </summary>
        private void Play_Music_Track_B()
        {
            if (m_MusicIndex_Playing != MUSIC_TRACKS.MAP_B)
            {
                Play_Effect(TheGame.SOUNDS.SND_Music_Track_B, ref m_pMusic_Map_B);
                if (m_MusicIndex_Playing == MUSIC_TRACKS.NONE)
                {
                    m_MusicIndex_Playing = MUSIC_TRACKS.MAP_B;
                    m_MusicIndex_Requested = MUSIC_TRACKS.NONE;
                }
                else
                {
                    Pause_Requested_Music(MUSIC_TRACKS.MAP_B);
                    m_MusicIndex_Requested = MUSIC_TRACKS.MAP_B;
                    if (m_pMusic_Map_B != null)
                    {
                        m_pMusic_Map_B.SetVariable("Volume", 0.0f);
                    }
                }
            }
        }

        private void Play_Music_Track_C()
        {
            if (m_MusicIndex_Playing != MUSIC_TRACKS.MAP_C)
            {
                Play_Effect(TheGame.SOUNDS.SND_Music_Track_C, ref m_pMusic_Map_C);
                if (m_MusicIndex_Playing == MUSIC_TRACKS.NONE)
                {
                    m_MusicIndex_Playing = MUSIC_TRACKS.MAP_C;
                    m_MusicIndex_Requested = MUSIC_TRACKS.NONE;
                }
                else
                {
                    Pause_Requested_Music(MUSIC_TRACKS.MAP_C);
                    m_MusicIndex_Requested = MUSIC_TRACKS.MAP_C;
                    if (m_pMusic_Map_C != null)
                    {
                        m_pMusic_Map_C.SetVariable("Volume", 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// Same switch as the map tracks, using the menu cue.
        /// </summary>
        public void Play_Music_Menu()
        {
 
            if (m_MusicIndex_Playing != MUSIC_TRACKS.MENUS)
            {
                Play_Effect(TheGame.SOUNDS.SND_Music_Menus, ref m_pMusic_Menu);
                if (m_MusicIndex_Playing == MUSIC_TRACKS.NONE)
                {
                    m_MusicIndex_Playing = MUSIC_TRACKS.MENUS;
                    m_MusicIndex_Requested = MUSIC_TRACKS.NONE;
                }
                else
                {
                    Pause_Requested_Music(MUSIC_TRACKS.MENUS);
                    m_MusicIndex_Requested = MUSIC_TRACKS.MENUS;
                    if (m_pMusic_Menu != null)
                    {
                        m_pMusic_Menu.SetVariable("Volume", 0.0f);
                    }
                }
            }
        }

        public void Play_Music_Map_A()
        {
            Play_Music_Track_A();
        }

        public void Play_Music_Map_B()
        {
            Play_Music_Track_B();
        }

        /// <summary>
        /// Plays track C, the same track Play_Music_Maps plays on every third call.
        /// </summary>
        public void Play_Music_Cabin()
        {
            Play_Music_Track_C();
        }

        /// <summary>
        /// Every ant reports its distance each frame; each one within three tiles (96 pixels)
        /// counts down to the next scratch, played every 60 counts.
        /// </summary>
        public void Play_AntBackGround(float _fRange)
        {
            // The && stops the countdown on calls out of range. The test reads the counter before
            // the decrement, so after a play sets it to 60, the next play comes on the 61st call
            // in range. At the start the counter is 0, so the first call in range plays at once.
            if (_fRange < 96.0f && m_nAntsDelay-- <= 0)
            {
                PlaySoundEffect(TheGame.SOUNDS.SND_Mole_Digging);
                m_nAntsDelay = 60;
            }
        }

        /// <summary>
        /// Holds the cue in m_pCartRide, so repeated calls keep one sound going and
        /// Play_CartRide_Pause can pause it for a later resume.
        /// </summary>
        public void Play_CartRide()
        {
            Play_Effect(TheGame.SOUNDS.SND_Mud, ref m_pCartRide);
        }

        public void Play_CartRide_Pause()
        {
            Pause_Effect(ref m_pCartRide);
        }

        /// <summary>
        /// The count-down beep; it is the same for every car model.
        /// </summary>
        public void Play_CAR_Start(CAR_3D.Table_Car_Discription.CARS _eCar)
        {
            PlaySoundEffect(TheGame.SOUNDS.BEEP);
        }

        /// <summary>
        /// Called every frame: the engine beat comes every 120 / speed frames (speed is about 2 at
        /// rest, so 60 frames), faster as the car speeds up.
        /// </summary>
        public void Play_CAR_UpdateSpeed(float _fSpeed)
        {
            if (m_nEngineDelay-- <= 0)
            {
                PlaySoundEffect(TheGame.SOUNDS.SND_Mud);
                // Max keeps the divisor at 1 or more, which caps the gap at 120. The cast
                // truncates: speed 7 gives 120 / 7 = 17.1, so 17, and speed 0.5 gives 120.
                m_nEngineDelay = (int)(120.0f / MathHelper.Max(_fSpeed, 1.0f));
            }
        }

        public void Play_CAR_Crash()
        {
            PlaySoundEffect(TheGame.SOUNDS.SND_HitByPlayer);
        }

        public void Play_CAR_PickUpAvatar()
        {
            PlaySoundEffect(TheGame.SOUNDS.SND__PickUpShape);
        }

        /// <summary>
        /// Wading in water or mud; asked for by each wheel in it every frame, it plays every 60
        /// requests.
        /// </summary>
        public void Play_Water_Effect(TheGame.SOUNDS _SoundID)
        {
            // One counter is shared by every sound id, so wading sounds of different kinds space
            // each other out.
            if (m_nWaterDelay-- <= 0)
            {
                PlaySoundEffect(_SoundID);
                m_nWaterDelay = 60;
            }
        }

        public void Play_WaterSplash_Effect()
        {
            PlaySoundEffect(TheGame.SOUNDS.SND_Water);
        }

        /// <summary>
        /// Like the cart ride, the buzz and the beam each reuse their own cue field.
        /// </summary>
        public void Play_UFO_Buzz()
        {
            Play_Effect(TheGame.SOUNDS.BEEP, ref m_pUFO_Buzz);
        }

        public void Play_UFO_BEAM()
        {
            Play_Effect(TheGame.SOUNDS.SND_Water, ref m_pUFO_Beam);
        }

        public void Play_UFO_BEAM_Pause()
        {
            Pause_Effect(ref m_pUFO_Beam);
        }

        /// <summary>
        /// Any other value, NONE included, returns the map A cue. The result is null while that
        /// track's cue has never been fetched.
        /// </summary>
        public Cue GetCue(MUSIC_TRACKS _MusicTrack)
        {
            if (_MusicTrack == MUSIC_TRACKS.MAP_A)
            {
                return m_pMusic_Map_A;
            }
            else if (_MusicTrack == MUSIC_TRACKS.MAP_B)
            {
                return m_pMusic_Map_B;
            }
            else if (_MusicTrack == MUSIC_TRACKS.MAP_C)
            {
                return m_pMusic_Map_C;
            }
            else if (_MusicTrack == MUSIC_TRACKS.MENUS)
            {
                return m_pMusic_Menu;
            }

            return m_pMusic_Map_A;

        }

        /// <summary>
        /// Pauses only a track still fading in that differs from the new one; the playing track is
        /// left to fade out in Update.
        /// </summary>
        private void Pause_Requested_Music(MUSIC_TRACKS _NewTrack)
        {
            if (m_MusicIndex_Requested != MUSIC_TRACKS.NONE && m_MusicIndex_Requested != _NewTrack)
            {
                Cue pCue = GetCue(m_MusicIndex_Requested);
                Pause_Effect(ref pCue);
            }
        }

        public void Draw()
        {
        }

    }

}

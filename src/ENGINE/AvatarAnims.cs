/*
 * Wraps one avatar animation that is loaded by file name from the content pipeline, and keeps an
 * array of them indexed by id. SetUpAnim loads the animation on first use and rewinds it on later
 * calls. Update advances it by the game's elapsed time and reports whether it is still playing.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using CustomAvatarAnimation;

namespace ENGINE
{
    public class AvatarAnims
    {
        /// <summary>
        /// The default name makes Load skip loading content while still marking the entry as
        /// loaded.
        /// </summary>
        public string m_sFileName = "none";
        public bool m_bLoopAnimation = false;
        public bool m_bLoaded = false;
        public IAvatarAnimation m_CustomAnimation = null;

        public AvatarAnims()
        {
        }

        /// <summary>
        /// Copies only the name and loop flag, then builds a fresh player, so the clone never
        /// shares m_CustomAnimation.
        /// </summary>
        public AvatarAnims(AvatarAnims _Clone)
        {
            m_sFileName = _Clone.m_sFileName;
            m_bLoopAnimation = _Clone.m_bLoopAnimation;
            Load();
        }

        public void Load()
        {
            // The case-insensitive match lets the default "none" skip loading.
            if (!string.Equals(m_sFileName, "None", StringComparison.OrdinalIgnoreCase))
            {
                CustomAvatarAnimationData _CustomAvatarAnimationData = TheGame.Game1.content.Load<CustomAvatarAnimationData>("Graphics\\CustomAvatarAnims\\" + m_sFileName);
                m_CustomAnimation = new CustomAvatarAnimationPlayer(_CustomAvatarAnimationData.Name, _CustomAvatarAnimationData.Length, _CustomAvatarAnimationData.Keyframes, _CustomAvatarAnimationData.ExpressionKeyframes);
            }
            // Set even when no player was built, so Update then returns false instead of
            // triggering another load.
            m_bLoaded = true;
        }

        public bool Update()
        {
            if (m_bLoaded == false || m_CustomAnimation == null) return false;
            m_CustomAnimation.Update(TheGame.Game1.m_GameTime.ElapsedGameTime, m_bLoopAnimation);
            // A non-looping animation reports false once its position reaches Length, while a
            // looping one keeps returning true.
            if (m_bLoopAnimation == false)
                if (m_CustomAnimation.CurrentPosition == m_CustomAnimation.Length) return false;
            return true;


        }

        /// <summary>
        /// The first call only loads. Later calls rewind to zero, or retry the load if no player
        /// exists.
        /// </summary>
        public void SetUpAnim()
        {
            if (m_bLoaded == false)
            {
                Load();
                return;
            }

            if (m_CustomAnimation != null)
                m_CustomAnimation.CurrentPosition = TimeSpan.Zero;
            else
                Load();

        }


    }

    public class AvatarAnims_Manager : GD_Manager
    {
        /// <summary>
        /// One slot means Add accepts only id 0 while this array is in place.
        /// </summary>
        public AvatarAnims[] m_CustomAvatarAnims = new AvatarAnims[1];

        public AvatarAnims_Manager()
        {
        }

        public override void Load_RawData()
        {
            TheGame.RawData_AvatarAnims3D _RawData_AvatarAnims3D = new TheGame.RawData_AvatarAnims3D();
        }

        public void Add(int id, string _sFileName)
        {
            // Replaces any existing entry. The new entry stays unloaded until SetUpAnim or Load
            // runs.
            m_CustomAvatarAnims[id] = new AvatarAnims();
            m_CustomAvatarAnims[id].m_sFileName = _sFileName;

        }
    }

}

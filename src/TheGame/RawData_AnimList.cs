using ENGINE;

namespace TheGame
{
    /// <summary>
    /// Registers the frame animations by ANIMS id: Add gives the frame rate (updates per frame)
    /// and playback, then AddFrame fills the frame list from index 1; the list ends at the first
    /// unset (0) entry.
    /// </summary>
    public class RawData_AnimList
    {
        public RawData_AnimList()
        {
            // Loading walker: 13 frames of 48 by 48 on page 76, looping. GameCode only steps this
            // animation while loading and counts its frame index to grow "Loading." up to four
            // dots (after frames 3, 6 and 9), so the list needs at least 10 frames.
            Game1.m_gGameData.m_Animations.Add((int)ANIMS.ANI_LOD_WalkLeft, 8, ANIMPLAYBACK_TYPE.ANIMPLAY_LOOP, 0);
            for (int n = 1; n <= 13; n++)
            {
                Game1.m_gGameData.m_Animations.AddFrame((int)ANIMS.ANI_LOD_WalkLeft, n, 350 + n);
            }
        }
    }
}

namespace ENGINE
{
    /// <summary>
    /// One frame animation of Animation_Manager.m_Anims. Frames are stored from index 1 and the
    /// list ends at the first 0, so an animation holds at most ANIMDATAS.MAX - 2 frames.
    /// </summary>
    public class AnimData
    {
        public int[] m_FrameList;
        public int m_Frame_Rate;
        public int m_NextAnimIndex;
        public ANIMPLAYBACK_TYPE m_PlayBackType;

        public AnimData()
        {
            m_FrameList = new int[(int)ANIMDATAS.MAX];
        }
    }
}

namespace ENGINE
{
    /// <summary>
    /// One brick animation of BrickAnimation_Manager.m_BricksAnims. The manager creates each
    /// layer's frame list on first use; a layer left null is not animated.
    /// </summary>
    public class AnimBrickData
    {
        public ANIMBRICKTYPE m_AnimBrickType;
        public int[] m_FrameListA;
        public int[] m_FrameListB;
        public int[] m_FrameListC;
        public int m_Frame_Rate;
    }
}

/*
 * A 32 by 32 sprite on the map passed to its constructor that sets its animation to frame 12 on
 * each update and returns false from SpecialFunctions.
 */
namespace ENGINE
{
    class EffectSprite : SpriteData
    {
        public FrameData m_FrameDisplay;

        public EffectSprite(int _MapID)
        {
            m_BaseMap = _MapID;
            m_FrameDisplay = new FrameData();
            SetSize(32, 32);
        }

        public override void Update()
        {
            m_Anims.SetFrame(12);
        }


        public override bool SpecialFunctions()
        {

            return false;
        }
    }
}

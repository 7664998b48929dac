namespace ENGINE
{

    // draw back at an opacity and scale per update
    public class EchoSprite : SpriteData
    {

        /// <summary>
        /// The number of updates before the last frame is set. With 40, that happens on the 41st
        /// update.
        /// </summary>
        public int m_EchoDelay = 40;
        #region SYSTEM

        public EchoSprite()
            : base()
        {
        }

        public override void Init()
        {

        }
        public override void Update()
        {
            this.m_Alpha -= 0.0f;

            // The post-decrement means the count goes below zero after firing, so this happens
            // only once.
            if ((this.m_EchoDelay--) == 0)
            {
                this.SetLasterFrame(); // must be last Q in the list
            }
        }
        #endregion
    }
}

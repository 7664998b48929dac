namespace ENGINE
{
    /// <summary>
    /// GameData Manager graphics script for key animation and levels
    /// Not Archieve based on reading in as the list never not need changed
    /// so will be coded in and loaded form the embedded source. 
    /// </summary>
    public class GD_Manager
    {
        #region Manager
        /// <summary>
        /// The base clear runs from the constructor, so a subclass's EmptyAll override runs before
        /// that subclass's own constructor.
        /// </summary>
        public GD_Manager()
        {
            EmptyAll();

        }

        public void LoadAll(string sName)
        {
        }
        public virtual void EmptyAll()
        {

        }
        public virtual void Load_RawData()
        {
        }
        #endregion
    }
}

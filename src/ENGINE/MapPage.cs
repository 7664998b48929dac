/*
 * Three display items that draw whole texture pages as backdrops through the display base. MapPage
 * draws one page at x 0 and height m_Y, and registers as ITEM_PAGE. MapPagesList draws one page
 * over the whole screen. MapTwoPageTop draws two pages side by side along the top edge. Each sets
 * its item type and turns showing on in its constructor, and none overrides Update.
 */
using Microsoft.Xna.Framework;
using TheGame;

namespace ENGINE
{
    // MapPage and MapPageList - used for large drawings or backdrops
    public class MapPage : Base_Items
    {
        protected int m_PageStartId;
        /// <summary>
        /// Vertical draw position; it starts at 0 and nothing in this class changes it.
        /// </summary>
        public int m_Y;
        #region Constructor and Update

        public MapPage(int _pageID)
        {
            m_PageStartId = _pageID;
            SetBaseItemType(ITEMS.ITEM_PAGE);
            SetShow(true);
        }
        #endregion

        #region Update and Draw

        public override void Draw()
        {
            Game1.m_gDisplayBase.DrawPage(new Vector2(0.0f, m_Y), m_PageStartId);
        }

        #endregion
    }

    // MapPageList - used for large drawings or backdrops - covers the whole of the screen
    public class MapPagesList : Base_Items
    {
        protected int m_PageStartId;
        #region Constructor and Update

        public MapPagesList(int _pageID)
        {
            m_PageStartId = _pageID;
            // Uses ITEM_MAPPAGE, as MapTwoPageTop does, while MapPage uses ITEM_PAGE.
            SetBaseItemType(ITEMS.ITEM_MAPPAGE);
            SetShow(true);
        }
        #endregion

        #region Update and Draw

        public override void Draw()
        {
            Game1.m_gDisplayBase.DrawPageScreen(m_PageStartId);
        }

        #endregion
    }

    // MapTwoPageTop - covers the top half of the screen of the screen
    public class MapTwoPageTop : Base_Items
    {
        protected int m_PageId_1;
        protected int m_PageId_2;
        #region Constructor and Update

        public MapTwoPageTop(int _pageID_1, int _pageID_2)
        {
            m_PageId_1 = _pageID_1;
            m_PageId_2 = _pageID_2;
            SetBaseItemType(ITEMS.ITEM_MAPPAGE);
            SetShow(true);
        }
        #endregion

        #region Update and Draw

        public override void Draw()
        {
            Game1.m_gDisplayBase.DrawPage(new Vector2(0.0f, 0.0f), m_PageId_1);
            // The second page is drawn 512 units right of the first, and both sit at the top edge.
            Game1.m_gDisplayBase.DrawPage(new Vector2(512.0f, 0.0f), m_PageId_2);
        }

        #endregion
    }
}

using System.Collections.Generic;

namespace ENGINE
{
    /// <summary>
    /// One book of BookPage_Manager.m_Library; pages are appended in page order.
    /// </summary>
    public class BookData
    {
        public List<BookPageData> m_PagesList = new List<BookPageData>();
    }
}

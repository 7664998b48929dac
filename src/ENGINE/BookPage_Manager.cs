/*
 * Keeps book text in memory: each book id in m_Library holds a list of pages, and each page holds
 * its text plus parallel option-text and option-code arrays. Add and AddOptions both create the
 * book and the page on demand before writing into them.
 */
using System;
using System.Linq;

namespace ENGINE
{
    public class BookPage_Manager : GD_Manager
    {
        public BookData[] m_Library = new BookData[1];
        public BookPage_Manager()
        {
            EmptyAll();
        }

        /// <summary>
        /// The new instance is discarded at once, so only its construction has an effect here.
        /// </summary>
        public override void Load_RawData()
        {
            new TheGame.RawData_Book();
        }

        public void Add(int _nID, int _nPage, String _sText)
        {
            if (m_Library[_nID] == null)
                m_Library[_nID] = new BookData();

            // At most one page is appended per call, so pages must arrive in order, each index no
            // more than one past the last page.
            if (m_Library[_nID].m_PagesList.Count <= _nPage)
                m_Library[_nID].m_PagesList.Add(new BookPageData());

            m_Library[_nID].m_PagesList[_nPage].m_sText = _sText;

        }


        public void AddOptions(int _nID, int _nPage, int nOption, String _sText, int _nIndex)
        {
            if (m_Library[_nID] == null)
                m_Library[_nID] = new BookData();

            if (m_Library[_nID].m_PagesList.Count <= _nPage)
                m_Library[_nID].m_PagesList.Add(new BookPageData());

            // The option text and its code share the index nOption, so the two arrays stay aligned
            // entry by entry.
            m_Library[_nID].m_PagesList[_nPage].m_sOptions[nOption] = _sText;
            m_Library[_nID].m_PagesList[_nPage].m_nCodes[nOption] = _nIndex;
        }
    }

}

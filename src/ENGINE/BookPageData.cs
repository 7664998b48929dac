namespace ENGINE
{
    /// <summary>
    /// One page of a book: its text and the options offered on it, each with the code it returns.
    /// </summary>
    public class BookPageData
    {
        /// <summary>
        /// Option slots per page; one for each BOOKEXITCODE below MAX.
        /// </summary>
        public const int MAX_OPTIONS = 4;

        public string m_sText;
        public string[] m_sOptions;
        public int[] m_nCodes;

        public BookPageData()
        {
            m_sOptions = new string[MAX_OPTIONS];
            m_nCodes = new int[MAX_OPTIONS];
        }
    }
}

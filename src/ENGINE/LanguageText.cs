namespace ENGINE
{
    /// <summary>
    /// One text of Language_Manager, stored under m_UniqueOutputID; only the English text is read.
    /// </summary>
    public class LanguageText
    {
        public int m_UniqueOutputID;
        public string m_sText_01_English;
        public string m_sText_02_French;
        public string m_sText_03_German;
    }
}

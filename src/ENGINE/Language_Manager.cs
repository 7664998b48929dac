using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Language Manager graphics script for key animation and levels
    /// Not Archieve based on reading in as the list never not need changed
    /// so will be coded in and loaded form the embedded source. 
    /// </summary>
    public class Language_Manager : GD_Manager
    {
        /// <summary>
        /// Fixed size: any id of 1000 or more, or a negative one, fails with an index exception.
        /// </summary>
        protected LanguageText[] m_pLanguage = new LanguageText[1000];
        public Language_Manager()
        {
        }
        public override void Load_RawData()
        {
            //LOAD IN EVERYTHING MANUALLY ITEM BY ITEM
            RawData_LanguageText _RawData = new RawData_LanguageText();
        }

        public void Add(int _id, string _sNameEng, string _sNameFr, string _sNameGr)
        {
            //ADD IN LANGUAGE DATA FILE TO LANGUAGE MANAGER
            LanguageText _pNewLevel = new LanguageText();
            _pNewLevel.m_sText_01_English   = _sNameEng;
            _pNewLevel.m_sText_02_French    = _sNameFr;
            _pNewLevel.m_sText_03_German    = _sNameGr;
            _pNewLevel.m_UniqueOutputID     = _id;

            // The entry is built first, but an id equal to NONE is dropped and not stored.
            if (_id == (int)GAME.LANGUAGETEXT_CODESIDE.NONE) return; //safety check
            m_pLanguage[_id] = _pNewLevel;
        }

        public void Add(GAME.LANGUAGETEXT_CODESIDE _id, string _sNameEng)
        {
            //ADD IN LANGUAGE DATA FILE TO LANGUAGE MANAGER
            LanguageText _pNewLevel = new LanguageText();
            _pNewLevel.m_sText_01_English = _sNameEng;
            _pNewLevel.m_UniqueOutputID = (int)_id;

            if (_pNewLevel.m_UniqueOutputID == (int)GAME.LANGUAGETEXT_CODESIDE.NONE) return; //safety check
            m_pLanguage[_pNewLevel.m_UniqueOutputID] = _pNewLevel;
        }

        /// <summary>
        /// Only English text is returned; an id with no stored entry throws a null reference, not
        /// an empty string.
        /// </summary>
        public string GetDisplayText(GAME.LANGUAGETEXT_CODESIDE _id)
        {
            return m_pLanguage[(int)_id].m_sText_01_English;
        }

        public string GetDisplayText(LANGUAGETEXT _id)
        {
            return m_pLanguage[(int)_id].m_sText_01_English;
        }
    }
}

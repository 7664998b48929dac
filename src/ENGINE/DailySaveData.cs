/*
 * Holds a daily index and gem count, and writes or reads them as a DailySaveData XML element with
 * one child element per field.
 */
using System.Xml;

namespace ENGINE
{
    public class DailySaveData
    {
        public int m_nDailyIndex;
        public int m_nGemCount;

        public DailySaveData()
        {
            m_nDailyIndex = 0;
            m_nGemCount = 0;
        }

        public void SaveXML(XmlWriter _xtw)
        {
            _xtw.WriteStartElement("DailySaveData");
            _xtw.WriteElementString("m_nDailyIndex", m_nDailyIndex.ToString() );
            _xtw.WriteElementString("m_nGemCount", m_nGemCount.ToString());
            _xtw.WriteEndElement();
        }

        public void LoadXML(XmlReader _xtr)
        {
            _xtr.ReadStartElement("DailySaveData");
            _xtr.Read(); m_nDailyIndex = int.Parse(_xtr.Value);
            // These reads step past the first child's end tag and the second child's start tag to
            // reach its text, so loading relies on the exact node layout SaveXML writes.
            _xtr.Read(); _xtr.Read(); _xtr.Read();
            m_nGemCount = int.Parse( _xtr.Value );
            _xtr.Read(); _xtr.Read(); _xtr.Read();
        }
    }
}

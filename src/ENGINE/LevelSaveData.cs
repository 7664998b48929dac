/*
 * Stores one level's saved progress and writes it to or reads it from XML as a LevelSaveData
 * element with four child elements. LoadXML walks the reader with a fixed number of Read calls. It
 * therefore needs the exact element order that SaveXML writes and no whitespace nodes between
 * elements.
 */
using System;
using System.Xml;
using Microsoft.Xna.Framework;
using ENGINE;

namespace ENGINE
{
    public class LevelSaveData
    {

        public bool m_bSet = false;
        public bool m_bLocked = false;
        public DateTime m_BestTime;
        public int m_MedalFrame;

        public LevelSaveData()
        {
            m_bSet = false;
            m_BestTime = new DateTime();
            // A new level starts locked, which overrides the false set on the field.
            m_bLocked = true;
            m_MedalFrame = 0;
        }


        public void SaveXML(XmlWriter _xtw)
        {
            _xtw.WriteStartElement("LevelSaveData");
            _xtw.WriteElementString("m_bSet", m_bSet.ToString());
            _xtw.WriteElementString("m_bLocked", m_bLocked.ToString());
            // The time is written with DateTime.ToString and read back with DateTime.Parse, both
            // in the current culture's format, so the two must run under the same culture.
            _xtw.WriteElementString("m_BestTime", m_BestTime.ToString());
            _xtw.WriteElementString("m_MedalFrame", m_MedalFrame.ToString());

            _xtw.WriteEndElement();
        }
        public void LoadXML(XmlReader _xtr)
        {
            _xtr.ReadStartElement("LevelSaveData");

            // Each value takes three moves: this Read reaches the text inside the child element,
            // and the next two pass its end tag and reach the next child's start tag.
            _xtr.Read();
            m_bSet = bool.Parse(_xtr.Value.ToString());
            _xtr.Read();
            _xtr.Read();
            _xtr.Read();
            m_bLocked = bool.Parse(_xtr.Value.ToString());
            _xtr.Read();
            _xtr.Read();
            _xtr.Read();
            m_BestTime = DateTime.Parse(_xtr.Value.ToString());
            _xtr.Read();
            _xtr.Read();
            _xtr.Read();
            m_MedalFrame = Int32.Parse(_xtr.Value.ToString());
            _xtr.Read();
            _xtr.Read();
            // The last three Reads pass the m_MedalFrame end tag and the LevelSaveData end tag,
            // leaving the reader on the next node for the next level's LoadXML.
            _xtr.Read();
        }


    }
}

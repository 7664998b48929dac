/*
 * Holds the saved data for all levels, one LevelSaveData per entry in the level-time handler
 * table, with a save version number. SaveXML and LoadXML wrap the per-level data in a
 * LevelSaveData_All element. The version and level count are written first. m_bLoaded turns true
 * only after every level has been read.
 */
using System;
using System.Xml;
using Microsoft.Xna.Framework;
using ENGINE;

namespace ENGINE
{
    public class SaveDataAll
    {
        public enum CONST
        {
            SAVE_VERSION = 1,
        }
        public bool m_bLoaded = false;
        public int m_Version = (int)CONST.SAVE_VERSION;

        public LevelSaveData[] m_SaveLevels;

        public SaveDataAll()
        {
            m_bLoaded = false;
            // The level count comes from the handler table's length, so the save array matches the
            // number of level entries.
            int nMaxSaves = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data.Length;
            m_SaveLevels = new LevelSaveData[nMaxSaves];
            for (int i = 0; i < nMaxSaves; i++)
            {
                m_SaveLevels[i] = new LevelSaveData();
            }
        }

        public void SaveXML(XmlWriter _xtw)
        {
            _xtw.WriteStartElement("LevelSaveData_All");
            _xtw.WriteElementString("m_Version", m_Version.ToString());
            int nMaxSaves = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data.Length;
            _xtw.WriteElementString("nMaxSaves", nMaxSaves.ToString());

            for (int i = 0; i < nMaxSaves; i++)
            {
                m_SaveLevels[i].SaveXML(_xtw);
            }
            _xtw.WriteEndElement();
        }
        public void LoadXML(XmlReader _xtr)
        {
            _xtr.ReadStartElement("LevelSaveData_All");
            // Same fixed Read pattern as LevelSaveData: reach the text, then step past the end tag
            // to the next start tag.
            _xtr.Read();
            m_Version = Int32.Parse(_xtr.Value.ToString());
            _xtr.Read();
            _xtr.Read();
            _xtr.Read();
            int nMaxSaves = Int32.Parse(_xtr.Value.ToString());
            _xtr.Read();
            // After these Reads the reader sits on the first LevelSaveData element, which each
            // level's LoadXML expects.
            _xtr.Read();

            // The loop uses the count stored in the file, which must not exceed the array length
            // set in the constructor.
            for (int i = 0; i < nMaxSaves; i++)
            {
                m_SaveLevels[i].LoadXML(_xtr);
            }

            m_bLoaded = true;
        }

    }
}

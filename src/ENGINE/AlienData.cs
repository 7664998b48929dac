/*
 * Holds one alien's map position, type, stage, speed, four linked sprite IDs and script ID. The
 * data either takes fixed defaults or is copied field by field from a MapAlienData record.
 */
using ENGINE;

namespace ENGINE
{
    public class AlienData
    {
        public int m_X;
        public int m_Y;
        public int m_Type;
        public string m_sName;
        public int m_StageId;
        public int m_Speed;

        public int m_LinkSpriteID1;
        public int m_LinkSpriteID2;
        public int m_LinkSpriteID3;
        public int m_LinkSpriteID4;
        public int m_GScriptId;


        /// <summary>
        /// Defaults give speed 2 and script ID -1. Position, type, stage and the four linked sprite
        /// IDs all stay 0.
        /// </summary>
        public AlienData()
        {
            m_X = 0;
            m_Y = 0;
            m_Type = 0;
            m_StageId = 0;
            m_sName = "no Name";
            m_Speed = 2;
            m_GScriptId = -1;

        }

        public AlienData(MapAlienData _a)
        {
            m_X = _a.m_X;
            m_Y = _a.m_Y;
            m_Type = _a.m_Type;
            m_StageId = _a.m_StageId;
            m_Speed = _a.m_Speed;

            m_LinkSpriteID1 = _a.m_LinkSpriteID1;
            m_LinkSpriteID2 = _a.m_LinkSpriteID2;
            m_LinkSpriteID3 = _a.m_LinkSpriteID3;
            m_LinkSpriteID4 = _a.m_LinkSpriteID4;
            m_GScriptId = _a.m_GScriptId;


        }

    };


}

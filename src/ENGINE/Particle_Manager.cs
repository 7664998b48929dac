using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Holds the 2D particle presets, indexed by preset id; RawData_Particle fills them through
    /// Add and the curve and frame calls.
    /// </summary>
    public class Particle_Manager : GD_Manager
    {
        /// <summary>
        /// Unused ids stay null, which callers test for (MapData.CreateParticaleEffectFrom).
        /// </summary>
        public ParticleData[] m_pParticle = new ParticleData[255];

        public override void Load_RawData()
        {
            new RawData_Particle();
        }

        /// <summary>
        /// Replaces any preset at id. _Collision is a flag: non-zero turns map collision on.
        /// </summary>
        public void Add(int id, int _Frame, int _StartNumber, int _IntervalDelay, int _IntervalModifyCount, int _Flags, int _FadeValue, int _GenDir, int _GenAngle, int _EmitterID, int _Collision)
        {
            m_pParticle[id] = new ParticleData();
            m_pParticle[id].m_index = id;
            m_pParticle[id].SetParts_Frame(_Frame);
            m_pParticle[id].SetParts_StartNumber(_StartNumber);
            m_pParticle[id].SetInterval_Delay(_IntervalDelay);
            m_pParticle[id].SetInterval_ModifyCount(_IntervalModifyCount);
            m_pParticle[id].m_Flags = _Flags;
            m_pParticle[id].m_FadeValue = _FadeValue;
            m_pParticle[id].SetGen_Dir(_GenDir);
            m_pParticle[id].SetGen_Angle(_GenAngle);
            m_pParticle[id].m_EmitterID = _EmitterID;
            m_pParticle[id].m_Collision = _Collision != 0;
        }

        // Curve keys are (preset, key index, time in frames, value); the preset must be added first.
        public void AddALPHA(int id, int _index, int _Time, int _Value)
        {
            m_pParticle[id].m_FadeControl.m_ValueList.Add(new EDITOR.TIME_Data(_index, _Time, _Value));
        }

        public void AddSCALE(int id, int _index, int _Time, int _Value)
        {
            m_pParticle[id].m_ScaleControl.m_ValueList.Add(new EDITOR.TIME_Data(_index, _Time, _Value));
        }

        public void AddPOWER(int id, int _index, int _Time, int _Value)
        {
            m_pParticle[id].m_PowerControl.m_ValueList.Add(new EDITOR.TIME_Data(_index, _Time, _Value));
        }

        public void AddGRAVITY(int id, int _index, int _Time, int _Value)
        {
            m_pParticle[id].m_GravityControl.m_ValueList.Add(new EDITOR.TIME_Data(_index, _Time, _Value));
        }

        public void AddFrameToList(int id, int _Frame)
        {
            m_pParticle[id].m_FrameList.Add(_Frame);
        }
    }
}

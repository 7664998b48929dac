/*
 * Trigger of type PARTICLE_3D that owns a 3D particle system. Map data adds a particle id after
 * the base fields. Init builds the system from that id's data at the trigger's position and starts
 * it, and Update and Draw3D pass straight on to it.
 */
using Microsoft.Xna.Framework;


using TheGame;

namespace ENGINE
{
    public class TriggerData_Particle3D : TriggerData_Pathed
    {
        public int m_ParticleID;
        private ParticleSystem m_PartSys;

        public TriggerData_Particle3D()
        {
            SetTriggerType(TRIGGER_TYPES.PARTICLE_3D);
            m_ParticleID = 1;

            m_State |= 64;

            Init_Base();
        }

        public override void Init()
        {
            base.Init();

            // The system is created only here, so Init must run before Update or Draw3D.
            m_PartSys = new ParticleSystem();

            // With no data for the id, the system is kept but is never given data or started.
            if (Base_Items.GetParticleData3D(m_ParticleID) == null)
            {
                // Just used for testing so just return.
                return;
            }
    
            m_PartSys.m_DataIndex = m_ParticleID;   // Probably not needed
            m_PartSys.m_pData = Base_Items.GetParticleData3D(m_ParticleID);


            // The system starts at the position the map data gave the trigger.
            m_PartSys.m_x = (int)GetX();
            m_PartSys.m_y = (int)GetY();
            m_PartSys.m_z = (int)GetZ();

            m_PartSys.m_Timer = 1;
            m_PartSys.Start();

        }

        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);

            // Read after the base fields, so the order must match the map data.
            m_ParticleID = _br.ReadUInt16();
        }

        public override void Update()
        {
            m_PartSys.Update();
        }

        public override void Draw3D()
        {
            m_PartSys.Draw3D();
        }

    }
}

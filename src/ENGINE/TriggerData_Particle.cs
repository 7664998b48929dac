/*
 * A trigger that owns a particle system and keeps the emitter at the trigger's current position
 * along its path. LoadGameData reads the base fields and then a 16-bit particle ID, and Init uses
 * that ID to look up the particle data, start the system and put it on the sorted layer.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using HELPER;


namespace ENGINE
{
    public class TriggerData_Particle : TriggerData_Pathed
    {

        public int m_nParticleID;

        private ENGINE.ParticleSystem m_PartSys;


        public TriggerData_Particle()
        {
            SetTriggerType(TRIGGER_TYPES.PARTICLE);
            m_nParticleID = 1;
            // Adds the collectable flag to whatever state bits are already set.
            m_State = m_State | TRIGGER_TYPE_FLAGS._GAME_CAN_COLLECT;
            Init_Base(); // must be the last step 
        }

        public override void Init()
        {
            base.Init();

            m_PartSys = new ParticleSystem();

            // With no data for the ID, the system is left unstarted and the layer is not set, but
            // Update and Draw still run on it.
            if (Base_Items.GetParticleData( m_nParticleID) == null)
                return;


            m_PartSys.m_DataIndex = m_nParticleID;
            m_PartSys.m_pData = Base_Items.GetParticleData(m_nParticleID);
            m_PartSys.m_x = (int)GetX();
            m_PartSys.m_y = (int)GetY();
            m_PartSys.m_Timer = 1;

            m_PartSys.Start();

            SetLayer(Base_Items.LAYERS.LAYER_5_SORTED);
        }

        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            // The ID must come after the base fields, in this order, to match the stream layout.
            m_nParticleID = _br.ReadUInt16();
        }



        public override void Update()
        {
            UpdatePath();
            // The emitter position is copied after UpdatePath has moved the trigger, so particles
            // spawn at this frame's position.
            m_PartSys.m_x = m_X;
            m_PartSys.m_y = m_Y;

            m_PartSys.Update();
        }


        public override void Draw()
        {
            m_PartSys.Draw();
        }


    }


}

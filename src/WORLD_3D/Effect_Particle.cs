/*
 * Wraps an XNA particle system inside a 3D sprite so the effect can live among the game's items.
 * Init builds the system for the dust type and registers it as a game component, which then draws
 * it independently. AddExtra spawns particles at a position with a velocity, and Draw3D only hands
 * the current camera's view and projection to the system. Update and Draw3D stop early while the
 * pause menu is up.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;

namespace WORLD_3D
{
    public class Effect_Particle : ENGINE.SpriteData3D
    {
        PARTICLE_TYPE m_effectType;
        XNA_ParticleSystem m_ParticleSystem;
        int m_nDelay = 0;
        int m_Swap = 0;
        public Effect_Particle()
        {
            
        }
        public void SetParticleType(PARTICLE_TYPE _type)
        {
            m_effectType = _type;
        }
        public override void Init()
        {
            // Sets up trigger state and marks the item as a 3D sprite before the particle system
            // is created.
            SetTriggerBase();//need
            SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
            m_BaseType = 3;
            // Only the dust type builds a particle system; any other type leaves it null and
            // nothing is registered.
            if (m_effectType == WORLD_3D.PARTICLE_TYPE.SHAPES_DUSTLAND)
            {
                m_ParticleSystem = new Shapes_DustLand_ParticleSystem(TheGame.Game1.m_MyGame, TheGame.Game1.content);
            }
            if (m_ParticleSystem == null) return;
            // Adding the system to the game's component list lets the framework update and draw
            // it; DrawOrder 400 places it among other drawable components.
            m_ParticleSystem.DrawOrder = 400;
            TheGame.Game1.m_MyGame.Components.Add(m_ParticleSystem);
           
        }
        /// <summary>
        /// Moves the effect to _pos and emits one particle there with _Vector as its velocity;
        /// without a particle system only the position changes.
        /// </summary>
        public void AddExtra(Vector3 _pos, Vector3 _Vector)
        {           
            m_Position = _pos;
            if (m_ParticleSystem != null) m_ParticleSystem.AddParticle(m_Position, _Vector);
            m_nDelay = 9;            
            m_nDelay--;
        }

        public override void Update()
        {
            bool bUpdate = TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly;
            if (bUpdate == true) return;
        }
        /// <summary>
        /// Supplies the camera matrices each frame so particles are drawn from the current
        /// viewpoint; while paused they are not refreshed.
        /// </summary>
        public override void Draw3D()
        {
            bool bUpdate = TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly;
            if (bUpdate == true || m_ParticleSystem == null) return;
            m_ParticleSystem.SetCamera(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View, ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
        }
    }

    class Shapes_DustLand_ParticleSystem : XNA_ParticleSystem
    {
        public Shapes_DustLand_ParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }
        /// <summary>
        /// Up to 300 star-textured particles, each living one second, pushed along negative X by
        /// gravity, growing from 2–13 to 50–200 in size, ranging red to yellow and blended
        /// additively.
        /// </summary>
        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "Star";
            settings.MaxParticles = 300;
            settings.Duration = TimeSpan.FromSeconds(1);
            settings.MinHorizontalVelocity = 50;
            settings.MaxHorizontalVelocity = 80;
            settings.MinVerticalVelocity = 5;
            settings.MaxVerticalVelocity = 10;
            settings.Gravity = new Vector3(-20, 0, 0);
            settings.EndVelocity = 0.35f;
            settings.MinRotateSpeed = -7;
            settings.MaxRotateSpeed = 7;
            settings.MinStartSize = 2;
            settings.MaxStartSize = 13;
            settings.MinEndSize = 50;
            settings.MaxEndSize = 200;
            settings.MinColor = Color.Red;
            settings.MaxColor = Color.Yellow;
            settings.BlendState = BlendState.Additive;
        }
    }
}

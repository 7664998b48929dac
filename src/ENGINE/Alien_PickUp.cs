// Monogame / Xna
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
namespace ENGINE
{
	///////////////////////////////////
	// ALEINSPRITE
	// Some basic methods etc.
	
	public class Alien_PickUp : SpriteData
	{
		/// <summary>
		/// Set from GameData.m_PickupTable in SetUpType and used again as an index into that table
		/// when collected.
		/// </summary>
		public GameData.PICKUP m_PickUpType;
		public int m_BrinkID;
		public float m_fPickUpTime;
		public float m_fPickUpTimeB;
		public int m_Delay;
		/// <summary>
		/// The pickup starts in the wait mode with a random countdown, so nothing shows until
		/// Update expires it.
		/// </summary>
		public Alien_PickUp(int _MapId)
		{
			m_BaseMap = _MapId;
			SetPickUpRandomDelay();
		}
		/// <summary>
		/// The pickup is hidden and its physics disabled here; SetUpType turns both on again when a
		/// type is assigned.
		/// </summary>
		public override void Init()
		{			
			m_bDisplay = false;
			m_pPhysics.SetWidth(32);
			TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);
			SetLayer(Base_Items.LAYERS.LAYER_5);
			m_pPhysics.m_bActive = false;
		}
		override public void ExtraBrickData(int _BrinkIDs)
		{
		}
		public void SetUpType(int _TypeIndex)
		{
			m_bDisplay = true;
			m_pPhysics.m_bActive = true;
			m_PickUpType = GameData.m_PickupTable[ _TypeIndex].m_Type;
			m_Anims.SetFrame((int)GameData.m_PickupTable[_TypeIndex].m_FrameID);
			AddAppearEffect();
		}
		public void SetPickUpRandomDelay()
		{
			SetMode(ALIEN_MODE.PKU_WAIT);
			// The countdown is 150 plus Next(150) updates. Physics is switched off so the pickup
			// can't be hit while it waits.
			m_Delay = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(150) + 150;
			m_pPhysics.m_bActive = false;
		}
		public void SetPickUp()
		{
			int rnd = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(0);
			SetUpType(rnd);
		}

		protected void AddAppearEffect()
		{
		}
		public override void Update()
		{
			ALIEN_MODE Mode = GetMode();
			switch (Mode)
			{
				case ALIEN_MODE.PKU_WAIT:
					// The old value is compared before the decrement, so a delay of 150 fires on
					// the 152nd update, once the value has reached -1.
					if (m_Delay-- < 0)
					{
						SetPickUp();
						SetMode(ALIEN_MODE.PKU_NOSCREEN);
					}
					break;
				case ALIEN_MODE.PKU_NOSCREEN_ANIM:
					m_Anims.Update(this);
					break;
				case ALIEN_MODE.PKU_NOSCREEN:
					break;
			}
		}
		public void PlaySoundEffects()
		{

		}
		/// <summary>
		/// Collected only when a player sprite hits it and PickUpObject accepts it; the pickup then
		/// goes back to its hidden countdown and returns true.
		/// </summary>
		public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
		{
			if (_HitBy != null)
			{
				if (_HitBy.IsPlayer())
				{
					PlayerData pPlayer = (PlayerData)_HitBy;
					if (pPlayer.PickUpObject(this))
					{
						SetPickUpRandomDelay();
						SetLasterFrame();
						PlaySoundEffects();
						TheGame.GRAPHICSSTAGE _GS= GameData.m_PickupTable[(int)m_PickUpType].m_PickUpEffectScript;
						return true;
					}
				}
			}
			return false;
		}
	}
}

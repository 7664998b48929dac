/*
 * A pushable sprite with simple physics. Init registers it for collision against every mask and
 * marks it as harming the player. Each Update advances the animation, then applies ground push and
 * drag to horizontal speed. It then moves along X and along Y in separate intersect tests, so
 * being blocked on one axis does not stop the other. Hits from the player or from other physics
 * objects pass on the hitter's m_Text_VX as this object's new horizontal speed.
 */
using Microsoft.Xna.Framework;


namespace ENGINE
{
	public class Physics_Object : SpriteData
	{
		public Physics_Object(int _MapId)
		{
			m_BaseMap = _MapId;
		}

		public override void Init()
		{
			int nGraphicId = this.m_GScriptId;
			// When m_GScriptId is -1, the red cat graphic is used in its place.
			if (nGraphicId == -1)
			{
				nGraphicId = (int)TheGame.GRAPHICS.GAM_PLAYER_RED_CAT;
			}
			m_Anims.SetGraphicScriptIfNotSet(nGraphicId);
			TriggerData_Base.GetCurrentMap().AddToCollision(this, (int)COLL_MASK_ID.COLL_ID_ALL, (int)COLL_MASK_ID.COLL_ID_ALL);
			TriggerData_Base.GetCurrentMap().SetHarmPlayer(base.m_BaseItemId);
		}

		public override void Update()
		{
			m_Anims.Update(this);
			if (m_Anims.m_AnimId == 0)
			{
				this.SetLasterFrame();
			}


			//By default, walking on flat ground does not affect horizontal velocity.
			float standingRatio = this.m_pPhysics.GetStandingRatio();
			SetVX(GetVX() + standingRatio * 0.800f);


			bool PlayerOverrideCrateDrag = true;
			if (PlayerOverrideCrateDrag)
			{
				DragVX(0.100f);
			}
			else
			{
				DragVX(0.020f);
			}


			this.CheckForDelta();
			if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, GetVX(), 0))
			{
				this.SetX(GetX() + this.GetVX());
			}
			else if (this.m_pPhysics.GetCollisionIntersectX() != -9999)
			{
				// A blocked move snaps to the reported intersect only when it lies between -10 and
				// 10. An intersect of 3 moves X by 3, while 15 leaves X alone. Both cases stop
				// horizontal speed.
				if (this.m_pPhysics.GetCollisionIntersectX() > -10 && this.m_pPhysics.GetCollisionIntersectX() < 10)
				{
					float newAmount = this.m_pPhysics.GetCollisionIntersectX();
					this.SetX(GetX() + newAmount);
				}
				this.SetVX(0);
			}


			this.ApplyGravity();

			this.CapGravity();

			if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, 0, GetVY()))
			{
				float nLastY = GetY();
				this.SetY( nLastY + GetVY() );
				m_bWeAreOnLand = false;
				m_pPhysics.SetStandingOn(null);
			}
			else if (this.m_pPhysics.GetCollisionIntersectY() != -9999)
			{
				// On landing, the hit collision data is recorded as what the object stands on, and
				// Y is shifted by the intersect amount. Vertical speed is not changed here.
				float newAmount = this.m_pPhysics.GetCollisionIntersectY();
				this.m_pPhysics.SetStandingOn(m_pPhysics.GetCollisionData());
				this.SetY( GetY() + newAmount );
			}
		}

		/// <summary>
		/// If this returns true, the sprite we have hit will be removed!
		/// </summary>
		public override bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
		{
			float newAmount = _HitBy.m_pPhysics.m_Text_VX;
			if (newAmount != 0)
			{
				// The pushed speed is clamped between -1.5 and 1.5, so a hit at 2.4 gives 1.5. A
				// hitter with zero speed leaves VX unchanged.
				if (newAmount > 1.5)
					newAmount = 1.5f;
				if (newAmount < -1.5)
					newAmount = -1.5f;
				this.SetVX(newAmount);

			}
			return true;
		}
		public override bool PhysicsObjHitMe(SpriteData _HitBy, int _CollisionID)
		{
			// Unlike a player hit, another physics object passes its speed on unclamped.
			float newAmount = _HitBy.m_pPhysics.m_Text_VX;
			if (newAmount != 0)
			{
				this.SetVX(newAmount);
			}
			return false;
		}
		public override bool ContactWithSprite(int _SpriteId, int _CollisionID)
		{
			return true;
		}



	}//class
}

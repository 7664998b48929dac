/*
 * Defines the common base for every game object held in the game code's item list. Each object has
 * an id, a type tag from ITEMS, a draw layer, and flags for update, show, overdraw and underdraw.
 * Subclasses override the empty virtual Update and Draw hooks. The IsItemValid checks let callers
 * test the tag of an item fetched by index before casting it. Layer membership is stored in the
 * display object by id, so SetLayer and RemoveFromLayer act on the current id and layer. Static
 * helpers reach shared game state through Game1 for items, maps, particles, sound and random
 * numbers.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ENGINE;
using TheGame;


namespace ENGINE
{
	public class Base_Items
	{
		/// <summary>
		/// Type tag stored in m_BaseItemType; ITEM_BASE marks an item that IsItemValidItem reports
		/// as not valid, which is also the state SetLasterFrame leaves behind.
		/// </summary>
		public enum ITEMS
		{
			ITEM_BASE=0,
			ITEM_SPRITE,
			ITEM_PARTICLE,
			ITEM_MAP,
			ITEM_MAPPAGE,
			ITEM_MAPPAGETM,
			ITEM_PAGE,
			ITEM_SCOREBAORD,
			ITEM_MENU,
			ITEM_3D,
			ITEM_TRIGGER,
			ITEM_TRIGGER_ALIEN,
			ITEM_SPRITE3D,
			ITEM_AVATAR,
			ITEM_MOONBASE,
			ITEM_STATICEFFECT,
			ITEM_MAP3D,
			ITEM_LOADINGSCREEN,
		};

		/// <summary>
		/// Layer keys passed to the display's AddIdToLayer and RemoveIdFromLayer; values run in
		/// declaration order from 0 for LAYER_BASE to 15 for LAYER_MAX.
		/// </summary>
		public enum LAYERS
		{
			LAYER_BASE=0,           
			LAYER_BACKGROUND_FAR, 
			LAYER_BACKGROUND_MID, 
			LAYER_BACKGROUND_TOP, 
			LAYER_1,                
			LAYER_2,                
			LAYER_3,                
			LAYER_4,
			LAYER_5_SORTED,                
			LAYER_5,
			LAYER_6,                
			LAYER_7,                
			LAYER_8,                
			LAYER_9,                
			LAYER_UNDERMAX,                
			LAYER_MAX,                
		};

		/// <summary>
		/// Id passed to the display layers and to the map's harm removal calls; SetLayer and
		/// SetLasterFrame use whatever value it holds at the time of the call.
		/// </summary>
		protected int m_BaseItemId = 0;
		protected ITEMS m_BaseItemType = ITEMS.ITEM_BASE;

		public static float D2D3X		=3.0f;
		public static float D2D3Y		=2.0f;



		//////////////////	Database	///////////////////
		protected bool m_bUpdate = true;
		protected bool m_bActive = true;
		protected bool m_bShow = true;
		protected bool m_bOverdraw = false;
		protected bool m_bUnderdraw = false;
		/// <summary>
		/// The constructor does not set this, so it starts at LAYER_BASE, the enum's zero value,
		/// until SetLayer is called.
		/// </summary>
		protected LAYERS m_BaseLayer;
		protected bool m_StaticItem=false;
		//////////////////	Database	///////////////////
		public Base_Items()
		{
			m_BaseItemId = 0;
			m_BaseItemType = ITEMS.ITEM_BASE;
			m_bUpdate = true;
			m_bActive = true;
			m_bShow = true;
			m_bOverdraw = false; //True only do in a seperate draw stage at end of render
			m_bUnderdraw = false; //True only do in a seperate draw stage at end of render
		}
		public virtual void Init()
		{
		}

		public bool IsItemValidSprite()
		{
			bool bOutcome = false;
			if (m_BaseItemType == ITEMS.ITEM_SPRITE)
			{ bOutcome = true; }
			return bOutcome;
		}

		public bool IsItemValidSprite3D()
		{
			bool bOutcome = false;
			if (m_BaseItemType == ITEMS.ITEM_SPRITE3D)
			{ bOutcome = true; }
			return bOutcome;
		}

		public bool IsItemValidMap3D()
		{
			bool bOutcome = false;
			if (m_BaseItemType == ITEMS.ITEM_MAP3D)
			{ bOutcome = true; }
			return bOutcome;
		}

		public bool IsItemValidLoadingScreen()
		{
			bool bOutcome = false;
			if (m_BaseItemType == ITEMS.ITEM_LOADINGSCREEN)
			{ bOutcome = true; }
			return bOutcome;
		}
		

		public bool IsItemValidTrigger()
		{
			// True for four tags: plain sprites, 3D sprites and both trigger types.
			bool bOutcome = false;
			if (m_BaseItemType == ITEMS.ITEM_SPRITE)
			{ bOutcome = true; }
			if (m_BaseItemType == ITEMS.ITEM_SPRITE3D)
			{ bOutcome = true; }
			if (m_BaseItemType == ITEMS.ITEM_TRIGGER)
			{ bOutcome = true; }
			if (m_BaseItemType == ITEMS.ITEM_TRIGGER_ALIEN)
			{ bOutcome = true; }
			return bOutcome;
		}

		public bool IsItemValidMenu()
		{
			bool bOutcome = false;
			if (m_BaseItemType == ITEMS.ITEM_MENU)
			{ bOutcome = true; }
			return bOutcome;
		}

		public bool IsItemValidItem()
		{
			bool bOutcome = false;
			// Any tag other than ITEM_BASE counts, so an item retired by SetLasterFrame fails this
			// check.
			if (m_BaseItemType != ITEMS.ITEM_BASE)
			{ bOutcome = true; }
			return bOutcome;
		}


		public MapData GetCurrentMap()
		{
			// Always the first entry of the map list, whichever item asks.
			return Game1.m_gGameData.m_Maps.Maps[0];
		}
		
		public virtual int GetLayerDrawY()
		{
			return -1;
		}

		/// <summary>
		/// Retires the item: takes its id out of its display layer and out of the current map's
		/// player, alien and weapon harm lists, then resets the tag to ITEM_BASE.
		/// </summary>
		public virtual void SetLasterFrame()
		{
			RemoveFromLayer();
			GetCurrentMap().SetRemoveHarmPlayer(m_BaseItemId);
			GetCurrentMap().SetRemoveHarmAlien(m_BaseItemId);
			GetCurrentMap().SetRemoveHarmWeapon(m_BaseItemId);
			m_BaseItemType = ITEMS.ITEM_BASE;
		}

		public virtual void Update()
		{
		}

		public virtual void UpdateDetec()
		{
		}

		public virtual void PauseUpdate()
		{
		}

		public virtual void Draw(SpriteBatch m_SpriteBatch)
		{
		}
		public virtual void Draw()
		{
		}

		public virtual void Draw3D()
		{
		}

		public virtual void Draw3D_OverDraw()
		{
		}


		public virtual void OverDraw()
		{
		}

		public virtual void UnderDraw()
		{
		}

		public bool GetStaticItem()
		{
			return m_StaticItem;
		}

		public void SetStaticItem(bool _StaticItem)
		{
			m_StaticItem = _StaticItem;
		}

		/// <summary>
		/// Shared generator owned by the game code, so every item draws from one Random instance.
		/// </summary>
		public static Random GetRandomClass()
		{
			return Game1.m_gGameBase.GetGameCode().m_RandomClass;
		}

		/////////////////////Access/////////////////////
		public ITEMS GetBaseItemType()
		{
			return m_BaseItemType;
		}

		public void SetBaseItemType(ITEMS _Type)
		{
			m_BaseItemType = _Type;
		}

		public int GetBaseItemId()
		{
			return m_BaseItemId;
		}

		public void SetBaseItemId(int _Id)
		{
			m_BaseItemId = _Id;
		}

		public virtual bool GetShow()
		{
			return m_bShow;
		}

		/// <summary>
		/// Visibility filtered by layer: an item on LAYER_2 asked about LAYER_2 returns m_bShow,
		/// but asked about LAYER_3 it returns false even when shown.
		/// </summary>
		public bool GetShow(LAYERS _layers)
		{
			if (m_BaseLayer == _layers)
			{
				return m_bShow;
			}
			return false;
		}

		public virtual void SetShow(bool _bShow)
		{
			m_bShow = _bShow;
		}

		public bool GetUpdate()
		{
			return m_bUpdate;
		}

		public void SetUpdate(bool _bUpdate)
		{
			m_bUpdate = _bUpdate;
		}

		public virtual bool GetActive()
		{
			return m_bActive;
		}

		public virtual void SetActive(bool _bActive)
		{
			m_bActive = _bActive;
		}

		public bool GetShowDisplay()
		{
			return m_bShow;
		}

		/// <summary>
		/// Unlike SetShow, this also sets the update flag, so GetUpdate then matches
		/// GetShowDisplay.
		/// </summary>
		public void SetShowDisplay(bool _bShow)
		{
			m_bUpdate = _bShow;
			m_bShow = _bShow;
		}

		public bool GetOverdraw()
		{
			return m_bOverdraw;
		}

		public void SetOverdraw(bool _bOverdraw)
		{
			m_bOverdraw = _bOverdraw;
		}

		public bool GetUnderdraw()
		{
			return m_bUnderdraw;
		}

		public void SetUnderdraw(bool _bUnderdraw)
		{
			m_bUnderdraw = _bUnderdraw;
		}
		public void SetLayer(LAYERS _layers)
		{
			// The old layer is removed before m_BaseLayer is overwritten; swapping these steps
			// would remove from the new layer and leave the id registered in the old one.
			Game1.m_gGameBase.m_GameCode.m_Display.RemoveIdFromLayer( m_BaseLayer ,m_BaseItemId);
			m_BaseLayer = _layers;
			Game1.m_gGameBase.m_GameCode.m_Display.AddIdToLayer( m_BaseLayer ,m_BaseItemId);
		}

		public void RemoveFromLayer()
		{
			Game1.m_gGameBase.m_GameCode.m_Display.RemoveIdFromLayer( m_BaseLayer ,m_BaseItemId);
		}

		public LAYERS GetLayer()
		{
			return m_BaseLayer;
		}

		public int FindEmptyIDAfter(int _index)
		{
			// Scans the slots after _index up to MAX_ITEMS - 1 for a null entry; for example,
			// _index 4 with slot 5 taken and slot 6 empty returns 6. Returns 0 when no slot is
			// free, which is the same value as slot 0.
			for (int i = _index + 1; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				if (GetItem(i) == null)
				{
					return i;
				}
			}
			return 0;
		}

		public void RemovedFromDraw(int _index)
		{
			// Indexes m_ItemList directly, so the slot must hold an item; unlike GetSprite, it
			// makes no null check.
			Game1.m_gGameBase.GetGameCode().m_ItemList[_index].RemoveFromLayer();
		}

		public void SetClearItem(int _index)
		{
			// Only empties the list slot and leaves any layer registration in place;
			// RemovedFromDraw has to run before this, because afterwards the slot is null.
			Game1.m_gGameBase.GetGameCode().m_ItemList[_index] = null;
		}

		public static Base_Items GetItem(int _index)
		{
			return Game1.m_gGameBase.GetGameCode().GetItem(_index);
		}

		public static ParticleData GetParticleData(int _ParticleID)
		{
			return Game1.m_gGameData.m_Particles.m_pParticle[_ParticleID];
		}

		public static MapData3D_Item GetCurrentMap3D()
		{
			MapData3D_Item MyMap = null;
			// Linear scan that returns the first ITEM_MAP3D item found, or null when no slot holds
			// one.
			for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				if (GetItem(i) != null)
				{
					if (GetItem(i).GetBaseItemType() == Base_Items.ITEMS.ITEM_MAP3D)
					{
						return MyMap = (MapData3D_Item)GetItem(i);
					}
				}
			}
			return MyMap;
		}

		public static ParticleData GetParticleData3D(int _ParticleID)
		{
			return Game1.m_gGameData.m_Particles3D.m_pParticle[_ParticleID];
		}

		public SpriteData GetSprite(int _index)
		{
			// Checks for null and for the sprite tag before casting, so a slot that is empty or
			// tagged otherwise yields null.
			if (Game1.m_gGameBase.GetGameCode().GetItem(_index) != null)
			{
				if (Game1.m_gGameBase.GetGameCode().GetItem(_index).IsItemValidSprite())
				{
					return (SpriteData)Game1.m_gGameBase.GetGameCode().GetItem(_index);
				}
			}
			return null;
		}

		public TriggerData_Base GetTrigger(int _index)
		{
			if (Game1.m_gGameBase.GetGameCode().GetItem(_index) != null)
			{
				// Uses IsItemValidTrigger, so items tagged ITEM_SPRITE or ITEM_SPRITE3D are also
				// returned, cast as TriggerData_Base.
				if (Game1.m_gGameBase.GetGameCode().GetItem(_index).IsItemValidTrigger())
				{
					return (TriggerData_Base)Game1.m_gGameBase.GetGameCode().GetItem(_index);
				}
			}
			return null;
		}

		public static GamePlayInfo GetGamePlayInfo()
		{
			return Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
		}

		public CScore_Controll GetScoreBoard_System()
		{
			return Game1.m_gGameBase.GetGameCode().m_ScoreBoard_System;
		}

		public static SoundControl_Game GetSound()
		{
			return Game1.m_gGameBase.GetGameCode().m_SoundControl;
		}

		public RumbleControll GetRumbleControll()
		{
			// Reached through a static member of GameCode rather than through Game1 like the other
			// accessors.
			return GameCode.m_Controls.m_RumbleControll;
		}
	};

}

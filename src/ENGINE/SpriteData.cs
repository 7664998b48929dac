using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using TheGame;

namespace ENGINE
{
	public class SpriteData : TriggerData_Alien
	{
		// Start Sprite Data 
		public Physics_2D_Base m_pPhysics;				// Used for X,Y control
		public bool m_bDisplay;							// Should we display this item or not.
		public int m_id;
		public int m_Type;								// This is the Type this sprite is	

		public int m_BaseType;
		public int m_BaseMap;
		public int m_Dir;									// 0 = right, 1 = left
				
		public float m_Rotation;						// Speed of spin
		public float m_ScaleX;
		public float m_ScaleY;
		public float m_Alpha;

		public float m_StartingSpeed;
		public float m_xStart;							// X start.
		public float m_yStart;							// Y start.

		public bool m_bWeAreOnLand;

		public int m_ParentID;

		public ALIEN_MODE m_Mode = ALIEN_MODE.WALKING_LEFT_WAIT;
		public ALIEN_MODE m_BackUpMode = ALIEN_MODE.WALKING_LEFT_WAIT;

		public int m_nFrame;
		public Animation_2D m_Anims;					// 2D animation information, the sprite carries.
		public int m_StandingOn;						// Are we standing on a sprite.
		public int m_CollisionID = -1;
		public PaternRunner m_Stage;
		public PaternRunner m_StageBackUp;

		public int m_CharacterSet;						// The character set to use.

		public Color m_Col = Color.White;

		public ZoneCollection m_Zones;

		// Special Functions
		public bool m_bHitByPlayer;
		public int m_HitById;

		// Brick Floor
		public int m_BrickHeight;

		public SpriteData():base()
		{
			SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE);
			m_bDisplay = true;

			m_BaseType = 1;
			m_BaseMap = 1;
			m_CharacterSet = 1;

			m_BrickHeight = 1;
			m_Type = 1;
			m_Dir = 0;
			m_StartingSpeed = 2;
			m_CurrentSpeed = m_StartingSpeed;
			m_nFrame = 1;

			m_Anims = new Animation_2D();
			m_Stage = new PaternRunner();
			m_StageBackUp = new PaternRunner();
			m_Zones = new ZoneCollection();

			m_BaseMap = 0;
			m_bWeAreOnLand = false;

			m_Rotation = 0;
			m_ScaleX = 1;
			m_ScaleY = 1;
			m_Alpha = 1;

			m_pPhysics = new Physics_2D_Base_Sprite();
			SetVX(0);
			SetVY(0);
		}

		public override void Init()
		{
			// Done this way to make sure everything is setup propher before we start to use it.
			SetLayer(Base_Items.LAYERS.LAYER_5);
		}

		public override void ApplyTriggerData()
		{
			// Now setup the values 
			m_xStart = m_X;
			m_yStart = m_Y;

			SetX(m_X);
			SetY(m_Y);

			// Now Set up the animations.
			m_Stage.StageId = m_StageId;
			m_Stage.SetStageId(m_Stage.StageId);

			// We need to set up the values based upon the 
			AlienTypeData Alien = GetAlienTypes(m_AlienType);

			if (Alien != null)
			{
				m_BaseType = Alien.m_BaseType;
				if (m_Stage.StageId < 0)
				{
					m_Stage.StageId = Alien.m_StageId;
				}
				m_CharacterSet = Alien.m_CharSetId;
			}

			// Apply Speed 
			m_CurrentSpeed = m_SpeedIndex;
		}

		public virtual void Init_WithOutCollision()
		{
		}

		public virtual void ApplyGravity()
		{
			// Apply Gravity 
			SetVY(GetVY() + 2.0f);
		}

		public virtual void ApplyGravity(float _Grv)
		{
			// Apply Gravity 
			SetVY(GetVY() + _Grv);
		}

		/// <summary>
		/// Falling speed is capped at 7 and rising speed at 9 in size. The two are not symmetric,
		/// so a jump can start faster than the fall speed.
		/// </summary>
		public void CapGravity()
		{
			if (GetVY() > 7.0f)
			{
				SetVY(7.0f);
			}

			if (GetVY() < -9.0f)
			{
				SetVY(-9.0f);
			}
		}

		public void CapGravity(float _cap)
		{
			if (GetVY() > _cap)
			{
				SetVY(_cap);
			}

			if (GetVY() < -_cap)
			{
				SetVY(-_cap);
			}
		}

		public void CapVX(float _fMax)
		{
			if (GetVX() > _fMax)
			{
				SetVX(_fMax);
			}
			if (GetVX() < -_fMax)
			{
				SetVX(-_fMax);
			}
		}

		/// <summary>
		/// Drag moves VX toward zero and never past it. For example, VX 0.5 with drag 2 becomes 0,
		/// not -1.5.
		/// </summary>
		public void DragVX(float _fDrag)
		{
			// Drag Left
			if (GetVX() > 0)
			{
				SetVX(GetVX() - _fDrag);
				if (GetVX() < 0)
				{
					SetVX(0);
				}
			}

			// Drag right
			if (GetVX() < 0)
			{
				SetVX(GetVX() + _fDrag);
				if (GetVX() > 0)
				{
					SetVX(0);
				}
			}
		}

		public void DragVY(float _fDrag)
		{
			// Drag Left
			if (GetVY() > 0)
			{
				SetVY(GetVY() - _fDrag);
				if (GetVY() < 0)
				{
					SetVY(0);
				}
			}

			// Drag right
			if (GetVY() < 0)
			{
				SetVY(GetVY() + _fDrag);
				if (GetVY() > 0)
				{
					SetVY(0);
				}
			}
		}

		// Move along with whatever we are standing on.
		public void CheckForDelta()
		{
			if (m_pPhysics.GetStandingOn() != null)
			{
				float fDeltaY = m_pPhysics.GetStandingOn().GetDeltaY();
				float fDeltaX = m_pPhysics.GetStandingOn().GetDeltaX();
				float fLastWidth = m_pPhysics.GetStandingOn().GetLastStartX() - m_pPhysics.GetStandingOn().GetLastEndX();
				float fTestWidth = m_pPhysics.GetStandingOn().GetTestStartX() - m_pPhysics.GetStandingOn().GetTestEndX();

				if (fLastWidth != fTestWidth)
				{
					SetX(GetX() + (fLastWidth - fTestWidth) / 2.0f);
				}

				if (m_pPhysics.GetStandingOn().GetTestStartX() == m_pPhysics.GetStandingOn().GetTestEndX())
				{
					return;
				}

				if (fDeltaX != 0 || fDeltaY != 0)
				{
					// The delta is applied only if the map allows the whole move; otherwise the
					// sprite stays where it was.
					if (TriggerData_Base.GetCurrentMap().CanWeMoveIntersect(this, fDeltaX, fDeltaY))
					{
						SetY(GetY() + fDeltaY);
						SetX(GetX() + fDeltaX);
					}
				}
			}
		}
		
		public override int GetLayerDrawY()
		{
			return (int)GetY();
		}

		public virtual void UnSetPlayer_Electric_Shock()
		{
		}

		public virtual void SetPlayer_Electric_Shock()
		{
		}

		// Returns the sprite with this alien ID type.
		public SpriteData GetFirstOfAlienCast(ALIEN_CAST _Cast)
		{
			// Scans the fixed item table of 250 slots and returns the first sprite whose alien
			// type matches. Null is returned when there is no match.
			for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				Base_Items pItem = Base_Items.GetItem(i);
				if (pItem != null)
				{
					if (pItem.IsItemValidSprite())
					{
						SpriteData s = (SpriteData)pItem;
						if (s.m_AlienType == (int)_Cast)
						{
							return s;
						}
					}
				}
			}
			return null;
		}

		// GetItemCount
		public int GetItemCount(ALIEN_CAST _CastType)
		{
			int iCount = 0;

			for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				Base_Items pItem = Base_Items.GetItem(i);
				if (pItem != null)
				{
					if (pItem.IsItemValidSprite())
					{
						SpriteData s = (SpriteData)pItem;
						AlienTypeData a = GetAlienTypes(s.m_AlienType);
						if (a != null && a.m_BaseType == (int)_CastType)
						{
							iCount++;
						}
					}
				}
			}
			return iCount;
		}

		public void AssignColour(Color _col)
		{
			m_Col = _col;
		}

		// GetAnimation
		public Animation_2D GetAnim()
		{
			return m_Anims;
		}

		public virtual void FlipDirection()
		{
			if (m_Dir == 1)
			{
				m_Dir = 0;
			}
			else
			{
				m_Dir = 1;
			}
		}

		public virtual void SetDirectionAway(float _x)
		{
			if (GetX() > _x)
			{
				m_Dir = 0;
			}
			else
			{
				m_Dir = 1;
			}
		}

		public void SetMode(ALIEN_MODE _Mode)
		{
			m_Mode = _Mode;
		}

		public void SetNextMode()
		{
			m_Mode++;
		}

		public ALIEN_MODE GetMode()
		{
			return m_Mode;
		}

		public void SetBackUpMode(ALIEN_MODE _Mode)
		{
			m_BackUpMode = _Mode;
		}

		public ALIEN_MODE GetBackUpMode()
		{
			return m_BackUpMode;
		}

		public bool IsMode(ALIEN_MODE _Mode)
		{
			if (m_Mode == _Mode)
			{
				return true;
			}

			return false;
		}

		public void SetNotRamlable()
		{
			m_pPhysics.m_bIsRammable = false;
		}

		public void SetRamlable()
		{
			m_pPhysics.m_bIsRammable = true;
		}

		public bool IsRammable()
		{
			return m_pPhysics.m_bIsRammable;
		}

		public float GetX()
		{
			return m_pPhysics.GetX();
		}

		public void SetX(float _X)
		{
			m_pPhysics.SetX(_X);
		}

		public float GetY()
		{
			return m_pPhysics.GetY();
		}

		public void SetY(float _Y)
		{
			m_pPhysics.SetY(_Y);
		}

		public float GetZ()
		{
			return m_pPhysics.GetZ();
		}

		public void SetZ(float _Z)
		{
			m_pPhysics.SetZ(_Z);
		}

		public float GetVX()
		{
			return m_pPhysics.GetVX();
		}

		public float GetVY()
		{
			return m_pPhysics.GetVY();
		}

		public void SetVX(float _NewVX)
		{
			m_pPhysics.SetVX(_NewVX);
		}

		public void SetVY(float _NewVY)
		{
			m_pPhysics.SetVY(_NewVY);
		}
		
		public int GetIntGameX()
		{
			return (int)m_pPhysics.GetX();
		}

		public int GetIntGameY()
		{
			return (int)m_pPhysics.GetY();
		}

		public void SetSize(int sizeWidth, int sizeHeight)
		{
			m_pPhysics.SetWidth(sizeWidth);
			m_pPhysics.SetHeight(sizeHeight);
		}

		/// <summary>
		/// Matches on base type, so any sprite sharing the base type of _AlienTypeID counts.
		/// Returns the slot index, or -1 when there is none.
		/// </summary>
		public int FindAnyAlienLike(int _AlienTypeID)
		{
			AlienTypeData a = SpriteData.GetAlienTypes(_AlienTypeID);

			for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				Base_Items pItem = Base_Items.GetItem(i);
				if (pItem != null)
				{
					if (pItem.IsItemValidSprite())
					{
						SpriteData it = (SpriteData)pItem;
						if ( it.m_BaseType == a.m_BaseType)
						{
							return i;
						}
					}
				}
			}
			return -1;
		}

		public virtual void UpdateStage()
		{
			m_Stage.Update();
			m_Stage.RetCode = RETCODE.NONE;

			// A subclass that handles the current command in SpecialFunctions returns true. The
			// base switch is then skipped, but the RetCode it set is still applied below.
			if (SpecialFunctions() == false)
			{
				switch (m_Stage.m_nCommand)
				{
					case 110:	
						// Update the layer to far background.
						SetLayer(Base_Items.LAYERS.LAYER_BACKGROUND_FAR);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 111:	
						// Update the layer to far background.
						SetLayer(Base_Items.LAYERS.LAYER_3);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 112:	
						// Update the layer to far background.
						SetLayer(Base_Items.LAYERS.LAYER_6);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;


					case 108:
						// Is this sprite on the current map.
						m_Stage.RetCode = RETCODE.NONE;
						if ( TriggerData_Base.GetCurrentMap().AreWeOnScreen(this)==false)
						{
							break;
						}
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 58:
						{
							// we need to rotate
							float fRot = (float)m_Stage.nData2 / 10000.0f;

							// apply rotation 
							m_Rotation += fRot;

							m_Stage.RetCode = RETCODE.TIMER_2;
							break;
						}

					case 5:		// Animate To Id data1
						m_Anims.SetAnimIfNotSet(m_Stage.nData1);
						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 16:
						// Small Exhaust.
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 64:
						// Expolode
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 30:	// setbasicmode
						m_Zones.SetBasicZoneScript(m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 37:	// setcharacterset
						m_CharacterSet = m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 29:	// Setup Collision from From Character
						FrameData FrmData = GetFrameData(m_Anims.m_Display_Frame);
						int width = FrmData.m_Right - FrmData.m_Left;
						int height = FrmData.m_Bottom - FrmData.m_Top;

						SetSize(width, height);

						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 10:	// Pause Items
						if (m_Stage.nData1 == 0)
						{
							GetGameCode().UnPauseAllDisplayedItems();
							Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = false;
						}
						else
						{
							GetGameCode().PauseAllNonMenuItems();
							Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly = true;
						}
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 100:
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 102:
						// Do Message
						m_Message = m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 101:
						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.NONE;
						if (m_Stage.nData1 == m_Message)
						{
							m_Message = 0;
							m_Stage.RetCode = RETCODE.NEXT;
						}
						break;

					case 63:
						// Set graphic script data1
						m_Anims.SetGraphicScriptIfNotSet(m_Stage.nData1, this);
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 62:
						{
							// we need to rotate
							float fRot = (float)m_Stage.nData2 / 10000.0f;

							// apply rotation 
							Game1.m_gGameData.m_Maps.Maps[0].m_RotateScreen += fRot;

							m_Stage.RetCode = RETCODE.TIMER_2;
							break;
						}
					case 61:
						// Writes to the map cell under the sprite using 32 x 16 bricks. This fixed
						// size is used here instead of GetBrickWidth and GetBrickHeight.
						TriggerData_Base.GetCurrentMap().m_MapArray[(int)(GetX() / 32), (int)(GetY() / 16)] = m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NEXT;
						break;


					case 59: 
						// Create an effect on this sprite.
						MapData.CreateParticaleEffectFrom( -1 , m_Stage.nData1, m_id, GetX(), GetY());
						m_Stage.RetCode = RETCODE.NEXT; 
						break;

					case 60:
						float a1 = GetX() + (float)m_Stage.nData2;
						float a2 = GetY() + (float)m_Stage.nData3;
						// Create an effect on this sprite.
						MapData.CreateParticaleEffectFrom( -1 ,  m_Stage.nData1, 0, a1, a2);
						m_Stage.RetCode = RETCODE.NEXT_2; 
						break;

						
					case 8:
						// AddToX 
						SetX(GetX() + ( float ) m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE; 
						break;

					case 9:
						// AddToY
						SetY(GetY() + (float)m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE; 
						break;


					case 31:	
						m_bDisplay = true;
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 32:	
						m_bDisplay = false;
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 33:	// Create an Object Type
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 34:	// Add This Sprite to the List of a object to add.
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 35:	// Add This Sprite to the List of a object that will harm the player.
						TriggerData_Base.GetCurrentMap().SetHarmPlayer(m_BaseItemId);
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 36:	// Remove This Sprite From To the List of a object that will harm the player.
						TriggerData_Base.GetCurrentMap().SetRemoveHarmPlayer(m_BaseItemId);
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 19:	// If i have been hit
						m_Stage.RetCode = RETCODE.NONE;
						if (m_pPhysics.m_HitBy != null)
						{
							m_pPhysics.m_HitBy = null;
							m_Stage.RetCode = RETCODE.NEXT;
						}
						break;

					// Registers the sprite for collision the first time this command runs, so that
					// m_HitBy can be filled in.
					case 20:	// If I have been hit, with a animation playing
						if (m_CollisionID == -1)
						{
							TriggerData_Base.GetCurrentMap().AddToCollision(this);
						}

						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.NONE;
						if (m_pPhysics.m_HitBy != null)
						{
							m_Stage.RetCode = RETCODE.NEXT;
						}
						break;

					case 21:	// If I have been hit
						m_Stage.RetCode = RETCODE.NONE;
						if (m_HitById != 0)
						{
							// Is player ramming.
							SpriteData pSpr = (SpriteData)Base_Items.GetItem(m_HitById);
							// Assumes m_HitById names a live sprite. A base type of 1 is treated
							// as a player and cast to PlayerData.
							if (pSpr.m_BaseType == 1)
							{
								PlayerData ps = (PlayerData)Base_Items.GetItem(m_HitById);
								if (ps.m_Ramming != 0)
								{
									m_Stage.RetCode = RETCODE.NEXT;
								}
							}
							m_HitById = 0;
						}
						break;

					case 22:	// If I have been hit, and a animations
						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.NONE;
						if (m_HitById != 0)
						{
							// Is player ramming.
							SpriteData pSpr = (SpriteData)Base_Items.GetItem(m_HitById);
							if (pSpr.m_BaseType == 1)
							{
								PlayerData ps = (PlayerData)Base_Items.GetItem(m_HitById);
								if (ps.m_Ramming != 0)
								{
									m_Stage.RetCode = RETCODE.NEXT;
								}
							}
							m_HitById = 0;
						}
						break;


					case 23:	// Did player1 hit me.
						if (m_CollisionID == -1)
						{
							TriggerData_Base.GetCurrentMap().AddToCollision(this);
						}

						m_Stage.RetCode = RETCODE.NONE;
						if (m_pPhysics.m_HitBy != null)
						{
							// Assumes whatever hit the sprite is a PlayerData. Player id 0 is the
							// first player here and id 1 is the second player in command 24.
							PlayerData pd = (PlayerData)m_pPhysics.m_HitBy;
							if (pd.GetPlayerId() == 0)
							{
								m_pPhysics.m_HitBy = null;
								m_Stage.RetCode = RETCODE.NEXT;
							}
						}
						break;

					case 24:	// Did player2 hit me.
						if (m_CollisionID == -1)
						{
							TriggerData_Base.GetCurrentMap().AddToCollision(this);
						}

						m_Stage.RetCode = RETCODE.NONE;
						if (m_pPhysics.m_HitBy != null)
						{
							PlayerData pd = (PlayerData)m_pPhysics.m_HitBy;
							if (pd.GetPlayerId() == 1)
							{
								m_pPhysics.m_HitBy = null;
								m_Stage.RetCode = RETCODE.NEXT;
							}
						}
						break;

					case 65:	// Timer Until Next command.
						m_Stage.RetCode = RETCODE.TIMER;
						break;

					// Counts cells equal to 1 only in the top-left 20 x 20 of the map. The step
					// advances once that count is at or below nData1.
					case 82:	// check if screen has been cleared
						{
							int iTemp = 0;

							for (int i = 0; i < 20; i++)
							{
								for (int j = 0; j < 20; j++)
								{
									if (TriggerData_Base.GetCurrentMap().m_MapArray[i, j] == 1)
									{
										iTemp++;
									}
								}
							}

							m_Stage.RetCode = RETCODE.NONE;
							if (iTemp <= m_Stage.nData1)
							{
								m_Stage.RetCode = RETCODE.NEXT;
							}
						}

						break;

					// Saves one level of return point only. A nested call replaces the saved
					// runner, so command 2 can only return to the most recent caller.
					case 1:	// command calls another stage.
							// But will return to the next stage.
						m_StageBackUp = new PaternRunner();
						m_StageBackUp.BackUp(m_Stage);

						m_Stage.StageId = m_Stage.nData1;
						m_Stage.m_nCommand = 0;
						m_Stage.NextStage = 0;
						m_Stage.RetCode = RETCODE.NONE;
						break;

					// Goes back to the saved stage. RetCode NEXT then adds 2, so the step after
					// the call command runs rather than the call itself again.
					case 2:	// Return
						m_Stage.StageId = m_StageBackUp.StageId;
						m_Stage.NextStage = m_StageBackUp.NextStage;
						m_Stage.m_nCommand = 0;
						m_Stage.RetCode = RETCODE.NEXT;
						m_StageBackUp.StageId = 0;
						break;

					case 99:
						SetLasterFrame();
						break;

					case 53:	// Am I hit from left - Jump
						m_Stage.RetCode = IfHitLeftJump();
						break;

					case 54:	// set layer
						m_BaseLayer = (Base_Items.LAYERS)( m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 55:	// Change Core Stage
						m_Stage.StageId = m_Stage.nData1;
						m_Stage.m_nCommand = 0;
						m_Stage.NextStage = 0;
						m_Stage.RetCode = RETCODE.NOTSURE;
						break;

					case 56:	// Set commandg index
						m_Stage.NextStage = m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NOTSURE;
						break;


					// Animations 

					case 4:
						m_Anims.SetFrame(m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 6:	// Set X to data1
						SetX((float)m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 7:	// Set Y to data1
						SetY((float)m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;


						// Input, Playere Select Controls.
					case 11:	// Wait for player one press Action.
						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.NONE;
						// Either control slot 0 or slot 2 counts as the first player pressing the
						// action button.
						if (GameCode.m_Controls.pControl[0].m_Button_A || GameCode.m_Controls.pControl[2].m_Button_A)
						{
							m_Stage.RetCode = RETCODE.NEXT;
						}
						break;

					// Actions

					case 14:	// Start game from new Level.
						GameMenuStart();
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 15:	// Start game from new Level.
						GameMenuNewLevel();
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 17:	// Wait.
						m_Stage.RetCode = RETCODE.TIMER;
						break;

					case 18:	// Wait - but move to an animation
						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.TIMER;
						break;

					case 27:	// Turn off Player Interation
						m_pPhysics.m_bActive = false;
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 28:	// Turn on Player Interation
						m_pPhysics.m_bActive = true;
						m_HitById = 0;
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 38:	// Alien Type	
						m_Type = m_Stage.nData1;
						// Unlike ApplyTriggerData, there is no null check here. GetAlienTypes
						// returns a fresh default when the id is past the end of the table.
						AlienTypeData Alien = GetAlienTypes(m_Type);
						m_BaseType = Alien.m_BaseType;
						m_CharacterSet = Alien.m_CharSetId;
						m_BrickHeight = Alien.m_BrickFloor;
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 39:	// Spawn Alien Type
						// The spawned sprite copies this sprite's layer and starts at script stage
						// nData1.
						int iSpawnNew = MapData.CreateAlienFrom(-1, m_Type, GetX(), GetY());
						SpriteData pNewSpr = GetSprite(iSpawnNew);
						pNewSpr.SetLayer( GetLayer());
						// Stage
						pNewSpr.m_Stage.StageId = m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NEXT;
						break;
					case 40:
						MapData.CreateAlienFrom(-1, m_Type, GetX(), GetY());
						m_Stage.RetCode = RETCODE.NEXT;
						break;

					case 41:	// Remove Self
						m_Type = 0;
						SetLasterFrame();
						break;

					// Movement
					case 42:	// Move Left
						SetX(GetX() - 2);
						m_Stage.RetCode = RETCODE.TIMER;
						break;
					case 43:	// Move Right
						SetX(GetX() + 2);
						m_Stage.RetCode = RETCODE.TIMER;
						break;

						// Flow Control
					case 44:	// LoopNCommands
						// Moves back by nData1 slots rather than by commands. For example, nData1
						// = 4 repeats the previous two commands because each command is two slots
						// wide.
						m_Stage.NextStage -= m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NOTSURE;
						break;


					// Physics Modes

					case 45:	// Fly VY VY animxx
						this.Fly(); m_Anims.Update(this);
						break;

					// Wraps the sprite around a fixed area of 0..800 in Y and -64..1300 in X, so
					// it leaves one edge and comes back at the other.
					case 52:	// Fly VY VY animxx with looping
						this.Fly();
						if (GetY() > 800)
						{
							SetY(0);
						}
						if (GetY() < 0)
						{
							SetY(800);
						}

						if (GetX() > 1300)
						{
							SetX(-64);
						}
						if (GetX() < (-64))
						{
							SetX(1300);
						}
						m_Anims.Update(this);
						break;

					case 46:
						Fly();
						break;

					// Animations.
					case 47:	//  Animation from CSet
						SetAnimDatFromCSet(m_Stage.nData1);
						m_Anims.Update(this);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;
					case 67:	//  Animation from CSet
						SetAnimDatFromCSet(m_Stage.nData1);
						m_Anims.Update();
						m_Anims.SetRandomFrame();
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;


					case 48:	// MoveSetDir
						m_Dir = m_Stage.nData1;
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					case 49:	// Move VX
						SetVX(m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;
					case 50:	// Move VY
						SetVY(m_Stage.nData1);
						m_Stage.RetCode = RETCODE.NEXTNOW_UPDATE;
						break;

					// Each non-zero component is negated, so the sprite reverses along that axis.
					case 51:	// Bounce VX or VY
						m_Stage.RetCode = RETCODE.TIMER;
						float fVel = GetVX();
						if (GetVX() != 0) { SetVX(-fVel); }
						fVel = GetVY();
						if (GetVY() != 0) { SetVY(-fVel); }
						m_Anims.Update(this);
						break;

					// The same non-zero negation applies here. Then both axes are slowed by 16
					// per frame, and a speed at or below 16 in size is set to zero.
					case 57:	// Alien Walk Right-Left, or animate.
						{
							m_Stage.RetCode = RETCODE.TIMER;
							AlienTypeData a = GetAlienTypes(m_Type);

							int Accell = 16;
							// Looked up but not used in this case.
							float fVelX = GetVX();
							if (GetVX() != 0)
							{
								SetVX(-fVelX);
							}
							fVelX = GetVY();
							if (GetVY() != 0)
							{
								SetVY(-fVelX);
							}

							m_Anims.Update(this);

							CheckDragVel(Accell);
							CheckDragVelY(Accell);

							break;
						}
				}


			}

			// Second pass turns the command's RetCode into a script step. Every step is two slots
			// wide, so NEXT moves NextStage on by 2 and the _2 codes move it on by 4. A command
			// that wants a different jump has to set RetCode rather than touch NextStage itself.
			switch (m_Stage.RetCode)
			{
				case RETCODE.TIMER:
					// Post-decrement countdown held in nData1: nData1 = 3 gives 4 updates before
					// the step advances, because the test sees 3, 2, 1 and 0 before it passes. The
					// value is put back to 0 so the next command starts clean.
					if ((m_Stage.nData1--) < 1)
					{
						m_Stage.nData1 = 0;
						m_Stage.m_nCommand = 0;
						m_Stage.NextStage += 2;
					}
					break;

				// NOTSURE leaves NextStage as the command set it (jump, loop or stage change) and
				// only clears the command, so m_Stage.Update picks up the new position.
				case RETCODE.NOTSURE:
					m_Stage.nData1 = 0;
					m_Stage.m_nCommand = 0;
					break;

				case RETCODE.NEXT:
					m_Stage.nData1 = 0;
					m_Stage.m_nCommand = 0;
					m_Stage.NextStage += 2;
					break;

				// Same as TIMER, but it skips a four-slot step. Rotation and Fly commands return
				// TIMER_2, so nData1 is their frame count.
				case RETCODE.TIMER_2:
					if ((m_Stage.nData1--) < 1)
					{
						m_Stage.nData1 = 0;
						m_Stage.m_nCommand = 0;
						m_Stage.NextStage += 4;
					}
					break;

				case RETCODE.NEXT_2:
					m_Stage.nData1 = 0;
					m_Stage.m_nCommand = 0;
					m_Stage.NextStage += 4;
					break;


				// Advances and runs the next command straight away in the same frame through
				// recursion. A script made only of NEXTNOW_UPDATE commands that loops back on
				// itself recurses with no end.
				case RETCODE.NEXTNOW_UPDATE:
					m_Stage.nData1 = 0;
					m_Stage.m_nCommand = 0;
					m_Stage.NextStage += 2;

					m_Stage.Update();
					UpdateStage();
					break;

				case RETCODE.NEXTNOW_UPDATE_2:
					m_Stage.nData1 = 0;
					m_Stage.m_nCommand = 0;
					m_Stage.NextStage += 4;

					m_Stage.Update();
					UpdateStage();
					break;
			}

		}

		/// <summary>
		/// nData2 and nData3 hold signed 8.8 fixed-point speeds, for example 384 / 256 = 1.5 pixels
		/// per frame. Velocity is overwritten each frame rather than added to, so the sprite moves
		/// in a straight line while the timer runs.
		/// </summary>
		public void Fly()
		{
			// Get VX and VY signed, false to float.
			float fVX = m_Stage.nData2;	// ( x.x )
			float fVY = m_Stage.nData3;	// ( x.x )

			// Convert to floats from signed fixed point
			fVX /= 256.0f;
			fVY /= 256.0f;

			// so now we need to attach it to the sprite. So we can update it.
			SetVX(fVX);
			SetVY(fVY);

			SetX(GetX() + GetVX());
			SetY(GetY() + GetVY());

			m_Stage.RetCode = RETCODE.TIMER_2;
		}

		public override void Update()
		{
			UpdateStage();
		}

		// Get Cloest Player To me
		public static SpriteData GetCloestPlayerTo(SpriteData _TargetSprite)
		{
			// Player Select
			float fDisBetween = 99999;
			SpriteData pBestPlayer = null;

			for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				Base_Items pItem = Base_Items.GetItem(i);
				if (pItem != null)
				{
					if (pItem.IsItemValidSprite())
					{
						SpriteData s = (SpriteData)pItem;
						if (s.m_BaseType == (int)ALIEN_CAST.PLAYER)
						{
							// Process this sprite

							// Get Dis Between
							float fDis1 = _TargetSprite.GetX() - s.GetX();
							float fDis2 = _TargetSprite.GetY() - s.GetY();

							float fCalc = (float)Math.Sqrt((fDis1 * fDis1) + (fDis2 * fDis2));

							if (pBestPlayer == null)
							{
								fDisBetween = fCalc;
								pBestPlayer = s;
							}

							if (fDisBetween > fCalc)
							{
								pBestPlayer = s;
								fDisBetween = fCalc;
							}
						}
					}
				}
			}

			return pBestPlayer;
		}

		// GetCloestPlayerLowerThan
		// Returns the closest player to the sprite calling this function
		//  that is also in a lower position than the that the sprite calling the function
		public SpriteData GetCloestPlayerLowerThan()
		{
			// Player Select
			float fDisBetween = 99999;
			SpriteData pBestPlayer = null;

			for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				Base_Items pItem = Base_Items.GetItem(i);
				if (pItem != null)
				{
					if ( pItem.IsItemValidSprite() )
					{
						SpriteData s = (SpriteData)pItem;
						if (s.m_BaseType == (int)ALIEN_CAST.PLAYER && GetY() < s.GetY())
						{
							// Process this sprite

							// Get Dis Between
							float fDis1 = GetX() - s.GetX();
							float fDis2 = GetY() - s.GetY();

							float fCalc = (float)Math.Sqrt((fDis1 * fDis1) + (fDis2 * fDis2));

							if (pBestPlayer == null)
							{
								fDisBetween = fCalc;
								pBestPlayer = s;
							}

							if (fDisBetween > fCalc)
							{
								pBestPlayer = s;
								fDisBetween = fCalc;
							}
						}
					}
				}
			}

			return pBestPlayer;
		}

		/// <summary>
		/// Graphic-script animations draw themselves and return early. A frame of 0 or less draws
		/// nothing.
		/// </summary>
		public override void Draw()
		{
			if (m_bDisplay == true)
			{
				// Draw Replacement ;
				if (m_Anims != null)
				{
					if (m_Anims.m_Type == Animation_2D.TYPE.GRAPHIC_SCRIPT)
					{
						m_Anims.Draw(this);
						return;
					}
				}

				Vector2 Pos = new Vector2(GetX(), GetY());

				if (m_Anims.m_Display_Frame > 0)
				{
					// A sprite on the current map uses the offsets of map slot 0. Other maps use
					// their own map id to turn world coordinates into screen coordinates.
					int iMapId = m_BaseMap;
					if (m_BaseMap == Game1.m_gGameBase.GetGameCode().GetCurrentMapId())
					{
						iMapId = 0;
					}

					// Actual Frame, Not an animation
					Vector2 Pos1 = new Vector2(GetX() - Game1.m_gGameBase.GetGameCode().GetMapData(iMapId).GetMapXOffSet(), GetY() - Game1.m_gGameBase.GetGameCode().GetMapData(iMapId).GetMapYOffSet());
					m_nFrame = m_Anims.m_Display_Frame;

					Game1.m_gDisplayBase.DrawFrame(Pos1, m_Anims.m_Display_Frame, m_Rotation, m_ScaleX, m_Alpha, (m_Dir == 1));
				}
			}
		}

		public void Draw_Color()
		{
			if (m_bDisplay == true)
			{
				// Draw Replacement ;
				if (m_Anims != null)
				{
					if (m_Anims.m_Type == Animation_2D.TYPE.GRAPHIC_SCRIPT)
					{
						m_Anims.Draw(this);
						return;
					}
				}

				Vector2 Pos = new Vector2(GetX(), GetY());

				if (m_Anims.m_Display_Frame > 0)
				{
					int iMapId = m_BaseMap;
					if (m_BaseMap == Game1.m_gGameBase.GetGameCode().GetCurrentMapId())
					{
						iMapId = 0;
					}

					// Actual Frame, Not an animation
					Vector2 Pos1 = new Vector2(GetX() - Game1.m_gGameBase.GetGameCode().GetMapData(iMapId).GetMapXOffSet(), GetY() - Game1.m_gGameBase.GetGameCode().GetMapData(iMapId).GetMapYOffSet());
					m_nFrame = m_Anims.m_Display_Frame;

					Game1.m_gDisplayBase.DrawFrame(Pos1, m_Anims.m_Display_Frame, m_Rotation, m_Col, m_ScaleX);

					// Tint is reset to white after each coloured draw, so a colour set by
					// AssignColour lasts for one draw only.
					AssignColour(Color.White);

				}
			}

		}

		public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch m_SpriteBatch)
		{
			if (m_bDisplay == true)
			{
				// Draw Replacement ;
				if (m_Anims != null)
				{
					if (m_Anims.m_Type == Animation_2D.TYPE.GRAPHIC_SCRIPT)
					{
						m_Anims.Draw(this);
						return;
					}
				}

				Vector2 Pos = new Vector2(GetX(), GetY());

				if (m_Anims.m_Display_Frame > 0)
				{
					FrameData m_FrameData = GetFrameData(m_Anims.m_Display_Frame);
				}
			}
		}

		// Hide Sprite Collision Boxes 
		public void HideSpriteCollisions()
		{
			if (m_CollisionID != -1)
			{
				CollisionData_SpriteMaster C = (CollisionData_SpriteMaster)TriggerData_Base.GetCurrentMap().m_CollisionList[m_CollisionID];
				C.m_bActive = false;
				TriggerData_Base.GetCurrentMap().m_CollisionList[C.m_CollisionID2].m_bActive = false;
				TriggerData_Base.GetCurrentMap().m_CollisionList[C.m_CollisionID3].m_bActive = false;
				TriggerData_Base.GetCurrentMap().m_CollisionList[C.m_CollisionID4].m_bActive = false;
			}
		}

		// Unhide Sprite Collision Boxes 
		public void UnHideSpriteCollisions()
		{
			if (m_CollisionID != -1)
			{
				CollisionData_SpriteMaster C = (CollisionData_SpriteMaster)TriggerData_Base.GetCurrentMap().m_CollisionList[m_CollisionID];
				C.m_bActive = true;
				TriggerData_Base.GetCurrentMap().m_CollisionList[C.m_CollisionID2].m_bActive = true;
				TriggerData_Base.GetCurrentMap().m_CollisionList[C.m_CollisionID3].m_bActive = true;
				TriggerData_Base.GetCurrentMap().m_CollisionList[C.m_CollisionID4].m_bActive = true;
			}
		}

		public virtual void SetLossHealth(int _HealthToLoss)
		{ }

		/// <summary>
		/// The box is centred on the sprite's position, whereas the collision tests below build
		/// their boxes from the physics offsets.
		/// </summary>
		public Rectangle GetCurrentSize()
		{
			// Size to return
			Rectangle TestCol;

			TestCol = new Rectangle((int)(GetX() - (m_pPhysics.GetWidth() / 2)), (int)(GetY() - (m_pPhysics.GetHeight() / 2)), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());

			return TestCol;
		}

		public int GetSpriteCollisionWidth()
		{
			return (int)m_pPhysics.GetWidth();
		}

		// FrameDat
		// GetFrameData
		public static FrameData GetFrameData(int id) 
		{
			return (Game1.m_gGameData.m_Frames.m_Frames[id]);
		}

		/// <summary>
		/// An out-of-range id gives a default AlienTypeData rather than throwing an exception. A
		/// negative id is not caught by this check.
		/// </summary>
		public static AlienTypeData GetAlienTypes(int id) 
		{
			if (Game1.m_gGameData.m_AlienTypes.m_AlienTypes.Length <= id)
			{
				return new AlienTypeData();
			}
			return (Game1.m_gGameData.m_AlienTypes.m_AlienTypes[id]); 
		}

		public static AlienTypeData GetAlienTypes(ALIENTYPE _aType)
		{
			return (GetAlienTypes((int)_aType));
		}
		
		public CharacterData GetCharacterSet(int id)
		{
			return (Game1.m_gGameData.m_Characters.m_Characters[id]);
		}

		public int GetBrickHeightOffSet()
		{
			return (m_BrickHeight - 1);
		}

		public int GetHeightOffSet()
		{
			return (GetBrickHeight() * m_BrickHeight) - 1;
		}

		public virtual bool SpecialFunctions()
		{ return false; }

		public virtual bool ApplyDelta(SpriteData _Spr)
		{ return false; }

		// Brick Set Data
		public BrickSetData GetCurrentBrickSet()
		{
			return (Game1.m_gGameData.m_BrickSets.m_BrickSets[1]);
		}

		public BrickSetData GetCurrentBrickSet(int Set)
		{
			return (Game1.m_gGameData.m_BrickSets.m_BrickSets[Set]);
		}

		/// <summary>
		/// A brick value packs the set number above bit 10 and the brick index in the low 10 bits.
		/// For example, 2053 gives set 2 and index 5. Set 0 falls back to set 1, and an index over
		/// 128 falls back to 1. The result is the brick's collision type, and 0 means no collision.
		/// </summary>
		public int GetBrickType(int _brk)
		{
			// for colour (so regardless)
			int iSet = _brk >> 10;

			// remobe the colour
			_brk -= (iSet << 10);

			if (iSet <= 0)
			{
				iSet = 1;
			}

			if (_brk > 128)
			{
				_brk = 1;
			}
			
			int index = GetCurrentBrickSet(iSet).m_BrickArray[_brk];
			try
			{
				if (index != 0)
				{
					return ((int) Game1.m_gGameData.m_BrickType.m_BrickType[index].m_eBrickCollisionType);
				}
				else
				{
					return (0);
				}
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Same unpacking as GetBrickType but without the index clamp. An empty slot gives a new
		/// default brick.
		/// </summary>
		public BrickTypeData GetBrickTypeXNA(int brk)
		{
			BrickTypeData pBrick = new BrickTypeData();

			// for colour (so regardless)
			int iSet = brk >> 10;

			// remobe the colour
			brk -= (iSet << 10);

			if (iSet == 0)
			{
				iSet = 1;
			}

			int index = GetCurrentBrickSet(iSet).m_BrickArray[brk];
			if (index != 0)
			{
				pBrick = Game1.m_gGameData.m_BrickType.m_BrickType[index];
			}

			return (pBrick);
		}

		// CanWeMoveXRight
		public bool CanWeMoveRight(int x2, int y2)
		{
			int iBrickW = GetBrickWidth();
			int iBrickH = GetBrickHeight();

			int x = 0;

			int y = y2 / iBrickH;
			int y2L = (y2 + iBrickH - 1) / iBrickH;		// Left

			// GetHeightOffSet is (brick height × m_BrickHeight) - 1, so for a sprite two bricks
			// tall with 16-pixel bricks it is 31 and _y2 is the last row the sprite covers.
			int _y2 = (y2 + GetHeightOffSet()) / iBrickH;

			int iBrick = 0;
			int iBrickType = 0;

			// x2 is not moved forward inside the loop, so every step tests the same column.
			for (int i = 0; i < GetVX(); i++)
			{
				x = ((x2 + iBrickW + 1) / iBrickW);

				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, y];
				iBrickType = GetBrickType(iBrick);

				if (iBrickType >= 2)
				{
					return false;
				}

				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, y2L];
				iBrickType = GetBrickType(iBrick);

				if (iBrickType >= 2)
				{
					return false;
				}

				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, _y2];
				iBrickType = GetBrickType(iBrick);

				if (iBrickType >= 2)
				{
					return false;
				}

				// can move.
				SetX(GetX() + 1);
			}

			return true;
		}
		
		// CanWeMoveXLeft
		public bool CanWeMoveLeft(int x2, int y2)
		{
			int iBrickW = GetBrickWidth();
			int iBrickH = GetBrickHeight();

			int x = 0;
			
			int y = y2 / iBrickH;
			int y2L = (y2 + iBrickH - 1) / iBrickH;		// Left 

			int _y2 = (y2 + GetHeightOffSet()) / iBrickH;

			int iBrick = 0;
			int iBrickType = 0;

			for (int i = 0; i < GetVX(); i++)
			{
				// Get brick pos left
				x = ((x2 - 1) / iBrickW);

				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, y];
				iBrickType = GetBrickType(iBrick);

				if (iBrickType >= 2)
				{
					return false;
				}

				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, _y2];
				iBrickType = GetBrickType(iBrick);

				if (iBrickType >= 2)
				{
					return false;
				}

				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, y2L];
				iBrickType = GetBrickType(iBrick);

				if (iBrickType >= 2)
				{
					return false;
				}

				// can move.
				SetX(GetX() - 1);
			}

			return true;
		}

		public int GetBrickFromPoss(int x2, int y2)
		{
			int iBrickW = GetBrickWidth();
			int iBrickH = GetBrickHeight();

			int x = (x2 / iBrickW);
			int y = (y2 / iBrickH);

			return (TriggerData_Base.GetCurrentMap().m_MapArray[x, y]);
		}
		
		// AreWeAnimFromCSet
		// checks if this sprite is of the same animation type as the one it is animating now..
		public bool AreWeAnimFromCSet(int FramtType)
		{
			// Get the cset info/ This will tell us about the animation type.
			CharacterData CharData = GetCharacterSet(m_CharacterSet);
			Animation_2D.TYPE Atype = Animation_2D.TYPE.NONE;
			int Animid = -1;

			if (CharData.SetArray[FramtType].FrameType == 0)
			{
				Atype = Animation_2D.TYPE.FRAME;
			}
			if (CharData.SetArray[FramtType].FrameType == 1)
			{
				Atype = Animation_2D.TYPE.ANIMATION;
			}
			if (CharData.SetArray[FramtType].FrameType == 2)
			{
				Atype = Animation_2D.TYPE.GRAPHIC_SCRIPT;
			}

			// Work out the direction.. and Ids
			if (m_Dir == 0)
			{
				Animid = CharData.SetArray[FramtType].Right;
			}
			else
			{
				Animid = CharData.SetArray[FramtType].Left;
			}

			// Now determine should we display it.. Is this the current anim/frame

			if (m_Anims.m_Type == Atype)
			{
				if (m_Anims.m_AnimId == Animid)
				{
					return true;
				}
			}

			return false;
		}

		// SetAnimDatFromCSet( int _FrameType)
		public void SetAnimDatFromCSet( int _FrameType)
		{
 		   	m_Anims.SetAnimDatFromCSet((FrameTypes)_FrameType, m_CharacterSet, m_Dir);
		}

		/// <summary>
		/// Returns true when ty is not on a 16-pixel row line. For example, ty 40 gives 32 - 40 =
		/// -8, which is true; ty 48 gives 0, which is false.
		/// </summary>
		public bool CanWeMoveDown(float tx, float ty)
		{
			// Can we move down.
			int iBrickH = 16;
			int iBrickType;

			iBrickType = (int)ty / iBrickH;
			iBrickType = (iBrickType * iBrickH) - (int)ty;

			if (iBrickType != 0)
			{
				return true;
			}

			return false;

		}

		public virtual bool AreWeStandingOnSomething()
		{ return false; }

		//  Physic function.
		// Drag VX if greater or < than _Vel_X_Drag.. Based upon dirction
		public void CheckDragVel(float _Vel_X_Drag)
		{
			if (GetVX() > _Vel_X_Drag)
			{
				SetVX(GetVX() - _Vel_X_Drag);
				return;
			}
			if (GetVX() < -_Vel_X_Drag)
			{
				SetVX(GetVX() + _Vel_X_Drag);
				return;
			}
			SetVX(0.0f);
		}

		// Drag VX if greater than touching the ground.
		public void CheckDragVel_Grvaity(float _Vel_X_Drag)
		{
			if (GetVX() > _Vel_X_Drag + 0.0f)
			{
				SetVX(GetVX() - _Vel_X_Drag + 0.0f);
				return;
			}
			if (GetVX() < -_Vel_X_Drag + 0.0f)
			{
				SetVX(GetVX() + _Vel_X_Drag + 0.0f);
				return;
			}
			SetVX(0.0f);
		}

		// Drag VY if greater or < than _Vel_Y_Drag.. Based upon dirction
		public void CheckDragVelY(float _Vel_Y_Drag)
		{
			if (GetVY() > _Vel_Y_Drag)
			{
				SetVY(GetVY() - _Vel_Y_Drag);
				return;
			}
			if (GetVY() < -_Vel_Y_Drag)
			{
				SetVY(GetVY() + _Vel_Y_Drag);
				return;
			}
			SetVY(0.0f);
		}

		public int GameMenuStartNumber(int _Level)
		{
			return 0;
		}

		public int GameMenuStart()
		{
			return (0);
		}

		public int GameMenuNewLevel()
		{
			GetGameCode().EndlevelSetNextLevel(GetGameCode().GetCurrentMapId() + 1);
			return (0);
		}

		// FindEmptyNextItem
		public static int FindEmptyNextItem(int From)
		{
			for (int i = From; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
			{
				if (Game1.m_gGameBase.GetGameCode().GetItem(i) == null)
				{
					return i;
				}
			}
			return 0;
		}

		// SetUpNewAlien
		public void SetUpNewAlien(int _aType, float _x, float _y)
		{
			AlienTypeData AlienType = GetAlienTypes(_aType);

			m_Type = _aType;
			m_BaseType = AlienType.m_BaseType;
			m_Stage.StageId = AlienType.m_StageId;
			m_CharacterSet = AlienType.m_CharSetId;
			m_BrickHeight = AlienType.m_BrickFloor;
			SetX(_x);
			SetY(_y);
		}

		public static int CountNumberOfAliensOnTheScreen()
		{
			return 0;
		}

		public int GetBrickCollisionPos(int y, int x)
		{
			return (y * 16) + x;
		}

		//  AreWeOnAnEdgeLeft
		// On a ledge, and not jumping.
		public bool AreWeOnAnEdgeLeft()
		{
			int x = 0;
			int y = (int)GetY() / GetBrickHeight();
			int y2 = ((int)GetY() + GetHeightOffSet() + 1) / GetBrickHeight();

			int iBrick = 0;
			int iBrickType = 0;

			// Check to see if we are at the end of the side, if not then Jump.
			// Check to the left, to see if we are at the end, away from the wall. 
			// -4 means we are not touching the wall, escpae chute.
			x = ((int)GetX() - 4) / GetBrickWidth();
			if (x > 0)
			{
				iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, y2];
			}

			iBrickType = GetBrickType(iBrick);

			if (iBrickType != 0)
			{
				// Yes, there is a wall on the left, so return false.
				return false;
			}

			// There is not a wall, so we are on the edge.
			return true;
		}

		// GetBrickHeight
		public int GetBrickHeight()
		{
			return (Game1.m_gGameBase.GetGameCode().GetBrickHeight());
		}

		public int GetBrickWidth()
		{
			return (Game1.m_gGameBase.GetGameCode().GetBrickWidth());
		}

		//  AreWeOnAnEdgeRight
		// On a ledge, and not jumping.
		public bool AreWeOnAnEdgeRight()
		{
			int x = 0;
			int y = (int)GetY() / GetBrickHeight();
			int y2 = ((int)GetY() + GetHeightOffSet() + 1) / GetBrickHeight();

			int iBrick = 0;
			int iBrickType = 0;

			// Check to see if we are at the end of the side, if not then Jump.

			// Check to the right, to see if we are at the end, away from the other wall.
			// +4 means we are not gonna touch the wall on the right.. escape chute
			x = ((int)GetX() + GetBrickWidth() + 4) / GetBrickWidth();
			iBrick = TriggerData_Base.GetCurrentMap().m_MapArray[x, y2];

			iBrickType = GetBrickType(iBrick);

			if (iBrickType != 0)
			{
				// Snake has found a wall so can't move.
				return false;
			}

			// There is not a wall on the right, so we are on the edge.
			return true;
		}

		// GetAngleFromSpriteTo
		public float GetAngleFromXY(float _x , float _y)
		{
			return ((float)Math.Atan2(_y, _x));
		}

		public bool IsPlayer()
		{
			if (m_BaseType == (int)ALIEN_CAST.PLAYER)
			{ 
				return true; 
			}
			return false;
		}

		public bool IsAlien()
		{
			if (m_BaseType == (int)ALIEN_CAST.Alien || m_BaseType == (int)ALIEN_CAST.ALIEN_CAST_PLAYER_BULLET)
			{
				return true;
			}
			return false;
		}

		public virtual bool ContactWithLine(int _LineType)
		{
			return false;
		}

		
		public virtual bool ContactWithSprite(SpriteData _HitSprite, int _CollisionID)
		{
			return false;
		}

		public virtual bool ContactWithSprite(TriggerData_Script _HitSprite, int _CollisionID)
		{
			return false;
		}
		
		public virtual bool ContactWithSprite(int _SpriteId, int _CollisionID)
		{
			SpriteData s =	GetSprite(_SpriteId);
			if ( s != null)
			{
				return ContactWithSprite(s, _CollisionID);
			}

			TriggerData_Base t = GetTrigger(_SpriteId);
			if (t != null)
			{
				return ContactWithSprite(t, _CollisionID);
			}

			return false;
		}

		public virtual bool PlayerHitMe(SpriteData _HitBy, int _CollisionID)
		{
			return false;
		}

		public virtual bool PhysicsObjHitMe(SpriteData _HitBy, int _CollisionID)
		{
			return false;
		}

		
		public virtual bool ContactWith_Harmful_ToAlien(SpriteData _ContactWith, int _CollisionID)
		{
			return false;
		}

		public RETCODE IfHitLeftJump()
		{
			m_Stage.RetCode = RETCODE.NONE;
			if (m_pPhysics.m_HitBy != null)
			{
				SpriteData pTemp = (SpriteData)m_pPhysics.m_HitBy;
				if (pTemp.GetX() > GetX())
				{
					m_Stage.StageId = m_Stage.nData1;
					m_Stage.m_nCommand = 0;
					m_Stage.NextStage = 0;
					m_Stage.RetCode = RETCODE.NONE;
					return RETCODE.NOTSURE;
				}
			}
			return RETCODE.NEXT;
		}

		public virtual void PlaySound_HitByAlien()
		{ }
		
		public virtual void PlaySound_HitByPlayer()
		{ }

		/// <summary>
		/// Predicts the box the sprite will occupy next frame and returns the id of the first
		/// harmful non-player sprite it would overlap. It returns 0 when there is none. A
		/// graphic-script sprite is tested against its script box.
		/// </summary>
		public int AnyAlienInMyNextSpace()
		{
			// Get this sprites next space..
			float fX = (GetX() + GetVX()) - m_pPhysics.GetOffSetX();
			float fY = (GetY() + GetVY()) - m_pPhysics.GetOffSetY();

			Rectangle pMySpace = new Rectangle((int)(fX), (int)(fY), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());

			foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmPlayer)
			{
				if (i == m_BaseItemId)
				{
					continue;
				}

				Base_Items pTest = Base_Items.GetItem(i);
				if (pTest==null)
				{
					continue;
				}

				if (pTest.GetBaseItemType() == Base_Items.ITEMS.ITEM_TRIGGER)
				{
					continue;
				}

				SpriteData pSpr = (SpriteData) Base_Items.GetItem(i);

				if (pSpr.IsPlayer() == true)
				{
					continue;
				}

				if (pSpr.m_Anims.m_pGraphicScript != null)
				{
					// Use a special rect for this.
					if (TestSpaceCollisionWithScriptBox(pMySpace, pSpr) == true)
					{
						return pSpr.GetBaseItemId();
					}
				}
				else
				{
					// If we have touched, then return true, for testing collision with sprites.
					if (TestSpaceCollisionWithItem(pMySpace, pSpr) == true)
					{
						return pSpr.GetBaseItemId();
					}
				}
			}
			return 0;
		}

		// TestSpaceCollisionWithScriptBox
		public bool TestSpaceCollisionWithScriptBox(Rectangle _Player, SpriteData _Spr)
		{
			if (_Spr.GetBaseItemId() == m_ParentID)
			{
				return false;
			}
			
			if (_Spr.m_pPhysics.m_bActive == false)
			{
				return false;
			}

			Rectangle CollisionBox = _Spr.m_Anims.m_pGraphicScript.GetGraphicsScriptSize();

			if ( _Player.Intersects(CollisionBox))
			{
				return true;
			}
			return false;
		}

		public bool TestSpaceCollisionWithItem(Rectangle _Player, SpriteData _Spr)
		{
			if (_Spr.GetBaseItemId() == m_ParentID)
			{
				return false;
			}
			if (_Spr.m_pPhysics.m_bActive == false)
			{
				return false;
			}

			Rectangle CollisionBox = new Rectangle((int)(_Spr.m_pPhysics.GetX() - _Spr.m_pPhysics.GetOffSetX()), (int)(_Spr.m_pPhysics.GetY() - _Spr.m_pPhysics.GetOffSetY()), (int)_Spr.m_pPhysics.GetWidth(),(int)_Spr.m_pPhysics.GetHeight());
			if (_Player.Intersects(CollisionBox))
			{
				return true;
			}
			return false;
		}

		// Check for Collision 
		public bool CheckHarmfulToPlayer(bool _bTakeAction)
		{
			if (m_pPhysics.m_bActive == false)
			{
				return false;
			}
			
			try
			{
				foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmPlayer)
				{
					if (i == m_BaseItemId)
					{
						continue;
					}

					Base_Items pItem = Base_Items.GetItem(i);
					if (pItem != null)
					{
						if (pItem.GetBaseItemType() == Base_Items.ITEMS.ITEM_TRIGGER)
						{
							TriggerData_Script tri = (TriggerData_Script)pItem;
							if (tri.GetAnimation().m_pGraphicScript != null)
							{
								if (Trigger_TestCollisionWithScriptBox(tri, _bTakeAction) == true)
								{
									return true;
								}
							}
							continue;
						}

						if (pItem.IsItemValidSprite() == true)
						{
							SpriteData pSpr = (SpriteData)pItem;
							if (pSpr.m_Anims.m_pGraphicScript != null)
							{
								// Use a special rect for this.
								if (TestCollisionWithScriptBox(pSpr, _bTakeAction) == true)
								{
									return true;
								}
							}
							else
							{
								// If we have touched, then return true, for testing collision with sprites.
								if (pSpr.TestCollisionWith(this, _bTakeAction) == true)
								{
									return true;
								}
							}
						}
						else
						{
							// Is it a trigger
							if (pItem.IsItemValidTrigger() == true)
							{
								TriggerData_Base pTrigger = (TriggerData_Base)pItem;
								if (Trigger_TestCollisionWithTriggerBox(pTrigger, _bTakeAction) == true)
								{
									return true;
								}
							}
						}
					}
				}

			}
			catch
			{}

			return false;
		}

		// Weapons
		public bool CheckHarmfulToWeapon(bool _bTakeAction)
		{
			foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmWeapon)
			{
				if ((i != m_BaseItemId))
				{
					try
					{
						SpriteData pSpr = (SpriteData)Base_Items.GetItem(i);
						if (pSpr != null)
						{
							if (pSpr.m_Anims.m_pGraphicScript != null)
							{
								// Use a special rect for this.
								if (TestCollisionWithScriptBox(pSpr, _bTakeAction) == true)
								{
									return true;
								}
							}
							else
							{
								// If we have touched, then return true, for testing collision with sprites.
								if (pSpr.TestCollisionWith(this, _bTakeAction) == true)
								{
									return true;
								}
							}
						}
					}
					catch
					{
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Called on the harmful sprite with the victim as _Spr. With _bTakeAction set, the victim
		/// receives ContactWithSprite, and the overlap counts as a hit either way.
		/// </summary>
		public virtual bool TestCollisionWith(SpriteData _Spr, bool _bTakeAction)
		{
			if (_Spr.GetBaseItemId() == m_ParentID)
			{
				return false;
			}
			
			if (m_pPhysics.m_bActive == false)
			{
				return false;
			}

			// Use Rect collision.
			Rectangle Other = new Rectangle((int)(_Spr.m_pPhysics.GetX() - _Spr.m_pPhysics.GetOffSetX()), (int)(_Spr.m_pPhysics.GetY() - _Spr.m_pPhysics.GetOffSetY()), (int)_Spr.m_pPhysics.GetWidth(), (int)_Spr.m_pPhysics.GetHeight());
			Rectangle Me = new Rectangle((int)(m_pPhysics.GetX() - m_pPhysics.GetOffSetX()), (int)(m_pPhysics.GetY() - m_pPhysics.GetOffSetY()), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());

			if (Other.Intersects(Me) == true)
			{
				if (_bTakeAction == true)
				{
					_Spr.ContactWithSprite(this, 0);
				}
				return true;
			}

			return false;
		}


		/// <summary>
		/// An empty script box (zero width) never hits. The box is relative to the sprite, so it is
		/// moved by the sprite's position before the test. Only a true return from
		/// ContactWithSprite counts as a hit, so with _bTakeAction false this always returns false.
		/// </summary>
		public bool TestCollisionWithScriptBox(SpriteData _Spr, bool _bTakeAction)
		{
			if (GetBaseItemId() == _Spr.m_ParentID)
			{
				return false;
			}

			// Use Rect collision.
			Rectangle Me = new Rectangle((int)(m_pPhysics.GetX() - m_pPhysics.GetOffSetX()), (int)(m_pPhysics.GetY() - m_pPhysics.GetOffSetY()), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());
			Rectangle CollisionBox = _Spr.m_Anims.m_pGraphicScript.GetGraphicsScriptSize();

			if (CollisionBox.Left == CollisionBox.Right)
			{
				return false;
			}

			CollisionBox.Offset((int)_Spr.m_pPhysics.GetX(), (int)_Spr.m_pPhysics.GetY());

			if (Me.Intersects(CollisionBox))
			{
				if (_bTakeAction == true)
				{
					return ContactWithSprite(_Spr, 0);
				}
			}

			return false;
		}

		public bool Trigger_TestCollisionWithScriptBox(TriggerData_Script _Trg, bool _bTakeAction)
		{
			// Use Rect collision.
			Rectangle Me = new Rectangle((int)(m_pPhysics.GetX() - m_pPhysics.GetOffSetX()), (int)(m_pPhysics.GetY() - m_pPhysics.GetOffSetY()), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());
			Rectangle CollisionBox = _Trg.GetAnimation().m_pGraphicScript.GetGraphicsScriptSize();

			if (CollisionBox.Left == CollisionBox.Right)
			{
				return false;
			}

			CollisionBox.Offset((int)_Trg.GetX(), (int)_Trg.GetY());

			if (Me.Intersects(CollisionBox))
			{
				if (_bTakeAction == true)
				{
					return ContactWithSprite(_Trg, 0);
				}
			}

			return false;
		}

		public bool Trigger_TestCollisionWithTriggerBox(TriggerData_Base _Trg, bool _bTakeAction)
		{
			Rectangle Me = new Rectangle((int)(m_pPhysics.GetX() - m_pPhysics.GetOffSetX()), (int)(m_pPhysics.GetY() - m_pPhysics.GetOffSetY()), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());
			Physics_2D_Base pPhysics = _Trg.GetPhysics();
			if ( pPhysics == null)
			{
				return false;
			}
			if (pPhysics.m_bActive == false)
			{
				return false;
			}
			Rectangle CollisionBox = new Rectangle((int)(pPhysics.GetX() - pPhysics.GetOffSetX()), 
														 (int)(pPhysics.GetY() - pPhysics.GetOffSetY()),
														 (int)pPhysics.GetWidth(), (int)pPhysics.GetHeight());

			// A zero-width trigger box never hits.
			if (CollisionBox.Left == CollisionBox.Right)
			{
				return false;
			}

			if (Me.Intersects(CollisionBox))
			{
				if (_bTakeAction == true)
				{
					return ContactWithSprite(_Trg, 0);
				}
			}

			return false;
		}

		public override Physics_2D_Base GetPhysics()
		{
			return m_pPhysics;
		}

		/// <summary>
		/// Bit 0 of m_State turns on harm from aliens. When it is clear, nothing is tested and the
		/// result is false.
		/// </summary>
		public bool CheckHarmfulToAliens(bool _bTakeAction)
		{
			foreach (int i in TriggerData_Base.GetCurrentMap().m_pHarmAliens)
			{
				if ((i != m_BaseItemId))
				{
					try
					{
						SpriteData pSpr = (SpriteData)Base_Items.GetItem(i);
						if (pSpr != null)
						{
							// Should use this item or not.
							int iTest = m_State & 1;
							if (iTest > 0)
							{
								if (pSpr.m_Anims.m_pGraphicScript != null)
								{
									// Use a special rect for this.
									if (HarmAliens_TestCollisionWithScriptBox(pSpr, _bTakeAction) == true)
									{
										return true;
									}
								}
								else
								{
									// If we have touched, then return true, for testing collision with sprites.
									if (pSpr.HarmAliens_TestCollisionWith(this, _bTakeAction) == true)
									{
										return true;
									}
								}
							}
						}
					}
					catch
					{
					}
				}
			}

			return false;
		}

		public virtual bool HarmAliens_TestCollisionWith(SpriteData _Spr, bool _bTakeAction)
		{
			if (_Spr.GetBaseItemId() == m_ParentID)
			{
				return false;
			}

			if (m_pPhysics.m_bActive == false)
			{
				return false;
			}
			

			// Use Rect collision.
			Rectangle Other = new Rectangle((int)(_Spr.m_pPhysics.GetX() - _Spr.m_pPhysics.GetOffSetX()), (int)(_Spr.m_pPhysics.GetY() - _Spr.m_pPhysics.GetOffSetY()), (int)_Spr.m_pPhysics.GetWidth(), (int)_Spr.m_pPhysics.GetHeight());
			Rectangle Me = new Rectangle((int)(m_pPhysics.GetX() - m_pPhysics.GetOffSetX()), (int)(m_pPhysics.GetY() - m_pPhysics.GetOffSetY()), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());

			if (Other.Intersects(Me) == true)
			{
				if (_bTakeAction == true)
				{
					_Spr.ContactWith_Harmful_ToAlien(this, 0);
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Like TestCollisionWithScriptBox, but the contact goes to ContactWith_Harmful_ToAlien.
		/// </summary>
		public bool HarmAliens_TestCollisionWithScriptBox(SpriteData _Spr, bool _bTakeAction)
		{
			if (GetBaseItemId() == _Spr.m_ParentID)
			{
				return false;
			}

			// Use Rect collision.
			Rectangle Me = new Rectangle((int)(m_pPhysics.GetX() - m_pPhysics.GetOffSetX()), (int)(m_pPhysics.GetY() - m_pPhysics.GetOffSetY()), (int)m_pPhysics.GetWidth(), (int)m_pPhysics.GetHeight());
			Rectangle CollisionBox = _Spr.m_Anims.m_pGraphicScript.GetGraphicsScriptSize();

			if (CollisionBox.Left == CollisionBox.Right)
			{
				return false;
			}

			CollisionBox.Offset((int)_Spr.m_pPhysics.GetX(), (int)_Spr.m_pPhysics.GetY());

			if (Me.Intersects(CollisionBox))
			{
				if (_bTakeAction == true)
				{
					return ContactWith_Harmful_ToAlien(_Spr, 0);
				}
			}

			return false;
		}
		// End Sprite Data 
	}
}

/*
 * A player cursor for a grid puzzle in which coloured shapes are picked up and slid around a 10x12
 * playfield. Init builds the backdrop and the occupancy grid m_Grid. It then reads each shape's
 * cell pattern and colour from the current map and drops a matching Alien_Shape at a random free
 * spot. Update runs once per frame on the main active pad's input, rate-limited by m_MoveDelay. It
 * moves either the cursor or the held shape by STEP_X, wrapping every shape move in
 * ClearShapeGrid/MarkShapeGrid so m_Grid always matches shape positions. Draw3D morphs the cursor
 * graphic toward the outline chosen in Update and steers the camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace ENGINE
{
	public class PlayerData_Shapes : SpriteData3D_Shape
	{
		/// <summary>
		/// Stick deflection must exceed this, in either direction, before it counts as a move.
		/// </summary>
		private const float PAD_THRESHOLD = 0.3f;
		/// <summary>
		/// Distance in world units of every cursor or shape step, used on both the X and Z axes.
		/// </summary>
		private const float STEP_X = 50f;

		/// <summary>
		/// Phase of the idle cursor wobble; Draw3D advances it by 0.1 per call while nothing is
		/// held.
		/// </summary>
		private float m_fTimerForColorEffect;

		/// <summary>
		/// Frames to wait before input is read again. Each move, pick-up or drop sets it to 10, and
		/// Update counts it down, so holding the stick gives one step every 11 Update calls.
		/// </summary>
		public int m_MoveDelay;
		/// <summary>
		/// Update decrements this only while a shape is held and the value is non-zero.
		/// </summary>
		public int m_EffectDelay;
		public int m_ControllPad;
		public Alien_BackDrop m_BackGroundGrid;
		public Alien_BackGround_Effect m_BackGround_Effect;
		/// <summary>
		/// True selects grab-and-hold: tap to pick up, move with the stick, tap to drop. False
		/// moves the shape under the cursor only on frames where A is tapped.
		/// </summary>
		public bool m_bGrabNHoldShape = true;
		public Animation_2D m_pAnims;
		public ScriptMorpher m_pMorpher;
		public int m_TargetSelectorOffSet_X;
		public int m_TargetSelectorOffSet_Y;
		public int m_SelectorOffSet_X;
		public int m_SelectorOffSet_Y;
		/// <summary>
		/// Per-shape-type correction (0 or -50) that SetIfNotMorphShapeFor adds to the morph target
		/// so the cursor outline lines up with the shape.
		/// </summary>
		public int m_OffSet_X;
		public int m_OffSet_Y;
		/// <summary>
		/// Morph offset, relative to m_X/m_Y, captured when a new morph target is chosen; Draw3D
		/// subtracts it from the target.
		/// </summary>
		public float m_OffSet_Old_X;
		public float m_OffSet_Old_Y;
		/// <summary>
		/// Point the cursor morph centres on: the highlighted shape's position plus STEP_X, or the
		/// cursor's own position when no shape is under it.
		/// </summary>
		public float m_ShapeX;
		public float m_ShapeZ;
		/// <summary>
		/// Item id of the shape being carried, or -1 when nothing is held. Checks elsewhere use
		/// &gt; 0.
		/// </summary>
		public int m_HoldingId = -1;
		public PlayerGamerData m_PlayerGamerData = new PlayerGamerData();
		/// <summary>
		/// Cell occupancy: -1 is blocked or outside, 0 is empty, and any other value is the item id
		/// of the shape covering the cell. The playfield occupies [1..10, 1..12]. The larger 18x20
		/// size keeps 4x4 footprint reads from an edge cell inside the array, since at most 10+3
		/// and 12+3 are read.
		/// </summary>
		public int[,] m_Grid = new int[18, 20]; // m_Grid [x,y]
		public int m_PlayerNumber = 1;
		private int m_nTestPartDelay;
		/// <summary>
		/// Item id of a GScripRunner that follows the held shape, or -1. It is cleared on drop.
		/// </summary>
		public int m_Effect_Id = -1;
		/// <summary>
		/// Last shape id seen under the cursor.
		/// </summary>
		public int m_OldSelectedId;

		public PlayerData_Shapes()
		{
			m_ControllPad = 0;
			m_PlayerGamerData.m_PadNumber = 0;
			SetBaseItemType(Base_Items.ITEMS.ITEM_SPRITE3D);
			m_BaseType = 1;
		}

		/// <summary>
		/// Setup order matters here. The backdrop is registered and initialised first, the grid is
		/// opened, and only then are shapes placed and marked into it.
		/// </summary>
		public override void Init()
		{
			SetTriggerBase();
			SetLayer(Base_Items.LAYERS.LAYER_7);
			SetModel(TheGame.MODELS.MOD_Shape_BackGround);
			m_pAnims = new Animation_2D();

			m_pAnims.SetGraphicScriptIfNotSet(TheGame.GRAPHICSSTAGE.GFS_Cursor_0);
			m_pMorpher = new ScriptMorpher(TheGame.GRAPHICSSTAGE.GFS_Cursor_0, TheGame.GRAPHICSSTAGE.GFS_Cursor_0);
			m_BackGroundGrid = new Alien_BackDrop();
			TheGame.Game1.m_gGameBase.GetGameCode().SetItem(m_BackGroundGrid);
			m_BackGroundGrid.m_Position.X = 0f;
			m_BackGroundGrid.m_Position.Z = 0f;
			m_BackGroundGrid.Init();

			// Records the item id of each created shape at its anchor cell; it is local to Init.
			int[,] shapeItemIds = new int[18, 20];

			// Every cell starts as -1 so that anything outside the playfield fails the "== 0" test
			// in CanShapeFixAt and IsNextSpaceEmpty.
			for (int x = 0; x < 18; x++)
			{
				for (int y = 0; y < 20; y++)
				{
					m_Grid[x, y] = -1;
				}
			}

			// Opens the 10x12 playfield shifted by one, leaving a -1 border at index 0 and past 10
			// or 12.
			for (int x = 0; x < 10; x++)
			{
				for (int y = 0; y < 12; y++)
				{
					m_Grid[x + 1, y + 1] = 0;
					shapeItemIds[x + 1, y + 1] = 0;
				}
			}

			MapData currentMap = TriggerData_Base.GetCurrentMap();
			bool[,] shapePattern = new bool[9, 9];

			// Each brick id 1024+s marks every cell of one shape within the map's left 10x12
			// block. The loop gathers those cells into a 9x9 pattern measured from the top-left
			// cell.
			for (int s = 1; s < 254; s++)
			{
				// The anchor is the first matching cell in x-major scan order, so it has the
				// smallest x, though a later column may reach a smaller y.
				int anchorX = -1;
				int anchorY = -1;

				for (int i = 0; i < 9; i++)
				{
					for (int j = 0; j < 9; j++)
					{
						shapePattern[i, j] = false;
					}
				}

				for (int x = 0; x < 10; x++)
				{
					for (int y = 0; y < 12; y++)
					{
						if (currentMap.m_MapArray[x, y] == 1024 + s)
						{
							if (anchorX == -1)
							{
								anchorX = x;
								anchorY = y;
							}

							// A cell above the anchor row shifts the whole pattern down one row
							// per step and raises anchorY, so all offsets stay non-negative.
							// Example: with the first hit at (3,5) and a later hit at (4,4), the
							// pattern moves down once, anchorY becomes 4, the first cell sits at
							// [0,1] and the new one at [1,0].
							while (y - anchorY < 0)
							{
								for (int i = 0; i < 9; i++)
								{
									for (int j = 8; j > 0; j--)
									{
										shapePattern[i, j] = shapePattern[i, j - 1];
									}
								}

								for (int i = 0; i < 9; i++)
								{
									shapePattern[i, 0] = false;
								}

								anchorY--;
							}

							// x - anchorX cannot go negative because x is the outer scan and the
							// anchor holds the smallest x.
							shapePattern[x - anchorX, y - anchorY] = true;
						}
					}
				}

				// anchorX remains -1 when no map cell carries this brick id, and then nothing is
				// placed.
				if (anchorX != -1)
				{
					// Only the upper-left 8x8 of the pattern takes part in the match.
					SHAPETYPE typeFromArray = GetTypeFromArray(shapePattern);

					// Patterns that match no shape type (type 0) create no shape.
					if (typeFromArray != 0)
					{
						// The map supplies only the shape and colour; the position is random.
						// Random cells are retried without limit until the footprint lands
						// entirely on empty cells.
						anchorX = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(10);
						anchorY = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(12);

						while (!CanShapeFixAt(anchorX + 1, anchorY + 1, typeFromArray))
						{
							anchorX = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(10);
							anchorY = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(12);
						}

						Alien_Shape alien_Shape = new Alien_Shape();
						shapeItemIds[anchorX + 1, anchorY + 1] = TheGame.Game1.m_gGameBase.GetGameCode().SetItem(alien_Shape);

						Vector3 positionFromGrid3D = GetPositionFromGrid(anchorX + 1, anchorY + 1);
						alien_Shape.m_Position.X = positionFromGrid3D.X;
						// Starts high above the board, at Y from 800 to 1299, because Next(500)
						// returns 0..499.
						alien_Shape.m_Position.Y = 800f + TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(500);
						alien_Shape.m_Position.Z = positionFromGrid3D.Z;

						// The colour comes from the same brick id, folded by
						// GetShapeIdFromBrickID.
						SHAPE_COLOR shapeIdFromBrickID = GetShapeIdFromBrickID(1024 + s);
						alien_Shape.m_Shape_Colour = shapeIdFromBrickID;
						alien_Shape.m_ShapeType = typeFromArray;
						alien_Shape.Init();
						// MarkShapeGrid derives the shape's cell from m_Position, so the position
						// has to be assigned before this call.
						MarkShapeGrid(alien_Shape);
					}
				}
			}

			// The cursor starts over grid cell (5,7).
			Vector3 positionFromGrid = GetPositionFromGrid(5, 7);
			m_Position.X = positionFromGrid.X;
			m_Position.Y = positionFromGrid.Y;
			m_Position.Z = positionFromGrid.Z;
			m_ShapeX = m_Position.X;
			m_ShapeZ = m_Position.Z;
			// The cursor morph opens from the level-start graphic at a slow speed of 0.04; later
			// retargets use 0.15.
			m_pMorpher.SetNewTarget(TheGame.GRAPHICSSTAGE.GFS_Level_Start, 0, 0);
			m_pMorpher.m_fSpeed = 0.04f;
			// Baseline offset that Draw3D's morph target is measured against, taken before any
			// shape is selected.
			m_OffSet_Old_X = m_pMorpher.m_OffSetCurrent.X - m_X;
			m_OffSet_Old_Y = m_pMorpher.m_OffSetCurrent.Y - m_Y;
			m_OffSet_X = 0;
			m_OffSet_Y = 0;

			WORLD_3D.Effect_Particle effect_Particle = new WORLD_3D.Effect_Particle();

			if (effect_Particle != null)
			{
				effect_Particle.m_Position.X = 0f;
				effect_Particle.m_Position.Y = 100f;
				effect_Particle.m_Position.Z = 0f;
				TheGame.Game1.m_gGameBase.GetGameCode().SetItem(effect_Particle);
				effect_Particle.SetParticleType(WORLD_3D.PARTICLE_TYPE.SHAPES_DUSTLAND);
				effect_Particle.Init();
				// Link slot 0 keeps the dust particle's item id.
				m_Links[0] = effect_Particle.GetBaseItemId();
			}
		}

		/// <summary>
		/// Walks shape types 0..31 in order and returns the first one whose handler array equals
		/// the pattern over the top-left 8x8 cells. Returns ST_NONE when no type matches.
		/// </summary>
		public SHAPETYPE GetTypeFromArray(bool[,] _Array)
		{
			SHAPETYPE shapeType;

			for (shapeType = SHAPETYPE.ST_NONE; (int)shapeType < 32; shapeType++)
			{
				SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)shapeType];
				bool bMatches = true;

				for (int i = 0; i < 8; i++)
				{
					for (int j = 0; j < 8; j++)
					{
						if (_Array[i, j] != shape_Handler.m_Array[i, j])
						{
							bMatches = false;
							// The break only leaves the inner loop; the outer loop keeps going,
							// but bMatches is already false.
							break;
						}
					}
				}

				if (bMatches) return shapeType;
			}

			return SHAPETYPE.ST_NONE;
		}

		public virtual bool PlayerPressButton_Action()
		{
			return GetPlayerController().m_Button_A;
		}

		public virtual bool PlayerPressButton_Jump()
		{
			return GetPlayerController().m_Button_B;
		}

		/// <summary>
		/// The tap flag is cleared when read, so a single tap is reported once. A second call in
		/// the same frame returns false.
		/// </summary>
		public virtual bool PlayerPressButton_Action_Tap()
		{
			if (GetPlayerController().m_TapA)
			{
				GetPlayerController().m_TapA = false;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Same consume-on-read rule as the A tap. At the drop check, a tapped A short-circuits the
		/// `||`, so a pending B flag is left for a later frame.
		/// </summary>
		public virtual bool PlayerPressButton_ActionB_Tap()
		{
			if (GetPlayerController().m_TapB)
			{
				GetPlayerController().m_TapB = false;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Always reads the main active pad, not m_ControllPad or m_PlayerGamerData.m_PadNumber.
		/// </summary>
		public ControlData GetPlayerController()
		{
			return GameCode.m_Controls.pControl[GameCode.m_Controls.GetMainActivePad()];
		}

		public int GetPlayerId()
		{
			return m_PlayerGamerData.m_ID;
		}

		/// <summary>
		/// Folds brick ids down by 16, 32 or 48 until one of the base ids 1025..1037 matches.
		/// Example: 1050 is not a base id, but 1050-16 = 1034 gives Brown. Ids that never reach a
		/// base id yield SC_NONE.
		/// </summary>
		private SHAPE_COLOR GetShapeIdFromBrickID(int _nBrick)
		{
			SHAPE_COLOR shapeIdFromBrickIDSub = GetShapeIdFromBrickIDSub(_nBrick);

			if (shapeIdFromBrickIDSub == SHAPE_COLOR.SC_NONE)
			{
				shapeIdFromBrickIDSub = GetShapeIdFromBrickIDSub(_nBrick - 16);

				if (shapeIdFromBrickIDSub == SHAPE_COLOR.SC_NONE)
				{
					shapeIdFromBrickIDSub = GetShapeIdFromBrickIDSub(_nBrick - 32);

					if (shapeIdFromBrickIDSub == SHAPE_COLOR.SC_NONE)
					{
						shapeIdFromBrickIDSub = GetShapeIdFromBrickIDSub(_nBrick - 48);
					}
				}
			}

			return shapeIdFromBrickIDSub;
		}

		private SHAPE_COLOR GetShapeIdFromBrickIDSub(int _nBrick)
		{
			if (_nBrick == 1025) return SHAPE_COLOR.SC_Red;
			if (_nBrick == 1026) return SHAPE_COLOR.SC_Blue;
			if (_nBrick == 1027) return SHAPE_COLOR.SC_White;
			if (_nBrick == 1028) return SHAPE_COLOR.SC_Black;
			if (_nBrick == 1029) return SHAPE_COLOR.SC_Green;
			if (_nBrick == 1030) return SHAPE_COLOR.SC_LightGray;
			if (_nBrick == 1031) return SHAPE_COLOR.SC_Orange;
			if (_nBrick == 1032) return SHAPE_COLOR.SC_Yellow;
			if (_nBrick == 1033) return SHAPE_COLOR.SC_Pink;
			if (_nBrick == 1034) return SHAPE_COLOR.SC_Brown;
			if (_nBrick == 1035) return SHAPE_COLOR.SC_Red_Extra;
			if (_nBrick == 1036) return SHAPE_COLOR.SC_Brown_Extra;
			if (_nBrick == 1037) return SHAPE_COLOR.SC_Green_Extra;

			return SHAPE_COLOR.SC_NONE;
		}

		/// <summary>
		/// Takes coordinates in m_Grid's 1-based frame. Succeeds only if every filled cell of the
		/// shape's 4x4 footprint is 0, so border cells (-1) and other shapes block.
		/// </summary>
		public bool CanShapeFixAt(int _x, int _y, SHAPETYPE _ShapeT)
		{
			if (_x < 0 || _y < 0) return false;
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_ShapeT];

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j] && m_Grid[_x + i, _y + j] != 0) return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Erases the shape's footprint at the cell given by its current position. It must run
		/// before the position changes, or the old cells keep a stale id.
		/// </summary>
		public void ClearShapeGrid(Alien_Shape _Shape)
		{
			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j]) m_Grid[gridX + i, gridY + j] = 0;
				}
			}
		}

		/// <summary>
		/// Writes the shape's item id into every filled footprint cell at its current position. The
		/// pick-up check in Update reads these ids.
		/// </summary>
		public void MarkShapeGrid(Alien_Shape _Shape)
		{
			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j]) m_Grid[gridX + i, gridY + j] = _Shape.GetBaseItemId();
				}
			}
		}

		/// <summary>
		/// Same test as CanShapeFixAt, but the cell comes from the shape's position. Update clears
		/// the shape's own cells first, so the shape never blocks itself.
		/// </summary>
		public bool IsNextSpaceEmpty(Alien_Shape _Shape)
		{
			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);

			if (gridX < 0 || gridY < 0) return false;
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j] && m_Grid[gridX + i, gridY + j] != 0) return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Chooses the cursor outline graphic and the -50 corrections for the shape's type. Types
		/// without a case keep the handler's m_SelectionScript and zero offsets.
		/// </summary>
		public void SetIfNotMorphShapeFor(Alien_Shape _Shape)
		{
			int _offx = 0;
			int _offy = 0;
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];
			TheGame.GRAPHICSSTAGE _ScriptID = shape_Handler.m_SelectionScript;

			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_X) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Plus;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_SINGLE)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Single;
				_offx = -50;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_TWO_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Two_A;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_TWO_B)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Two_B;
				_offx = -50;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_THREE_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Three_A;
				_offx = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_THREE_B)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Three_B;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_T_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_T_A;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_T_B) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_T_B;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_T_C) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_T_C;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_T_D)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_T_D;
				_offx = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ZIG_ZAG_1_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_ZIG_ZAG_1_A;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ZIG_ZAG_1_B)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_ZIG_ZAG_1_B;
				_offx = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ZIG_ZAG_2_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_ZIG_ZAG_2_A;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ZIG_ZAG_2_B)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_ZIG_ZAG_2_B;
				_offx = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_L_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_L_A;
				_offx = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_L_B)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_L_B;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_L_C) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_L_C;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_L_D) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_L_D;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_UP_L_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_UP_L_A;
				_offx = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_UP_L_B)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_UP_L_B;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_UP_L_C) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_UP_L_C;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_UP_L_D) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_UP_L_D;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_C_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_C_A;
				_offy = -50;
			}
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_C_B) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_C_B;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_C_C) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_C_C;
			if (shape_Handler.m_ShapeType == SHAPETYPE.ST_C_D)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_C_D;
				_offx = -50;
			}
			if (_Shape.m_ShapeType == SHAPETYPE.ST_SMALL_L_D) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Small_L_D;
			if (_Shape.m_ShapeType == SHAPETYPE.ST_SMALL_L_A)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Small_L_A;
				_offx = -50;
			}
			if (_Shape.m_ShapeType == SHAPETYPE.ST_SMALL_L_B) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Small_L_B;
			if (_Shape.m_ShapeType == SHAPETYPE.ST_SMALL_L_C)
			{
				_ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Small_L_C;
				_offx = -50;
			}
			if (_Shape.m_ShapeType == SHAPETYPE.ST_BOX) _ScriptID = TheGame.GRAPHICSSTAGE.GFS_Cursor_Box;

			// Retargets only when the outline actually changes, so calling this every frame does
			// not restart the morph. The current offset is captured before retargeting so Draw3D
			// measures from it.
			if (m_pMorpher.m_ToScriptID != _ScriptID)
			{
				m_OffSet_Old_X = m_pMorpher.m_OffSetCurrent.X - m_X;
				m_OffSet_Old_Y = m_pMorpher.m_OffSetCurrent.Y - m_Y;
				m_OffSet_X = _offx;
				m_OffSet_Y = _offy;
				m_pMorpher.SetNewTarget(_ScriptID, 0, 0);
				m_pMorpher.m_fSpeed = 0.15f;
			}
		}

		/// <summary>
		/// Returns to the plain cursor graphic. It does not touch m_fSpeed, so the speed last set
		/// (0.15 after any shape selection) stays in use.
		/// </summary>
		public void SetIfNotMorphShapeDefault()
		{
			TheGame.GRAPHICSSTAGE gFS_Cursor_ = TheGame.GRAPHICSSTAGE.GFS_Cursor_0;

			if (m_pMorpher.m_ToScriptID != gFS_Cursor_)
			{
				m_pMorpher.SetNewTarget(gFS_Cursor_, 0, 0);
				m_OffSet_Old_X = m_pMorpher.m_OffSetCurrent.X - m_X;
				m_OffSet_Old_Y = m_pMorpher.m_OffSetCurrent.Y - m_Y;
				m_OffSet_X = 0;
				m_OffSet_Y = 0;
			}
		}

		public void SetEnfLevelEffect()
		{
			// The post-decrement compares the old value. After the counter is set to 30, the next
			// 31 calls fail and the 32nd passes. When the chosen cell has no brick, the counter
			// stays negative and a new cell is tried on the following call.
			if (m_nTestPartDelay-- < 0)
			{
				MapData currentMap = TriggerData_Base.GetCurrentMap();
				int x = GetRandomClass().Next(10);
				int y = GetRandomClass().Next(12);

				// Columns 12..21 of the map hold the second 10x12 layer;
				// IsShapeOnSelectedBricksWithCorrectColour also reads brick ids there.
				if (currentMap.m_MapArray[x + 12, y] > 1024)
				{
					m_nTestPartDelay = 30;
					GetPositionFromGrid(x + 1, y + 1);
				}
			}
		}

		public void TestCollisionWith()
		{
		}

		public override void Update()
		{
			TestCollisionWith();
			// Nothing can run until Init has created the backdrop.
			if (m_BackGroundGrid == null) return;

			// A disconnected pad pauses the level for that pad index and skips all input this
			// frame.
			if (!GetPlayerController().m_bConnected)
			{
				GetScoreBoard_System().SetPauseLevel((PlayerIndex)GameCode.m_Controls.GetMainActivePad());
				return;
			}

			bool bMoved = false;
			bool bBlocked = false;
			// The cell under the cursor, and the shape id in it, are read before any movement this
			// frame.
			int gridX = SpriteData3D_Shape.GetGridX(m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(m_Position.Z);
			int nCursorItemId = m_Grid[gridX, gridY];
			Alien_Shape alien_Shape = null;

			// Once the board is complete, only the end-of-level effect runs.
			if (m_BackGroundGrid.m_bCompleted)
			{
				SetEnfLevelEffect();
				return;
			}

			// Outside in-game mode, the shape under the cursor is un-highlighted and input is
			// ignored.
			if (m_BackGroundGrid.m_Mode != ALIEN_MODE.GRID_INGAME)
			{
				if (nCursorItemId > 0)
				{
					alien_Shape = (Alien_Shape)Base_Items.GetItem(nCursorItemId);
					alien_Shape.m_bHiLight = false;
				}
				return;
			}

			if (m_BackGroundGrid.m_Mode == ALIEN_MODE.GRID_INGAME)
			{
				// Holding the keyboard J key forces the end of the level.
				if (Keyboard.GetState().IsKeyDown(Keys.J))
				{
					m_BackGroundGrid.SetEndOfLevel();
				}
			}

			// The highlight is cleared here and set again at the end of Update, so only the shape
			// under the cursor's final cell stays lit.
			if (nCursorItemId > 0)
			{
				alien_Shape = (Alien_Shape)Base_Items.GetItem(nCursorItemId);
				alien_Shape.m_bHiLight = false;
			}

			if (m_HoldingId > 0 && m_EffectDelay != 0)
			{
				m_EffectDelay--;
			}

			// Input is read only when the delay has run out; otherwise the else branch counts it
			// down.
			if (m_MoveDelay == 0)
			{
				if (m_bGrabNHoldShape)
				{
					if (m_HoldingId == -1)
					{
						if (PlayerPressButton_Action_Tap())
						{
							// Only a tap over a cell holding a shape id (> 0) picks something up;
							// empty cells (0) do nothing.
							if (nCursorItemId > 0)
							{
								m_HoldingId = nCursorItemId;
								m_MoveDelay = 10;
								if (alien_Shape != null)
								{
									alien_Shape.m_bHolding = true;
									PlaySound_PickUpShape();
									SetRumble_PickUpShape();
								}
							}
						}
					}
					else if (PlayerPressButton_Action_Tap() || PlayerPressButton_ActionB_Tap())
					{
						m_HoldingId = -1;
						m_Effect_Id = -1;
						m_MoveDelay = 10;
						if (alien_Shape != null)
						{
							alien_Shape.m_bHolding = false;
							AddDropRippelEffect(alien_Shape);
							PlaySound_DropShape();
							SetRumble_DropShape();
							// A matching colour picks the clap animation and a mismatch picks
							// look-around. The second argument is passed on to the backdrop.
							if (IsShapeOnSelectedBricksWithCorrectColour(alien_Shape))
							{
								SetAvatarAnim(AvatarHolder_Item.ANIM.CLAP, 140);
							}
							else
							{
								SetAvatarAnim(AvatarHolder_Item.ANIM.LOOKAROUND, 320);
							}
						}
					}

					// The cursor rests at height 0 and rises to 30 together with a held shape.
					m_Position.Y = 0f;

					if (m_HoldingId > 0)
					{
						GScripRunner gScripRunner = null;
						if (m_Effect_Id != -1) gScripRunner = (GScripRunner)Base_Items.GetItem(m_Effect_Id);

						// alien_Shape is the shape under the cursor's cell, not a lookup of
						// m_HoldingId. Cursor and shape always move by the same step or not at
						// all, so the cursor stays on the held shape.
						if (alien_Shape != null)
						{
							m_Position.Y = 30f;
							alien_Shape.m_Position.Y = 30f;

							// Each direction follows the same pattern: clear the footprint, step
							// the shape, and test. If the space is free the cursor follows; if
							// not, the step is undone. Either way the footprint is re-marked.
							// Example: pushing right into another shape's cell restores the old X,
							// re-marks the original cells and sets bBlocked for the can't-move
							// sound. A diagonal stick runs two of these checks in one frame.
							if (GetPlayerController().m_StickX > PAD_THRESHOLD)
							{
								ClearShapeGrid(alien_Shape);
								alien_Shape.m_Position.X += STEP_X;
								bMoved = true;

								if (IsNextSpaceEmpty(alien_Shape))
								{
									m_Position.X += STEP_X;
								}
								else
								{
									bBlocked = true;
									alien_Shape.m_Position.X -= STEP_X;
									SetHitSomethingEffet(alien_Shape);
								}

								MarkShapeGrid(alien_Shape);
								m_MoveDelay = 10;
							}

							if (GetPlayerController().m_StickX < -PAD_THRESHOLD)
							{
								ClearShapeGrid(alien_Shape);
								alien_Shape.m_Position.X -= STEP_X;
								bMoved = true;

								if (IsNextSpaceEmpty(alien_Shape))
								{
									m_Position.X -= STEP_X;
								}
								else
								{
									alien_Shape.m_Position.X += STEP_X;
									SetHitSomethingEffet(alien_Shape);
									bBlocked = true;
								}

								MarkShapeGrid(alien_Shape);
								m_MoveDelay = 10;
							}

							// Positive stick Y moves toward negative Z.
							if (GetPlayerController().m_StickY > PAD_THRESHOLD)
							{
								ClearShapeGrid(alien_Shape);
								alien_Shape.m_Position.Z -= STEP_X;
								bMoved = true;

								if (IsNextSpaceEmpty(alien_Shape))
								{
									m_Position.Z -= STEP_X;
								}
								else
								{
									bBlocked = true;
									alien_Shape.m_Position.Z += STEP_X;
									SetHitSomethingEffet(alien_Shape);
								}

								MarkShapeGrid(alien_Shape);
								m_MoveDelay = 10;
							}

							if (GetPlayerController().m_StickY < -PAD_THRESHOLD)
							{
								ClearShapeGrid(alien_Shape);
								alien_Shape.m_Position.Z += STEP_X;
								bMoved = true;

								if (IsNextSpaceEmpty(alien_Shape))
								{
									m_Position.Z += STEP_X;
								}
								else
								{
									bBlocked = true;
									alien_Shape.m_Position.Z -= STEP_X;
									SetHitSomethingEffet(alien_Shape);
								}

								MarkShapeGrid(alien_Shape);
								m_MoveDelay = 10;
							}

							// The attached effect follows the shape in 2D, offset by 0.7 of the
							// handler's offsets.
							if (gScripRunner != null)
							{
								Vector2 position2DFromGrid = GetPosition2DFromGrid(
									SpriteData3D_Shape.GetGridX(alien_Shape.m_Position.X),
									SpriteData3D_Shape.GetGridY(alien_Shape.m_Position.Z));

								SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)alien_Shape.m_ShapeType];
								position2DFromGrid.X += shape_Handler.m_xOffSet * 0.7f;
								position2DFromGrid.Y += shape_Handler.m_yOffSet * 0.7f;
								gScripRunner.SetX(position2DFromGrid.X);
								gScripRunner.SetY(position2DFromGrid.Y);
							}

							// Tints the backdrop cells under the held shape with its colour on
							// every frame it is held.
							AddObjectColorMovingEffect(alien_Shape);
						}
					}
					else
					{
						// A free cursor that starts on a shape takes up to two extra steps while
						// it still lands on the same id, so it clears shapes up to three cells
						// wide in one move. Example: starting on the left cell of a three-wide
						// shape and pushing right takes three steps and ends just past it. From an
						// empty cell (0) it takes one step.
						int nStartItemId = nCursorItemId;

						if (GetPlayerController().m_StickX > PAD_THRESHOLD)
						{
							m_Position.X += STEP_X;
							m_MoveDelay = 10;
							bMoved = true;
							if (nCursorItemId != 0)
							{
								gridX = SpriteData3D_Shape.GetGridX(m_Position.X);
								nCursorItemId = m_Grid[gridX, gridY];

								if (nCursorItemId == nStartItemId)
								{
									m_Position.X += STEP_X;
									gridX = SpriteData3D_Shape.GetGridX(m_Position.X);
									nCursorItemId = m_Grid[gridX, gridY];

									if (nCursorItemId == nStartItemId)
									{
										m_Position.X += STEP_X;
									}
								}
							}
						}

						if (GetPlayerController().m_StickX < -PAD_THRESHOLD)
						{
							m_Position.X -= STEP_X;
							m_MoveDelay = 10;
							bMoved = true;
							if (nCursorItemId != 0)
							{
								gridX = SpriteData3D_Shape.GetGridX(m_Position.X);
								nCursorItemId = m_Grid[gridX, gridY];

								if (nCursorItemId == nStartItemId)
								{
									m_Position.X -= STEP_X;
									gridX = SpriteData3D_Shape.GetGridX(m_Position.X);
									nCursorItemId = m_Grid[gridX, gridY];
									if (nCursorItemId == nStartItemId)
									{
										m_Position.X -= STEP_X;
									}
								}
							}
						}

						if (GetPlayerController().m_StickY > PAD_THRESHOLD)
						{
							m_Position.Z -= STEP_X;
							m_MoveDelay = 10;
							bMoved = true;
							if (nCursorItemId != 0)
							{
								gridY = SpriteData3D_Shape.GetGridY(m_Position.Z);
								nCursorItemId = m_Grid[gridX, gridY];

								if (nCursorItemId == nStartItemId)
								{
									m_Position.Z -= STEP_X;
									gridY = SpriteData3D_Shape.GetGridY(m_Position.Z);
									nCursorItemId = m_Grid[gridX, gridY];

									if (nCursorItemId == nStartItemId)
									{
										m_Position.Z -= STEP_X;
									}
								}
							}
						}

						if (GetPlayerController().m_StickY < -PAD_THRESHOLD)
						{
							m_Position.Z += STEP_X;
							m_MoveDelay = 10;
							bMoved = true;
							if (nCursorItemId != 0)
							{
								gridY = SpriteData3D_Shape.GetGridY(m_Position.Z);
								nCursorItemId = m_Grid[gridX, gridY];

								if (nCursorItemId == nStartItemId)
								{
									m_Position.Z += STEP_X;
									gridY = SpriteData3D_Shape.GetGridY(m_Position.Z);
									nCursorItemId = m_Grid[gridX, gridY];
									if (nCursorItemId == nStartItemId)
									{
										m_Position.Z += STEP_X;
									}
								}
							}
						}
					}
				}
				else if (PlayerPressButton_Action_Tap())
				{
					if (alien_Shape != null)
					{
						if (GetPlayerController().m_StickX > PAD_THRESHOLD)
						{
							ClearShapeGrid(alien_Shape);
							alien_Shape.m_Position.X += STEP_X;

							if (IsNextSpaceEmpty(alien_Shape))
							{
								m_Position.X += STEP_X;
							}
							else
							{
								bBlocked = true;
								alien_Shape.m_Position.X -= STEP_X;
							}

							MarkShapeGrid(alien_Shape);
							m_MoveDelay = 10;
						}

						if (GetPlayerController().m_StickX < -PAD_THRESHOLD)
						{
							ClearShapeGrid(alien_Shape);
							alien_Shape.m_Position.X -= STEP_X;

							if (IsNextSpaceEmpty(alien_Shape))
							{
								m_Position.X -= STEP_X;
							}
							else
							{
								bBlocked = true;
								alien_Shape.m_Position.X += STEP_X;
							}

							MarkShapeGrid(alien_Shape);
							m_MoveDelay = 10;
						}

						if (GetPlayerController().m_StickY > PAD_THRESHOLD)
						{
							ClearShapeGrid(alien_Shape);
							alien_Shape.m_Position.Z -= STEP_X;

							if (IsNextSpaceEmpty(alien_Shape))
							{
								m_Position.Z -= STEP_X;
							}
							else
							{
								bBlocked = true;
								alien_Shape.m_Position.Z += STEP_X;
							}

							MarkShapeGrid(alien_Shape);
							m_MoveDelay = 10;
						}

						if (GetPlayerController().m_StickY < -PAD_THRESHOLD)
						{
							ClearShapeGrid(alien_Shape);
							alien_Shape.m_Position.Z += STEP_X;

							if (IsNextSpaceEmpty(alien_Shape))
							{
								m_Position.Z += STEP_X;
							}
							else
							{
								bBlocked = true;
								alien_Shape.m_Position.Z -= STEP_X;
							}

							MarkShapeGrid(alien_Shape);
							m_MoveDelay = 10;
						}
					}
				}
				else
				{
					if (GetPlayerController().m_StickX > PAD_THRESHOLD)
					{
						m_Position.X += STEP_X;
						m_MoveDelay = 10;
					}

					if (GetPlayerController().m_StickX < -PAD_THRESHOLD)
					{
						m_Position.X -= STEP_X;
						m_MoveDelay = 10;
					}

					if (GetPlayerController().m_StickY > PAD_THRESHOLD)
					{
						m_Position.Z -= STEP_X;
						m_MoveDelay = 10;
					}

					if (GetPlayerController().m_StickY < -PAD_THRESHOLD)
					{
						m_Position.Z += STEP_X;
						m_MoveDelay = 10;
					}
				}
			}
			else
			{
				m_MoveDelay--;
			}

			if (bMoved)
			{
				if (bBlocked)
				{
					PlaySound_CantMove();
					SetRumble_CantMove();
				}
				else
				{
					PlaySound_Move();
					SetRumble_Move();
				}
			}

			// Pulls the cursor back by one step when it leaves grid cells 1..10 or 1..12. Each
			// axis is corrected at most once per frame.
			if (SpriteData3D_Shape.GetGridX(m_Position.X) < 1) m_Position.X += STEP_X;
			if (SpriteData3D_Shape.GetGridX(m_Position.X) > 10) m_Position.X -= STEP_X;
			if (SpriteData3D_Shape.GetGridY(m_Position.Z) < 1) m_Position.Z += STEP_X;
			if (SpriteData3D_Shape.GetGridY(m_Position.Z) > 12) m_Position.Z -= STEP_X;

			gridX = SpriteData3D_Shape.GetGridX(m_Position.X);
			gridY = SpriteData3D_Shape.GetGridY(m_Position.Z);
			nCursorItemId = m_Grid[gridX, gridY];

			// The shape under the cursor is looked up again after movement, then highlighted and
			// used to pick the cursor outline.
			if (nCursorItemId > 0)
			{
				alien_Shape = (Alien_Shape)Base_Items.GetItem(nCursorItemId);
				HaveWeSelectedANewShape(nCursorItemId);
				alien_Shape.m_bHiLight = true;
				SetIfNotMorphShapeFor(alien_Shape);
				m_ShapeX = alien_Shape.m_Position.X + STEP_X;
				m_ShapeZ = alien_Shape.m_Position.Z + STEP_X;

				if (PlayerPressButton_Action_Tap())
				{
				}
			}
			else
			{
				m_ShapeX = m_Position.X;
				m_ShapeZ = m_Position.Z;
				SetIfNotMorphShapeDefault();
			}

			// Counts the backdrop's avatar delay down and returns the avatar to STAND when it
			// reaches zero.
			if (m_BackGroundGrid.m_AvatarDelay > 0)
			{
				m_BackGroundGrid.m_AvatarDelay--;
				if (m_BackGroundGrid.m_AvatarDelay == 0)
				{
					SetAvatarAnim(AvatarHolder_Item.ANIM.STAND, 0);
				}
			}
		}

		public void SetHitSomethingEffet(Alien_Shape _MovingShape)
		{
		}

		/// <summary>
		/// m_GridBackGround is 0-based, so each m_Grid coordinate drops by one. The result is true
		/// only when every filled footprint cell lies on a highlighted backdrop cell.
		/// </summary>
		public bool IsShapeOnSelectedBricks(Alien_Shape _Shape)
		{
			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j] &&
						!m_BackGroundGrid.m_GridBackGround[gridX + i - 1, gridY + j - 1].IsHilighted())
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Only footprint cells on highlighted backdrop cells with a brick id above 1024 are
		/// compared. Any such brick whose folded colour differs from the shape's colour fails. A
		/// shape covering no highlighted bricks passes.
		/// </summary>
		public bool IsShapeOnSelectedBricksWithCorrectColour(Alien_Shape _Shape)
		{
			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];
			MapData currentMap = TriggerData_Base.GetCurrentMap();

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j] &&
						m_BackGroundGrid.m_GridBackGround[gridX + i - 1, gridY + j - 1].IsHilighted())
					{
						int nBrick = currentMap.m_MapArray[gridX + i + 12 - 1, gridY + j - 1];
						if (nBrick > 1024)
						{
							SHAPE_COLOR shapeIdFromBrickID = GetShapeIdFromBrickID(nBrick);
							if (shapeIdFromBrickID != _Shape.m_Shape_Colour)
							{
								return false;
							}
						}
					}
				}
			}

			return true;
		}

		public void SetAvatarAnim(AvatarHolder_Item.ANIM _AnimID, int _Delay)
		{
			m_BackGroundGrid.SetAvatarAnim(_AnimID, _Delay);
		}

		/// <summary>
		/// Only records the id; it has no other effect.
		/// </summary>
		public void HaveWeSelectedANewShape(int _id)
		{
			if (m_OldSelectedId != _id)
			{
				m_OldSelectedId = _id;
			}
		}

		/// <summary>
		/// Applies the shape's colour to the backdrop cells under its footprint, converting to the
		/// backdrop's 0-based indices.
		/// </summary>
		public void AddObjectColorMovingEffect(Alien_Shape _Shape)
		{
			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);
			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];
			Vector3 colourFromShape = GetColourFromShape(_Shape.m_Shape_Colour);

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j])
					{
						m_BackGroundGrid.m_GridBackGround[gridX + i - 1, gridY + j - 1].SetColor(colourFromShape);
					}
				}
			}
		}

		/// <summary>
		/// Every cell is reset to effect 2 with data 0 first. This is needed because
		/// SetRippelEffectDelay only overwrites cells that hold a weaker value, so old ripple
		/// strengths would otherwise block the new one.
		/// </summary>
		public void AddDropRippelEffect(Alien_Shape _Shape)
		{
			for (int i = 0; i < 10; i++)
			{
				for (int j = 0; j < 12; j++)
				{
					m_BackGroundGrid.m_GridBackGround[i, j].m_ExtraEffect = 2;
					m_BackGroundGrid.m_GridBackGround[i, j].m_ExtraEffect_Data = 0;
				}
			}

			int gridX = SpriteData3D_Shape.GetGridX(_Shape.m_Position.X);
			int gridY = SpriteData3D_Shape.GetGridY(_Shape.m_Position.Z);
			if (gridX < 0 || gridY < 0) return;

			SHAPE_Handler shape_Handler = SHAPE_Handler.Shapes_Handler_Data[(int)_Shape.m_ShapeType];

			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (shape_Handler.m_Array[i, j])
					{
						SetRippelEffect_Main(gridX + i - 1, gridY + j - 1);
					}
				}
			}
		}

		/// <summary>
		/// Seeds a vertical line through (x,y) with strength 30 at the centre, falling to 6 at nine
		/// rows above and below. Each seed then spreads sideways.
		/// </summary>
		public void SetRippelEffect_Main(int x, int y)
		{
			SetRippelEffectDelay(x, y, 0, 30);
			SetRippelEffectDelay(x, y + 1, 0, 28);
			SetRippelEffectDelay(x, y + 2, 0, 26);
			SetRippelEffectDelay(x, y + 3, 0, 24);
			SetRippelEffectDelay(x, y + 4, 0, 21);
			SetRippelEffectDelay(x, y + 5, 0, 18);
			SetRippelEffectDelay(x, y + 6, 0, 15);
			SetRippelEffectDelay(x, y + 7, 0, 12);
			SetRippelEffectDelay(x, y + 8, 0, 9);
			SetRippelEffectDelay(x, y + 9, 0, 6);

			SetRippelEffectDelay(x, y - 1, 0, 28);
			SetRippelEffectDelay(x, y - 2, 0, 26);
			SetRippelEffectDelay(x, y - 3, 0, 24);
			SetRippelEffectDelay(x, y - 4, 0, 21);
			SetRippelEffectDelay(x, y - 5, 0, 18);
			SetRippelEffectDelay(x, y - 6, 0, 15);
			SetRippelEffectDelay(x, y - 7, 0, 12);
			SetRippelEffectDelay(x, y - 8, 0, 9);
			SetRippelEffectDelay(x, y - 9, 0, 6);
		}

		/// <summary>
		/// Out-of-range cells are ignored, and a cell is overwritten only by a stronger value. Each
		/// cell passes strength -6 and delay +6 to its left and right neighbours. Example: 30 at
		/// x=4 gives x=3 and x=5 strength 24 at delay 6, and so on down to 6 at delay 24, where it
		/// stops. Spreading back toward the source never overwrites, which ends the recursion.
		/// </summary>
		public void SetRippelEffectDelay(int _x, int _y, int _Delay, int _Data)
		{
			if (_x < 0) return;
			if (_y < 0) return;
			if (_x >= 10) return;
			if (_y >= 12) return;

			if (m_BackGroundGrid.m_GridBackGround[_x, _y].m_ExtraEffect_Data < _Data)
			{
				m_BackGroundGrid.m_GridBackGround[_x, _y].m_ExtraEffect = 1;
				m_BackGroundGrid.m_GridBackGround[_x, _y].m_ExtraEffect_Delay = _Delay;
				m_BackGroundGrid.m_GridBackGround[_x, _y].m_ExtraEffect_Data = _Data;

				int nNextData = _Data - 6;
				if (nNextData > 0)
				{
					_Delay += 6;
					SetRippelEffectDelay(_x + 1, _y, _Delay, nNextData);
					SetRippelEffectDelay(_x - 1, _y, _Delay, nNextData);
				}
			}
		}

		public override void Draw()
		{
		}

		public override void Draw3D()
		{
			if (m_BackGroundGrid.m_Mode == ALIEN_MODE.GRID_INGAME)
			{
				if (m_HoldingId == -1)
				{
					// While nothing is held, the cursor rocks about X by -cos(t)/5, within ±0.2.
					m_fTimerForColorEffect += 0.1f;
					m_Rotation.X = -(float)(Math.Cos(m_fTimerForColorEffect) / 5.0);
				}

				Vector3 position = m_Position;
				position.Z -= 20f;

				// m_X/m_Y/m_Z are set from the world position before the morph update. They are
				// then overwritten with the morph's current offset, which is what actually gets
				// drawn.
				m_X = position.X;
				m_Y = position.Z;
				m_Z = position.Y + 35f;

				// The target is the shape centre plus the per-type correction, measured from the
				// offset captured at retarget time.
				m_pMorpher.m_OffSetTarget.X = m_ShapeX + m_OffSet_X - m_OffSet_Old_X;
				m_pMorpher.m_OffSetTarget.Y = m_ShapeZ + m_OffSet_Y - m_OffSet_Old_Y;
				m_pMorpher.Update(m_pAnims);

				m_X = m_pMorpher.m_OffSetCurrent.X - 1f;
				m_Y = m_pMorpher.m_OffSetCurrent.Y - 3f;

				if (m_HoldingId > 0)
				{
					m_pAnims.Draw_Flat3D(this, TheGame.PAGES.PAG_Cursor_Selected);
				}
				else
				{
					m_pAnims.Draw_Flat3D(this, TheGame.PAGES.PAG_Cursor);
				}
			}

			// The camera and avatar adjustments below run only when the backdrop's 3D animation id
			// is 0.
			if (m_BackGroundGrid == null || m_BackGroundGrid.m_pAnim3D.m_AnimId != 0) return;

			float fAvatarX = m_BackGroundGrid.GetAvatar_X();
			if (fAvatarX > 0f)
			{
				// Slides the avatar toward X 0 by 0.025 per frame; it can stop slightly below 0.
				fAvatarX -= 0.025f;
				m_BackGroundGrid.SetAvatar_X(fAvatarX);
			}

			CameraController.GetInstance().GetCamera(0).m_CameraPosition.Z = 10f;
			CameraController.GetInstance().GetCamera(0).m_CameraPosition.X = 100f;
			CameraController.GetInstance().GetCamera(0).m_CameraPosition.Y = 1100f;
			CameraController.GetInstance().GetCamera(0).m_CameraTarget.X = 100f;

			// Eases the camera target down to Z -10 by 0.25 per frame while the position stays
			// fixed.
			if (CameraController.GetInstance().GetCamera(0).m_CameraTarget.Z > -10f)
			{
				CameraController.GetInstance().GetCamera(0).m_CameraTarget.Z -= 0.25f;
			}

			CameraController.GetInstance().GetCamera(0).m_CameraTarget.Y = 0f;
		}

		public void PlaySound_PickUpShape()
		{
			Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_PickUpShape);
		}

		public void PlaySound_DropShape()
		{
			Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_DropShape);
		}

		public void PlaySound_CantMove()
		{
			Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_CantMove);
		}

		public void PlaySound_Move()
		{
			Base_Items.GetSound().PlaySoundEffect(TheGame.SOUNDS.SND_MoveCursor);
		}

		/// <summary>
		/// The can't-move, pick-up and drop rumbles differ only in the values passed to Set for the
		/// main active pad.
		/// </summary>
		public void SetRumble_CantMove()
		{
			RumbleControll rumbleControll = GetRumbleControll();
			rumbleControll.SetUsingRumble(true);
			rumbleControll.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 4f, 1, 0.5f);
		}

		public void SetRumble_Move()
		{
		}

		public void SetRumble_PickUpShape()
		{
			RumbleControll rumbleControll = GetRumbleControll();
			rumbleControll.SetUsingRumble(true);
			rumbleControll.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 2f, 1, 0.25f);
		}

		public void SetRumble_DropShape()
		{
			RumbleControll rumbleControll = GetRumbleControll();
			rumbleControll.SetUsingRumble(true);
			rumbleControll.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 4f, 5, 0.5f);
		}
	}
}

/*
 * Runs the game's top-level state machine. Update takes the GameCode and calls the GameCode
 * handler that matches the current GAMESTATE. The state changes through NextState, SetState,
 * SetStateLevelLoop, or inside Update itself in BOOT and in the default branch. GetSpriteBatch and
 * GetSpriteFont hand back the game code's shared drawing objects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
	
	

namespace ENGINE
{
	public class StateManager
	{
		/// <summary>
		/// Values run upward from BOOT = 1 in declaration order. NextState and the default branch
		/// both step to the next value, so this order is the default path, and inserting a value
		/// changes every step after it.
		/// </summary>
		public enum GAMESTATE
		{
			BOOT = 1,
			BOOT_WAIT,
			INIT_LOADINGSCREEN,
			LOAD_GAME_DATA,
			LOAD_GAME_DATA_WAIT,
			INIT_APP,
			LOAD_DATA,
			INIT_MENU,
			UPDATE_MENU,
			END_MENU,
			INIT_GAME,
			START_GAME,
			INIT_LEVEL,
			START_LEVEL,
			UPDATE_LEVEL,
			END_LEVEL,
			SHOW_LEVEL_WINNER,
			UPDATE_GAME,
			END_GAME,
			EXIT_GAME,
			UPDATE_LEVEL_PAUSE

		};

		protected GAMESTATE m_GameState;
		/// <summary>
		/// Read once by the constructor, after its initializer has run. Changing it later does not
		/// change the current state.
		/// </summary>
		public GAMESTATE m_StartState = GAMESTATE.BOOT;

		public StateManager()
		{
			m_GameState = m_StartState;
		}

		public void NextState()
		{
			m_GameState = m_GameState + 1;
		}
		/// <summary>
		/// The values that follow INIT_LEVEL are START_LEVEL and then UPDATE_LEVEL.
		/// </summary>
		public void SetStateLevelLoop()
		{
			m_GameState = GAMESTATE.INIT_LEVEL;
		}
		public void SetState(GAMESTATE _state)
		{
			m_GameState = _state;
		}
		public GAMESTATE GetState()
		{
			return m_GameState;
		}
		public SpriteBatch GetSpriteBatch()
		{
			return TheGame.Game1.m_gGameBase.GetGameCode().GetSpriteBatch();
		}
		public SpriteFont GetSpriteFont()
		{
			return TheGame.Game1.m_gGameBase.GetGameCode().GetSpriteFont();
		}

		public bool Update(GameCode GC)
		{
			bool bReadyForNextState = false;


			switch (m_GameState)
			{
				case GAMESTATE.BOOT:
					{
						// Every page and model load is only requested here, all in one Update, and
						// NextState moves to BOOT_WAIT for the next call.
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Logo);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_Buttons);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_MenuButtons2);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_BackGrounds);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_BackGround_Overlay);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_MenuButtons);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadIfNot(TheGame.PAGES.PAG_MenuButton_Effects);

						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shapes_MainBody);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_BackGround);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_Small_L);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_Box);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_TwoA);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_X);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_C);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_TwoB);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_T);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_L);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_Three);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_2D_Box);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_ZigZagA);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_ZigZagB);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_Up_L);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shape_Small_L);
						TheGame.Game1.m_gGameData.m_Pages.PreRequestLoadModel(TheGame.MODELS.MOD_Shapes_Single);						
						
						NextState();
					}
					break;
				// BOOT_WAIT calls the same wait handler as LOAD_GAME_DATA_WAIT.
				case GAMESTATE.BOOT_WAIT:
					GC.GameState_LoadGameData_Wait();
					break;

				case GAMESTATE.INIT_LOADINGSCREEN:
					GC.GameState_InitLoading();
					break;

				case GAMESTATE.LOAD_GAME_DATA:
					GC.GameState_LoadGameData();
					break;

				case GAMESTATE.LOAD_GAME_DATA_WAIT:
					GC.GameState_LoadGameData_Wait();
					break;

				case GAMESTATE.INIT_MENU:
					GC.GameState_InitMenu();
					break;

				case GAMESTATE.UPDATE_MENU:
					GC.GameState_Update_Menu();
					break;


				case GAMESTATE.END_MENU:
					GC.GameState_EndMenu();
					break;

				case GAMESTATE.START_GAME:
					GC.GameState_Start_Game();
					break;

				case GAMESTATE.START_LEVEL:
					GC.GameState_Start_Level();
					break;

				case GAMESTATE.INIT_LEVEL:
					GC.GameState_Init_Level();
					break;

				case GAMESTATE.UPDATE_LEVEL:
					GC.GameState_Update_Level();
					break;

				case GAMESTATE.UPDATE_LEVEL_PAUSE:
					GC.GameState_Update_Level_Pause();
					break;

				case GAMESTATE.END_LEVEL:
					GC.GameState_End_Level();
					break;

				case GAMESTATE.SHOW_LEVEL_WINNER:
					GC.GameState_Show_Level_Winner();
					break;

				case GAMESTATE.UPDATE_GAME:
					GC.GameState_Update_Game();
					break;

				// States without a case, such as INIT_APP, LOAD_DATA, INIT_GAME and END_GAME, step
				// to the next value, one step per Update. From INIT_APP (6) it takes two calls to
				// reach INIT_MENU (8).
				default:
					m_GameState = m_GameState + 1;
					break;


			}//switch( m_nGameState )



			return bReadyForNextState;
		}//function update

	}//class
}

/*
 * Builds a single shared list of environment records, each holding fog, colour, sky box, map,
 * ground page and tree settings, and picks the record for the current level. GetBase creates the
 * list once, in a fixed order. The level lookups turn an ENVIOMENTS value into a list index, so
 * the position of each record must match its enum number. GetCurrentLevelDetials refreshes a
 * cached environment from player 0's level and game mode only in the level setup and update
 * states; in other states it returns one of two fixed records. GetFogSky and GetSandSky read fixed
 * positions and need GetBase to have run first.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Storage;
using ENGINE;

using Microsoft.Xna.Framework;
using TheGame;
namespace CAR_3D
{
   public class Table_Envioment
   {
	   /// <summary>
	   /// Null until GetBase creates it; GetFogSky and GetSandSky read it without creating it.
	   /// </summary>
	   public static Table_Envioment m_Envrioment_Discription = null;
	
	   /// <summary>
	   /// Record positions 0 to 8 follow the order of the Add calls in the constructor, and the
	   /// methods below read entries 5 to 8 by number.
	   /// </summary>
	   private List<Table_Envioment_Detials> m_EnvriomentList = null;
	  
	   /// /////////////////////////are the variable use to quickly retirve the data
	   private ENVIOMENTS                   m_Cached_Envioment;
	   /// <summary>
	   /// The three cache fields start at their zero defaults, so until the first refresh the
	   /// lookups return the record at index 0, the NONE entry.
	   /// </summary>
	   private int                          m_nCached_LevelID;
	   private CARGAMEMODE                  m_Cached_GameMode;
	 
	   /// <summary>
	   /// Chooses between index 5 and index 6 when GetCurrentLevelDetials is called outside the
	   /// level states.
	   /// </summary>
	   public static bool  m_bShowLocked;
	
       public Table_Envioment ()
	   {
		 m_EnvriomentList = new List<Table_Envioment_Detials>();
		 Table_Envioment_Detials EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.NONE , true  , new Vector3(0 , 0 , 0 ));

		 m_EnvriomentList.Add(EnvDetials);

		 EnvDetials = new Table_Envioment_Detials( ENVIOMENTS.DAY, false, new Vector3(0, 0, 0));
		 EnvDetials.m_Skybox = ENGINE.SKYBOX.GREEN;

		 EnvDetials.m_nMapLevelId = MAP3D.MAP3D_L02_GrounTest;
		 EnvDetials.m_Trees_Leaves = MODELS.MOD_Trees_Leaves;
		 
		 m_EnvriomentList.Add(EnvDetials);


		 EnvDetials = new Table_Envioment_Detials( ENVIOMENTS.NIGHT , true  , new Vector3(0.1f, 0.1f, 0.1f));
         
         EnvDetials.m_nFogNear = 150;
         EnvDetials.m_nFogFar  = 1000;

		 EnvDetials.m_nMapLevelId = MAP3D.MAP3D_L02_GrounTest;
		 EnvDetials.m_Trees_Leaves = MODELS.MOD_Trees_Leaves;

		 EnvDetials.m_Skybox = ENGINE.SKYBOX.NIGHT;
		 m_EnvriomentList.Add(EnvDetials);

		 EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.DAY_SAND, true , new Vector3(0.843f, 0.67578125f , 0.4296875f));
        
         EnvDetials.m_nFogNear = 150;
         EnvDetials.m_nFogFar  = 3000;

		 EnvDetials.m_bUseSkyBox    = true;
		 EnvDetials.m_Trees         = MODELS.MOD_Tree_Dead;
		 EnvDetials.m_Skybox       = ENGINE.SKYBOX.SAND;
		 EnvDetials.m_nMapLevelId  = MAP3D.MAP3D_L00_2by2_Sand;
		 EnvDetials.m_nGroundPageID = PAGES.PAG_Master_Ground_Sand;
		
		
		 m_EnvriomentList.Add(EnvDetials);

		
		 EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.DAY_CORN, false , new Vector3(0, 0, 0));
		
     
		 EnvDetials.m_bUseSkyBox     = true;
		 EnvDetials.m_Trees          = MODELS.MOD_Tree_Dead;
	    
		 EnvDetials.m_Skybox         = ENGINE.SKYBOX.GREEN;
		 EnvDetials.m_nMapLevelId    = MAP3D.MAP3D_2by2_CornField;
		 EnvDetials.m_nGroundPageID  = PAGES.PAG_Master_Ground_Corn;
		
		
		 m_EnvriomentList.Add(EnvDetials);

		

		 // The constructor argument turns fog off, and the next lines turn it back on with a very
		 // short range of 5 to 10.
		 EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.BLACK_OUT_DRAW, false, new Vector3(0, 0, 0));

		 EnvDetials.m_bUseSkyBox  = true;

    	 EnvDetials.m_bHasFog     = true;
		 EnvDetials.m_nFogNear    = 5;
     	 EnvDetials.m_nFogFar     = 10;

         EnvDetials.m_Trees = MODELS.MOD_Tree_Dead;
         EnvDetials.m_Skybox = ENGINE.SKYBOX.GREEN;
		 EnvDetials.m_nMapLevelId = MAP3D.MAP3D_L00_2by2_Sand;
		 EnvDetials.m_nGroundPageID = PAGES.PAG_Master_Ground_Sand;
		 m_EnvriomentList.Add(EnvDetials);

    
		 EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.INSIDE, false, new Vector3(0, 0, 0));

		 EnvDetials.m_bUseSkyBox = true;
		 EnvDetials.m_bHasFog = false;
		 EnvDetials.m_Trees   = MODELS.MOD_Tree_Dead;

         EnvDetials.m_Skybox = ENGINE.SKYBOX.INSIDE;
		 EnvDetials.m_nMapLevelId = MAP3D.MAP3D_L00_2by2_Sand;
		 EnvDetials.m_nGroundPageID = PAGES.PAG_Master_Ground_Sand;

		 m_EnvriomentList.Add(EnvDetials);
		
		 // Index 7, the record that GetFogSky returns; it matches the NIGHT record except for a
		 // much farther fog start.
		 EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.NIGHT_SKY, true, new Vector3(0.1f, 0.1f, 0.1f));
        
         EnvDetials.m_nFogNear = 1050;
         EnvDetials.m_nFogFar  = 3000;

		 EnvDetials.m_nMapLevelId = MAP3D.MAP3D_L02_GrounTest;
		 EnvDetials.m_Trees_Leaves = MODELS.MOD_Trees_Leaves;

		 EnvDetials.m_Skybox = ENGINE.SKYBOX.NIGHT;

		 m_EnvriomentList.Add(EnvDetials);

         // Index 8, the record that GetSandSky returns; it matches the DAY_SAND record except for
         // its fog range.
         EnvDetials = new Table_Envioment_Detials(ENVIOMENTS.DAY_SAND_SKY, true, new Vector3(0.843f, 0.67578125f, 0.4296875f));
        
         EnvDetials.m_nFogNear = 1050;
         EnvDetials.m_nFogFar  = 3650;

		 EnvDetials.m_bUseSkyBox    = true;
		 EnvDetials.m_Trees         = MODELS.MOD_Tree_Dead;
		 EnvDetials.m_Skybox       = ENGINE.SKYBOX.SAND;
		 EnvDetials.m_nMapLevelId  = MAP3D.MAP3D_L00_2by2_Sand;
		 EnvDetials.m_nGroundPageID = PAGES.PAG_Master_Ground_Sand;

		 m_EnvriomentList.Add(EnvDetials);

		
	   }
	
	   public static Table_Envioment GetBase()
	   {
		   if (m_Envrioment_Discription == null)
		   {
             m_Envrioment_Discription = new Table_Envioment();
		   }
		   return  m_Envrioment_Discription;
	   }

       public static Table_Envioment_Detials GetFogSky()
       {
           // Assumes GetBase has already run; otherwise the shared instance is still null.
           return m_Envrioment_Discription.m_EnvriomentList[7];
       }

       public static Table_Envioment_Detials GetSandSky()
       {
           return m_Envrioment_Discription.m_EnvriomentList[8];
       }

	   public static Table_Envioment_Detials GetCurrentLevelDetials()
	   {
		   GetBase();
          
		  // Only in these three states does the result follow the player's level. Any other state
		  // returns a fixed record chosen by m_bShowLocked.
		  if(Game1.m_gGameBase.GetGameCode().m_GameStateManager.GetState () ==StateManager.GAMESTATE.UPDATE_LEVEL ||
              Game1.m_gGameBase.GetGameCode().m_GameStateManager.GetState () == StateManager.GAMESTATE.INIT_GAME    ||
              Game1.m_gGameBase.GetGameCode().m_GameStateManager.GetState()== StateManager.GAMESTATE.INIT_LEVEL)
		   {

		       PlayerGamerData pGamerData = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);
                
			   if(pGamerData != null)
			   {
				   // The level table is read again only when the level or the game mode has
				   // changed. A repeated call with the same pair reuses the cached enum.
				   if (m_Envrioment_Discription.m_nCached_LevelID != pGamerData.m_nCarLevel ||
					   m_Envrioment_Discription.m_Cached_GameMode != pGamerData.m_nCarGameMode)
				   {
					 
                     m_Envrioment_Discription.m_nCached_LevelID = pGamerData.m_nCarLevel;
					 m_Envrioment_Discription.m_Cached_GameMode = pGamerData.m_nCarGameMode;

					 m_Envrioment_Discription.m_Cached_Envioment = Table_Level_Discription.GetLevelDataFromIndex(pGamerData.m_nCarGameMode,
																															pGamerData.m_nCarLevel).m_eEnvioments;
				   }
    
			   }

			   // When the player data is null, the cache is left as it is, and this returns
			   // whatever environment was cached last.
			   return m_Envrioment_Discription.m_EnvriomentList[(Int32) m_Envrioment_Discription.m_Cached_Envioment];
		   }
		   else
		   {
			   if (m_bShowLocked)
			   {
				   return m_Envrioment_Discription.m_EnvriomentList[5];
			   }else
			   {
				   return m_Envrioment_Discription.m_EnvriomentList[6];
			   }
		   }
		
	   }

       /// <summary>
       /// Does the same cache refresh as GetCurrentLevelDetials but skips the game state check, so
       /// it always returns the record for the player's level.
       /// </summary>
       public static Table_Envioment_Detials GetCurrentLevelDetials_Level()
       {
           GetBase();

        
            PlayerGamerData pGamerData = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);

            if (pGamerData != null)
            {
                if (m_Envrioment_Discription.m_nCached_LevelID != pGamerData.m_nCarLevel ||
                    m_Envrioment_Discription.m_Cached_GameMode != pGamerData.m_nCarGameMode)
                {

                    m_Envrioment_Discription.m_nCached_LevelID = pGamerData.m_nCarLevel;
                    m_Envrioment_Discription.m_Cached_GameMode = pGamerData.m_nCarGameMode;

                    m_Envrioment_Discription.m_Cached_Envioment = Table_Level_Discription.GetLevelDataFromIndex(pGamerData.m_nCarGameMode,
                                                                                                                           pGamerData.m_nCarLevel).m_eEnvioments;
                }

            }

            return m_Envrioment_Discription.m_EnvriomentList[(Int32)m_Envrioment_Discription.m_Cached_Envioment];
      

       }
       /// <summary>
       /// Holds the settings for one environment. Fields that the constructor does not set keep the
       /// defaults below unless the table builder overwrites them.
       /// </summary>
       public class Table_Envioment_Detials
       {
            public ENVIOMENTS                   m_nEnviomentID;
            public bool                         m_bHasFog;
	        public Vector3                      m_vecColor;
            public Int32                        m_nCollisionRange;
            public Int32                        m_nFogNear;
            public Int32                        m_nFogFar;
            public SKYBOX                       m_Skybox;
            

   		    public MAP3D                        m_nMapLevelId;
            public bool                         m_bUseSkyBox              = true;
            public PAGES                        m_nGroundPageID           = PAGES.PAG_Master_Ground_Grass;
            public MODELS                       m_Trees                   = MODELS.MOD_Tree;
            /// <summary>
            /// Records that never set this keep MOD_LASTID; only the DAY, NIGHT and NIGHT_SKY
            /// records assign a leaves model.
            /// </summary>
            public MODELS                       m_Trees_Leaves            = MODELS.MOD_LASTID;
    
            public Table_Envioment_Detials(ENVIOMENTS _envID ,bool _bHasFog , Vector3 vecColor)
	        {
		         m_nEnviomentID  = _envID;
		         m_bHasFog       = _bHasFog;
		         m_vecColor      = vecColor;
	        }
       }
   }

}

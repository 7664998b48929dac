/*
 * Holds three static lookup tables built during type initialization: per-level medal times with a
 * lock flag, colour-to-page mappings, and shape definitions. SHAPE_LEVTIME_Handler derives any
 * missing silver and bronze time from the gold time in its constructor. Its two static summaries
 * walk the level table from index 1, one counting gold medals and the other turning medals and
 * unlocked levels into a percentage. SHAPE_Handler parses a compact collision string into an 8 by
 * 8 grid for each shape and stores the model, frame, rotation, and 2D and 3D offsets used with it.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Medal thresholds, lock state and medal earned for one level; the static table at the end of
    /// the class holds one of these per row.
    /// </summary>
    public class SHAPE_LEVTIME_Handler
    {
        /// <summary>
        /// Stored as the int value of the MAPS argument; table rows can share a value, since
        /// MAP_6b6_11 appears in two rows.
        /// </summary>
        public int m_LevelID;
        public float m_GoldTime;
        public float m_SilverTime;
        public float m_BronzeTime;
        /// <summary>
        /// Defaults to locked, but the constructor always overwrites it with _bLocked.
        /// </summary>
        public bool m_bLevelLocked = true;
        public DateTime m_BestTime;
        /// <summary>
        /// Not set by the constructor, so it holds FRAMES' default value until assigned; the two
        /// static summaries only react when it is a gold, silver or bronze medal frame.
        /// </summary>
        public FRAMES m_MedalFrame;
        /// <summary>
        /// Times of 0 for silver or bronze mean derive from gold, and the test is an exact float
        /// comparison with 0.0f.
        /// </summary>
        public SHAPE_LEVTIME_Handler(MAPS _LevID, float _fGoldTime, float _fSilverTime, float _fBronzeTime, bool _bLocked)
        { 
            m_LevelID = (int)_LevID;
            // Gold gets 0.01 added, so a gold of 0.14 becomes 0.15.
            m_GoldTime = _fGoldTime + 0.01f;

            // A zero silver time is derived from the adjusted gold, so 0.14 gives 0.15 + 0.30 =
            // 0.45. Non-zero silver and bronze values are kept as passed, without the 0.01.
            if (_fSilverTime == 0.0f)
                _fSilverTime = m_GoldTime+ 0.30f;

            m_SilverTime = _fSilverTime;

            // A zero bronze time becomes the adjusted gold plus 1.0, so 0.14 gives 1.15. The first
            // table row, 1.50, 2.0, 3.00, keeps silver 2.0 and bronze 3.0, and only gold moves to
            // 1.51.
            if (_fBronzeTime == 0.0f)
                _fBronzeTime = m_GoldTime + 1.0f;

            m_BronzeTime = _fBronzeTime;
            m_bLevelLocked = _bLocked;

            // Every level starts with the same fixed DateTime as its best time.
            m_BestTime = new DateTime(2009, 1, 1, 0, 9, 0);

        }

        /// <summary>
        /// Counts rows whose medal frame is gold.
        /// </summary>
        public static int GetTotalGolds()
        {
            int iGoldCount = 0;

            // Starts at index 1, so row 0 never counts toward the total.
            for (int i = 1; i < Shapes_LevelTime_Handler_Data.Length; i++)
            {
                if (Shapes_LevelTime_Handler_Data[i].m_MedalFrame == FRAMES.FRM_Medal_Gold)
                    iGoldCount++;
            }

            return iGoldCount;
        }

        /// <summary>
        /// Scores each row from index 1 and turns the total into a percentage scaled by 100/364.
        /// </summary>
        public static float GetPercentageDone()
        { 
            float fPercentage = 0.0f;
            int iTotalDone = 0;

            for (int i = 1; i < Shapes_LevelTime_Handler_Data.Length; i++)
            {
                // Each row has one medal frame, so at most one of the gold (3), silver (2) or
                // bronze (1) scores applies per row.
                if (Shapes_LevelTime_Handler_Data[i].m_MedalFrame == FRAMES.FRM_Medal_Gold)
                    iTotalDone += 3;

                if (Shapes_LevelTime_Handler_Data[i].m_MedalFrame == FRAMES.FRM_Medal_Silver)
                    iTotalDone += 2;

                if (Shapes_LevelTime_Handler_Data[i].m_MedalFrame == FRAMES.FRM_Medal_Bronze)
                    iTotalDone += 1;

                // Being unlocked adds 5 independently of any medal, so an unlocked row with gold
                // scores 8.
                if (Shapes_LevelTime_Handler_Data[i].m_bLevelLocked == false)
                    iTotalDone += 5;

            }

            // The table as declared has four unlocked rows after row 0, worth 4 * 5 = 20, so with
            // no medals the result is 0. One gold plus one more unlocked level gives 28 - 20 = 8,
            // and 8 * 100 / 364 is about 2.2.
            iTotalDone = iTotalDone - 20;
            float fPercent = (float)100.0f / 364.0f;

            // No clamp is applied, so a total below 20 gives a negative result.
            fPercentage = (float)iTotalDone * fPercent;


            return fPercentage;
        }

        /// <summary>
        /// Holds 65 rows, built during type initialization, so each row's constructor runs once and
        /// fills in any zero silver or bronze time. Rows 0 and 1 both name MAP_4b4_01, and only
        /// rows from index 1 onward feed GetTotalGolds and GetPercentageDone.
        /// </summary>
        public static SHAPE_LEVTIME_Handler[] Shapes_LevelTime_Handler_Data = 
        {                                                                             //Gold Silver Bronze    Locked
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_01,	    1.50f, 2.0f, 3.00f, false), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_01,  0.14f, 0.00f, 0.00f, false),
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_02,	    0.18f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_03,	    0.18f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_04,	    0.15f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_05,	    0.22f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_06,	    0.26f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_07,	    0.23f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_08,	    0.25f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_09,	    0.16f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_10,	    0.22f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_11,	    0.18f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b4_12,	    0.12f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_01,	    0.22f, 0.00f, 0.00f, false), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_02,	    0.26f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_03,	    0.21f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_04,	    0.21f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_05,	    0.24f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_06,	    0.24f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_07,	    0.23f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_08,	    0.38f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_09,	    0.24f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_10,	    0.39f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_11,	    0.26f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_4b6_12,	    0.21f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_01,	    1.36f, 0.00f, 0.00f, false), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_02,	    0.45f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_03,	    1.04f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_04,	    0.42f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_05,	    0.30f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_06,	    0.40f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_07,	    0.37f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_08,	    0.55f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_09,	    0.30f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_10,	    2.00f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_11,	    1.00f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_12,	    0.45f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_01_Duck,	0.20f,	0.00f, 0.00f, false), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_02_House,0.38f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_03_Tree,	0.23f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_04_Cherry,0.17f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_05_Flower,0.31f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_06_Bed,	0.29f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_07_TV,	1.50f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_08_Chrismas_tree,2.50f,0.00f,0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_09_Dog,	0.24f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_10_Car,	1.17f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_11_Snail,0.40f,	0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_Pic_12_Strawberry, 1.50f, 0.00f, 0.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_11,	1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_6b6_12,	1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler(MAPS.MAP_LASTID,	1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)54,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)55,     	1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)56,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)57,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)58,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)60,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)61,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)62,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)63,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)64,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)65,	        1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)66,         1.00f,	1.00f, 1.00f, true), 
                new SHAPE_LEVTIME_Handler((MAPS)67,	        1.00f,	1.00f, 1.00f, true), 

        };
    }

    /// <summary>
    /// Maps a shape colour to two page ids, taking m_PageId from the second constructor argument
    /// and m_PageId_2D from the third.
    /// </summary>
    public class SHAPE_COLOR_Handler
    {
        public SHAPE_COLOR_Handler(SHAPE_COLOR _Color, PAGES _PageID, PAGES _PageID2)
        {
            m_Shape_Colour = _Color;
            m_PageId = _PageID;
            m_PageId_2D = _PageID2;
        }
        public SHAPE_COLOR m_Shape_Colour;
        public PAGES m_PageId;
        public PAGES m_PageId_2D;

        /// <summary>
        /// Holds 14 rows in which several colours share pages. SC_Orange and SC_Pink both use
        /// PAG_Red as their second page, SC_Red_Extra repeats SC_Red's pages, and SC_Brown and
        /// SC_Brown_Extra are identical apart from the colour.
        /// </summary>
        public static SHAPE_COLOR_Handler[] Shapes_Color_Handler_Data =
        {
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_NONE,		    TheGame.PAGES.PAG_Col_Blue,		TheGame.PAGES.PAG_Red),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Red,             TheGame.PAGES.PAG_Col_Red,		TheGame.PAGES.PAG_Red),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Blue,            TheGame.PAGES.PAG_Col_Blue,		TheGame.PAGES.PAG_Blue),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_White,           TheGame.PAGES.PAG_Col_White,	TheGame.PAGES.PAG_White),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Black,           TheGame.PAGES.PAG_Col_DarkGrey,	TheGame.PAGES.PAG_DarkGray),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Green,           TheGame.PAGES.PAG_Col_Green,	TheGame.PAGES.PAG_Green),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_LightGray,       TheGame.PAGES.PAG_Col_LightGrey,TheGame.PAGES.PAG_White),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Orange,          TheGame.PAGES.PAG_Col_Orange,	TheGame.PAGES.PAG_Red),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Yellow,          TheGame.PAGES.PAG_Col_Yellow,	TheGame.PAGES.PAG_Yellow),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Pink,            TheGame.PAGES.PAG_Col_Purple,	TheGame.PAGES.PAG_Red),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Brown,           TheGame.PAGES.PAG_Col_Yellow,	TheGame.PAGES.PAG_Brown),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Red_Extra,       TheGame.PAGES.PAG_Col_Red,		TheGame.PAGES.PAG_Red),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Brown_Extra,     TheGame.PAGES.PAG_Col_Yellow,	TheGame.PAGES.PAG_Brown),
            new SHAPE_COLOR_Handler(SHAPE_COLOR.SC_Green_Extra,     TheGame.PAGES.PAG_Col_Green,	TheGame.PAGES.PAG_Green),
        };
    }

    /// <summary>
    /// One placeable shape: its collision grid, the model and frame drawn for it, a rotation in
    /// radians, and separate 2D and 3D offsets.
    /// </summary>
    public class SHAPE_Handler
    {
        /// <summary>
        /// _x and _y become the 2D offsets and _x2, _y2 and _z2 the 3D offsets. sCollisionArray
        /// must not be null, since Split is called on it directly.
        /// </summary>
        public SHAPE_Handler(SHAPETYPE _Type, string sCollisionArray, MODELS _ModelID, int _x, int _y, FRAMES _FrameID, float _Angle, int _x2, int _y2, int _z2)
        {
            m_ShapeType = _Type;
            m_ModelId = _ModelID;
            m_FrameID = _FrameID;
            m_Angle = _Angle;

            // The grid is fixed at 8 by 8 and indexed [column, row]. A collision string with more
            // than 8 rows, or a row longer than 8 characters, throws IndexOutOfRangeException,
            // which in the static table fails type initialization.
            m_Array = new bool[8, 8];

            // Rows are separated by commas and each character is one column. For example,
            // "010,111,010" sets [1,0], [0,1], [1,1], [2,1] and [1,2], a plus shape.
            string[] sRow = sCollisionArray.Split(',');
            for (int y = 0; y < sRow.Length; y++)
            {
                string s = sRow[y];

                for (int x = 0; x < s.Length; x++)
                {

                    // Only '1' marks a cell, and any other character leaves it false. A short row,
                    // such as the middle "1" in "11,1,11", also leaves the cells after it false.
                    if (s[x] == '1')
                        m_Array[x, y] = true;
                }
            }

            m_xOffSet = _x;
            m_yOffSet = _y;

            m_xOffSet3D = _x2;
            m_yOffSet3D = _y2;
            m_zOffSet3D = _z2;

            // Every shape starts with GFS_Cursor_0, since no constructor argument sets this field.
            m_SelectionScript = GRAPHICSSTAGE.GFS_Cursor_0;
        }

        public SHAPETYPE m_ShapeType;
        public bool[,] m_Array;
        public MODELS m_ModelId;
        public FRAMES m_FrameID;

        public int m_xOffSet;
        public int m_yOffSet;
        public int m_xOffSet3D;
        public int m_yOffSet3D;
        public int m_zOffSet3D;

        /// <summary>
        /// Rotation in radians; the table uses multiples of MathHelper.Pi such as PiOver2.
        /// </summary>
        public float m_Angle;
        public GRAPHICSSTAGE m_SelectionScript;


        /// <summary>
        /// Built during type initialization; the first row, ST_NONE with "0", has an all-false
        /// grid. Rows of one shape family share a model and frame and differ in collision string,
        /// angle and offsets: ST_TWO_A "11" at PiOver2 and ST_TWO_B "1,1" at 0 both use
        /// MOD_Shape_TwoA.
        /// </summary>
        public static SHAPE_Handler[] Shapes_Handler_Data =
        {
               new SHAPE_Handler(SHAPETYPE.ST_NONE, "0", MODELS.MOD_Shapes_Single, 0, 0, FRAMES.FRM_Shape_Single, 0, 0,0,0),
               new SHAPE_Handler(SHAPETYPE.ST_SINGLE,  "1", MODELS.MOD_Shapes_Single, -1, -2, FRAMES.FRM_Shape_Single, 0,-22,-28,-25),

              //2*n
               new SHAPE_Handler(SHAPETYPE.ST_BOX,   "11,11", MODELS.MOD_Shape_Box, 25,25, FRAMES.FRM_Shape_Box, 0,0,0,0),
               new SHAPE_Handler(SHAPETYPE.ST_X,     "010,111,010", MODELS.MOD_Shape_X, 25+25, 25+25, FRAMES.FRM_Shape_X, 0,-25,-25,-25),
               new SHAPE_Handler(SHAPETYPE.ST_TWO_A, "11", MODELS.MOD_Shape_TwoA, 26, 0, FRAMES.FRM_Shape_TwoA, MathHelper.PiOver2,0,-25,-25),
               new SHAPE_Handler(SHAPETYPE.ST_TWO_B, "1,1", MODELS.MOD_Shape_TwoA, 0, 25, FRAMES.FRM_Shape_TwoA, 0,-25,0,-25),
               new SHAPE_Handler(SHAPETYPE.ST_THREE_A, "1,1,1", MODELS.MOD_Shape_Three, 0, 25 + 25, FRAMES.FRM_Shape_Three, 0,-25,25,-25),
               new SHAPE_Handler(SHAPETYPE.ST_THREE_B, "111", MODELS.MOD_Shape_Three, 25 + 25, 0, FRAMES.FRM_Shape_Three, MathHelper.PiOver2,25,-25,-25),

               new SHAPE_Handler(SHAPETYPE.ST_SMALL_L_A, "11,10", MODELS.MOD_Shape_Small_L, 25,24, FRAMES.FRM_Shapes_Small_L, MathHelper.PiOver2,0,0,0),
               new SHAPE_Handler(SHAPETYPE.ST_SMALL_L_B, "11,01", MODELS.MOD_Shape_Small_L, 27,26, FRAMES.FRM_Shapes_Small_L, -MathHelper.Pi,0,0,0),
               new SHAPE_Handler(SHAPETYPE.ST_SMALL_L_C, "10,11", MODELS.MOD_Shape_Small_L, 26,24, FRAMES.FRM_Shapes_Small_L, 0,0,0,0),
               new SHAPE_Handler(SHAPETYPE.ST_SMALL_L_D, "01,11", MODELS.MOD_Shape_Small_L, 25,25, FRAMES.FRM_Shapes_Small_L, -MathHelper.PiOver2,0,0,0),

               new SHAPE_Handler(SHAPETYPE.ST_T_A, "111,01", MODELS.MOD_Shape_T, 25+25+2,24-1, FRAMES.FRM_Shape_T, MathHelper.PiOver2,25,0,0),
               new SHAPE_Handler(SHAPETYPE.ST_T_B, "010,111", MODELS.MOD_Shape_T, 25+25,25+1, FRAMES.FRM_Shape_T, -MathHelper.PiOver2,25,0,0),

               new SHAPE_Handler(SHAPETYPE.ST_T_C, "01,11,01", MODELS.MOD_Shape_T, 25+1+1,50+1, FRAMES.FRM_Shape_T, MathHelper.Pi,0,25,0),
               new SHAPE_Handler(SHAPETYPE.ST_T_D, "10,11,10", MODELS.MOD_Shape_T, 25,50, FRAMES.FRM_Shape_T,0,0,25,0),

               new SHAPE_Handler(SHAPETYPE.ST_UP_L_A, "11,10,10", MODELS.MOD_Shape_Up_L, 25,50, FRAMES.FRM_Shapes_Up_L,0,0,25,0),
               new SHAPE_Handler(SHAPETYPE.ST_UP_L_B, "111,001", MODELS.MOD_Shape_Up_L, 25+25+2,25-1, FRAMES.FRM_Shapes_Up_L, MathHelper.PiOver2,25,0,0),

               new SHAPE_Handler(SHAPETYPE.ST_UP_L_C, "01,01,11", MODELS.MOD_Shape_Up_L, 25,50, FRAMES.FRM_Shapes_Up_L, MathHelper.Pi,0,25,0),
               new SHAPE_Handler(SHAPETYPE.ST_UP_L_D, "1,111", MODELS.MOD_Shape_Up_L, 25+25,25,FRAMES.FRM_Shapes_Up_L, -MathHelper.PiOver2,25,0,0),

               new SHAPE_Handler(SHAPETYPE.ZIG_ZAG_1_A, "110,011", MODELS.MOD_Shape_ZigZagB, 25+25,25,FRAMES.FRM_Shapes_Zig_ZapB,0 ,0,0,0),
               new SHAPE_Handler(SHAPETYPE.ZIG_ZAG_1_B, "01,11,10",MODELS.MOD_Shape_ZigZagB, 25,25+ 25, FRAMES.FRM_Shapes_Zig_ZapB, MathHelper.PiOver2,0,0,0),

               new SHAPE_Handler(SHAPETYPE.ZIG_ZAG_2_A, "011,110", MODELS.MOD_Shape_ZigZagA, 25+ 25,25,FRAMES.FRM_Shapes_Zig_ZagA,0,0,0,0),
               new SHAPE_Handler(SHAPETYPE.ZIG_ZAG_2_B, "10,11,01", MODELS.MOD_Shape_ZigZagA, 25, 25+ 25, FRAMES.FRM_Shapes_Zig_ZagA, MathHelper.PiOver2,0,0,0),

               new SHAPE_Handler(SHAPETYPE.ST_L_A, "10,10,11", MODELS.MOD_Shape_L, 25,25 + 25-2, FRAMES.FRM_Shapes_L,0 ,0,25,0),
               new SHAPE_Handler(SHAPETYPE.ST_L_B, "111,100", MODELS.MOD_Shape_L, 25+ 25,25 - 2, FRAMES.FRM_Shapes_L, MathHelper.PiOver2,25,0,0),

               new SHAPE_Handler(SHAPETYPE.ST_L_C, "11,01,01", MODELS.MOD_Shape_L, 26,25+ 25-1, FRAMES.FRM_Shapes_L, MathHelper.Pi,0,25,0),
               new SHAPE_Handler(SHAPETYPE.ST_L_D, "001,111",MODELS.MOD_Shape_L, 25+ 25,25,FRAMES.FRM_Shapes_L, -MathHelper.PiOver2,25,0,0),

               new SHAPE_Handler(SHAPETYPE.ST_C_A, "111,101", MODELS.MOD_Shape_C,  51,23,FRAMES.FRM_Shape_C,MathHelper.PiOver2, 75,0,-25),
               new SHAPE_Handler(SHAPETYPE.ST_C_B, "101,111", MODELS.MOD_Shape_C,  51,25,FRAMES.FRM_Shape_C,-MathHelper.PiOver2,-26,0,-25),
               new SHAPE_Handler(SHAPETYPE.ST_C_C, "11,01,11", MODELS.MOD_Shape_C, 25, 50,FRAMES.FRM_Shape_C,MathHelper.Pi, 4,75,-25),
               new SHAPE_Handler(SHAPETYPE.ST_C_D, "11,1,11", MODELS.MOD_Shape_C, 25,50,FRAMES.FRM_Shape_C,0,0,-25,-25),

        };
    }
}

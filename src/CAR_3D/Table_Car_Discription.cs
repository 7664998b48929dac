/*
 * Builds and serves one lazily created table that describes each drivable vehicle as an array of
 * part slots. Each slot holds a position offset plus either a model to draw or a collision range.
 * The constructor fills one array per vehicle in CARS order and adds a matching name code to a
 * parallel list, then creates random avatars and requests colour textures; every part with a model
 * asks the page loader to preload it as the part is built. Each static getter builds the instance
 * on first use, so Game1.m_gGameData must already exist by then. The signed-in player's avatar
 * description arrives later through an asynchronous callback started by SetUpAvatarPlayer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using CAR_3D;
using TheGame;
using GAME;
using ENGINE;

namespace CAR_3D
{
    /// <summary>
    /// Keeps its single shared instance in m_Car_Discription; callers reach the tables through the
    /// static getters, each of which creates that instance if it is still null.
    /// </summary>
    public class Table_Car_Discription
    {
        /// <summary>
        /// Values index each vehicle's Car_Parts_Detials array: NONE is 0, BASE_OFFSET 1 up to
        /// COLL_BR 20, and MAX is 21, the array length.
        /// </summary>
        public enum CARPARTS
        {
            NONE = 0,                   //used to say dont draw what ever the part id would have drawn
            BASE_OFFSET,                //place holder to make it easier to create parts
            WHEEL_BACK_LEFT,            //which wheel is back left    
            WHEEL_BACK_RIGHT,           //which wheel is back r8ght   
            WHEEL_FRONT_LEFT,           //which wheel is front left   
            WHEEL_FRONT_RIGHT,          //which wheel is front right  
            STEARING_WHEEL,             //which wheel is the stearing wheel   
            AVATAR_DRIVING,             //where to draw the avatar in the driver position 
            AVATAR_PASSANGER_FR,        //where to draw the avatar in the front passnger seat
            AVATAR_PASSANGER_BL,        //where to draw the avatar in the back passnger lhs
            AVATAR_PASSANGER_BR,        //where to draw the avatar in the back passnger rhs
            BASE_GLASS,                 //placer to make window
            WHEELS_DEPTH,               //where to draw wheels when car is driving for ground mapping
            INSIDE_CAMERA,              //offset from avatar
            HEADLIGHTS,                 //To Draw lights
            UNDERCARRAGE_FT,            //What to draw underneath the front to make it all look seemless when on slopes
            COLL_MID,
            COLL_FL,
            COLL_FR,
            COLL_BL,
            COLL_BR,
            MAX,
            /// <summary>
            /// COLL_START and COLL_END bound the five collision slots, COLL_MID through COLL_BR (16
            /// to 20), with COLL_END being one past the last.
            /// </summary>
            COLL_START = COLL_MID,
            COLL_END = MAX,
        };

        /// <summary>
        /// Names Menu_PickCar uses for the CARPARTS slots it draws.
        /// </summary>
        public enum Car_Parts
        {
            /// <summary>
            /// Each value is the same integer as its CARPARTS slot, so casting either enum to int
            /// reaches the same array entry; MAX_SIZE is 21.
            /// </summary>
            BASE_BODY = (int)CARPARTS.BASE_OFFSET,
            WHEEL_1 = (int)CARPARTS.WHEEL_BACK_LEFT,
            WHEEL_2 = (int)CARPARTS.WHEEL_BACK_RIGHT,
            WHEEL_3 = (int)CARPARTS.WHEEL_FRONT_LEFT,
            WHEEL_4 = (int)CARPARTS.WHEEL_FRONT_RIGHT,
            ANIMATED_DRIVER = (int)CARPARTS.AVATAR_DRIVING,
            BOARD_1 = (int)CARPARTS.BASE_GLASS,
            CRASH_ZONE = (int)CARPARTS.WHEELS_DEPTH,
            DRIVER_SLOT = (int)CARPARTS.HEADLIGHTS,
            BOARD_2 = (int)CARPARTS.UNDERCARRAGE_FT,
            MAX_SIZE = (int)CARPARTS.MAX,
        };

        /// <summary>
        /// Values are indices into both m_CarList and m_CarNameList, so their order must match the
        /// order of the Add calls in the constructor; CARS_QUAD is an alias of CARS_QUAD_BIKE (2).
        /// </summary>
        public enum CARS
        {
            CARS_START = 0,
            CARS_JEEP_RIGHTHAND = CARS_START,
            CARS_JEEP_LEFTHAND = 1,
            CARS_QUAD_BIKE = 2,
            CARS_SIDE_BY_SIDE = 3,
            CARS_MONSTER_JEEP = 4,
            CARS_MAX = 5,
            CARS_QUAD = CARS_QUAD_BIKE,
            /// <summary>
            /// Number of cars, the upper bound of the 1-based car menu value.
            /// </summary>
            CAR_QTY = CARS_MAX,
        };

        /// <summary>
        /// Values 0 to 13 are the picks and 14 to 20 the menu entries; AVATAT_MAX is 21.
        /// </summary>
        public enum AVATAR_INDEX
        {
            AVATAR_START = 0,
            AVATAR_PICK_A = AVATAR_START,
            AVATAR_PICK_B = 1,
            AVATAR_PICK_C = 2,
            AVATAR_PICK_D = 3,
            AVATAR_PICK_E = 4,
            AVATAR_PICK_F = 5,
            AVATAR_PICK_G = 6,
            AVATAR_PICK_H = 7,
            AVATAR_PICK_I = 8,
            AVATAR_PICK_J = 9,
            AVATAR_PICK_K = 10,
            AVATAR_PICK_L = 11,
            AVATAR_PICK_M = 12,
            AVATAR_PICK_N = 13,

            AVATAR_MENU_1 = 14,
            AVATAR_MENU_2 = 15,
            AVATAR_MENU_3 = 16,
            AVATAR_MENU_4 = 17,
            AVATAR_MENU_5 = 18,
            AVATAR_MENU_6 = 19,
            AVATAR_MENU_7 = 20,

            AVATAT_MAX = 21,

        };

        /// <summary>
        /// Shared instance, created by the first call to any static getter and reused after that.
        /// </summary>
        static public Table_Car_Discription m_Car_Discription;

        /// <summary>
        /// One part array per vehicle, indexed by (int)CARS.
        /// </summary>
        List<Car_Parts_Detials[]> m_CarList;
        /// <summary>
        /// Display-text code for each vehicle, kept at the same index as its part array in
        /// m_CarList.
        /// </summary>
        List<LANGUAGETEXT_CODESIDE> m_CarNameList;

        /// <summary>
        /// One slot of a vehicle description: a position offset with either a model to draw or, for
        /// collision slots, a range.
        /// </summary>
        public class Car_Parts_Detials
        {
            public Vector3 m_vecOffSetPos;
            /// <summary>
            /// MOD_LASTID here means the slot has no model and only supplies a position.
            /// </summary>
            public MODELS m_ModelID;
            /// <summary>
            /// Only the range constructor sets this; parts built with a model keep the default 0.
            /// </summary>
            public int m_nCollisionRange;
            public Car_Parts_Detials(Vector3 _vecOffSet, MODELS _ModelID)
            {
                m_vecOffSetPos = _vecOffSet;
                m_ModelID = _ModelID;

                // Slots marked MOD_LASTID skip the preload, so position-only parts request nothing
                // from the page loader.
                if (m_ModelID != MODELS.MOD_LASTID)
                {
                    Game1.m_gGameData.m_Pages.PreRequestLoadModel(m_ModelID);
                }
            }

            /// <summary>
            /// Collision-slot constructor: stores the offset and range, sets the model to
            /// MOD_LASTID, and requests no load.
            /// </summary>
            public Car_Parts_Detials(Vector3 _vecOffSet, int _nRange)
            {
                m_vecOffSetPos = _vecOffSet;
                m_nCollisionRange = _nRange;
                m_ModelID = MODELS.MOD_LASTID;
            }
        }

        /// <summary>
        /// Starts at 21, the value of AVATAT_MAX.
        /// </summary>
        public int m_nAVATAT_MapTotal =(int) AVATAR_INDEX.AVATAT_MAX;

        /// <summary>
        /// Random avatars made by CreateAvatarList, read back by index through GetAvatarControl.
        /// </summary>
        List<AvatarControl > m_CreatedAvatars;

        /// <summary>
        /// Stays null until LoadAvatarDescription runs after SetUpAvatarPlayer's request completes.
        /// </summary>
        AvatarDescription m_AvatarDescription_SignedIn = null;

        /// <summary>
        /// Callback passed to BeginGetFromGamer; it stores the finished description for
        /// GetSingedInAvatar to return.
        /// </summary>
        void LoadAvatarDescription(IAsyncResult result)
        {
            m_AvatarDescription_SignedIn = AvatarDescription.EndGetFromGamer(result);
        }

        //this sets up a list of the models used for what ever car is being rendered
        public Table_Car_Discription()
        {
            m_CarList = new List<Car_Parts_Detials[]>();
            m_CarNameList = new List<LANGUAGETEXT_CODESIDE >();
            m_CreatedAvatars = new List<AvatarControl>();

            // Each vehicle array has 21 slots; any slot not assigned below stays null, including
            // slot 0 (NONE), so readers have to check a slot for null before reading its fields.
            Table_Car_Discription.Car_Parts_Detials[] JeepParts = new Table_Car_Discription.Car_Parts_Detials[(int)Table_Car_Discription.CARPARTS.MAX];

            // The body sits at z 36; the back wheel slots use z 31 and the front ones z -36, so
            // front slots in these tables take negative z.
            JeepParts[(int) CARPARTS.BASE_OFFSET] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 36.0f), MODELS.MOD_Jeep_Body_Open);
            JeepParts[(int) CARPARTS.BASE_GLASS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Jeep_Glass);
            JeepParts[(int) CARPARTS.HEADLIGHTS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Jeep_HeadLights);
            

            JeepParts[(int) CARPARTS.WHEEL_BACK_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-20.0f, 0.0f, 31.0f), MODELS.MOD_Car_Wheel_Left);
            JeepParts[(int) CARPARTS.WHEEL_BACK_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(20.0f, 0.0f, 31.0f), MODELS.MOD_Car_Wheel_Right);

            JeepParts[(int) CARPARTS.WHEEL_FRONT_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-20.0f, 0.0f, -36.0f), MODELS.MOD_Car_Wheel_Left);
            JeepParts[(int) CARPARTS.WHEEL_FRONT_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(20.0f, 0.0f, -36.0f), MODELS.MOD_Car_Wheel_Right);



            // The driver is at x 10, with the steering wheel at the same x and the front passenger
            // mirrored at x -10; the inside camera below is at x 11, beside the driver.
            JeepParts[(int) CARPARTS.AVATAR_DRIVING] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -4.0f, 5.0f), MODELS.MOD_LASTID);
            JeepParts[(int) CARPARTS.STEARING_WHEEL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, 22.0f, -10.0f), MODELS.MOD_Jeep_StearingWheel);
            JeepParts[(int) CARPARTS.AVATAR_PASSANGER_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, -4.0f, 5.0f), MODELS.MOD_LASTID);
            JeepParts[(int) CARPARTS.AVATAR_PASSANGER_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -4.0f, 34.0f), MODELS.MOD_LASTID);
            JeepParts[(int) CARPARTS.AVATAR_PASSANGER_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, -4.0f, 34.0f), MODELS.MOD_LASTID);


            // WHEELS_DEPTH and INSIDE_CAMERA carry only a position; MOD_LASTID keeps them from
            // loading a model.
            JeepParts[(int) CARPARTS.WHEELS_DEPTH] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(7.0f, 15.0f, 0.0f), MODELS.MOD_LASTID);
            JeepParts[(int) CARPARTS.INSIDE_CAMERA] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(11.0f, 40.0f, -30.0f), MODELS.MOD_LASTID);

            // Five collision points: a central one of range 30 at z -35 and four corners of range
            // 23 at x plus or minus 12, placed at z -70 and z 0.
            JeepParts[(int) CARPARTS.COLL_MID] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 30.0f, -35.0f), 30);
            JeepParts[(int) CARPARTS.COLL_FL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(12.0f, 20.0f, -70.0f), 23);
            JeepParts[(int) CARPARTS.COLL_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-12.0f, 20.0f, -70.0f), 23);
            JeepParts[(int) CARPARTS.COLL_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(12.0f, 20.0f, 0.0f), 23);
            JeepParts[(int) CARPARTS.COLL_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-12.0f, 20.0f, 0.0f), 23);



            // Adding the name and the part array together keeps both lists on index 0, which
            // CARS_JEEP_RIGHTHAND reads.
            m_CarNameList.Add(LANGUAGETEXT_CODESIDE.TXT_CAR_JEEP_RIGHTHAND);
            m_CarList.Add(JeepParts);
         
            // Same as the first jeep except that the driver, steering wheel and inside camera move
            // to negative x (-10, -10, -11) and the front passenger moves to x 10; the back
            // passengers, wheels and collision points are unchanged.
            Table_Car_Discription.Car_Parts_Detials[] JeepLeftHandParts = new Table_Car_Discription.Car_Parts_Detials[(int)Table_Car_Discription.CARPARTS.MAX];

            JeepLeftHandParts[(int)CARPARTS.BASE_OFFSET] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 36.0f), MODELS.MOD_Jeep_Body_Open);
            JeepLeftHandParts[(int)CARPARTS.BASE_GLASS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Jeep_Glass);
            JeepLeftHandParts[(int)CARPARTS.HEADLIGHTS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Jeep_HeadLights);		

            JeepLeftHandParts[(int)CARPARTS.WHEEL_BACK_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-20.0f, 0.0f, 31.0f), MODELS.MOD_Car_Wheel_Left);
            JeepLeftHandParts[(int)CARPARTS.WHEEL_BACK_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(20.0f, 0.0f, 31.0f), MODELS.MOD_Car_Wheel_Right);

            JeepLeftHandParts[(int) CARPARTS.WHEEL_FRONT_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-20.0f, 0.0f, -36.0f), MODELS.MOD_Car_Wheel_Left);
            JeepLeftHandParts[(int) CARPARTS.WHEEL_FRONT_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(20.0f, 0.0f, -36.0f), MODELS.MOD_Car_Wheel_Right);

            JeepLeftHandParts[(int)CARPARTS.AVATAR_DRIVING] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, -4.0f, 5.0f), MODELS.MOD_LASTID);
            JeepLeftHandParts[(int)CARPARTS.STEARING_WHEEL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, 22.0f, -10.0f), MODELS.MOD_Jeep_StearingWheel);
            JeepLeftHandParts[(int)CARPARTS.AVATAR_PASSANGER_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -4.0f, 5.0f), MODELS.MOD_LASTID);
            JeepLeftHandParts[(int)CARPARTS.AVATAR_PASSANGER_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -4.0f, 34.0f), MODELS.MOD_LASTID);
            JeepLeftHandParts[(int)CARPARTS.AVATAR_PASSANGER_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, -4.0f, 34.0f), MODELS.MOD_LASTID);

            JeepLeftHandParts[(int)CARPARTS.WHEELS_DEPTH] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(7.0f, 15.0f, 0.0f), MODELS.MOD_LASTID);
            JeepLeftHandParts[(int) CARPARTS.INSIDE_CAMERA] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-11.0f, 40.0f, -30.0f), MODELS.MOD_LASTID);


            JeepLeftHandParts[(int)CARPARTS.COLL_MID] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 30.0f, -35.0f), 30);
            JeepLeftHandParts[(int)CARPARTS.COLL_FL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(12.0f, 20.0f, -70.0f), 23);
            JeepLeftHandParts[(int)CARPARTS.COLL_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-12.0f, 20.0f, -70.0f), 23);
            JeepLeftHandParts[(int)CARPARTS.COLL_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(12.0f, 20.0f, 0.0f), 23);
            JeepLeftHandParts[(int)CARPARTS.COLL_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-12.0f, 20.0f, 0.0f), 23);

            // Index 1, matching CARS_JEEP_LEFTHAND.
            m_CarNameList.Add(LANGUAGETEXT_CODESIDE.TXT_CAR_JEEP_LEFTHAND);
            m_CarList.Add(JeepLeftHandParts);

            // The quad leaves the glass, steering wheel, passenger, undercarriage, COLL_FR and
            // COLL_BR slots null, so only COLL_MID, COLL_FL and COLL_BL are set, all with range
            // 20.
            Table_Car_Discription.Car_Parts_Detials[] QuadBikeParts = new Table_Car_Discription.Car_Parts_Detials[(int)Table_Car_Discription.CARPARTS.MAX];

            QuadBikeParts[(int)CARPARTS.BASE_OFFSET] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 36.0f), MODELS.MOD_QuadBike);
            QuadBikeParts[(int)CARPARTS.HEADLIGHTS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Quad_HeadLights);

            // The wheels are narrower than the jeep's, at x plus or minus 7, with the back pair at
            // z 20 and the front pair at z -14.
            QuadBikeParts[(int)CARPARTS.WHEEL_BACK_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-7.0f, 0.0f, 20.0f), MODELS.MOD_Quad_Wheel_Left);
            QuadBikeParts[(int)CARPARTS.WHEEL_BACK_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(7.0f, 0.0f, 20.0f), MODELS.MOD_Quad_Wheel_Right);

            QuadBikeParts[(int)CARPARTS.WHEEL_FRONT_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-7.0f, 0.0f, -14.0f), MODELS.MOD_Quad_Wheel_Left);
            QuadBikeParts[(int)CARPARTS.WHEEL_FRONT_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(7.0f, 0.0f, -14.0f), MODELS.MOD_Quad_Wheel_Right);



            // Single rider on the centre line at x 0, slightly back at z 10.
            QuadBikeParts[(int)CARPARTS.AVATAR_DRIVING] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, -4.0f, 10.0f), MODELS.MOD_LASTID);

            QuadBikeParts[(int)CARPARTS.WHEELS_DEPTH] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(5.0f, 10.0f, 0.0f), MODELS.MOD_LASTID);
            QuadBikeParts[(int)CARPARTS.INSIDE_CAMERA] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 35.0f, -20.0f), MODELS.MOD_LASTID);

            QuadBikeParts[(int)CARPARTS.COLL_MID] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 30.0f, -35.0f), 20);
            // The two extra collision points also sit on the centre line at x 0, one ahead at z
            // -50 and one at z -15.
            QuadBikeParts[(int)CARPARTS.COLL_FL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 15.0f, -50.0f), 20);

            QuadBikeParts[(int)CARPARTS.COLL_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 15.0f, -15.0f), 20);

            // Index 2, matching CARS_QUAD_BIKE.
            m_CarNameList.Add(LANGUAGETEXT_CODESIDE.TXT_CAR_QUAD);
            m_CarList.Add(QuadBikeParts);

            // The side-by-side has no glass, steering wheel, passenger or undercarriage slots; its
            // headlights reuse the jeep headlight model but are offset to (0, -4, 20).
            Table_Car_Discription.Car_Parts_Detials[] SideBySideParts = new Table_Car_Discription.Car_Parts_Detials[(int)Table_Car_Discription.CARPARTS.MAX];

            SideBySideParts[(int)CARPARTS.BASE_OFFSET] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 36.0f), MODELS.MOD_SideBySide_Body);
            SideBySideParts[(int)CARPARTS.HEADLIGHTS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, -4.0f, 20.0f), MODELS.MOD_Jeep_HeadLights);

            // The wheels sit at x plus or minus 14, with the back pair at z 25 and the front pair
            // at z -28.
            SideBySideParts[(int)CARPARTS.WHEEL_BACK_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-14.0f, 0.0f, 25.0f), MODELS.MOD_SbS_Wheel_Left);
            SideBySideParts[(int)CARPARTS.WHEEL_BACK_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(14.0f, 0.0f, 25.0f), MODELS.MOD_SbS_Wheel_Right);

            SideBySideParts[(int)CARPARTS.WHEEL_FRONT_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-14.0f, 0.0f, -28.0f), MODELS.MOD_SbS_Wheel_Left);
            SideBySideParts[(int)CARPARTS.WHEEL_FRONT_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(14.0f, 0.0f, -28.0f), MODELS.MOD_SbS_Wheel_Right);



            // The driver sits lower than in the jeep, at y -10 instead of -4.
            SideBySideParts[(int)CARPARTS.AVATAR_DRIVING] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -10.0f, 5.0f), MODELS.MOD_LASTID);

            SideBySideParts[(int)CARPARTS.WHEELS_DEPTH] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(9.0f, 13.0f, 0.0f), MODELS.MOD_LASTID);

            SideBySideParts[(int)CARPARTS.INSIDE_CAMERA] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(11.0f, 40.0f, -30.0f), MODELS.MOD_LASTID);

            // Central range 25, corners range 20 at x plus or minus 12, placed at z -63 and z -10.
            SideBySideParts[(int)CARPARTS.COLL_MID] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 30.0f, -35.0f), 25);
            SideBySideParts[(int)CARPARTS.COLL_FL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(12.0f, 20.0f, -63.0f), 20);
            SideBySideParts[(int)CARPARTS.COLL_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-12.0f, 20.0f, -63.0f), 20);
            SideBySideParts[(int)CARPARTS.COLL_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(12.0f, 20.0f, -10.0f), 20);
            SideBySideParts[(int)CARPARTS.COLL_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-12.0f, 20.0f, -10.0f), 20);

            // Index 3, matching CARS_SIDE_BY_SIDE.
            m_CarNameList.Add(LANGUAGETEXT_CODESIDE.TXT_CAR_SIDEBYSIDE);
            m_CarList.Add(SideBySideParts);

          
            // Uses the jeep body, glass, headlights and left-hand seating of JeepLeftHandParts,
            // but with monster wheel models set wider at x plus or minus 25.
            Table_Car_Discription.Car_Parts_Detials[] JeepParts2 = new Table_Car_Discription.Car_Parts_Detials[(int)Table_Car_Discription.CARPARTS.MAX];

            JeepParts2[(int)CARPARTS.BASE_OFFSET] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 36.0f), MODELS.MOD_Jeep_Body_Open);
            JeepParts2[(int)CARPARTS.BASE_GLASS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Jeep_Glass);
            JeepParts2[(int)CARPARTS.HEADLIGHTS] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 0.0f, 0.0f), MODELS.MOD_Jeep_HeadLights);		

            JeepParts2[(int)CARPARTS.WHEEL_BACK_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-25.0f, 0.0f, 31.0f), MODELS.MOD_Monster_Wheel_Left);
            JeepParts2[(int)CARPARTS.WHEEL_BACK_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(25.0f, 0.0f, 31.0f), MODELS.MOD_Monster_Wheel_Right);

            JeepParts2[(int)CARPARTS.WHEEL_FRONT_LEFT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-25.0f, 0.0f, -36.0f), MODELS.MOD_Monster_Wheel_Left);
            JeepParts2[(int)CARPARTS.WHEEL_FRONT_RIGHT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(25.0f, 0.0f, -36.0f), MODELS.MOD_Monster_Wheel_Right);



            JeepParts2[(int)CARPARTS.AVATAR_DRIVING] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, -4.0f, 5.0f), MODELS.MOD_LASTID);
            JeepParts2[(int)CARPARTS.STEARING_WHEEL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, 22.0f, -10.0f), MODELS.MOD_Jeep_StearingWheel);
            JeepParts2[(int)CARPARTS.AVATAR_PASSANGER_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -4.0f, 5.0f), MODELS.MOD_LASTID);
            JeepParts2[(int)CARPARTS.AVATAR_PASSANGER_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(10.0f, -4.0f, 34.0f), MODELS.MOD_LASTID);
            JeepParts2[(int)CARPARTS.AVATAR_PASSANGER_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-10.0f, -4.0f, 34.0f), MODELS.MOD_LASTID);


            // Deeper wheel offset (27, 24, 0); this is the only vehicle that fills UNDERCARRAGE_FT
            // with a model, placed at y -5, and its inside camera is raised to y 60.
            JeepParts2[(int)CARPARTS.WHEELS_DEPTH] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(27.0f, 24.0f, 0.0f), MODELS.MOD_LASTID);
            JeepParts2[(int)CARPARTS.UNDERCARRAGE_FT] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, -5.0f, 0.0f), MODELS.MOD_Monster_Under_FT);
            JeepParts2[(int)CARPARTS.INSIDE_CAMERA] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-11.0f, 60.0f, -30.0f), MODELS.MOD_LASTID);

            // Collision points are raised and widened: the centre has range 35 at y 40, and the
            // corners have range 24 at x plus or minus 26, placed at z -68 and z 4.
            JeepParts2[(int)CARPARTS.COLL_MID] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(0.0f, 40.0f, -35.0f), 35);
            JeepParts2[(int)CARPARTS.COLL_FL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(26.0f, 25.0f, -68.0f), 24);
            JeepParts2[(int)CARPARTS.COLL_FR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-26.0f, 25.0f, -68.0f), 24);
            JeepParts2[(int)CARPARTS.COLL_BL] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(26.0f, 25.0f, 4.0f), 24);
            JeepParts2[(int)CARPARTS.COLL_BR] = new Table_Car_Discription.Car_Parts_Detials(new Vector3(-26.0f, 25.0f, 4.0f), 24);



            // Index 4, matching CARS_MONSTER_JEEP; both lists now hold 5 entries, equal to
            // CARS_MAX.
            m_CarNameList.Add(LANGUAGETEXT_CODESIDE.TXT_CAR_JEEP_MONSTER);
            m_CarList.Add(JeepParts2);
            
           
            // These run only after all five vehicles are stored; GetAvatarControl depends on the
            // list this fills.
            CreateAvatarList();
            LoadColorsTextures();

        }



        /// <summary>
        /// Walks Table_Color.ColorTable from index 1 and asks the page loader to load each entry's
        /// resource if it is not already loaded.
        /// </summary>
        public void LoadColorsTextures()
        {
            int nColorIndex = 1; //dont need first as already in memory
            int nParticleID = 0;

            nParticleID = Table_Color.ColorTable[nColorIndex];

            // The value 93 ends the walk and is never requested; the loop has no other exit, so
            // the table must hold 93 at some index from 1 onward.
            while (nParticleID != 93)
            {
                Game1.m_gGameData.m_Pages.RequestLoadIfNot(nParticleID);
                nColorIndex++;
                nParticleID = Table_Color.ColorTable[nColorIndex];
            }
        }


        /// <summary>
        /// Creates one avatar per index from AVATAR_START up to, but not including, AVATAR_MENU_7
        /// (20), so 20 entries with indices 0 to 19; each gets a random description and a renderer
        /// built from that description.
        /// </summary>
        public void CreateAvatarList()
        {
            for (AVATAR_INDEX i = AVATAR_INDEX.AVATAR_START; i < AVATAR_INDEX.AVATAR_MENU_7; i++)
            {
                AvatarControl NewAvatarControl = new AvatarControl();
                NewAvatarControl.m_AvatarDescription = AvatarDescription.CreateRandom();
                NewAvatarControl.m_AvatarRenderer = new AvatarRenderer(NewAvatarControl.m_AvatarDescription);
                m_CreatedAvatars.Add(NewAvatarControl);
            }
        }

       /// <summary>
       /// Starts an asynchronous fetch of the main active pad's signed-in gamer avatar; the result
       /// lands in m_AvatarDescription_SignedIn through LoadAvatarDescription.
       /// </summary>
       public void SetUpAvatarPlayer()
        {
            // Casts the pad number returned by GetMainActivePad directly to PlayerIndex.
            PlayerIndex eCurrentPlayerIndex = (PlayerIndex)GameCode.m_Controls.GetMainActivePad();

            // With no gamer signed in on that pad, nothing is requested and the stored description
            // keeps its current value.
            if (Gamer.SignedInGamers[eCurrentPlayerIndex] != null)
            {
                AvatarDescription.BeginGetFromGamer(Gamer.SignedInGamers[eCurrentPlayerIndex],
                        LoadAvatarDescription,
                        null);
            }
        }

        /// <summary>
        /// Returns the shared instance, creating it first if needed; creating it fills all the
        /// tables and starts the avatar and colour loading described above.
        /// </summary>
        public static Table_Car_Discription GetBase()
        {
            if (m_Car_Discription == null)
            {
                m_Car_Discription = new Table_Car_Discription();
            }

            return m_Car_Discription;
        }

        /// <summary>
        /// Returns the stored array itself, so any change a caller makes to it is seen by every
        /// later caller; eCarId must be 0 to 4, and CARS_MAX is out of range for the list.
        /// </summary>
        public static Car_Parts_Detials[] GetCarPartsTable(CARS eCarId)
        {
            if (m_Car_Discription == null)
            {
                m_Car_Discription = new Table_Car_Discription();
            }
            return m_Car_Discription.m_CarList[(int)eCarId];
        }
        /// <summary>
        /// Looks up the vehicle's text code at the same index as its parts and converts it to
        /// display text through the game's language object.
        /// </summary>
        public static string GetCarPartsName(CARS eCarId)
        {
            if (m_Car_Discription == null)
            {
                m_Car_Discription = new Table_Car_Discription();
            }

             LANGUAGETEXT_CODESIDE eTextCode = m_Car_Discription.m_CarNameList[(int)eCarId];

             return Game1.m_gGameData.m_Language.GetDisplayText(eTextCode);
        }
   

        /// <summary>
        /// Valid indices are 0 to 19, the entries made by CreateAvatarList.
        /// </summary>
        public static AvatarControl GetAvatarControl(int _index)
        {
            if (m_Car_Discription == null)
            {
                m_Car_Discription = new Table_Car_Discription();
            }
            return m_Car_Discription.m_CreatedAvatars[_index];
        }

        /// <summary>
        /// Returns null until an avatar request started by SetUpAvatarPlayer has completed.
        /// </summary>
        public static AvatarDescription GetSingedInAvatar()
        {
            if (m_Car_Discription == null)
            {
                m_Car_Discription = new Table_Car_Discription();
            }
            return m_Car_Discription.m_AvatarDescription_SignedIn;
        }

    }
}

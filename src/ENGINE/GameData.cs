/*
 * Holds the game's data model and its stage-pattern interpreter. GameData.Init builds every data
 * manager in a fixed order and calls Load_RawData on most of them, then starts a background thread
 * that polls the page manager for file requests. Stage_Manager keeps up to 190 stages of 200
 * PaternData entries each, filled by Add and then AddPatern, and PaternRunner reads those entries
 * two at a time through the global Game1.m_gGameData. The Key_ classes are small animation values,
 * each paired with Trans fields that start at zero. GScriptData and GScriptData_3D hold fixed
 * 100-slot node lists.
 */
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// One pattern entry holding a command number and its data word, both zero until AddPatern sets
    /// them; PaternRunner consumes two consecutive entries per fetch.
    /// </summary>
    public class PaternData 
    {
        /// <summary>
        /// Stage id 500 is redirected to stage 1; every other id indexes Stages directly, so
        /// it must be below 190.
        /// </summary>
        public int m_Command; // TheGame.Cmd...
        /// <summary>
        /// When this entry is the second of a fetched pair, PaternRunner copies its m_Command into
        /// nData2 and its m_Data into nData3.
        /// </summary>
        public int m_Data;

        public PaternData()
        {
            m_Command = 0;
            m_Data = 0;
        }
    }

    /// <summary>
    /// Walks one stage's pattern list. SetStageId or BackUp choose the stage and clear the current
    /// command, and Update loads the next command pair only while m_nCommand is 0, so a caller must
    /// set m_nCommand back to 0 before another fetch can happen.
    /// </summary>
    public class PaternRunner
    {
        public int StageId;
        /// <summary>
        /// Position counter into the stage's pattern list; Update halves it to get the array index,
        /// so the values 0 and 1 both read entries 0 and 1.
        /// </summary>
        public int NextStage;

        /// <summary>
        /// Current command, copied from m_Command of the first entry in the fetched pair; zero is
        /// the signal for Update to fetch.
        /// </summary>
        public int m_nCommand;
        public int nData1;
        public int nData2;
        public int nData3;
        public int nData4;

        /// <summary>
        /// Starts as RETCODE.NONE; neither BackUp nor SetStageId changes it.
        /// </summary>
        public RETCODE RetCode; 

        /// <summary>
        /// Starts on stage 0 at position 0 with no command, so the first Update fetches from
        /// Stages[0].
        /// </summary>
        public PaternRunner()
        {
            StageId = 0;
            NextStage = 0;

            m_nCommand = 0;

            nData1 = 0;
            nData1 = 0;
            nData2 = 0;
            nData3 = 0;

            RetCode =RETCODE.NONE;
        }

        /// <summary>
        /// Reads the shared Stage_Manager through the global game data on every call, so it returns
        /// null for any slot never passed to Stage_Manager.Add, and a negative id throws.
        /// </summary>
        public StageData GetStage(int id)
        {
            if (id == 500)
                id = 1;

            return Game1.m_gGameData.m_Stages.Stages[id];
        }

        /// <summary>
        /// Copies only the stage and position from another runner and clears m_nCommand, so the
        /// next Update refetches the pair at that position; the nData fields and RetCode keep their
        /// previous values.
        /// </summary>
        public void BackUp(PaternRunner _Stage)
        {
            StageId = _Stage.StageId;
            NextStage = _Stage.NextStage;
            m_nCommand = 0;

            return;
        }

        /// <summary>
        /// Resetting NextStage and m_nCommand to 0 makes the next Update read entries 0 and 1 of
        /// the new stage.
        /// </summary>
        public void SetStageId(int _Id)
        {
            // removed jump table but left the Vars around just incase i can use them 
            StageId = _Id;
            NextStage =  0;
            m_nCommand = 0;
        }

        /// <summary>
        /// Same reset as the int overload, with the STAGE enum cast to its underlying value to
        /// index Stages.
        /// </summary>
        public void SetStageId(STAGE _Id)
        {
            // removed jump table but left the Vars around just incase i can use them 
            StageId = (int)_Id;
            NextStage = 0;
            m_nCommand = 0;
        }

        /// <summary>
        /// Any exception during the fetch, such as an id outside Stages, an index past the
        /// 200-entry array or a null entry at the computed index, ends in the empty catch, and the
        /// fields already assigned keep their new values.
        /// </summary>
        public void Update()
        {
         try
            {
                // A non-zero command is left untouched, so repeated calls do nothing until the
                // command is cleared.
                if (m_nCommand == 0) //get the next command
                {
                    if (GetStage(this.StageId) != null)
                    {
                    // Example: NextStage 6 gives index 3, so entry 3 supplies the command and
                    // nData1, and entry 4 supplies nData2 and nData3.
                    int index = NextStage / 2;

                    // GetStage is called again for each read, so each field comes from the global
                    // Stages table as it is at that moment.
                    m_nCommand = GetStage(this.StageId).m_StageArray[index].m_Command;
                    nData1 = GetStage(this.StageId).m_StageArray[index].m_Data;

                    // A null second entry is handled here. At index 199, however, index + 1 is
                    // outside the array and throws instead, ending the fetch in the catch with
                    // m_nCommand and nData1 already set.
                    if (GetStage(this.StageId).m_StageArray[index + 1] != null)
                    {
                        nData2 = GetStage(this.StageId).m_StageArray[index + 1].m_Command;
                        nData3 = GetStage(this.StageId).m_StageArray[index + 1].m_Data;
                    }
                    else
                    {
                        nData2 = 0;
                        nData4 = 0;
                    }
                    }
                    else
                    {
                    	// With no stage at this id the runner stays idle with m_nCommand 0, so
                    	// every later Update repeats the same lookup.
                    	m_nCommand =  0;	
                    }
                }
            }catch{}
        }
    }

    #region Animation
    /// <summary>
    /// Angle key; the constructor always zeroes m_AngleTrans.
    /// </summary>
    public class Key_Rotation
    {
        public float m_Angle;

        public float m_AngleTrans;

        public Key_Rotation(float _a)
        {
            m_Angle = _a;
            m_AngleTrans = 0;
        }
    }

    /// <summary>
    /// The field initializers give 1 on each axis, but both constructors assign all three scale
    /// values, so those defaults are always replaced.
    /// </summary>
    public class Key_Scale
    {
        public float m_ScaleX = 1;
        public float m_ScaleY = 1;
        public float m_ScaleZ = 1;

        public float m_ScaleXTrans;
        public float m_ScaleYTrans;
        public float m_ScaleZTrans;

        /// <summary>
        /// In the two-axis form Z is fixed at 1, so GetVector3 leaves depth unscaled.
        /// </summary>
        public Key_Scale(float _ScaleX, float _ScaleY)
        {
            m_ScaleX = _ScaleX;
            m_ScaleY = _ScaleY;
            m_ScaleZ = 1;

            m_ScaleXTrans = 0;
            m_ScaleYTrans = 0;
            m_ScaleZTrans = 0;
        }

        public Key_Scale(float _ScaleX, float _ScaleY, float _ScaleZ)
        {
            m_ScaleX = _ScaleX;
            m_ScaleY = _ScaleY;
            m_ScaleZ = _ScaleZ;

            m_ScaleXTrans = 0;
            m_ScaleYTrans = 0;
            m_ScaleZTrans = 0;
        }

        /// <summary>
        /// For a key built with two arguments, the result is (x, y, 1).
        /// </summary>
        public Vector3 GetVector3()
        {
            return new Vector3(m_ScaleX, m_ScaleY, m_ScaleZ);
        }

        /// <summary>
        /// Drops m_ScaleZ and returns only X and Y.
        /// </summary>
        public Vector2 GetVector2()
        {
            return new Vector2(m_ScaleX, m_ScaleY);
        }
    }

    /// <summary>
    /// Position key with per-axis Trans values, which both constructors zero.
    /// </summary>
    public class Key_Position
    {
        public float m_X;
        public float m_Y;
        public float m_Z;

        public float m_xTrans;
        public float m_yTrans;
        public float m_zTrans;

        /// <summary>
        /// The two-axis form places the key at depth 0.
        /// </summary>
        public Key_Position(float _x, float _y)
        {
            m_X = _x;
            m_Y = _y;
            m_Z = 0;

            m_xTrans = 0;
            m_yTrans = 0;
            m_zTrans = 0;
        }

        public Key_Position(float _x, float _y, float _z)
        {
            m_X = _x;
            m_Y = _y;
            m_Z = _z;

            m_xTrans = 0;
            m_yTrans = 0;
            m_zTrans = 0;
        }

        public float GetX()
        {
            return m_X;
        }

        public float GetY()
        {
            return m_Y;
        }

        public float GetZ()
        {
            return m_Z;
        }

        public Vector3 GetVector3()
        {
            return new Vector3(m_X, m_Y,m_Z);
        }

        /// <summary>
        /// Returns the Trans fields as a vector, which is (0, 0, 0) unless they were assigned after
        /// construction.
        /// </summary>
        public Vector3 GetVectorTrans3()
        {
            return new Vector3(m_xTrans, m_yTrans , m_zTrans);
        }

        public Vector2 GetVector2()
        {
            return new Vector2(m_X, m_Y);
        }
    }

    /// <summary>
    /// The 255 initializer is always replaced, since the only constructor assigns m_Alpha from its
    /// argument.
    /// </summary>
    public class Key_Alpha
    {
        public int m_Alpha = 255;

        public int m_AlphaTrans;

        public Key_Alpha(int _Alpha)
        {
            m_Alpha = _Alpha;
            m_AlphaTrans = 0;
        }
    }

    public class Key_Shatter
    {
        public float m_Shatter;

        public float m_ShatterTrans;

        public Key_Shatter(float _fShatter)
        {
            m_Shatter = _fShatter;
            m_ShatterTrans = 0;
        }
    }

    /// <summary>
    /// The -1 initializer is always replaced, since the only constructor takes the frame number.
    /// </summary>
    public class Key_Frame//starts at 1
    {
        public int m_Frame = -1;

        public Key_Frame(int _frame)
        {
            m_Frame = _frame;       
        }
    }

    #endregion

    /// <summary>
    /// m_CurrentFrame starts at -1; the empty constructor sets nothing else.
    /// </summary>
    public class GRStageBase
    {
        public int m_CurrentFrame = -1;

        public GRStageBase()
        {
        }
    }

    /// <summary>
    /// Node list for a 2D graphic script, held in a fixed array of 100 slots that may be sparse.
    /// </summary>
    public class GScriptData//*** used to be in each project
    {
        public int m_nScript_Start;
        public int m_XOffSet;
        public int m_YOffSet;

        // should dynamically allocate space 
        public NodeGS_Base[] m_NodeList;

        //no longer saved
        public int m_nScript_Length = 16;

        public GScriptData()
        {
            m_NodeList = new NodeGS_Base[100];
        }

        /// <summary>
        /// Scans all 100 slots and returns the highest index holding a node, so nodes in slots 3
        /// and 7 give 7. It returns 0 both for an empty list and for a list whose only node is in
        /// slot 0.
        /// </summary>
        public int GetMaxNodeId()
        {
            int nodeId = 0;

            for (int q = 0; q < 100; q++)
            {
                if (m_NodeList[q] != null)
                    nodeId = q;
            }

            return nodeId;
        }
    }

    /// <summary>
    /// Same layout as GScriptData, with m_Start and m_Length in place of the m_nScript_ fields.
    /// </summary>
    public class GScriptData_3D//*** used to be in each project
    {

        public int m_Start;
        public int m_XOffSet;
        public int m_YOffSet;

        // should dynamically allocate space 
        public NodeGS_Base[] m_NodeList;

        //no longer saved
        public int m_Length = 16;

        public GScriptData_3D()
        {
            m_NodeList = new NodeGS_Base[100];
        }

        /// <summary>
        /// Same highest-used-slot scan as GScriptData.GetMaxNodeId, also returning 0 for an empty
        /// list.
        /// </summary>
        public int GetMaxNodeId()
        {
            int nodeId = 0;

            for (int q = 0; q < 100; q++)
            {
                if (m_NodeList[q] != null)
                    nodeId = q;
            }

            return nodeId;
        }
    }

    /// <summary>
    /// A named stage. m_StageArray and m_sArrayString stay null until assigned, and
    /// Stage_Manager.Add is what gives m_StageArray its 200 slots.
    /// </summary>
    public class StageData//***** project variable 
    {
        public string m_sName;
        public string[] m_sArrayString;
        public PaternData[] m_StageArray;

        public StageData()
        {
            m_sName = "";
        }
    }

    /// <summary>
    /// Owns the 190 stage slots that PaternRunner reads; each slot is null until Add is called for
    /// its id.
    /// </summary>
    public class Stage_Manager : GD_Manager
    {
        public StageData[] Stages = new StageData[190]; 

        public Stage_Manager()
        {
        }

        /// <summary>
        /// The new RawData_Stages is not kept, so any effect of this load comes from its
        /// constructor.
        /// </summary>
        public override void Load_RawData()
        {
            RawData_Stages Data = new RawData_Stages();
        }

        // the stage set without a matching defenition will cause the game to crash and error monitoring my need to know about this.
        public void Add(int id)
        {
			    // Calling Add again for the same id replaces the stage and discards every pattern
			    // added to it before.
			    Stages[id] = new StageData();
                Stages[id].m_StageArray = new PaternData[200];
        }

        /// <summary>
        /// Requires Add(_StageId) first, otherwise m_StageArray is null and this throws. _Node must
        /// be 0 to 199, and a repeated node replaces the earlier entry.
        /// </summary>
        public void AddPatern(int _StageId, int _Node, int _Command, int _Data)
        {
            Stages[_StageId].m_StageArray[_Node] = new PaternData();
            Stages[_StageId].m_StageArray[_Node].m_Command = _Command;
            Stages[_StageId].m_StageArray[_Node].m_Data = _Data;
        }
    }

    /// <summary>
    /// Per-character record whose defaults are the name "Non Named", a price of 100 and 128 for
    /// each of the six speed, jump and ram stats.
    /// </summary>
    public class PlayerStatisticsData : Base_Items
    {
        public int m_QuickFrame;
        public int m_ChatSet_Id;
        public bool m_bLocked;
        public bool m_bHiden;

        public string m_sPlayerName = "Non Named";

        public int m_Played;
        public int m_Win;

        public int m_Price = 100;

        public int m_Speed  = 128;
        public int m_Acceleration  = 128;
        public int m_JumpHight  = 128;
        public int m_RamSpeed  = 128;
        public int m_RamStrength  = 128;
        public int m_RamLength = 128;

        public PlayerStatisticsData()
        {

        }
    }

    // should not be unique to a project
    public class GameData
    {
        // ************* THREADS ******************
        public Thread m_MyThread;
        // ************ THREADS ******************

        // data managers
        public Page_Manager m_Pages;
        /// <summary>
        /// Each manager field is null until Init assigns it; Init creates them in its own order,
        /// not the order declared here.
        /// </summary>
        public Frame_Manager m_Frames;
        public BrickSet_Manager m_BrickSets;
        public BrickType_Manager m_BrickType;
        public AlienType_Manager m_AlienTypes;
        public Character_Manager m_Characters;
        public Animation_Manager m_Animations;
        public BrickAnimation_Manager m_BrickAnimations;
        public Map_Manager m_Maps;
        public GraphicScript_Manager m_GraphicScript;
        public Stage_Manager m_Stages;
        public Particle_Manager m_Particles;
        public Language_Manager m_Language;
        public ScoreBoard_Manager m_ScoreBoards;
        //
        public GraphicScript3D_Manager m_GraphicScript3D;
        public Map3D_Manager m_Map3D;
        public Model_Manager m_Models;
        public AvatarAnims_Manager m_AvatarAnims_Manager;
        public Particle3D_Manager m_Particles3D;
        public Sound_Manager m_Sounds;

        public SavedData_Manager m_SaveDataManager;


        /// <summary>
        /// One slot per PICKUP value; no pick-up is registered, so every slot is null.
        /// </summary>
        public static PICKUPDATA[] m_PickupTable = new PICKUPDATA[(int)PICKUP.MAX_PICK_UP];


        /// <summary>
        /// Leaves every manager null, so Init must run before any manager or the loader thread is
        /// used.
        /// </summary>
        public GameData()
        {
        }

        //************ START DATA INIT ***************
        public void Init()
        {
            //gets the pages to load 
            m_Pages = new Page_Manager();
            // Created first because the loader thread started later in Init polls this manager's
            // request flags.
            m_Pages.Load_RawData();

            // these MUST be loaded first
            m_Frames = new Frame_Manager();
            m_Frames.Load_RawData();

            // Each manager is assigned to its field before its Load_RawData runs. Raw-data classes
            // such as RawData_BrickSets reach the manager through Game1.m_gGameData, which only
            // works when Init runs on the instance held there.
            m_BrickSets = new BrickSet_Manager();
            m_BrickSets.Load_RawData();

            m_BrickType = new BrickType_Manager();
            m_BrickType.Load_RawData();

            m_AlienTypes = new AlienType_Manager();
            m_AlienTypes.Load_RawData();

            m_Characters = new Character_Manager();
            m_Characters.Load_RawData();

            m_Maps = new Map_Manager();
            m_Maps.Load_RawData();

            m_Animations = new Animation_Manager();
            m_Animations.Load_RawData();

            m_BrickAnimations = new BrickAnimation_Manager();
            m_BrickAnimations.Load_RawData();

            m_GraphicScript = new GraphicScript_Manager();
            m_GraphicScript.Load_RawData();

            m_Stages = new Stage_Manager();
            m_Stages.Load_RawData();

            m_Particles = new Particle_Manager();
            m_Particles.Load_RawData();

            m_Language = new Language_Manager();
            m_Language.Load_RawData();

            // The sound and score-board managers are only constructed here; Init gives neither a
            // Load_RawData call.
            m_Sounds = new Sound_Manager();
            m_ScoreBoards = new ScoreBoard_Manager();

            #region Add 3D****************
            m_GraphicScript3D = new GraphicScript3D_Manager();//ONLY LOADER 3D anim
            m_GraphicScript3D.Load_RawData();

            m_Map3D = new Map3D_Manager();
            m_Map3D.Load_RawData();

            m_Particles3D = new Particle3D_Manager();
            m_Particles3D.Load_RawData();
            
            m_AvatarAnims_Manager = new AvatarAnims_Manager();
            m_AvatarAnims_Manager.Load_RawData();
            #endregion

            // Loaded before the thread starts, and saved again by Exit.
            m_SaveDataManager = new SavedData_Manager();
            m_SaveDataManager.Load_RawData();

            // tell the thread to load the daa 
            // A background thread, so it ends with the process when the window closes.
            m_MyThread = new Thread(Thread_LoadData) { IsBackground = true };
            // From here on the loader thread runs alongside the rest of Init and reads m_Pages
            // through Game1.m_gGameData, so that field must already be set on that instance.
            m_MyThread.Start();

            // Sound loading is skipped while the game code has no sound control.
            if (Game1.m_gGameBase.m_GameCode.m_SoundControl != null)
            {
                Game1.m_gGameBase.m_GameCode.m_SoundControl.LoadSoundNow();
            }


            // Models are the last manager assigned, so m_Models is still null while the sound step
            // above runs.
            m_Models = new Model_Manager();
            m_Models.Load_RawData();
        }
        /// <summary>
        /// Saves the game data (written only once a storage device is chosen); the loader is a
        /// background thread and ends with the process.
        /// </summary>
        public void Exit()
        {
            // Needs Init to have set m_SaveDataManager first; calling Exit before Init throws
            // NullReferenceException.
            m_SaveDataManager.Save_RawData();
        }
        //************* END DATA INIT ***************

        // only used for debuging 
        public void Update()
        {
        }

        // only used for debuging 
        public void Draw(int _Map, bool _DrawAll)
        {
        }

        //*************  THREADS ***************
        public static void Thread_LoadData()
        {
            // The loop has no exit condition, so the method never returns.
            while (true)
            {
                // Either flag starts work, and the result of LoadNextRequestedFile becomes the new
                // requested flag, so loading continues while it returns true. m_bLoadDefaultFiles
                // is not cleared here, so while it stays true the call repeats on every pass with
                // no sleep.
                if ((Game1.m_gGameData.m_Pages.m_bReqestedFiles) || (Game1.m_gGameData.m_Pages.m_bLoadDefaultFiles))
                {
                    Game1.m_gGameData.m_Pages.m_bReqestedFiles = Game1.m_gGameData.m_Pages.LoadNextRequestedFile();
                }
                else
                {
                    // With no work pending, the flags are checked twice a second.
                    Thread.Sleep(500);
                }
            }
        }
        //*************  THREADS ***************

        public class PICKUPDATA
        {
            /// <summary>
            /// Frame, type and effect script for one pick-up, each set once by the constructor.
            /// </summary>
            public FRAMES m_FrameID;
            public PICKUP m_Type;
            public GRAPHICSSTAGE m_PickUpEffectScript;

            public PICKUPDATA(FRAMES _id, PICKUP _pType, GRAPHICSSTAGE _EffectScript)
            {
                m_FrameID = _id;
                m_Type = _pType;
                m_PickUpEffectScript = _EffectScript;
            }
        }

        /// <summary>
        /// MAX_PICK_UP must stay last, because its value, 3 with the members above, is the length
        /// of m_PickupTable and gives one slot to each member before it.
        /// </summary>
        public enum PICKUP
        {
            DIAMOND,
            PICK_AXE,
            SPRAY_CAN,
            MAX_PICK_UP,
        }
    }
}

using System.Collections.Generic;

using CAR_3D;
using ENGINE;
using WORLD_3D;

using MATH_LIB;
using TheGame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace ENGINE
{
    public class TriggerData_Model3D : TriggerData_Base
    {
        public enum TRIGGERMODEL3D
        {
            NONE = 0,
            TREE,
            ROCK,
            AVATAR,
            MOLE_HOLE,
            LOG_B_NotUsed,
            BACKGATE_N,
            BACKGATE_S,
            BACKGATE_E,
            BACKGATE_W,
            ROCKBIG,
            STONEWALL_NS,
            STONEWALL_EW,
            STONEWALL_NS_BROKEN,
            STONEWALL_EW_BROKEN,
            DEBUG_DALEK,
            FLAG_SET,
            FLAG_SET_ROT,
            CONE,
            CONCRET_RING_UP,
            CONCRET_RING_NS,
            CONCRET_RING_EW,
            HOUSE_A,
            BRICKWALL_NS,
            BRICKWALL_EW,
            BRICKWALL_END,
            CONCRET_TUBES,
            MAX,
        };

       
        public int m_nModelId;
        public float m_fRotate;
        public float m_fScale = 1.0f;
        public bool m_bOpen = true;
        public bool m_bFalling;
        public Collision_3D m_Collision;
        public int m_nAvatarIndex;
        public bool m_bAvatarBeam;
        private List<ModiferStack_Base> m_ModiferStackList;


        // PreCashed
        private MODELS m_nCacheModelId = MODELS.MOD_LASTID;
        protected MapData3D_Item m_CurrentMap3D;
        private PlayerData_World3D m_MainPlayer;
        // Cache
        private bool m_bHaveCache;
        private Matrix m_CacheWorld;
        private Vector3 m_CachePosCheck;
        private Vector3 m_CacheRotCheck;

        // InheritorReq
        public TriggerData_Model3D(int nMapId) { }
        public TriggerData_Model3D()
        {
            m_ModiferStackList = new List<ModiferStack_Base>();

            SetTriggerType(TRIGGER_TYPES.MODEL_3D);
             //set debug modle
            m_nModelId = 40;
            Init_Base();
        }
        public override void Init()
        {
            m_bHaveCache = false;
            m_nCacheModelId = MODELS.MOD_LASTID;
            m_bAvatarBeam = false;
            // Fix Y offSet
            m_X *= 3;
            m_Z = m_Y * 3;
            m_Y = 0;
            m_X -= 1500;
            m_Z -= 1500;
            // SetTriggerBase runs only after the coordinates are converted, so the base sees world
            // positions.
            SetTriggerBase();
            m_Collision = new Collision_3D();
            m_Collision.Set_UseRange(18);
            // This marks the prop to take its height from the height map on its first Update.
            m_bFalling = true;
            // for Mole hole
            if (m_nModelId == (int)TRIGGERMODEL3D.MOLE_HOLE)
            {
                SetMoleHole();
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.CONE)
            {
                SetConeData();
            }
            // for Log
            if (m_nModelId == (int)TRIGGERMODEL3D.LOG_B_NotUsed)
            {
                // This id places a north-south brick wall, the same as BRICKWALL_NS.
                Set_House(MODELS.MOD_BrickWall_NS);
            }
            // for back Gate
            if (m_nModelId == (int)TRIGGERMODEL3D.BACKGATE_S)
            {
                Set_Gate_NS_S();
            }
            // for back Gate
            if (m_nModelId == (int)TRIGGERMODEL3D.BACKGATE_N)
            {
                Set_Gate_NS_N();
            }
            // for back Gate
            if (m_nModelId == (int)TRIGGERMODEL3D.BACKGATE_E)
            {
                Set_Gate_EW_E();
            }
            // for back Gate
            if (m_nModelId == (int)TRIGGERMODEL3D.BACKGATE_W)
            {
                Set_Gate_EW_W();
            }
            // For Tree
            if (m_nModelId == (int)TRIGGERMODEL3D.TREE)
            {
                SetTreeData();
            }
            // For Rock
            if (m_nModelId == (int)TRIGGERMODEL3D.ROCK)
            {
                SetRockData();
            }
            // For Big Rock
            if (m_nModelId == (int)TRIGGERMODEL3D.ROCKBIG)
            {
                SetRockBigData();
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.CONCRET_RING_UP)
            {
                SetConcreate_Ring_UP();
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.CONCRET_RING_NS)
            {
                SetConcreate_Ring_NS();
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.CONCRET_TUBES)
            {
                SetConcreate_Tubes(MODELS.MOD_Concreate_Tubes);
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.CONCRET_RING_EW)
            {
                SetConcreate_Ring_EW();
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.HOUSE_A)
            {
                Set_House(MODELS.MOD_House_A);
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.BRICKWALL_END)
            {
                Set_House(MODELS.MOD_BrickWall_END);
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.BRICKWALL_NS)
            {
                Set_House(MODELS.MOD_BrickWall_NS);
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.BRICKWALL_EW)
            {
                Set_House(MODELS.MOD_BrickWall_EW);
            }
            // for Stone Wall
            if (m_nModelId == (int)TRIGGERMODEL3D.STONEWALL_NS)
            {
                Set_StoneWall_Data(MODELS.MOD_StoneWall_NS);
            }
            // for Stone Wall
            if (m_nModelId == (int)TRIGGERMODEL3D.STONEWALL_EW)
            {
                Set_StoneWall_Data(MODELS.MOD_StoneWall_EW);
            }
            // for Stone Wall
            if (m_nModelId == (int)TRIGGERMODEL3D.STONEWALL_NS_BROKEN)
            {
                Set_StoneWall_Data(MODELS.MOD_StoneWall_NS_Broken);
            }
            // for Stone Wall
            if (m_nModelId == (int)TRIGGERMODEL3D.STONEWALL_EW_BROKEN)
            {
                Set_StoneWall_Data(MODELS.MOD_StoneWall_EW_Broken);
            }
            // for Flag set
            if (m_nModelId == (int)TRIGGERMODEL3D.FLAG_SET)
            {
                Set_FlagSet();
            }
            // for Flag set
            if (m_nModelId == (int)TRIGGERMODEL3D.FLAG_SET_ROT)
            {
                Set_FlagSet_Rot();
            }
            // Avatar
            if (m_nModelId == (int)TRIGGERMODEL3D.AVATAR)
            {
                // Each avatar prop claims the next shared avatar slot by post-incrementing the map
                // total, so slots follow the order in which the triggers are initialised.
                m_nAvatarIndex = Table_Car_Discription.GetBase().m_nAVATAT_MapTotal++;
                m_Collision.Set_UseRange(30);
                AvatarControl Avatar = Table_Car_Discription.GetAvatarControl(m_nAvatarIndex);
                // A random avatar is generated each time Init runs, so the look is not kept
                // between loads.
                Avatar.m_AvatarDescription = AvatarDescription.CreateRandom();
                Avatar.m_AvatarRenderer = new AvatarRenderer(Avatar.m_AvatarDescription);
            }
        }
        public void SetMoleHole()
        {
            m_Collision.Set_UseRange(0);
        }
        public void SetConeData()
        {
            m_Collision.Set_UseRange(0);
        }
        public void Set_Gate_NS_S()
        {
            // Add Solid OBJ
            Solid_Object3D_Script Gate = new Solid_Object3D_Script();
            if (Gate != null)
            {
                Gate.m_Position.X = m_X;
                Gate.m_Position.Y = m_Y;
                Gate.m_Position.Z = m_Z;
                // The gate is registered before its Init, and its graphic script is set after
                // Init; the trigger below links to the gate's item id, so the gate must exist
                // first.
                Game1.m_gGameBase.GetGameCode().SetItem(Gate);
                Gate.Init();
                Gate.m_pAnim3D.SetGraphicScriptIfNotSet((int)SCRIPT_GRAPHICS3D.SOLID_OBJ3D_BACKGATE_NS_S);
                Gate.SetOverdraw(true);
            }
            // Trigger to generate action
            TriggerData_Distance Trigger = new TriggerData_Distance();
            if (Trigger != null)
            {
                Trigger.m_X = m_X;
                Trigger.m_Y = m_Y;
                // The distance trigger sits 10 units south of the gate in Z. Its radius of 25 is
                // tighter than the other gates' 30.
                Trigger.m_Z = m_Z- 10;
                Game1.m_gGameBase.GetGameCode().SetItem(Trigger);
                Trigger.Init();
                // The link is filled after the trigger's Init and before SetTriggerBase, so it is
                // in place when the base reads it. Approaching within the radius sends OPEN to the
                // linked gate.
                Trigger.m_Links[0] = Gate.GetBaseItemId();
                Trigger.SetTriggerBase();
                Trigger.m_TalkOn |= TriggerData_Distance.TRIGGERS_IMPECT.TRI_DISTANCE;
                Trigger.m_Radius = 25;
                Trigger.m_Message = (int)TRIGGER_ACTIONBEHAVIORS.OPEN;
            }
            SetLasterFrame();
        }
        public void Set_Gate_NS_N()
        {
            // Add Solid OBJ
            Solid_Object3D_Script Gate = new Solid_Object3D_Script();
            if (Gate != null)
            {
                Gate.m_Position.X = m_X;
                Gate.m_Position.Y = m_Y;
                Gate.m_Position.Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(Gate);
                Gate.Init();
                Gate.m_pAnim3D.SetGraphicScriptIfNotSet((int)SCRIPT_GRAPHICS3D.SOLID_OBJ3D_BACKGATE_NS_N);
                Gate.SetOverdraw(true);
            }
            // Trigger to generate action
            TriggerData_Distance Trigger = new TriggerData_Distance();
            if (Trigger != null)
            {
                Trigger.m_X = m_X;
                Trigger.m_Y = m_Y;
                // This trigger is mirrored to the north side, 10 units in +Z.
                Trigger.m_Z = m_Z + 10; 
                Game1.m_gGameBase.GetGameCode().SetItem(Trigger);
                Trigger.Init();
                Trigger.m_Links[0] = Gate.GetBaseItemId();
                Trigger.SetTriggerBase();
                Trigger.m_TalkOn |= TriggerData_Distance.TRIGGERS_IMPECT.TRI_DISTANCE;
                Trigger.m_Radius = 30;
                Trigger.m_Message = (int)TRIGGER_ACTIONBEHAVIORS.OPEN;
            }
            SetLasterFrame();
        }
        public void Set_Gate_EW_E()
        {
            // Add Solid OBJ
            Solid_Object3D_Script Gate = new Solid_Object3D_Script();
            if (Gate != null)
            {
                Gate.m_Position.X = m_X;
                Gate.m_Position.Y = m_Y;
                Gate.m_Position.Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(Gate);
                Gate.Init();
                Gate.m_pAnim3D.SetGraphicScriptIfNotSet((int)SCRIPT_GRAPHICS3D.SOLID_OBJ3D_BACKGATE_EW_E);
                Gate.SetOverdraw(true);
            }
            // Trigger to generate action
            TriggerData_Distance Trigger = new TriggerData_Distance();
            if (Trigger != null)
            {
                // On the east gate the trigger is offset 10 units in -X.
                Trigger.m_X = m_X-10;
                Trigger.m_Y = m_Y;
                Trigger.m_Z = m_Z; 
                Game1.m_gGameBase.GetGameCode().SetItem(Trigger);
                Trigger.Init();
                Trigger.m_Links[0] = Gate.GetBaseItemId();
                Trigger.SetTriggerBase();
                Trigger.m_TalkOn |= TriggerData_Distance.TRIGGERS_IMPECT.TRI_DISTANCE;
                Trigger.m_Radius = 30;
                Trigger.m_Message = (int)TRIGGER_ACTIONBEHAVIORS.OPEN;
            }
            SetLasterFrame();
        }
        public void Set_Gate_EW_W()
        {
            // Add Solid OBJ
            Solid_Object3D_Script Gate = new Solid_Object3D_Script();
            if (Gate != null)
            {
                Gate.m_Position.X = m_X;
                Gate.m_Position.Y = m_Y;
                Gate.m_Position.Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(Gate);
                Gate.Init();
                Gate.m_pAnim3D.SetGraphicScriptIfNotSet((int)SCRIPT_GRAPHICS3D.SOLID_OBJ3D_BACKGATE_EW_W);
                Gate.SetOverdraw(true);
            }
            // Trigger to generate action
            TriggerData_Distance Trigger = new TriggerData_Distance();
            if (Trigger != null)
            {
                // On the west gate the trigger is offset 10 units in +X.
                Trigger.m_X = m_X+10;
                Trigger.m_Y = m_Y;
                Trigger.m_Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(Trigger);
                Trigger.Init();
                Trigger.m_Links[0] = Gate.GetBaseItemId();
                Trigger.SetTriggerBase();
                Trigger.m_TalkOn |= TriggerData_Distance.TRIGGERS_IMPECT.TRI_DISTANCE;
                Trigger.m_Radius = 30;
                Trigger.m_Message = (int)TRIGGER_ACTIONBEHAVIORS.OPEN;
            }
            SetLasterFrame();
        }
        public void SetTreeData()
        {
            m_Collision.Set_UseRange(18);
            // Rez in
            m_fScale = GetRandomClass().Next(1000) / 1000.0f;
            m_fScale += 0.8f;
            m_fRotate = GetRandomClass().Next(4000) / 1000.0f;
            m_bOverdraw = true;
        }
        public void SetRockData()
        {
            m_Collision.Set_UseRange(15);
            // Rez in
            m_fScale = GetRandomClass().Next(200) / 1000.0f;
            m_fScale += 0.9f;
            m_fRotate = GetRandomClass().Next(4000) / 1000.0f;
        }
        public void Set_FlagSet()
        {
            // Info
            MOD_CLOTH_FLAGPOST FlagUpdate = new MOD_CLOTH_FLAGPOST();
            // The arrow must be the second entry in the modifier list, because Test_FlagSet
            // disables m_ModiferStackList[1] once the gate has been passed.
            m_ModiferStackList.Add(FlagUpdate);
            FlagUpdate.Init(MODELS.MOD_FlatSet);
            // Help Arrow
            MOD_HelperArrow Arrow = new MOD_HelperArrow();
            m_ModiferStackList.Add(Arrow);
            // The arrow is placed 65 units toward the far post and 160 units above the prop.
            Vector3 _off = new Vector3(-65, 160, 0);
            Arrow.Init(MODELS.MOD_ArrowDown, _off + GetVector3());
            // Blocker
            m_Collision.Set_UseRange(10);
            // The default constructor sets a model id of 40, so the id must be set back to 0
            // below. With id 0, Update and the draws return early and the item acts only as a
            // collision blocker.
            TriggerData_Model3D BlockOut = new TriggerData_Model3D();
            if (BlockOut != null)
            {
                // Init is not called on the blocker, so the coordinates given here are used
                // directly. Its X is 130 units along the gate line, just past the crossing
                // segment, which runs from.
                BlockOut.m_X = m_X-130;
                BlockOut.m_Y = m_Y;
                BlockOut.m_Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(BlockOut);
                BlockOut.SetTriggerBase();
                // Collision
                BlockOut.m_Collision = new Collision_3D();
                BlockOut.m_Collision.Set_UseRange(10);
                BlockOut.m_nModelId = 0;
            }
        }
        //--------------------------------------------------------------------------------
        public void Set_FlagSet_Rot()
        {
            // Info
            MOD_CLOTH_FLAGPOST_ROT FlagUpdate = new MOD_CLOTH_FLAGPOST_ROT();
            m_ModiferStackList.Add(FlagUpdate);
            FlagUpdate.Init(MODELS.MOD_FlagSet_Rot);
            // Help Arrow
            MOD_HelperArrow Arrow = new MOD_HelperArrow();
            m_ModiferStackList.Add(Arrow);
            // This is the rotated form of the flag set, so the arrow, blocker and crossing line
            // run along -Z instead of -X.
            Vector3 _off = new Vector3(0, 160, -65);
            Arrow.Init(MODELS.MOD_ArrowDown, _off + GetVector3());
            // Blocker
            m_Collision.Set_UseRange(10);
            TriggerData_Model3D BlockOut = new TriggerData_Model3D();
            if (BlockOut != null)
            {
                BlockOut.m_X = m_X ;
                BlockOut.m_Y = m_Y;
                BlockOut.m_Z = m_Z-130;
                Game1.m_gGameBase.GetGameCode().SetItem(BlockOut);
                BlockOut.SetTriggerBase();
                // Collision
                BlockOut.m_Collision = new Collision_3D();
                BlockOut.m_Collision.Set_UseRange(10);
                BlockOut.m_nModelId = 0;
            }
        }
        //--------------------------------------------------------------------------------
        public void SetConcreate_Ring_UP()
        {
            m_Collision.Set_UseRange(36);
            // Setting the cache model here lets Draw3D skip the model lookup and draw the ring
            // directly.
            m_nCacheModelId = MODELS.MOD_Concreat_Ring_A;
        }
        //--------------------------------------------------------------------------------
        public void SetConcreate_Ring_NS()
        {
            Solid_Object3D_Script Gate = new Solid_Object3D_Script();
            if (Gate != null)
            {
                Gate.m_Position.X = m_X;
                Gate.m_Position.Y = m_Y;
                Gate.m_Position.Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(Gate);
                Gate.Init();
                Gate.m_pAnim3D.SetGraphicScriptIfNotSet((int)SCRIPT_GRAPHICS3D.SOLID_OBJ3D_CONCREATERING_034);
                Gate.SetOverdraw(true);
            }
            SetLasterFrame();
        }
        //--------------------------------------------------------------------------------
        public void SetConcreate_Tubes(MODELS _Model)
        {
            // These props are added as static map nodes with bounding-box collision. Nothing is
            // added when no map item has been found.
            SetLasterFrame();
            MapData3D_Item CurrentMap = GetCurrentMap3D();
            if (CurrentMap != null)
            {
                Map3D_Model sPro = new Map3D_Model();
                sPro.m_ModelId = (int)_Model;
                sPro.m_Position3D.X = m_X;
                sPro.m_Position3D.Y = m_Y;
                sPro.m_Position3D.Z = m_Z;
                sPro.m_Rotation3D.Y = m_fRotate;
                sPro.m_MapCollisionType = Map3D_Base.MapCollisionType.BoundingBox;
                CurrentMap.m_Map3D.m_pNodeList.Add(sPro);
                sPro.Init();
            }
        }
        //--------------------------------------------------------------------------------
        public void SetConcreate_Ring_EW()
        {
            Solid_Object3D_Script Gate = new Solid_Object3D_Script();
            if (Gate != null)
            {
                Gate.m_Position.X = m_X;
                Gate.m_Position.Y = m_Y;
                Gate.m_Position.Z = m_Z;
                Game1.m_gGameBase.GetGameCode().SetItem(Gate);
                Gate.Init();
                Gate.m_pAnim3D.SetGraphicScriptIfNotSet((int)SCRIPT_GRAPHICS3D.SOLID_OBJ3D_CONCREATERING_033);
                Gate.SetOverdraw(true);
            }
            SetLasterFrame();
        }
        public void SetRockBigData()
        {
            m_Collision.Set_UseRange(36);
        }
       //--------------------------------------------------------------------------------
        public MapData3D_Item GetCurrentMap3D()
        {
            if (m_CurrentMap3D == null)
            {
                // Only the first 190 item slots are scanned, and the first map item found is
                // cached. The result stays null if no map item exists, and Update and Set_House
                // dereference it without checking.
                for (int i = 0; i < 190; i++)
                {
                    Base_Items pItem = Base_Items.GetItem(i);
                    if (pItem != null && pItem.GetBaseItemType() == Base_Items.ITEMS.ITEM_MAP3D)
                    {
                        m_CurrentMap3D = (MapData3D_Item)pItem;
                        break;
                    }
                }
            }
            return m_CurrentMap3D;
        }
        //--------------------------------------------------------------------------------
        public void Set_StoneWall_Data(MODELS _Model)
        {
            // Trigger Spot
            SetLasterFrame();
            // Map Base
            MapData3D_Item CurrentMap = GetCurrentMap3D();
            if (CurrentMap != null)
            {
                Map3D_Model sPro = new Map3D_Model();
                sPro.m_ModelId = (int)_Model;
                sPro.m_Position3D.X = m_X;
                // Stone walls are placed 4 units below the trigger's Y. At Init time Y is still 0,
                // so the wall is set at -4 rather than on the height map.
                sPro.m_Position3D.Y = m_Y - 4;
                sPro.m_Position3D.Z = m_Z;
                sPro.m_Rotation3D.Y = m_fRotate;
                sPro.m_MapCollisionType = Map3D_Base.MapCollisionType.BoundingBox;
                CurrentMap.m_Map3D.m_pNodeList.Add(sPro);
                sPro.Init();
            }
        }
        //--------------------------------------------------------------------------------
        public void Set_House(MODELS _Model)
        {
            // Trigger Spot
            SetLasterFrame();
            // Map Base
            MapData3D_Item CurrentMap = GetCurrentMap3D();
            if (CurrentMap != null)
            {
                Map3D_Model sPro = new Map3D_Model();
                sPro.m_ModelId = (int)_Model;
                sPro.m_Position3D.X = m_X;
                // Houses and brick walls take their height from the height map at the trigger
                // position, and they are always placed unrotated.
                Vector3 HightCheck = GetCurrentMap3D().GetHightMap(GetVector3());
                sPro.m_Position3D.Y = HightCheck.Y;
                sPro.m_Position3D.Z = m_Z;
                sPro.m_Rotation3D.Y = 0;
                sPro.m_MapCollisionType = Map3D_Base.MapCollisionType.BoundingBox;
                CurrentMap.m_Map3D.m_pNodeList.Add(sPro);
                sPro.Init();
            }
        }
        //--------------------------------------------------------------------------------
        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);
            // The stored Z is negated here, but Init later overwrites m_Z from m_Y, so Init must
            // run after this load or the map-space coordinates are never converted.
            m_Z = -m_Z;
            m_nModelId = _br.ReadUInt16();
            // Rotation is stored as an unsigned 16-bit count of thousandths of a radian, e.g. 3142
            // becomes 3.142; the largest storable value is 65.535, and negative angles cannot be
            // stored.
            float rot = _br.ReadUInt16();
            rot /= 1000.0f; 
            m_fRotate = rot;
        }
        public override void Update()
        {
            // Model id 0 marks a collision-only blocker, which has no update work.
            if (m_nModelId == 0)
            {
                return;
            }
            if (m_ModiferStackList != null)
            {
                foreach (ModiferStack_Base Modf in m_ModiferStackList)
                {
                    Modf.MOD_Updater();
                }
            }
            // Hight
            if (m_bFalling)
            {
                // The height is sampled only once, which fixes the prop's Y to the terrain at its
                // X and Z.
                Vector3 HightCheck = GetCurrentMap3D().GetHightMap(GetVector3());
                m_Y = HightCheck.Y;
                m_bFalling = false;
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.FLAG_SET)
            {
                Test_FlagSet();
            }
            // for Flag set
            if (m_nModelId == (int)TRIGGERMODEL3D.FLAG_SET_ROT)
            {
                Test_FlagSet_Rot();
            }
            // Avatar
            if (m_nModelId == (int)TRIGGERMODEL3D.AVATAR)
            {
                m_bFalling = false;
                AvatarControl Avatar = Table_Car_Discription.GetAvatarControl(m_nAvatarIndex);
                if (m_bAvatarBeam)
                {
                    // A beamed avatar spins at a constant rate instead of facing the player.
                    m_fRotate += 0.05f;
                }
                else
                {
                    // Rotate to face player
                    PlayerData_World3D Player = GetMainPlayer();
                    Vector2 Player2 = new Vector2(Player.m_Position.X - m_X, Player.m_Position.Z - m_Z);
                    // A quarter turn is added and the angle is negated to convert the atan-style
                    // angle into the model's yaw. The turn of at most 0.01 per update makes the
                    // avatar turn slowly toward the player.
                    float targetAngle = Math_Lib.GetAngleFromXY(Player2.X, Player2.Y);
                    targetAngle += MathHelper.PiOver2;
                    m_fRotate = Math_Lib.TurnToFaceAngle(m_fRotate, -targetAngle, 0.01f);
                }

                if (m_bAvatarBeam)
                {
                    // A new animation is chosen only after the current one has finished, so
                    // running clips are not restarted.
                    if (Avatar.Update_IsPlaying() == false)
                    {
                        Avatar.PlayAnimationIfNot(AVATARANIMS.AVAM_UFO_Beam);
                    }
                }
                else
                {
                    if (Avatar.Update_IsPlaying() == false)
                    {
                        Avatar.SetStandingIdles();
                    }
                }
            }
        }
        public void Test_FlagSet()
        {
            // m_bOpen makes the pass a one-shot event: after the first crossing the message, the
            // rumble and the arrow hide never repeat.
            if (m_bOpen == false)
            {
                return;
            }
            // The gate line runs along X from 120 to 10 units before the prop, at the prop's Z.
            Vector2 linestart = new Vector2(m_X - 120, m_Z);
            Vector2 lineend = new Vector2(m_X - 10, m_Z);
      

            PlayerData_World3D pPlayer = GetMainPlayer();
            Vector3 pos = pPlayer.m_Position;
            Vector3 rot = pPlayer.m_Rotation;
            Matrix rotation = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) * Matrix.CreateRotationY(rot.Y);
            // The player's probe segment runs from 20 to 45 units behind the player along the
            // rotated +Z axis, and only its XZ projection is tested. Driving through the gate line
            // counts, while touching a post does not.
            Vector3 _off = new Vector3(0, 0, 20);
            Vector3 start = pos -  Vector3.TransformNormal(_off, rotation);
            _off = new Vector3(0, 0, 45);
            Vector3 end = pos -  Vector3.TransformNormal(_off, rotation);
            Vector2 OneLine = new Vector2(start.X, start.Z);
            Vector2 TowLine = new Vector2(end.X, end.Z);
       
            // GetLinetoLine returns -9999 in X when the segments do not meet.
            if (Math_Lib.GetLinetoLine(OneLine, TowLine, linestart, lineend).X != -9999f)
            {
                m_bOpen = false;
                m_ModiferStackList[1].SetActive(false);
                SendMessageNow();
                SetRumble_GateDone();
            }
        }
        public void Test_FlagSet_Rot()
        {
            if (m_bOpen == false)
            {
                return;
            }
            // This test is the same as Test_FlagSet, but the gate line runs along Z from 120 to 10
            // units before the prop.
            Vector2 linestart = new Vector2(m_X, m_Z - 120);
            Vector2 lineend = new Vector2(m_X, m_Z - 10);


            PlayerData_World3D pPlayer = GetMainPlayer();
            Vector3 pos = pPlayer.m_Position;
            Vector3 rot = pPlayer.m_Rotation;
            Matrix rotation = Matrix.CreateRotationX(rot.X) * Matrix.CreateRotationZ(rot.Z) * Matrix.CreateRotationY(rot.Y);
            Vector3 _off = new Vector3(0, 0, 20);
            Vector3 start = pos - Vector3.TransformNormal(_off, rotation);
            _off = new Vector3(0, 0, 45);
            Vector3 end = pos - Vector3.TransformNormal(_off, rotation);
            Vector2 OneLine = new Vector2(start.X, start.Z);
            Vector2 TowLine = new Vector2(end.X, end.Z);

            if (Math_Lib.GetLinetoLine(OneLine, TowLine, linestart, lineend).X != -9999f)
            {
                m_bOpen = false;
                m_ModiferStackList[1].SetActive(false);
                SendMessageNow();
                SetRumble_GateDone();
            }
        }
        public void SetRumble_GateDone()
        {
            PlayerData_World3D pPlayer = GetMainPlayer();
            RumbleControll _rum = pPlayer.GetRumbleControll();
            _rum.SetUsingRumble(true);
            // The rumble goes to the active main pad and is enabled first, so the reward is felt
            // even if rumble was turned off.
            _rum.Set((PlayerIndex)GameCode.m_Controls.GetMainActivePad(), 1.0f, 1, 0.05f);
        }
        public PlayerData_World3D GetMainPlayer()
        {
            if (m_MainPlayer == null)
            {
                // The main player is the first displayed avatar sprite that uses pad 0 within the
                // first 190 slots. It is cached after it is found and is null if none matches, and
                // callers use it without checking.
                for (int i = 0; i < 190; i++)
                {
                    if (Base_Items.GetItem(i) != null)
                    {
                        if (Base_Items.GetItem(i).IsItemValidSprite3D())
                        {
                            SpriteData3D pSprite = (SpriteData3D) Base_Items.GetItem(i);
                            if (pSprite.m_BaseType == (int)SpriteData3D.SPRITE3D_BASETYPE.AVATAR)
                            {
                                PlayerData_World3D pPlayer = (PlayerData_World3D)pSprite;
                                if (pPlayer.m_bDisplay)
                                {
                                    if (pPlayer.m_ControllPad == 0)
                                    {
                                        m_MainPlayer = pPlayer;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return m_MainPlayer;
        }
        //------------------------------------------------------------------------------------
        public override void Draw3D_OverDraw()
        {
            if (m_nModelId == 0)
            {
                return;
            }
            Vector3 pos = GetVector3();
            Vector3 rot = new Vector3(0, m_fRotate, 0);

            if (m_nModelId == (int)TRIGGERMODEL3D.TREE)
            {
                // A second pass draws the leaves for levels that define them. MOD_LASTID means the
                // level has no leaves.
                MODELS leavesCheck = MODELS.MOD_LASTID;
                Table_Envioment.Table_Envioment_Detials pLevelInfo = Table_Envioment.GetCurrentLevelDetials();
                leavesCheck = pLevelInfo.m_Trees_Leaves;
                if (leavesCheck != MODELS.MOD_LASTID)
                {
                    GraphicsDevice graphics = Game1.graphics.GraphicsDevice;
                    // Default State
                    graphics.DepthStencilState = DepthStencilState.Default;

                    Game1.m_gDisplay3DBase.DrawModel_Basic(pos, rot, leavesCheck, 1, -1, m_fScale);

                    // Reset d3d device states.
                    graphics.BlendState = BlendState.NonPremultiplied;
                    graphics.DepthStencilState = DepthStencilState.Default;
                    graphics.RasterizerState = RasterizerState.CullCounterClockwise;
                }
            }
        }
        public override void Draw3D()
        {
            // While only the pause menu is shown, no prop is drawn.
            if (Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly)
            {
                return;
            }
            if (m_nModelId == 0)
            {
                return;
            }
            if (m_ModiferStackList != null)
            {
                foreach (ModiferStack_Base Modf in m_ModiferStackList)
                {
                    Modf.MOD_Draw(this);
                }
            }
            Vector3 pos = GetVector3();
            Vector3 rot = new Vector3(0, m_fRotate, 0);
            // The model to draw is resolved lazily on the first draw and then kept. The tree model
            // comes from the current level's settings.
            if (m_nCacheModelId == MODELS.MOD_LASTID)
            {
                // Tree
                if (m_nModelId == (int)TRIGGERMODEL3D.TREE)
                {
                    Table_Envioment.Table_Envioment_Detials pLevelInfo = Table_Envioment.GetCurrentLevelDetials();
                    m_nCacheModelId = pLevelInfo.m_Trees;
                }
                if (m_nModelId == (int)TRIGGERMODEL3D.ROCK)
                {
                    m_nCacheModelId = MODELS.MOD_Rock;
                }
                // Rock
                if (m_nModelId == (int)TRIGGERMODEL3D.ROCKBIG)
                {
                    m_nCacheModelId = MODELS.MOD_RockBig;
                }
                // Cone
                if (m_nModelId == (int)TRIGGERMODEL3D.CONE)
                {
                    m_nCacheModelId = MODELS.MOD_Traffic_Cone;
                }
                if (m_nModelId == (int)TRIGGERMODEL3D.FLAG_SET ||
                    m_nModelId == (int)TRIGGERMODEL3D.FLAG_SET_ROT)
                {
                    // No Trigger cache, for modifyer stack only
                    return;
                }
            }
            // Avatar
            if (m_nModelId == (int)TRIGGERMODEL3D.AVATAR)
            {
                AvatarControl Avatar = Table_Car_Discription.GetAvatarControl(m_nAvatarIndex);
                Avatar.Draw(pos, rot, m_fScale);
                return;
            }
            if (m_nModelId == (int)TRIGGERMODEL3D.TREE)
            {
                // Only the standard tree model is drawn with alpha blending, read-only depth and
                // no culling, so that its cut-out foliage shows from both sides. Any other tree
                // model turns off overdraw and is drawn as solid.
                if (m_nCacheModelId == MODELS.MOD_Tree)
                {
                    GraphicsDevice graphics = Game1.graphics.GraphicsDevice;
                    // Setup for Tree
                    graphics.BlendState = BlendState.AlphaBlend;
                    graphics.DepthStencilState = DepthStencilState.DepthRead;
                    graphics.RasterizerState = RasterizerState.CullNone;
                    graphics.SamplerStates[0] = SamplerState.LinearClamp;
                    Draw_TriggerCache(pos, rot, m_nCacheModelId, 1, -1, m_fScale);

                    // Reset d3d device states.
                    graphics.BlendState = BlendState.NonPremultiplied;
                    graphics.DepthStencilState = DepthStencilState.Default;
                    graphics.RasterizerState = RasterizerState.CullCounterClockwise;
                }
                else
                {
                    m_bOverdraw = false;
                    Draw_TriggerCache(pos, rot, m_nCacheModelId, 1, -1, m_fScale);
                }
            }
            else
            {
                if (m_nCacheModelId != MODELS.MOD_LASTID)
                {
                    Draw_TriggerCache(pos, rot, m_nCacheModelId, 1, -1, m_fScale);
                }
            }
        }
        public void Draw_TriggerCache(Vector3 _Pos, Vector3 _Rot, MODELS _ModelID, float _Alpha,int _PageID, float _fScale)
        {
            // MOD_LASTID marks an unresolved model, and the callers in Draw3D never pass it on. An
            // id of -1 is rejected here.
            if ((int)_ModelID == -1)
            {
                return;
            }
            // The world scale is applied to both the model scale and the translation, so positions
            // and sizes stay in proportion.
            _fScale *= Game1.m_gDisplay3DBase.m_fWorldScale;

            if (Game1.m_gDisplay3DBase.IsModelLoaded((int)_ModelID) == true)
            {
                ModelData pModelData = Game1.m_gGameData.m_Models.m_Models[(int)_ModelID];
                if (pModelData == null)
                {
                    return;
                }
                Model _model = pModelData.GetModel();
                if (_model == null)
                {
                    return;
                }

                // Cacher
                bool UseCache = false;
                if (m_bHaveCache == true)
                {
                    // quick test to ensure the model is in the same state
                    if (_Pos == m_CachePosCheck && _Rot == m_CacheRotCheck)
                    {
                        UseCache = true;
                    }
                }
                Matrix matWorld;
                if (UseCache == true)
                {
                    matWorld = m_CacheWorld;
                }
                else
                {
                    // The rotations are applied in X, Z, Y order, and the scale is applied before
                    // rotation and translation.
                    Matrix rotation = Matrix.CreateRotationX(_Rot.X) * Matrix.CreateRotationZ(_Rot.Z) * Matrix.CreateRotationY(_Rot.Y);
                    matWorld =  Matrix.CreateScale(_fScale) * rotation * Matrix.CreateTranslation(_Pos * Game1.m_gDisplay3DBase.m_fWorldScale);
                    m_bHaveCache = true;
                    m_CacheWorld = matWorld;
                    m_CachePosCheck = _Pos;
                    m_CacheRotCheck = _Rot;
                }
                // Draw normal model
                if (pModelData.m_eProcessor == CUSTOM_PROCESSOR.EnvironmentMappedModelProcessor)
                {
                    if (_PageID > 0)
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Effect(_model, matWorld, _Alpha, _PageID);
                    }
                    else
                    {
                        // A page id of zero or less selects the default page 14 for
                        // environment-mapped models, and the renderer's default for basic models.
                        Game1.m_gDisplay3DBase.DrawModel_Effect(_model, matWorld, _Alpha, 14);
                    }
                }
                else
                {
                    if (_PageID > 0)
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Basic(_model, matWorld, _Alpha, _PageID);
                    }
                    else
                    {
                        Game1.m_gDisplay3DBase.DrawModel_Basic(_model, matWorld, _Alpha);
                    }
                }
            }
        }
    }
}

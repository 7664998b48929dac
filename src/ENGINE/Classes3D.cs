/*
 * Runs the 3D map layer. Model nodes draw a static model through a cached world matrix and block
 * movement with box tests. Script nodes hand updating and drawing to a 3D animation. A map item
 * owns the node list, loads the map's triggers into the global item table and shapes the ground
 * from a 20 x 20 height grid. The item's Update advances the ApplyWorld builder and then every
 * node, Draw3D draws every node, and CanWeMoveTo asks every node before scanning the item table
 * for script and alien triggers. Several item methods cast the first four nodes to Map3D_Model as
 * the ground nodes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WORLD_3D;

namespace ENGINE
{
    
#region MAP 3D

        /// <summary>
        /// A map node that draws one model from the global model table at m_Position3D and
        /// m_Rotation3D and runs its modifier stack each update. It blocks movement only for the
        /// BoundingBox and BoundingSphere collision types.
        /// </summary>
        public class Map3D_Model : Map3D_Base
        {
            /// <summary>
            /// Index into the global model table. Draw also casts it to TheGame.MODELS, so
            /// MODEL_NON draws nothing.
            /// </summary>
            public int m_ModelId;

            /// <summary>
            /// Filled by GetNodeModel on first use and then kept, so a later change of m_ModelId
            /// does not reach collision, although Draw looks the id up afresh on every frame.
            /// </summary>
            public ModelData m_NodeModel;

            /// <summary>
            /// Created on demand by CreateCollisionBase or CanWeMoveTo. While it is null,
            /// GetBoundingBox returns a zero-size box.
            /// </summary>
            Collision_3D m_pCollision;

            /// <summary>
            /// Decides how GetBoundingBox and CanWeMoveTo treat the node; every other type is let
            /// through by CanWeMoveTo.
            /// </summary>
            public MapCollisionType m_MapCollisionType = MapCollisionType.BoundingBox;

            /// <summary>
            /// Run in list order by Update. The four ground nodes get grass modifiers from
            /// StoreAllVertBuffers.
            /// </summary>
            public List<ModiferStack_Base> m_ModiferStackList;

            // Caching //
            bool m_bHaveCache;

            /// <summary>
            /// World matrix last built by Draw_MapCache. It is reused only while m_bHaveCache is
            /// set and the position and rotation passed in equal the two check vectors below.
            /// </summary>
            Microsoft.Xna.Framework.Matrix m_CacheWorld;

            /// <summary>
            /// Position and rotation the cached matrix was built from. A draw with any other value
            /// rebuilds the matrix and overwrites all three fields, so the node caches one
            /// transform at a time.
            /// </summary>
            Microsoft.Xna.Framework.Vector3 m_CachePosCheck;

            Microsoft.Xna.Framework.Vector3 m_CacheRotCheck;

            
            
            
            /// <summary>
            /// Starts with an empty modifier list and model id 0. The collision object and the
            /// matrix cache stay unset until first used.
            /// </summary>
            public Map3D_Model()
            {
                m_ModiferStackList = new List<ModiferStack_Base>();
                m_Map3DNodeType = Map3DNodeType.Model;
                m_ModelId = 0;
            }

            public Collision_3D GetCollision()
            {
                return m_pCollision;
            }

            public MapCollisionType GetCollisionType()
            {
                return m_MapCollisionType;
            }

            /// <summary>
            /// Reads the global table only while the field is still null, so a null entry is looked
            /// up again on the next call.
            /// </summary>
            public ModelData GetNodeModel()
            {
                if (m_NodeModel == null)
                {
                    m_NodeModel = TheGame.Game1.m_gGameData.m_Models.m_Models[m_ModelId];
                }
                return m_NodeModel;
            }

            /// <summary>
            /// The first call only creates the collision object and returns an empty box; the
            /// second returns the real box from it. For HeighMap, CreateCollisionBase runs but
            /// creates nothing, because it only handles BoundingBox and HeighMap_Mesh.
            /// </summary>
            public override void SetUpCollision()
            {
                GetBoundingBox();
                GetBoundingBox();
            }

            /// <summary>
            /// Only the BoundingBox and HeighMap_Mesh types get a collision object here.
            /// BoundingSphere nodes get theirs in CanWeMoveTo.
            /// </summary>
            public void CreateCollisionBase()
            {
                if (m_MapCollisionType == MapCollisionType.BoundingBox || m_MapCollisionType == MapCollisionType.HeighMap_Mesh)
                {
                    m_pCollision = new Collision_3D();
                }
            }

            /// <summary>
            /// Returns the model's box at m_Position3D, taken from the collision object. When that
            /// object is missing it is created first, and this call returns a zero-size box at the
            /// origin. Types other than BoundingBox and HeighMap_Mesh always get the zero-size box.
            /// </summary>
            public override Microsoft.Xna.Framework.BoundingBox GetBoundingBox()
            {
                if (m_MapCollisionType == MapCollisionType.BoundingBox || m_MapCollisionType == MapCollisionType.HeighMap_Mesh)
                {
                    if (m_pCollision != null)
                    {
                        return m_pCollision.GetBoundingBox(GetNodeModel(), m_Position3D);

                    }
                    else
                    {
                        CreateCollisionBase();
                    }
                }

                if (m_MapCollisionType == MapCollisionType.HeighMap && m_pCollision == null)
                {
                    CreateCollisionBase();
                }

                return new Microsoft.Xna.Framework.BoundingBox(new Microsoft.Xna.Framework.Vector3(), new Microsoft.Xna.Framework.Vector3());

            }

            /// <summary>
            /// Drops every modifier, including the grass modifiers added by StoreAllVertBuffers.
            /// </summary>
            public void ClearStack()
            {
                m_ModiferStackList.Clear();
            }



            /// <summary>
            /// Calls MOD_Updater on each modifier once per frame, in list order.
            /// </summary>
            public override void Update()
            {
                if (m_ModiferStackList != null)
                {
                    foreach (ModiferStack_Base nMod in m_ModiferStackList)
                    {
                        nMod.MOD_Updater();
                    }
                }
            }

            /// <summary>
            /// Draws nothing while the game code's pause-menu-only flag is set. Otherwise it draws
            /// at the node's position and rotation with alpha 1 and page -1, so Draw_MapCache takes
            /// its default page path.
            /// </summary>
            public override void Draw()
            {
                if (TheGame.Game1.m_gGameBase.GetGameCode().m_bPauseMenuOnly == true)
                {
                    return;
                }

                Microsoft.Xna.Framework.Vector3 vSpritePos = new Microsoft.Xna.Framework.Vector3(m_Position3D.X, m_Position3D.Y, m_Position3D.Z);

                Microsoft.Xna.Framework.Vector3 vSpriteRot = m_Rotation3D;

                Draw_MapCache(vSpritePos, vSpriteRot, (TheGame.MODELS)m_ModelId, 1.0f, -1);
            }

            /// <summary>
            /// Draws one model with the world matrix cached on this node. Nothing is drawn for
            /// MODEL_NON, for a model the display reports as not loaded, or when the table entry or
            /// its XNA model is null.
            /// </summary>
            public void Draw_MapCache(Microsoft.Xna.Framework.Vector3 _Pos, Microsoft.Xna.Framework.Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID)
            {
                if (_ModelID == TheGame.MODELS.MODEL_NON)
                {
                    return;
                }
                bool nNotNull = TheGame.Game1.m_gDisplay3DBase.IsModelLoaded((int)_ModelID);
                if (nNotNull == true)
                {

                    ModelData _Model = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID];
                    if (_Model == null)
                    {
                        return;
                    }
                    Microsoft.Xna.Framework.Graphics.Model nModel = _Model.GetModel();
                    if (nModel == null)
                    {
                        return;
                    }

                    // The cache is reused only when both vectors match exactly; any change,
                    // however small, rebuilds the matrix.
                    bool bTransformCached = false;
                    if (m_bHaveCache == true && _Pos == m_CachePosCheck && _Rot == m_CacheRotCheck)
                    {
                        bTransformCached = true;
                    }

                    Microsoft.Xna.Framework.Matrix World;
                    if (bTransformCached == true)
                    {
                        World = m_CacheWorld;
                    }
                    else
                    {
                        // XNA multiplies row vectors left to right, so the rotations apply about
                        // X, then Z, then Y.
                        Microsoft.Xna.Framework.Matrix Rotation = Microsoft.Xna.Framework.Matrix.CreateRotationX(_Rot.X) * Microsoft.Xna.Framework.Matrix.CreateRotationZ(_Rot.Z) * Microsoft.Xna.Framework.Matrix.CreateRotationY(_Rot.Y);


                        // Scales, then rotates, then translates. The position is multiplied by the
                        // same world scale: with scale 0.01, a node at (100, 0, 0) lands at (1, 0,
                        // 0) and the model shrinks by the same factor.
                        World = Microsoft.Xna.Framework.Matrix.CreateScale(TheGame.Game1.m_gDisplay3DBase.m_fWorldScale)
                            * Rotation
                            * Microsoft.Xna.Framework.Matrix.CreateTranslation(_Pos * TheGame.Game1.m_gDisplay3DBase.m_fWorldScale);

                        // Cache It
                        m_bHaveCache = true;
                        m_CacheWorld = World;
                        m_CachePosCheck = _Pos;
                        m_CacheRotCheck = _Rot;
                    }

                    // Base Draw
                    if (_Model.m_eProcessor == CUSTOM_PROCESSOR.EnvironmentMappedModelProcessor)
                    {
                        // Base Draw
                        if (_PageID > 0)
                        {
                            // Models built with the environment-mapped processor go through
                            // DrawModel_Effect. A positive page id is passed through; 0 or a
                            // negative id uses page 14.
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Effect(nModel, World, _Alpha, _PageID);
                        }
                        else
                        {
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Effect(nModel, World, _Alpha, 14);
                        }
                    }
                    else
                    {
                        // Base Draw
                        if (_PageID > 0)
                        {
                            // Other models use DrawModel_Basic, with the page id only when it is
                            // positive. Otherwise the overload without a page id is called.
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(nModel, World, _Alpha, _PageID);
                        }
                        else
                        {
                            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(nModel, World, _Alpha);

                        }
                    }
                }
            }




            /// <summary>
            /// Returns false when the sphere overlaps this node's box; other collision types always
            /// return true. On a hit the sprite gets a push vector of one tenth of the offset from
            /// the sphere centre to the node position. For example, a node at (100, 0, 0) and a
            /// centre at (0, 0, 0) give (10, 0, 0).
            /// </summary>
            public override bool CanWeMoveTo(Microsoft.Xna.Framework.BoundingSphere _BoundingSphere, SpriteData3D _pSprite3D)
            {
                if (m_MapCollisionType == MapCollisionType.BoundingBox ||
                    m_MapCollisionType == MapCollisionType.BoundingSphere)
                {
                    // For BoundingSphere, GetBoundingBox only returns a zero-size box, so the box
                    // is fetched from a collision object created here instead.
                    Microsoft.Xna.Framework.BoundingBox box = GetBoundingBox();
                    if (m_MapCollisionType == MapCollisionType.BoundingSphere)
                    {
                        if (m_pCollision == null)
                        {
                            m_pCollision = new Collision_3D();
                        }
                        box = m_pCollision.GetBoundingBox(GetNodeModel(), m_Position3D);
                    }
                    bool bCollisionState = _BoundingSphere.Intersects(box);

                    if (bCollisionState == true)
                    {
                        Microsoft.Xna.Framework.Vector3 _PushYouAway = (m_Position3D - _BoundingSphere.Center) * 1f / 10f;
                        _pSprite3D.m_CollisionPoint = _PushYouAway;
                        return false;
                    }
                }

                return true;
            }


        }


        /// <summary>
        /// A map node whose updating and drawing come from an Animation_3D rather than a static
        /// model. Its m_ModelId is passed to the animation as the graphic script id.
        /// </summary>
        public class Map3D_Script : Map3D_Model
        {
            /// <summary>
            /// Starting frame of the animation; Init truncates it to an int.
            /// </summary>
            public float m_fTime;

            public Animation_3D m_pAnim3D;

            public Map3D_Script()
            {
                m_Map3DNodeType = Map3DNodeType.Script;
                m_ModelId = 0;
                m_pAnim3D = new Animation_3D();
            }

            /// <summary>
            /// Sets the script from m_ModelId if the animation has none yet, then jumps to frame
            /// (int)m_fTime, so 2.9 starts at frame 2.
            /// </summary>
            public override void Init()
            {
                m_pAnim3D.SetGraphicScriptIfNotSet(m_ModelId);
                m_pAnim3D.m_pGraphicScript.m_CurrentFrame = (int)m_fTime;
             
            }

            /// <summary>
            /// Updates the animation at the node position; the base class's modifier stack is not
            /// run for script nodes.
            /// </summary>
            public override void Update()
            {
                m_pAnim3D.Update(m_Position3D, true);
            }

            public override void Draw()
            {
                m_pAnim3D.Draw(m_Position3D);
            }

            public override bool CanWeMoveTo(Microsoft.Xna.Framework.BoundingSphere _BoundingSphere, SpriteData3D _Sprite3D)
            {
                // Script objects never block movement here; the actual test against script
                // triggers happens in MapData3D_Item.CanWeMoveTo.
                return true;
            }


            
        }





        /// <summary>
        /// Container for the 3D node list. The item class reads m_pNodeList by index and expects
        /// the ground nodes at 0 to 3.
        /// </summary>
        public class MapData3D
        {
            public List<Map3D_Base> m_pNodeList;

            public TriggerData_Base[] m_TriggerArray3D;

            public MapData3D()
            {
                m_pNodeList = new List<Map3D_Base>();
            }

            public void CopyMapFrom(MapData _map)
            {
                int dd = 0;
                dd++;
            }
        }
#endregion


#region Data Item

        /// <summary>
        /// Game item that owns the 3D map. It loads the map's triggers into the global item table,
        /// reshapes the ground through a height grid, updates and draws all nodes, and answers
        /// movement queries for 3D sprites.
        /// </summary>
        public class MapData3D_Item:Base_Items
        {
            public MapData3D m_Map3D;

            /// <summary>
            /// Builds the world step by step in Update; IsMapReady reports when it is done.
            /// </summary>
            public ApplyWorld m_ApplyWorld;

            /// <summary>
            /// Ground heights in map units, one per brick of the level's 20 x 20 2D map. Brick (x, y)
            /// is centred at X = -1450 + 100x, Z = -1450 + 100y, so the grid spans the four ground
            /// quadrants from -1500 to 500.
            /// </summary>
            float[,] m_fHeightMap = new float[20, 20];

            /// <summary>
            /// Registers itself as an active, displayed ITEM_MAP3D on layer 5, with an ApplyWorld
            /// builder tied to this item.
            /// </summary>
            public MapData3D_Item()
            {
                m_Map3D = new MapData3D();
                m_ApplyWorld = new ApplyWorld(this, 1);

                SetActive(true);
                m_BaseItemType = ITEMS.ITEM_MAP3D;
                SetShowDisplay(true);
                SetLayer(LAYERS.LAYER_5);

                GetGamePlayInfo().GetPlayerGamerData(0);
            }

            /// <summary>
            /// Loads the trigger file of map _MapId and creates each trigger in the global item
            /// table. Trigger ids are shifted so they start after the first free id after
            /// _NextAlienID.
            /// </summary>
            public void Init(int _MapId, int _NextAlienID)
            {

                // Left-pads the id with zeros to three digits: 7 becomes "007" and 42 becomes
                // "042", while ids of three or more digits stay as they are.
                string MapNo = _MapId.ToString();
                if (MapNo.Length < 3)
                {
                    MapNo = "0" + MapNo;
                }
                if (MapNo.Length < 3)
                {
                    MapNo = "0" + MapNo;
                }
                if (MapNo.Length < 3)
                {
                    MapNo = "0" + MapNo;
                }
                // Every trigger id in the file is shifted by this value, so file id 3 with
                // nNextEmpty 120 becomes 123. The same value is also passed to LoadGameData.
                int nNextEmpty = FindEmptyIDAfter(_NextAlienID);
                // Any exception while loading or building triggers is swallowed and ends the loop;
                // triggers already added stay in the table.
                try
                {

                    MapTriggerRaw nMapRaw = TheGame.Game1.content.Load<MapTriggerRaw>("Graphics\\Maps\\MapTriggers3DID_" + MapNo);

                    // Construct
                    nMapRaw.SetCurrentSeek(0);

                    // The loop runs m_TriggerCount times. For each trigger it reads a 16-bit type
                    // and a 16-bit id, followed by the data that LoadGameData consumes.
                    byte nMaxAlien = nMapRaw.m_TriggerCount;

                    // Only RUN Through the Map Triggers and Create them
                    for (byte i = nMaxAlien; i > 0; i--)
                    {
                        int TriggerType = nMapRaw.ReadUInt16();
                        int TriggerId = nMapRaw.ReadUInt16();

                        // Seek position just past the type and id, kept so an alien's data can be
                        // read a second time.
                        int nCurrentSeek = nMapRaw.GetCurrentSeek();
                        TriggerId += (ushort)nNextEmpty;

                        TriggerData_Base nTrigger = ENGINE.MapData.CreateTriggerType((ENGINE.TRIGGER_TYPES)TriggerType);

                        nTrigger.m_UniqueID = TriggerId;

                        nTrigger.LoadGameData(nMapRaw, nNextEmpty);

                        // Now should we create the alien type
                        // We need to because only the "data" can be Save (No constructor etc)
                        if (nTrigger.m_TriggerType == ENGINE.TRIGGER_TYPES.ALIEN)
                        {
                            // The generic alien object only serves to learn m_AlienType. The seek
                            // is rewound, and the alien class built for that type reads the same
                            // data again and replaces the first object.
                            ENGINE.TriggerData_Alien nAlien = (ENGINE.TriggerData_Alien)nTrigger;

                            nMapRaw.SetCurrentSeek(nCurrentSeek);

                            nTrigger = ENGINE.MapData.CreateTriggerAlienType(nAlien.m_AlienType, _MapId);
                            nTrigger.m_UniqueID = TriggerId;
                            nTrigger.LoadGameData(nMapRaw, nNextEmpty);
                        }

                        ENGINE.MapData.SetItem(TriggerId, nTrigger);

                        nTrigger.ApplyTriggerData();

                        nTrigger.Init();
                    }

                }
                catch
                {

                }

            }

            /// <summary>
            /// Adds the same node objects to this map's list rather than copies, so both lists
            /// share them.
            /// </summary>
            public void CopyMapFrom(MapData3D _map)
            {
                foreach (Map3D_Base nBase in _map.m_pNodeList)
                {
                    m_Map3D.m_pNodeList.Add(nBase);
                }
            }

            /// <summary>
            /// For model nodes, SetUpCollision creates the collision objects that GetBoundingBox
            /// needs.
            /// </summary>
            public void SetupAllCollision()
            {
                foreach (Map3D_Base nBase in m_Map3D.m_pNodeList)
                {
                    nBase.SetUpCollision();
                }
            }

            /// <summary>
            /// Expects at least four nodes, the first four being Map3D_Model. Any other type there
            /// throws InvalidCastException, and a shorter list throws ArgumentOutOfRangeException.
            /// </summary>
            public void ClearAllModstacks()
            {
                Map3D_Model nBase = (Map3D_Model)m_Map3D.m_pNodeList[0];
                nBase.ClearStack();
                nBase = (Map3D_Model)m_Map3D.m_pNodeList[1];
                nBase.ClearStack();
                nBase = (Map3D_Model)m_Map3D.m_pNodeList[2];
                nBase.ClearStack();
                nBase = (Map3D_Model)m_Map3D.m_pNodeList[3];
                nBase.ClearStack();
            }

            /// <summary>
            /// Scans every slot of the global item table and calls SetLasterFrame on each valid 3D
            /// sprite whose m_BaseType is 5.
            /// </summary>
            public void RemoreAllExtraObjects()
            {
                for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
                {
                    if (ENGINE.Base_Items.GetItem(i) != null && ENGINE.Base_Items.GetItem(i).IsItemValidSprite3D() == true)
                    {
                        ENGINE.SpriteData3D nItem = (ENGINE.SpriteData3D)ENGINE.Base_Items.GetItem(i);

                        if (nItem.m_BaseType == 5)// Effect Type
                        {
                            nItem.SetLasterFrame();
                        }
                    }
                }
            }

            /// <summary>
            /// Calls SetLasterFrame on each valid trigger of the given type in the global item
            /// table and returns how many matched, or 0 when none did.
            /// </summary>
            public int RemoreAllTriggerOfType(ENGINE.TRIGGER_TYPES _eTriggerType)
            {
                int iRemoveCount = 0;
                for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
                {
                    if (ENGINE.Base_Items.GetItem(i) != null && ENGINE.Base_Items.GetItem(i).IsItemValidTrigger() == true)
                    {
                        ENGINE.TriggerData_Base nItem = (ENGINE.TriggerData_Base)ENGINE.Base_Items.GetItem(i);

                        if (nItem.GetTriggerType() == _eTriggerType)
                        {
                            nItem.SetLasterFrame();
                            iRemoveCount++;
                        }
                    }
                }

                return iRemoveCount;
            }



            public bool IsMapReady()
            {
                return m_ApplyWorld.IsMapReady();
            }

            /// <summary>
            /// Id of the 2D map of level _nLevelID in player 0's car game mode.
            /// </summary>
            int GetLevelMap2DID(int _nLevelID)
            {
                PlayerGamerData pData = GetGamePlayInfo().GetPlayerGamerData(0);
                return (int)CAR_3D.Table_Level_Discription.GetLevelDataFromIndex(pData.m_nCarGameMode, _nLevelID).m_nMap2DID;
            }

            /// <summary>
            /// Replaces the gates with the triggers stored with the level's 2D map.
            /// </summary>
            public void ApplyGateTriggersFromLevel(int _nLevelID)
            {
                // Gates are cleared first so that the level's triggers do not sit beside the old
                // ones. The new ids start after the first free id after 110.
                RemoreAllTriggerOfType(ENGINE.TRIGGER_TYPES.GATE_3D);
                int nMapId = GetLevelMap2DID(_nLevelID);
                MapData pMap = TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(nMapId);
                pMap.InitTriggerData(pMap.GetIndexAs4Char(nMapId), FindEmptyIDAfter(110), nMapId);
            }

            /// <summary>
            /// Moves the heights of the 10 x 10 bricks from (_nX, _nY) (ground quadrant _nNode) at
            /// most _fDelta toward the current level's 2D map, whose cell values are heights. True
            /// once they all match.
            /// </summary>
            public bool ApplyHeightFromMap(int _nNode, int _nX, int _nY, float _fDelta)
            {
                // The targets come from the 2D map of player 0's current car level.
                MapData pMap = TheGame.Game1.m_gGameBase.GetGameCode().GetMapData(GetLevelMap2DID(GetGamePlayInfo().GetPlayerGamerData(0).m_nCarLevel));
                bool bDone = true;
                // _nX and _nY must lie between 0 and 10 so the 10 x 10 block stays inside the 20 x
                // 20 grid. Cells beyond the 2D map's width or height aim for 0.
                for (int x = _nX; x < _nX + 10; x++)
                {
                    for (int y = _nY; y < _nY + 10; y++)
                    {
                        float fTarget = (x < pMap.m_MapWidth && y < pMap.m_MapHeight) ? pMap.m_MapArray[x, y] : 0;
                        // Clamping the step keeps each call within _fDelta and never past the
                        // target. Going from 0 toward 30 with delta 10, the heights go 10, 20, 30,
                        // and the third call returns true.
                        m_fHeightMap[x, y] += MathHelper.Clamp(fTarget - m_fHeightMap[x, y], -_fDelta, _fDelta);
                        bDone &= (m_fHeightMap[x, y] == fTarget);
                    }
                }
                return bDone;
            }

            /// <summary>
            /// Lays the mesh of ground node _nNode on the height map: every vertex (position first
            /// in its layout) takes its height and normal from it. Nothing happens before the model
            /// is loaded.
            /// </summary>
            public void ApplyNormalFromHeightMap(int _nNode)
            {
                // The node must be a Map3D_Model. The vertex edit goes into the buffer of the
                // model table entry for its id, not into a per-node copy.
                Map3D_Model pNode = (Map3D_Model)m_Map3D.m_pNodeList[_nNode];
                ModelData pModel = TheGame.Game1.m_gGameData.m_Models.m_Models[pNode.m_ModelId];
                if (pModel == null || pModel.m_Mesh == null)
                    return;
                foreach (ModelMesh pMesh in pModel.m_Mesh.Meshes)
                {
                    foreach (ModelMeshPart pPart in pMesh.MeshParts)
                    {
                        VertexDeclaration pDecl = pPart.VertexBuffer.VertexDeclaration;
                        // Vertex data is handled as 4-byte floats, so the stride and the normal
                        // offset are counted in floats. A 32-byte vertex with its normal at byte
                        // 12 gives nStride 8 and nNormal 3.
                        int nStride = pDecl.VertexStride / 4;
                        int nNormal = -1;
                        // If the layout has several normal elements, the last one found is used.
                        // With no normal element, only the heights change.
                        foreach (VertexElement pElement in pDecl.GetVertexElements())
                        {
                            if (pElement.VertexElementUsage == VertexElementUsage.Normal)
                                nNormal = pElement.Offset / 4;
                        }
                        float[] fData = new float[pPart.NumVertices * nStride];
                        // Reads only this part's vertices, starting at its vertex offset converted
                        // to bytes.
                        pPart.VertexBuffer.GetData(pPart.VertexOffset * pDecl.VertexStride, fData, 0, fData.Length, 4);
                        for (int i = 0; i < fData.Length; i += nStride)
                        {
                            // Moves the vertex into map space by adding the node position only;
                            // node rotation and world scale are not applied.
                            Vector3 vPos = new Vector3(fData[i], fData[i + 1], fData[i + 2]) + pNode.m_Position3D;
                            // The height is stored relative to the node's own Y, so adding the
                            // node position back puts the vertex on the ground.
                            fData[i + 1] = GetHightMap(vPos).Y - pNode.m_Position3D.Y;
                            if (nNormal >= 0)
                            {
                                Vector3 vNormal = new Vector3();
                                GetHightMapNormal(vPos, ref vNormal);
                                fData[i + nNormal] = vNormal.X;
                                fData[i + nNormal + 1] = vNormal.Y;
                                fData[i + nNormal + 2] = vNormal.Z;
                            }
                        }
                        // Writes the changed floats back over the same byte range.
                        pPart.VertexBuffer.SetData(pPart.VertexOffset * pDecl.VertexStride, fData, 0, fData.Length, 4);
                    }
                }
            }

            /// <summary>
            /// Height-map point under _Pos: X and Z are kept and Y is the ground height,
            /// interpolated between brick centres and held flat beyond the outer ones.
            /// </summary>
            public Vector3 GetHightMap(Vector3 _Pos)
            {
                // Converts map units to grid coordinates: X = -1450 gives 0 (the first brick
                // centre) and X = -1400 gives 0.5. Values below -1450 or above 450 are clamped.
                float fX = MathHelper.Clamp((_Pos.X + 1450f) / 100f, 0f, 19f);
                float fZ = MathHelper.Clamp((_Pos.Z + 1450f) / 100f, 0f, 19f);
                // Capping the cell at 18 keeps index + 1 inside the grid. At fX = 19 this gives
                // cell 18 with weight 1, which is exactly brick 19.
                int nX = Math.Min((int)fX, 18);
                int nZ = Math.Min((int)fZ, 18);
                fX -= nX;
                fZ -= nZ;
                // Bilinear blend: lerp along X on the two rows, then along Z between them. Halfway
                // between four bricks of heights 0, 10, 20 and 30, this gives 15.
                _Pos.Y = MathHelper.Lerp(MathHelper.Lerp(m_fHeightMap[nX, nZ], m_fHeightMap[nX + 1, nZ], fX),
                                         MathHelper.Lerp(m_fHeightMap[nX, nZ + 1], m_fHeightMap[nX + 1, nZ + 1], fX), fZ);
                return _Pos;
            }

            /// <summary>
            /// Unit ground normal under _Pos, from the height differences 50 units either side.
            /// </summary>
            public void GetHightMapNormal(Vector3 _Pos, ref Vector3 _vecNormal)
            {
                // Central differences over 100 units. (fDX, 100, fDZ) is the cross product of the
                // two slope tangents divided by 100. Flat ground gives (0, 1, 0), and ground
                // rising 10 units per 100 along +X tilts the normal toward -X.
                float fDX = GetHightMap(_Pos - new Vector3(50, 0, 0)).Y - GetHightMap(_Pos + new Vector3(50, 0, 0)).Y;
                float fDZ = GetHightMap(_Pos - new Vector3(0, 0, 50)).Y - GetHightMap(_Pos + new Vector3(0, 0, 50)).Y;
                _vecNormal = Vector3.Normalize(new Vector3(fDX, 100f, fDZ));
            }

            /// <summary>
            /// Gives the four ground nodes a grass modifier, which keeps a copy of the grass
            /// billboard vertices for flattening.
            /// </summary>
            public void StoreAllVertBuffers()
            {
                // Treats nodes 0 to 3 as the ground models. Each call adds another grass modifier
                // per node rather than replacing the existing one.
                for (int i = 0; i < 4; i++)
                {
                    MOD_MESH_FLATTENGRASS pMod = new MOD_MESH_FLATTENGRASS();
                    pMod.Init((Map3D_Model)m_Map3D.m_pNodeList[i]);
                    ((Map3D_Model)m_Map3D.m_pNodeList[i]).m_ModiferStackList.Add(pMod);
                }
            }

            /// <summary>
            /// Presses the grass within _fRange of _Pos down on every ground node; it grows back
            /// by itself.
            /// </summary>
            public void FlattenGrass(Vector3 _Pos, float _fRange)
            {
                // The position is made local to each node before it is passed on. Modifiers that
                // are not flatten-grass modifiers are skipped.
                for (int i = 0; i < 4; i++)
                {
                    Map3D_Model pNode = (Map3D_Model)m_Map3D.m_pNodeList[i];
                    foreach (ModiferStack_Base pMod in pNode.m_ModiferStackList)
                    {
                        if (pMod is MOD_MESH_FLATTENGRASS)
                            ((MOD_MESH_FLATTENGRASS)pMod).FlattenGrass(_Pos - pNode.m_Position3D, _fRange);
                    }
                }
            }

            /// <summary>
            /// Advances the world builder by one step before every node's update, which in turn
            /// runs that node's modifiers.
            /// </summary>
            public override void Update()
            {
                m_ApplyWorld.Update();
                foreach (Map3D_Base nBase in m_Map3D.m_pNodeList)
                {
                    nBase.Update();
                }

            }

            public override void Draw3D()
            {
                foreach (Map3D_Base nBase in m_Map3D.m_pNodeList)
                {
                    nBase.Draw();
                }
            }

            /// <summary>
            /// Returns false as soon as anything blocks. Nodes are asked first, then every slot of
            /// the global item table is scanned. Script triggers test their animation at the
            /// trigger's position. Alien triggers block only when their sprite's m_BaseType is 1
            /// and the moving sprite's range check against _VetNewPosition fails.
            /// </summary>
            public bool CanWeMoveTo(Microsoft.Xna.Framework.BoundingSphere _BoundingSphere,Microsoft.Xna.Framework.Vector3 _VetNewPosition, SpriteData3D _pSprite3D)
            {
                bool bOpenToEnter = true;

                foreach (Map3D_Base nBase in m_Map3D.m_pNodeList)
                {
                    if (nBase.CanWeMoveTo(_BoundingSphere, _pSprite3D) == false)
                    {
                        return false;
                    }
                }

                // Runing thru all the MAP Script for collision
                for (int i = 0; i < (int)ENGINE.CONST.MAX_ITEMS; i++)
                {
                    if (ENGINE.Base_Items.GetItem(i) != null && ENGINE.Base_Items.GetItem(i).IsItemValidTrigger() == true)
                    {
                        ENGINE.TriggerData_Base nItem = (ENGINE.TriggerData_Base)ENGINE.Base_Items.GetItem(i);

                        if (nItem.GetTriggerType() == ENGINE.TRIGGER_TYPES.SCRIPT)
                        {
                            ENGINE.TriggerData_Script nScript = (ENGINE.TriggerData_Script)nItem;

                            bool bCanWeMove = nScript.m_pAnim3D.CanWeMoveTo(_BoundingSphere, _pSprite3D, nItem.GetVector3());
                            if (bCanWeMove == false)
                            {
                                return false;
                            }
                        }
                        else if (nItem.GetTriggerType() == ENGINE.TRIGGER_TYPES.ALIEN)
                        {
                            // Alien triggers are read here as 3D sprites to reach m_BaseType.
                            ENGINE.SpriteData3D nSprite = (ENGINE.SpriteData3D)ENGINE.Base_Items.GetItem(i);

                            if (nSprite.m_BaseType == 1)
                            {
                                bool bCanWeMove = _pSprite3D.CanWeMoveInToSpriteRange(_VetNewPosition, nSprite);
                                if (bCanWeMove == false)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }


                return bOpenToEnter;
            }

        }
#endregion
}

/*
 * Builds a 3D world over many frames with a step-by-step state machine. Each Update call runs the
 * current CREATE_WORLD step and usually moves on by one enum value, so the steps run in enum
 * declaration order, not in the order of the switch cases. The sequence sets the master map's
 * heights and normals, then requests the ground and effect pages and waits for them. For each of
 * four ground quadrants it renders a 512×512 texture from the map heights into a render target and
 * copies the result back into that ground page. Later steps store vertex buffers, apply gate
 * triggers, wait for loading, set up collision and wait out a fixed delay, after which IsMapReady
 * reports true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WORLD_3D;
using ENGINE;
using TheGame;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using CAR_3D;

namespace ENGINE
{
    public class ApplyWorld
    {
        /// <summary>
        /// The declaration order is the execution order, because NextStep adds one to the value.
        /// Values with no case in Update (NONE, BLEND_MAP, STEP_2) fall to the default branch and
        /// are passed over in one call. MAX is never reached, because DONE does not advance.
        /// Inserting or reordering members changes the build sequence.
        /// </summary>
        public enum CREATE_WORLD
        {
            NONE,
            STEP_1,
            BLEND_MAP,
            SWAP_MAP,
            SWAP_MAP_PART2,
            STEP_2,
            PRE_LOAD_MAP_TEXTURES,
            PRE_LOAD_MAP_TEXTURES_WAIT,
            RENDER_MAP1,
            RENDER_MAP1_COLLECT,
            RENDER_MAP2,
            RENDER_MAP2_COLLECT,
            RENDER_MAP3,
            RENDER_MAP3_COLLECT,
            RENDER_MAP4,
            RENDER_MAP4_COLLECT,
            CONVERT_MESH,
            STORE_VERT_BUFFER,
            APPLY_TRIGGERS,
            WAIT_FOR_ALL_LOADING,
            SETUP_COLLISION,
            ADD_DELAY,
            WAIT_DELAY,
            DONE,
            MAX
        };
        /// <summary>
        /// A new instance starts at NONE (0), so its first Update reaches STEP_1 through the
        /// default branch. SetNew jumps straight to SWAP_MAP instead.
        /// </summary>
        CREATE_WORLD m_eCreateWorldSteps;
        /// <summary>
        /// The steps read and change this map's heights, normals, node list and triggers. Only the
        /// constructor and SetNew replace it.
        /// </summary>
        MapData3D_Item m_MasterMap;
        public int m_nLevelId = 1;
        public int m_nLastLevelID = 2;
        public int m_nDelay = 0;
        /// <summary>
        /// Field initializers run before this body, so m_nLastLevelID becomes 1 (the initial
        /// m_nLevelId) and m_nLevelId takes the given level. Nothing is built until Update is
        /// called.
        /// </summary>
        public ApplyWorld(MapData3D_Item _Map, int _nLevelID)
        {
            m_MasterMap = _Map;
            m_nLastLevelID = m_nLevelId;
            m_nLevelId = _nLevelID;
        }

        /// <summary>
        /// Restarts the build for another map or level. The previous level id moves to
        /// m_nLastLevelID and the sequence resumes at SWAP_MAP, skipping STEP_1 and BLEND_MAP;
        /// SWAP_MAP still clears the mod stacks itself.
        /// </summary>
        public void SetNew(MapData3D_Item _Map, int _nLevelID)
        {
            m_MasterMap = _Map;
            m_nLastLevelID = m_nLevelId;
            m_nLevelId = _nLevelID;
            m_eCreateWorldSteps = CREATE_WORLD.SWAP_MAP;
        }

        /// <summary>
        /// True only in DONE, which is reached after WAIT_DELAY; callers poll this each frame.
        /// </summary>
        public bool IsMapReady()
        {
            if (m_eCreateWorldSteps == CREATE_WORLD.DONE)
                return true;

            return false;
        }

        /// <summary>
        /// There is no bound check here. Update never calls this once DONE is reached, which keeps
        /// the value below MAX.
        /// </summary>
        public void NextStep()
        {
            m_eCreateWorldSteps = m_eCreateWorldSteps + 1;
        }

        public void Update()
        {
            switch (m_eCreateWorldSteps)
            {
                case CREATE_WORLD.STEP_1:
                        ClearAllModStacks();
                        NextStep();
                    break;
                // Runs on every Update until all four calls succeed, so ClearAllModStacks repeats
                // on each waiting frame. The && chain short-circuits: a later ApplyHeightFromMap
                // call runs only once every call before it has returned true in the same Update.
                case CREATE_WORLD.SWAP_MAP:
                    ClearAllModStacks();
                    const float c_fIterationDelta = 100f;
                    if (m_MasterMap.ApplyHeightFromMap(2, 0, 0, c_fIterationDelta)
                        && m_MasterMap.ApplyHeightFromMap(1, 0, 10, c_fIterationDelta)
                        && m_MasterMap.ApplyHeightFromMap(3, 10, 0, c_fIterationDelta)
                        && m_MasterMap.ApplyHeightFromMap(0, 10, 10, c_fIterationDelta))
                        NextStep();
                    break;
                // Normals are derived from the heights written in SWAP_MAP, so this step must come
                // after it. All four map indices, 0 to 3, are handled in one call, and the step
                // always advances.
                case CREATE_WORLD.SWAP_MAP_PART2:
                    m_MasterMap.ApplyNormalFromHeightMap(0);
                    m_MasterMap.ApplyNormalFromHeightMap(1);
                    m_MasterMap.ApplyNormalFromHeightMap(2);
                    m_MasterMap.ApplyNormalFromHeightMap(3);
                    NextStep();
                    break;
                // The requests are issued once and the state moves on at once. The next step polls
                // the same eight pages until they have loaded.
                case CREATE_WORLD.PRE_LOAD_MAP_TEXTURES:
                    {
                        // The billboard effect is loaded through the content manager and stored on
                        // the 3D display object before any ground rendering begins.
                        Game1.m_gDisplay3DBase.m_BillBoard = Game1.content.Load<Effect>("Shaders/Billboard");

                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.Addon_Envioments);

                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_Ground_1);
                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_Ground_2);
                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_Ground_3);
                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_Ground_4);

                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_FlagPostFX_0);
                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_FlagPostFX_1);
                        Game1.m_gGameData.m_Pages.RequestLoadIfNot((int)PAGES.PAG_FlagPostFX_2);

                        NextStep();
                    }
                    break;
                // Stays in this state while any of the eight requested pages is not loaded.
                // RENDER_MAP1 needs the ground page textures, because StartTextureRender writes
                // into them.
                case CREATE_WORLD.PRE_LOAD_MAP_TEXTURES_WAIT:
                    {
                        if (Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.Addon_Envioments].m_bLoaded == false ||
                          Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_Ground_1].m_bLoaded == false ||
                          Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_Ground_2].m_bLoaded == false ||
                          Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_Ground_3].m_bLoaded == false ||
                          Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_Ground_4].m_bLoaded == false ||
                         Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_FlagPostFX_1].m_bLoaded == false ||
                           Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_FlagPostFX_0].m_bLoaded == false ||
                           Game1.m_gGameData.m_Pages.m_Page[(int)PAGES.PAG_FlagPostFX_2].m_bLoaded == false)
                            break;

                        NextStep();
                    }
                    break;
                // Each quadrant takes two Updates. RenderGround draws into a new render target,
                // and RenderGround_Collect copies those pixels into the matching ground page. Both
                // helpers return true, so neither step waits. Quadrant n pairs with PAG_Ground_n.
                case CREATE_WORLD.RENDER_MAP1:
                    {
                        if (RenderGround(1, PAGES.PAG_Ground_1))
                            NextStep();
                    }
                    break;
                case CREATE_WORLD.RENDER_MAP1_COLLECT:
                    {
                        if (RenderGround_Collect(1, PAGES.PAG_Ground_1))
                            NextStep();
                    }
                    break;
                case CREATE_WORLD.RENDER_MAP2:
                    {
                        if (RenderGround(2, PAGES.PAG_Ground_2))
                            NextStep();
                    }
                    break;
                case CREATE_WORLD.RENDER_MAP2_COLLECT:
                    {
                        if (RenderGround_Collect(2, PAGES.PAG_Ground_2))
                            NextStep();
                    }
                    break;


                case CREATE_WORLD.RENDER_MAP3:
                    {
                        if (RenderGround(3, PAGES.PAG_Ground_3))
                            NextStep();
                    }
                    break;
                case CREATE_WORLD.RENDER_MAP3_COLLECT:
                    {
                        if (RenderGround_Collect(3, PAGES.PAG_Ground_3))
                            NextStep();
                    }
                    break;

                case CREATE_WORLD.RENDER_MAP4:
                    {
                        if (RenderGround(4, PAGES.PAG_Ground_4))
                            NextStep();
                    }
                    break;

                case CREATE_WORLD.RENDER_MAP4_COLLECT:
                    {
                        if (RenderGround_Collect(4, PAGES.PAG_Ground_4))
                            NextStep();
                    }
                    break;

                // In the enum this follows STORE_VERT_BUFFER, so the level's gate triggers are
                // applied to the master map after the vertex buffers are stored.
                case CREATE_WORLD.APPLY_TRIGGERS:
                    {
                        //*****APPLY TRIGGERS 
                        m_MasterMap.ApplyGateTriggersFromLevel(m_nLevelId);
                        NextStep();
                    }
                    break;
                // This case has no NextStep of its own, because ConvertMeshToBillboard advances
                // the state itself.
                case CREATE_WORLD.CONVERT_MESH:
                    ConvertMeshToBillboard();
                    break;

                case CREATE_WORLD.STORE_VERT_BUFFER:
                    StoreAllVertBuffers();
                    NextStep();
                    break;

                case CREATE_WORLD.SETUP_COLLISION:
                    SetupAllCollision();
                    NextStep();
                    break;

                // Polls until no page is loading, then sets up the custom avatar animations. In
                // enum order this runs before SETUP_COLLISION.
                case CREATE_WORLD.WAIT_FOR_ALL_LOADING:
                    {
                        if (
                        Game1.m_gGameData.m_Pages.AreWeLoading())
                            break;

                        // Only slots 1 to 16 are set up, and empty slots are skipped; slot 0 and
                        // any slot above 16 are left alone.
                        for (int nLoop = 1; nLoop < 17; nLoop++)
                        {
                            if (Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[nLoop] != null)
                                Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[nLoop].SetUpAnim();

                        }
                        NextStep();
                    }
                    break;

                case CREATE_WORLD.ADD_DELAY:
                    // Starts the countdown that WAIT_DELAY consumes on the following Updates.
                    m_nDelay = 256;
                    NextStep();
                    break;

                case CREATE_WORLD.WAIT_DELAY:
                    {
                        // The test uses the value before decrementing. With 256 it waits on values
                        // 256 down to 0, which is 257 Updates, and advances on the 258th call,
                        // leaving m_nDelay at -2.
                        if (m_nDelay-- >= 0)
                            break;

                        NextStep();
                    }
                    break;
                case CREATE_WORLD.DONE:
                    break;
                default:
                    NextStep();
                    break;
            };
        }



        /// <summary>
        /// Walks item slots 0 to 189 through Base_Items, calling GetItem again for each test. A
        /// slot that passes more than one of the Is... checks is handled once by each branch.
        /// </summary>
        public void SetupAllCollision()
        {
            for (int snIndex = 0; snIndex < 190; snIndex++)
            {
                if (Base_Items.GetItem(snIndex) != null)
                {
                    if (Base_Items.GetItem(snIndex).IsItemValidMap3D())
                    {
                        MapData3D_Item cItem = (MapData3D_Item)Base_Items.GetItem(snIndex);

                        cItem.SetupAllCollision();
                    }

                    if (Base_Items.GetItem(snIndex).IsItemValidSprite3D())
                    {
                        SpriteData3D cItem = (SpriteData3D)Base_Items.GetItem(snIndex);

                        // Only sprites of base type 0 or 5 are considered. The as-cast then skips
                        // any of those that is not a Solid_Object3D, so only solid objects get
                        // SetUpCollision.
                        if (cItem.m_BaseType == 0 ||
                            cItem.m_BaseType == 5)
                        {
                            Solid_Object3D bwObject = cItem as Solid_Object3D;

                            if (bwObject != null)
                            {
                                bwObject.SetUpCollision();
                                int nTest = 0;
                                nTest++;
                            }
                        }
                    }

                    if (Base_Items.GetItem(snIndex).IsItemValidTrigger())
                    {
                        TriggerData_Base mItem = (TriggerData_Base)Base_Items.GetItem(snIndex);

                        if (mItem.m_TriggerType == TRIGGER_TYPES.MODEL_3D)
                        {
                            TriggerData_Model3D bwObject = mItem as TriggerData_Model3D;

                            if (bwObject != null)
                            {
                                int nTest = 0;
                                nTest++;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Always returns true, so each RENDER_MAPn step finishes in one Update. The order matters:
        /// StartTextureRender binds the target and begins the batch, ShowHight queues the sprites,
        /// and EndTextureRender flushes them and restores the earlier targets before the collect
        /// step reads the pixels.
        /// </summary>
        private bool RenderGround(int _nMapIndex, PAGES _nPageId)
        {
            StartTextureRender(_nMapIndex, _nPageId);
            ShowHight(_nMapIndex);
            EndTextureRender();
            return true;
        }

        /// <summary>
        /// Copies the finished render target into the page texture. With the fields left null,
        /// ShowHight and EndTextureRender do nothing until the next StartTextureRender.
        /// </summary>
        private bool RenderGround_Collect(int _nMapIndex, PAGES _nPageId)
        {
            SetTrackDraw(_nPageId);
            m_RenderTarget = null;
            m_SpriteBatchHolder = null;
            return true;
        }



        /// <summary>
        /// Delegates to the current map from Base_Items, which is reached separately from
        /// m_MasterMap.
        /// </summary>
        public void StoreAllVertBuffers()
        {
            Base_Items.GetCurrentMap3D().StoreAllVertBuffers();
        }

        /// <summary>
        /// Clears the current map from Base_Items, not m_MasterMap. It resets the two static master
        /// flags and marks models 66 and 69 as not loaded with no mesh, so later code finds them
        /// unset again.
        /// </summary>
        public void ClearAllModStacks()
        {
            Base_Items.GetCurrentMap3D().ClearAllModstacks();

            MOD_CLOTH_FLAGPOST.ms_bMasterSet = false;
            MOD_CLOTH_FLAGPOST_ROT.ms_bMasterSet = false;

            Game1.m_gGameData.m_Models.m_Models[66].m_bLoadedModel = false;
            Game1.m_gGameData.m_Models.m_Models[66].m_Mesh = null;
            Game1.m_gGameData.m_Models.m_Models[69].m_bLoadedModel = false;
            Game1.m_gGameData.m_Models.m_Models[69].m_Mesh = null;
            
        }
        public void ConvertMeshToBillboard()
        {
            NextStep();
        }


        public void Draw()
        {
        }

        /// <summary>
        /// Holds the targets that were bound before StartTextureRender so that EndTextureRender can
        /// put them back.
        /// </summary>
        RenderTargetBinding[] m_oldRenderTargets;
        /// <summary>
        /// A 512×512 colour target with 16-bit depth, created anew for each quadrant and left null
        /// between a collect and the next render.
        /// </summary>
        RenderTarget2D m_RenderTarget;
        SpriteBatch m_SpriteBatchHolder;
        GraphicsDevice m_GraphicDevice;
        /// <summary>
        /// Holds exactly 512 × 512 = 262144 pixels, matching what GetData reads from the render
        /// target, and is reused for all four quadrants.
        /// </summary>
        Color[] m_anDataColor = new Color[262144];


        /// <summary>
        /// _nIndex is 1-based and is decremented to a node-list index, so map 1 uses node 0. If
        /// that node's model is loaded, each BasicEffect on every mesh other than "Billboards" gets
        /// the ground page texture. The method then binds a fresh target created on that texture's
        /// device.
        /// </summary>
        public void StartTextureRender(int _nIndex, PAGES _nPageId)
        {
            _nIndex--;

            int nPageID = (int)_nPageId;

            Map3D_Model xItem = (Map3D_Model)m_MasterMap.m_Map3D.m_pNodeList[_nIndex];
            if (xItem != null)
            {
                ModelData pModel = Game1.m_gGameData.m_Models.m_Models[xItem.m_ModelId];

                if (pModel != null)
                {
                    if (pModel.m_bLoadedModel == true)
                    {
                        foreach (ModelMesh pMesh in pModel.m_Mesh.Meshes)
                        {
                            if (pMesh.Name != "Billboards")
                            {
                                foreach (ModelMeshPart pMeshPart in pMesh.MeshParts)
                                {
                                    foreach (BasicEffect pEffect in pMesh.Effects)
                                    {
                                        pEffect.Texture = Game1.m_gGameData.m_Pages.m_Page[nPageID].m_Textures;

                                        // not a clean solution
                                        // all effects insert same texture   
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Saved before the new target is bound, so that drawing can go back to the earlier
            // targets once this quadrant is done.
            m_oldRenderTargets = Game1.graphics.GraphicsDevice.GetRenderTargets();

            m_GraphicDevice = Game1.m_gGameData.m_Pages.m_Page[nPageID].m_Textures.GraphicsDevice;
            m_RenderTarget = new RenderTarget2D(m_GraphicDevice, 512, 512, false, SurfaceFormat.Color, DepthFormat.Depth16);

            Game1.graphics.GraphicsDevice.SetRenderTargets(m_RenderTarget);

            m_SpriteBatchHolder = new SpriteBatch(m_GraphicDevice);
            // Deferred mode queues the draws until End, so nothing reaches the target until
            // EndTextureRender runs.
            m_SpriteBatchHolder.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
        }

        public void EndTextureRender()
        {
            // Acts only when a batch was begun; otherwise the earlier targets are not restored
            // here.
            if (m_SpriteBatchHolder != null)
            {
                m_SpriteBatchHolder.End();

                Game1.graphics.GraphicsDevice.SetRenderTargets(m_oldRenderTargets);
            }
        }

        /// <summary>
        /// Does nothing without a pending target. GetData reads the target after EndTextureRender
        /// has unbound it. SetData then overwrites the ground page texture with those 262144
        /// pixels, so that texture needs the same texel count.
        /// </summary>
        public void SetTrackDraw(PAGES _nPageId)
        {
            if (m_RenderTarget != null)
            {
                m_RenderTarget.GetData<Color>(m_anDataColor);

                int nPageID = (int)_nPageId;

                Game1.m_gGameData.m_Pages.m_Page[nPageID].m_Textures.SetData<Color>(m_anDataColor);

                m_SpriteBatchHolder = null;
                m_RenderTarget = null;
                m_GraphicDevice = null;
            }
        }

        /// <summary>
        /// Returns when no batch is open. Otherwise it draws the environment's ground page as a
        /// 512×512 base, then scatters up to 2500 sprites at random points, choosing each one from
        /// the map height there. It uses the game's shared random generator, so each build gives a
        /// different texture.
        /// </summary>
        public void ShowHight(int _nIndex)
        {
            if (m_SpriteBatchHolder == null)
                return;



            PlayerGamerData cPlayerGamerData = Game1.m_gGameBase.GetGameCode().m_GamePlayInfo.GetPlayerGamerData(0);

            Table_Level_Discription.LEVELDATA ld = Table_Level_Discription.GetLevelDataFromIndex(
               cPlayerGamerData.m_nCarGameMode, cPlayerGamerData.m_nCarLevel);

            Table_Envioment.Table_Envioment_Detials cEnv = Table_Envioment.GetCurrentLevelDetials();

            Rectangle sourceRectangle = new Rectangle(0, 0, 512, 512);


            // An origin of (256,256) at position (256,256) lays the 512×512 source rectangle
            // exactly over the target. It is drawn first, so the scattered sprites land on top of
            // it.
            m_SpriteBatchHolder.Draw(Game1.m_gDisplayBase.GetPageData((int)cEnv.m_nGroundPageID).m_Textures,
                 new Vector2(512/2, 512/2),
                            sourceRectangle, Color.White, 0.0f, new Vector2(512 / 2, 512 / 2),
                            1f, SpriteEffects.None, 1);


            for (int nLoop = 0; nLoop < 2500; nLoop++)
            {

                Vector3 vPos = new Vector3();

                // Next(1000) returns 0 to 999, so X and Z fall between -500 and 499.
                vPos.X = (Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000) - 500);
                vPos.Z = (Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000) - 500);

                Vector3 vRotY = vPos;

                // Maps a sample to a pixel as (x + 500) / 1000 × 512. For example, x = -500 gives
                // 0, x = 0 gives 256 and x = 499 gives about 511.5.
                vRotY.X += 500f;
                vRotY.Z += 500f;

                vRotY.X /= 1000f;
                vRotY.X *= 512;

                vRotY.Z /= 1000f;
                vRotY.Z *= 512;

                if (vRotY.X <= 512 &&
                    vRotY.Z <= 512 &&
                    vRotY.X >= 0 &&
                    vRotY.Z >= 0)
                {
                    // Shifts only the world position used for the height lookup; the pixel
                    // position stays the same. Map 1 samples X and Z in -500..499, map 2 moves X
                    // by -1000 (to -1500..-501), map 3 moves both X and Z, and map 4 moves Z.
                    if (_nIndex == 2)
                        vPos.X -= 1000f;

                    if (_nIndex == 3)
                    {
                        vPos.X -= 1000f;
                        vPos.Z -= 1000f;
                    }

                    if (_nIndex == 4)
                        vPos.Z -= 1000f;

                    float f = m_MasterMap.GetHightMap(vPos).Y;

                    int nFrame = -1;

                    const byte c_nWater1ImageID = 16;
                    const byte c_nWater2ImageID = 22;
                    const byte c_nWaveImageID =  24;
                    const byte c_nGrass1ImageID = 25;
                    const byte c_nGrassEx1ImageID = 26;

                    float fScale = 1;
                    byte nAlpha = 255;

                    // The height bands are tested in turn and later ifs override earlier ones.
                    // Below 0 gives water or waves, exactly 0 gives waves, between 25 and 60 gives
                    // grass, and above 60, 85 and 95 give the larger grass frame with growing
                    // scale and alpha. For example, f = 90 passes both the >60 and >85 tests and
                    // ends at scale 0.75, alpha 190. Heights above 0 up to 25, and exactly 60,
                    // leave nFrame at -1 and draw nothing.
                    if (f < 0)
                    {
                        if (ld.m_LayerEffect == Table_Level_Discription.LAYEREFFECT.WATER)
                        {
                            nFrame = c_nWater1ImageID;
                            fScale = 0.2f;

                            // Next(1000) > 500 holds for 499 of the 1000 values, so frame 22 is
                            // picked slightly less than half the time.
                            if (Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000) > 500)
                            {
                                nFrame = c_nWater2ImageID;
                                fScale = 0.5f;
                            }
                        }
                        else
                        {
                            nFrame = c_nWaveImageID;
                            fScale = 0.8f;

                            // Next(128) gives 0 to 127, so wave alpha ranges from 64 to 191.
                            nAlpha = (byte)(64 + Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(128));
                        }
                    }
                    if (f == 0)
                    {
                        nFrame = c_nWaveImageID;
                        fScale = 0.5f;

                        // At height exactly 0, alpha ranges from 32 to 159, fainter than the waves
                        // below zero.
                        nAlpha = (byte)(32 + Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(128));
                    }

                    if (f > 25 && f < 60)
                    {
                        nFrame = c_nGrass1ImageID;
                        fScale = 0.5f;

                        nAlpha = (byte)(64 + Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(128));


                        // The sand environment removes only the 25 to 60 grass band; the bands
                        // above 60 still draw.
                        if (cEnv.m_nEnviomentID == ENVIOMENTS.DAY_SAND)
                            nFrame = -1;
                    }
                    if (f > 60)
                    {
                        nFrame = c_nGrassEx1ImageID;
                        fScale = 0.65f;

                        nAlpha = (byte)(64);
                    }
                    if (f > 85)
                    {
                        nFrame = c_nGrassEx1ImageID;
                        fScale = 0.75f;

                        nAlpha = 190;
                    }

                    if (f > 95)
                    {
                        nFrame = c_nGrassEx1ImageID;
                        fScale = 1.0f;

                        nAlpha = 255;
                    }

                    if (nFrame != -1)
                    {
                        // Checks node 0 whatever the quadrant is; if it is null, no sprite is
                        // drawn.
                        Map3D_Model xItem = (Map3D_Model)m_MasterMap.m_Map3D.m_pNodeList[0];
                        if (xItem != null)
                        {
                            FrameData sEntity = Game1.m_gDisplayBase.GetFrameData(nFrame);

                            if (sEntity != null)
                            {
                                // A sprite whose page is not loaded is skipped without notice, so
                                // fewer than 2500 sprites may land on the texture.
                                if (Game1.m_gDisplayBase.IsPageLoaded(sEntity.m_PageId))
                                {
                                    sourceRectangle = new Rectangle(
                                        sEntity.m_Left,
                                        sEntity.m_Top,
                                        sEntity.m_Width,
                                        sEntity.m_Height);

                                    vRotY.X += sEntity.m_XOffSet;
                                    vRotY.Z += sEntity.m_YOffSet;

                                    // The origin is the negative of the frame offset, which shifts
                                    // the drawn sprite away from its sample position by that
                                    // offset.
                                    Vector2 vOffSet = new Vector2(
                                        (-sEntity.m_XOffSet),
                                        (-sEntity.m_YOffSet));


                                    vRotY.X -=  sEntity.m_XOffSet;
                                    vRotY.Z -=  sEntity.m_YOffSet;
                                    // A mid-grey tint with the band's alpha. SpriteBatch
                                    // multiplies the texture colour by it, so the sprites come out
                                    // darker than their source frames.
                                    Color cBaseColor = new Color((byte)128, (byte)128, (byte)128, nAlpha);

                                    // The rotation is a random whole number of radians from 0 to
                                    // 999, giving each sprite an arbitrary orientation. The scale
                                    // is uniform and comes from the height band.
                                    m_SpriteBatchHolder.Draw(
                                        Game1.m_gDisplayBase.GetPageData(sEntity.m_PageId).m_Textures,
                                        new Vector2(vRotY.X, vRotY.Z),
                                        sourceRectangle, cBaseColor, Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1000), new Vector2(vOffSet.X, vOffSet.Y),
                                        new Vector2(fScale, fScale), SpriteEffects.None, 1);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
};

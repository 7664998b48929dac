/*
 * Two modifiers that a trigger object updates and draws. MOD_CLOTH_FLAGPOST_ROT reads its model's
 * vertex buffer once into two static arrays, a working copy and an unchanged master copy, and
 * marks one instance as master. When drawn, the master adds cosine-driven offsets from the master
 * copy to a fixed set of vertices and writes the working copy back to the model's buffers. Every
 * instance then draws the model relative to the trigger's position. MOD_HelperArrow, when active,
 * draws a model at a stored offset that bobs and spins with the game-effect timer.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using TheGame;
namespace WORLD_3D
{
    public class MOD_CLOTH_FLAGPOST_ROT : ModiferStack_Base
    {
        /// <summary>
        /// Static, so the vertex data is read once for all instances; a non-zero count tells later
        /// instances the arrays already exist.
        /// </summary>
        public static int m_nTotalVetCount = 0;
        static int vertexStride = 0;
        /// <summary>
        /// Shared animation phase, advanced by 0.03 on each master draw.
        /// </summary>
        static float m_fDelay = 0.0f;
        MODELS m_nModel;
      
        bool m_bInit = false;

        /// <summary>
        /// Working copy, rewritten and uploaded on each master draw; offsets are always added to
        /// vertexData_Master, so they never accumulate.
        /// </summary>
        static float[] vertexData;
        static float[] vertexData_Master;

        /// <summary>
        /// Only the instance holding m_bMaster edits and uploads the shared vertices, so the phase
        /// advances once per master draw however many instances draw.
        /// </summary>
        bool m_bMaster = false;
        public static bool ms_bMasterSet = false;
        public void Init(MODELS _nModel)
        {
            m_sName = "MOD_CLOTH_FLAGPOST_ROT";
            m_nModel = _nModel;
        }
        public override void MOD_Updater()
        {
            if (!m_bInit)
            {
                ModelData myModel = Game1.m_gGameData.m_Models.m_Models[(int)m_nModel];
                if (myModel.m_Mesh != null)
                {
                    if (m_nTotalVetCount == 0)
                    {
                        foreach (ModelMesh mesh in myModel.m_Mesh.Meshes)
                        {
                            ModelMeshPart basePart = null;
                            foreach (ModelMeshPart meshPart in mesh.MeshParts)
                            {

                                if (basePart == null)
                                {
                                    basePart = meshPart;
                                }

                                m_nTotalVetCount += meshPart.NumVertices;

                            }

                            vertexStride = basePart.VertexBuffer.VertexDeclaration.VertexStride;
                            int vertexBufferSize = m_nTotalVetCount * vertexStride;

                            vertexData = new float[vertexBufferSize / 4];
                            vertexData_Master = new float[vertexBufferSize / 4];


                            // Both arrays are filled from the same buffer, so working and
                            // reference copies start identical.
                            basePart.VertexBuffer.GetData(vertexData);
                            basePart.VertexBuffer.GetData(vertexData_Master);



                        }
                        m_bMaster = true;
                        ms_bMasterSet = true;
                    }
                    else
                    {
                        // A later instance claims master only while ms_bMasterSet is still false.
                        if (!ms_bMasterSet)
                        {
                            m_bMaster = true;
                            ms_bMasterSet = true;
                        }

                    }
                    // Set only after the model's mesh exists, so initialisation is retried on
                    // later updates until it does.
                    m_bInit = true;

                }
            }
        }
        public override void MOD_Draw(TriggerData_Base _THIS)
        {
            if (m_bInit && m_bMaster)
            {
                m_fDelay += 0.03f;
                // fAng swings between -7 and 7; fAng_X takes |cos × 3| halved, staying between 0
                // and 1.5, and at phase 0 they are 7 and 1.5.
                float fAng = (float)System.Math.Cos(m_fDelay) * 7.0f;
                float fAng_X = (float)System.Math.Cos(m_fDelay) * 3.0f;

                fAng_X = Math.Abs(fAng_X);
                fAng_X /= 2.0f;
                {
                    int nVertCount = vertexStride / 4;
                    int[] vertArray = new int[4] { 41, 51, 59, 69 };
                    foreach (int nId in vertArray)
                    {


                        // For each listed start index, vertices nId, nId+3 and nId+6 get fAng
                        // added to their third float and fAng_X to their second.
                        vertexData[(nId * nVertCount) + 2] = vertexData_Master[(nId * nVertCount) + 2] + fAng; // vert 1
                        vertexData[((nId + 3) * nVertCount) + 2] = vertexData_Master[((nId + 3) * nVertCount) + 2] + fAng;  // vert 2
                        vertexData[((nId + 6) * nVertCount) + 2] = vertexData_Master[((nId + 6) * nVertCount) + 2] + fAng; ;  // vert 3


                        vertexData[(nId * nVertCount) + 1] = vertexData_Master[(nId * nVertCount) + 1] + fAng_X; // vert 1
                        vertexData[((nId + 3) * nVertCount) + 1] = vertexData_Master[((nId + 3) * nVertCount) + 1] + fAng_X;  // vert 2
                        vertexData[((nId + 6) * nVertCount) + 1] = vertexData_Master[((nId + 6) * nVertCount) + 1] + fAng_X;  // vert 3

                    }
                    {
                        // Two further start indices get the same offsets on only two vertices
                        // each, nId and nId+3.
                        int nId = 77;
                        vertexData[(nId * nVertCount) + 2] = vertexData_Master[(nId * nVertCount) + 2] + fAng; // vert 1
                        vertexData[((nId + 3) * nVertCount) + 2] = vertexData_Master[((nId + 3) * nVertCount) + 2] + fAng;  // vert 2

                        vertexData[(nId * nVertCount) + 1] = vertexData_Master[(nId * nVertCount) + 1] + fAng_X; // vert 1
                        vertexData[((nId + 3) * nVertCount) + 1] = vertexData_Master[((nId + 3) * nVertCount) + 1] + fAng_X;  // vert 2


                        nId = 84;
                        vertexData[(nId * nVertCount) + 2] = vertexData_Master[(nId * nVertCount) + 2] + fAng; // vert 1
                        vertexData[((nId + 3) * nVertCount) + 2] = vertexData_Master[((nId + 3) * nVertCount) + 2] + fAng;  // vert 2

                        vertexData[(nId * nVertCount) + 1] = vertexData_Master[(nId * nVertCount) + 1] + fAng_X; // vert 1
                        vertexData[((nId + 3) * nVertCount) + 1] = vertexData_Master[((nId + 3) * nVertCount) + 1] + fAng_X;  // vert 2

                    }
                    {
                        ModelData myModel = Game1.m_gGameData.m_Models.m_Models[(int)m_nModel];
                        if (myModel.m_Mesh != null)
                        {
                            foreach (ModelMesh mesh in myModel.m_Mesh.Meshes)
                            {
                                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                                {
                                    // Only the first part of each mesh is written, and it receives
                                    // the whole working array.
                                    meshPart.VertexBuffer.SetData(vertexData);
                                    break;
                                }
                            }
                        }

                    }
                }

            }
            {
                Vector3 vecRot = new Vector3(0.0f, 0.0f, 0.0f);
                Vector3 vecPos = _THIS.GetVector3();
                // Every instance draws, master or not, with 65 subtracted from Z of the trigger's
                // position.
                vecPos.Z -= 65.0f;
                Game1.m_gDisplay3DBase.DrawModel_Jeep(vecPos, vecRot, m_nModel, 1.0f, 93);
            }
        }
    }
    public class MOD_HelperArrow : ModiferStack_Base
    {
        MODELS m_nModel;
        Vector3 m_PositionOffSet;

        public void Init(MODELS _nModel, Vector3 _OffSET)
        {
            m_nModel = _nModel;
            m_sName = "MOD_HelperArrow";
            m_PositionOffSet = _OffSET;

        }
        public override void MOD_Draw(TriggerData_Base _THIS)
        {
            // Nothing is drawn while inactive; the model is placed at m_PositionOffSet itself, not
            // relative to _THIS.
            if (m_bActive)
            {
                Vector3 vecPos = new Vector3(0);
                Vector3 vecRot = new Vector3(0);

                float fScale = 0.5f;
                // Cosine of timer × 5, scaled by 15, moves the model between 15 below and 15 above
                // the offset on Y; the Y rotation grows at 6 × the timer.
                float fDelay = (float)System.Math.Cos(Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 5.0f) * 15.0f;
                vecPos = m_PositionOffSet;
                vecPos.Y -= fDelay;
                vecRot.Y = Game1.m_gGameBase.GetGameCode().GetGameEffectTimer() * 6.0f;

                Game1.m_gDisplay3DBase.DrawModel_Basic(vecPos, vecRot, m_nModel, fScale, -1, 1.0f);
            }
        }

    }
}

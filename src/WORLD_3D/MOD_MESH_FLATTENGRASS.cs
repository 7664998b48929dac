/*
 * Lowers and gradually restores one per-vertex value of the four-vertex quads in the mesh named
 * "Billboards" of a map object's model, working on a CPU-side float copy of the vertex buffer.
 * Init records the map model and calls StoreBuffer. StoreBuffer totals that mesh's vertices, keeps
 * the first part with vertices as the base part, and reads the base part's buffer into the array.
 * FlattenGrass sets the fifth float of vertices 0, 2 and 3 of every quad near a point to 0.1 and
 * only marks the array as changed. UnFlattenGrass runs as the modifier's update: it raises those
 * values by 0.001 per call toward vertex 1's value, then uploads the whole array whenever anything
 * was marked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;
using TheGame;

namespace WORLD_3D
{
    public class MOD_MESH_FLATTENGRASS : ModiferStack_Base
    {
        Map3D_Model m_MapModel = null;
        /// <summary>
        /// Whole contents of the base part's vertex buffer as floats; every part is reached through
        /// its VertexOffset, and both edit passes index into this array.
        /// </summary>
        float[] m_BillboardCache_vertexData;
        int m_BillboardCache_nTotalVetCount = 0;
        int m_BillboardCache_vertexBufferSize = 0;
        /// <summary>
        /// Bytes per vertex; divided by 4, it gives floats per vertex, the step used to index the
        /// cached array.
        /// </summary>
        int m_BillboardCache_vertexStride = 0;
        /// <summary>
        /// Set by either edit pass when the array changes; cleared only by UnFlattenGrass after it
        /// uploads.
        /// </summary>
        bool m_bBillboardCache_ApplyBuffer = false;
        ModelMeshPart m_BillboardCache_MeshBasePart = null;
        public void Init(Map3D_Model _MapModel)
        {
            m_MapModel = _MapModel;
            m_sName = "MOD_MESH_FLATTENGRASS";
            StoreBuffer();
        }
        public ModelMeshPart GetBaseMeshPart()
        {
            return m_BillboardCache_MeshBasePart;
        }
        public void StoreBuffer()
        {
            // Reset first, so a repeated call rebuilds the cache instead of adding to the previous
            // total.
            m_BillboardCache_nTotalVetCount = 0;
            m_BillboardCache_MeshBasePart = null;
            m_bBillboardCache_ApplyBuffer = false;
            ModelData myModel = Game1.m_gGameData.m_Models.m_Models[m_MapModel.m_ModelId];
            if (myModel.m_Mesh != null)
            {

                foreach (ModelMesh mesh in myModel.m_Mesh.Meshes)
                {
                    if (mesh.Name == "Billboards")
                    {
                        foreach (ModelMeshPart meshPart in mesh.MeshParts)
                        {


                            // The running total covers all parts, so zero-vertex leading parts
                            // leave the base unset until a part with vertices is reached.
                            m_BillboardCache_nTotalVetCount += meshPart.NumVertices;
                            if (m_BillboardCache_nTotalVetCount != 0)
                            {

                                if (m_BillboardCache_MeshBasePart == null)
                                {
                                    m_BillboardCache_MeshBasePart = meshPart;
                                }
                                if (meshPart.NumVertices > 0)
                                {
                                    // The stride ends up as that of the last part with vertices.
                                    m_BillboardCache_vertexStride = meshPart.VertexBuffer.VertexDeclaration.VertexStride;
                                }

                            }


                        }
                        // Byte size of all parts' vertices at one stride; for example, 400
                        // vertices at 32 bytes give 12800 bytes, and the next line divides by 4
                        // for 3200 floats.
                        m_BillboardCache_vertexBufferSize = m_BillboardCache_nTotalVetCount * m_BillboardCache_vertexStride;

                        m_BillboardCache_vertexData = new float[m_BillboardCache_vertexBufferSize / 4];
                        m_BillboardCache_MeshBasePart.VertexBuffer.GetData(m_BillboardCache_vertexData);
                    }
                }
            }
        }

        public void UnFlattenGrass()
        {
            // Without a stored base part there is no cache to edit or upload, so nothing happens.
            ModelMeshPart basePart = GetBaseMeshPart();
            if (basePart != null)
            {
                ModelData myModel = Game1.m_gGameData.m_Models.m_Models[m_MapModel.m_ModelId];
                if (myModel.m_Mesh != null)
                {

                    foreach (ModelMesh mesh in myModel.m_Mesh.Meshes)
                    {

                        if (mesh.Name == "Billboards")
                        {
                            float fHeight = 0.2f;

                            foreach (ModelMeshPart meshPart in mesh.MeshParts)
                            {

                                if (meshPart.NumVertices != 0)
                                {
                                    int nVertexOffset = meshPart.VertexOffset;
                                    int nCount = m_BillboardCache_vertexStride / 4;
                                    // Vertices are walked in quads of four; vertex 1 serves as the
                                    // reference and is never written, while vertices 0, 2 and 3
                                    // move together.
                                    for (int i = 0; i < meshPart.NumVertices; i += 4)
                                    {

                                        // (index within part + part's VertexOffset) × floats per
                                        // vertex gives a vertex's first float; +4 then reaches its
                                        // fifth float.
                                        int nId0 = ((i + 0) + nVertexOffset) * nCount;
                                        int nId1 = ((i + 1) + nVertexOffset) * nCount;

                                        if (m_BillboardCache_vertexData[nId0 + 4] < m_BillboardCache_vertexData[nId1 + 4])
                                        {

                                            // Each call raises the value by 0.001, so a quad set
                                            // to 0.1 whose reference is 0.3 takes about 200
                                            // updates to stop changing.
                                            fHeight = m_BillboardCache_vertexData[nId0 + 4] + 0.001f;
                                            nId0 = ((i + 0) + nVertexOffset) * nCount;
                                            m_BillboardCache_vertexData[nId0 + 4] = fHeight;
                                            nId0 = ((i + 2) + nVertexOffset) * nCount;
                                            m_BillboardCache_vertexData[nId0 + 4] = fHeight;
                                            nId0 = ((i + 3) + nVertexOffset) * nCount;
                                            m_BillboardCache_vertexData[nId0 + 4] = fHeight;


                                            m_bBillboardCache_ApplyBuffer = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The upload also carries edits from FlattenGrass, which only sets the flag; the
                // whole cached array is written to the base part's buffer.
                if (m_bBillboardCache_ApplyBuffer)
                {
                    if (m_BillboardCache_MeshBasePart != null)
                    {

                        m_BillboardCache_MeshBasePart.VertexBuffer.SetData(m_BillboardCache_vertexData);

                    }
                    m_bBillboardCache_ApplyBuffer = false;
                }

            }
        }

        public void FlattenGrass(Vector3 _pos, float _fRange)
        {
            ModelMeshPart basePart = GetBaseMeshPart();
            if (basePart != null)
            {
                ModelData myModel = Game1.m_gGameData.m_Models.m_Models[m_MapModel.m_ModelId];
                if (myModel.m_Mesh != null)
                {

                    foreach (ModelMesh mesh in myModel.m_Mesh.Meshes)
                    {

                        if (mesh.Name == "Billboards")
                        {
                            // Fixed value written to every quad in range, whatever value it held
                            // before.
                            float fHeight = 0.1f;
                          
                            foreach (ModelMeshPart meshPart in mesh.MeshParts)
                            {

                                if (meshPart.NumVertices != 0)
                                {
                                    int nVertexOffset = meshPart.VertexOffset;
                                    int nCount = m_BillboardCache_vertexStride / 4;
                                    for (int i = 0; i < meshPart.NumVertices; i += 4)
                                    {

                                        int nId0 = ((i + 0) + nVertexOffset) * nCount;
                                        // The first three floats of the quad's first vertex serve
                                        // as its position for the range test.
                                        Vector3 vec = new Vector3(m_BillboardCache_vertexData[nId0 + 0], m_BillboardCache_vertexData[nId0 + 1], m_BillboardCache_vertexData[nId0 + 2]);


                                        Vector3 vecA = vec - _pos;
                                        float fDiff = MATH_LIB.Math_Lib.GetRangeOf(vecA);
                                        // GetRangeOf of the offset is compared with _fRange; a
                                        // result exactly equal to _fRange leaves the quad
                                        // untouched.
                                        if (fDiff < _fRange)
                                        {
                                            nId0 = ((i + 0) + nVertexOffset) * nCount;
                                            m_BillboardCache_vertexData[nId0 + 4] = fHeight;
                                            
                                            nId0 = ((i + 2) + nVertexOffset) * nCount;
                                            m_BillboardCache_vertexData[nId0 + 4] = fHeight;
                                            nId0 = ((i + 3) + nVertexOffset) * nCount;
                                            m_BillboardCache_vertexData[nId0 + 4] = fHeight;


                                            // Nothing is uploaded here; the change reaches the
                                            // buffer on the next MOD_Updater call.
                                            m_bBillboardCache_ApplyBuffer = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        public override void MOD_Updater()
        {
            UnFlattenGrass();
        }
    }
}

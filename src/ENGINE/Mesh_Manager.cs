/*
 * Keeps a ten-entry array of mesh names. Load_RawData registers one mesh at id 1 through Add,
 * which passes the id and name straight on to ReLoadMesh.
 */
namespace ENGINE
{
    public class Mesh_Manager : GD_Manager
    {
        string[] m_sMeshArray = new string[10];

        public Mesh_Manager()
        {
            EmptyAll();
        }

        public override void Load_RawData()
        {
            Add(1, "D:\\Max_Art\\meshes\\ShipTest.xLeft");
        }

        public void Add(int id, string sName)
        {
            ReLoadMesh(id, sName);
        }

        public void ReLoadMesh(int id, string sFileName)
        {
        }

        public override void EmptyAll()
        {
        }
    
    }
}

/*
 * Builds a sparse 7 by 7 by 7 lattice of models in Init and draws it on every Draw3D call. Init
 * fills every third cell along each axis of two 20-cubed arrays with a model ID, taken in turn
 * from m_Models, and a random colour. Draw3D walks the same cells, spreads them out in space and
 * draws each at half scale with the sprite's shared m_Rotation. Init has to run before Draw3D,
 * which indexes both arrays.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class SpriteData3D_Grid : SpriteData3D
    {
        /// <summary>
        /// Cast to TheGame.MODELS when drawn; Init takes them in order and starts over after the
        /// sixth.
        /// </summary>
        public int[] m_Models = { 1, 5, 11, 19, 3, 8 };
        public int[,,] m_ModelArray;
        public Vector3[,,] m_ColorArray;

        public override void Init()
        {
            SetTriggerBase();

            int nModelCount = 0;
            m_ColorArray = new Vector3[20, 20, 20];
            m_ModelArray = new int[20, 20, 20];
            // Init and Draw3D both step by 3, so Draw3D reads only cells Init has set.
            for (int nX = -10; nX < 10; nX += 3)
            {
                for (int nY = -10; nY < 10; nY += 3)
                {
                    for (int nZ = -10; nZ < 10; nZ += 3)
                    {
                        // Initialize the Model.
                        m_ModelArray[nX + 10, nY + 10, nZ + 10] = m_Models[nModelCount];
                        nModelCount++;
                        if (nModelCount>= m_Models.Length)
                        {
                            nModelCount = 0;
                        }
                        // Initialize the color array.
                        float fRed = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(255);
                        fRed /= 256.0f;
                        float fGreen = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(255);
                        fGreen /= 256.0f;
                        float fBlue = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(255);
                        fBlue /= 256.0f;
                        m_ColorArray[nX + 10, nY + 10, nZ + 10]= new Vector3(fRed, fGreen, fBlue);
                    }
                }
            }
        }
        public override void Draw3D()
        {
            float fOffSetY = 100.0f;
            for (int nX = -10; nX < 10; nX += 3)
            {
                for (int nY = -10; nY < 10; nY += 3)
                {
                    for (int nZ = -10; nZ < 10; nZ += 3)
                    {
                        Vector3 color = m_ColorArray[nX + 10, nY + 10, nZ + 10];
                        // Cells are 100 units apart in X and Y, with Y lowered by 64, and 150
                        // apart in Z; for example, nX = -10 maps to X = -1000 and nZ = 8 to Z =
                        // 1200.
                        Vector3 fPosition = new Vector3((nX) * fOffSetY, (nY * fOffSetY) - 64.0f, (nZ) * 150.0f);
                        TheGame.Game1.m_gDisplay3DBase.DrawModel(fPosition, m_Rotation, (TheGame.MODELS)(m_ModelArray[nX + 10, nY + 10, nZ + 10]), 0.5f, color);
                    }
                }
            }
        }

    }
}

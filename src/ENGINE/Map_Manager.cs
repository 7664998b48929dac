/*
 * Keeps up to 250 map slots, indexed by id. AddWH always creates a fresh MapData, replacing any
 * earlier one, and sets its size and background map. AddBrick and AddBrickList write into the
 * MapData already in that slot, so each throws NullReferenceException if AddWH has not run for
 * that id.
 */
using Microsoft.Xna.Framework;
using ENGINE;

namespace ENGINE
{
    public class Map_Manager : ENGINE.GD_Manager
    {
        public MapData[] Maps = new MapData[250];
        public Map_Manager()
        {
        }

        public override void Load_RawData()
        {

        }

        public void AddWH(int id, int _Width, int _Height ,int _BackGroundMap )
        {
            Maps[id] = new ENGINE.MapData();

            Maps[id].m_MapWidth    = _Width;
            Maps[id].m_MapHeight   = _Height;
            Maps[id].m_BackGroundMap = _BackGroundMap;
        }

        public void AddBrick( int id , int i , int j , int brk )
        {
            Maps[id].m_MapArray[i, j] = brk;
        }

        public void AddBrickList(int id, int x, int y, int b1, int b2, int b3, int b4, int b5, int b6, int b7, int b8, int b9, int b10)
        {
            int[] bricks = new int[15];

            bricks[0] = b1;
            bricks[1] = b2;
            bricks[2] = b3;
            bricks[3] = b4;
            bricks[4] = b5;
            bricks[5] = b6;
            bricks[6] = b7;
            bricks[7] = b8;
            bricks[8] = b9;
            bricks[9] = b10;

            // Writes ten cells down a column. y advances first; when it reaches the map height it
            // wraps to 0 and x advances, and the loop stops early once x passes the last column.
            // For example, with height 4 and start (0,2), the cells are (0,2), (0,3), (1,0) …
            // (1,3), (2,0) … (2,3).
            for (int i = 0; i < 10; i++)
            {
                Maps[id].m_MapArray[x, y] = bricks[i];
                y++;

                if (y >= Maps[id].m_MapHeight)
                {
                    y = 0;
                    x++;

                    if (x >= Maps[id].m_MapWidth)
                    {
                       return;
                    }
                }
            }
        }
    }
}

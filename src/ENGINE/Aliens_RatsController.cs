/*
 * Spawns flying rat aliens on a fixed timer. The controller does nothing in Init or Draw. Each
 * Update advances m_Delay, and when it reaches 130 it resets to zero and creates an
 * Aliens_Rats_Fly at a random position. The new rat is registered with the game code and then
 * initialised.
 */
using Microsoft.Xna.Framework;
using TheGame;

namespace ENGINE
{
    public class Aliens_RatsController : Aliens
    {
        protected int m_Delay = 0;
        public Aliens_RatsController() 
        {
            // Starting at 120 means the first spawn comes on the 11th update. After that the
            // counter runs 0 to 130, so later spawns come every 131 updates.
            m_Delay = 120;
        }

        public override void Init()
        {
        }

        public override void Update()
        {
            if ( m_Delay++ == 130 )
            {
                m_Delay = 0;

                Aliens_Rats_Fly pItem = new Aliens_Rats_Fly();
                if (pItem != null)
                {
                    // Next(n) returns 0 to n-1, so x falls in 100..1123 and y in 100..799.
                    int nX = Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(1024) + 100;
                    int nY = Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(700) + 100;
                    pItem.SetUpNewAlien(3, nX, nY);
                    pItem.m_BaseMap = 0;
                    pItem.m_ParentID = GetBaseItemId();
                    pItem.m_xStart = nX;
                    pItem.m_yStart = nY;
                    // The rat travels opposite to the controller's rotation (rotation plus pi),
                    // while its own m_Rotation copies the controller's unchanged.
                    pItem.m_pPhysics.SetDirection(m_Rotation + MathHelper.Pi);
                    pItem.m_Rotation = m_Rotation;
                    Game1.m_gGameBase.GetGameCode().SetItem(pItem);
                    pItem.Init();
                }
            }
        }

        public override void Draw()
        {
        }
    }

    public class Aliens_Rats_Fly : Aliens
    {
        public Aliens_Rats_Fly()
        {
        }
    }
}

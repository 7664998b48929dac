/*
 * Pairs a signed-in gamer with their profile. Both start null, and the constructor sets neither.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;


namespace ENGINE
{
    public class NetworkPlayerData
    {
        public SignedInGamer m_SignedIn = null;
        public GamerProfile m_Profile = null;

        public NetworkPlayerData()
        {
            int i = 0;
            i++;

        }
        
    }
}

using System.Linq;

using Microsoft.Xna.Framework;

namespace ENGINE
{
    /// <summary>
    /// this class contains basic settings for a level
    /// these varibles are pointers to item to pull up for the back ground
    /// and also copys information from one level to the other.
    /// like the ability to "COPY" a level layout from another existing layout
    /// </summary>
    public class Level_Handler
    {
        // this is the type of background to load up.
        public Base_Items.ITEMS m_BackGroundType;
        public int m_BackGroundID;

        // this is the type of background to load up.
        public Base_Items.ITEMS m_BackGroundType2;
        public int m_BackGroundID2;

        // this is a level number to lift the image from that level
        public int m_CopyCollisionID; 
       
        // this is used to copy the level layout
        public int m_CopyAlienID;

        public Level_Handler
            (
            Base_Items.ITEMS _Type,
            int _Id,
            int _CollisionID,
            int _AlienID,
            Base_Items.ITEMS _Type2,
            int _Id2
            )
        {
            m_BackGroundType = _Type;
            m_BackGroundID = _Id;

            m_CopyCollisionID = _CollisionID;

            m_CopyAlienID = _AlienID;

            m_BackGroundType2 = _Type2;
            m_BackGroundID2 = _Id2;
        }
        /// <summary>
        /// NONE equals 0 and is used as the id for an unused second background.
        /// </summary>
        public enum LEVELHANDLER : int
        {
            NONE, // no texture
        }

        /// <summary>
        /// Static table of level settings. Each entry gives a background type and id, the level to
        /// copy collision from, the level to copy the alien layout from, and a second background
        /// type and id.
        /// </summary>
        public static Level_Handler[] Level_Handler_Data = new Level_Handler[]
        {
            new Level_Handler(
				Base_Items.ITEMS.ITEM_BASE,
				127, 
				0,
				0,
				Base_Items.ITEMS.ITEM_BASE, 
				(int)LEVELHANDLER.NONE
				),
        };        

    }    
   
}

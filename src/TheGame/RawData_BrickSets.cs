/*
 * Registers brick set 1 with the shared brick-set manager, using one AddBase call for set 1
 * followed by 64 Add calls for entries 0 to 63, each passing 0 as the last argument. Everything
 * happens in the constructor through Game1.m_gGameData.m_BrickSets, so that manager must exist on
 * the global game data before an instance is created.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TheGame
{
    /// <summary>
    /// Holds no state; creating an instance is its whole effect, and the object carries nothing
    /// afterwards.
    /// </summary>
    public class RawData_BrickSets
    {
        /// <summary>
        /// Runs in a fixed order with no branches; if Game1.m_gGameData or its m_BrickSets is null,
        /// the first call throws NullReferenceException and nothing is registered.
        /// </summary>
        public RawData_BrickSets()
        {
            // Called once, before any Add for set 1, with 1 for both arguments.
            Game1.m_gGameData.m_BrickSets.AddBase(1, 1);

            // The first argument is 1 in every call and the second runs from 0 to 63 in steps of
            // one, so the next entry in the sequence would be Add(1, 64, 0).
            Game1.m_gGameData.m_BrickSets.Add(1, 0, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 1, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 2, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 3, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 4, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 5, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 6, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 7, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 8, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 9, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 10, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 11, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 12, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 13, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 14, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 15, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 16, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 17, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 18, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 19, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 20, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 21, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 22, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 23, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 24, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 25, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 26, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 27, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 28, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 29, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 30, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 31, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 32, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 33, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 34, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 35, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 36, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 37, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 38, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 39, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 40, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 41, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 42, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 43, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 44, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 45, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 46, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 47, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 48, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 49, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 50, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 51, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 52, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 53, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 54, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 55, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 56, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 57, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 58, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 59, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 60, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 61, 0);
            Game1.m_gGameData.m_BrickSets.Add(1, 62, 0);
            // Last of the 64 entries; the constructor ends here with no check on what the manager
            // stored.
            Game1.m_gGameData.m_BrickSets.Add(1, 63, 0);
        }
    }
}

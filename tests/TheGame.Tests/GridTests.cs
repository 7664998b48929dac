using System;
using System.Collections.Generic;
using System.Linq;
using ENGINE;
using GAME;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TheGame.Tests
{
    /// <summary>The level groups and the level grid, from the program's start.</summary>
    public class GridTests
    {
        /// <summary>Title, Start, main menu, "Start Game": the level groups.</summary>
        static IEnumerable<bool> ToGroups(Driver d)
        {
            // Start is pressed only once the title exists, so an early press is not lost before
            // the title can take it.
            foreach (bool b in d.WaitFor(() => Driver.Items<Menu_Title>().Any(), "title")) yield return b;
            foreach (bool b in d.TapUntil(Buttons.Start, () => Driver.Items<Menu_MainOptions>().Any(m => m.GetShowDisplay()), "main menu")) yield return b;
            foreach (bool b in d.TapUntil(Buttons.A, () => Driver.Items<Menu_Shapes_Level_Optons>().Any(), "level groups")) yield return b;
            // Ten frames let the group menu settle before the callers press anything.
            foreach (bool b in d.Wait(10)) yield return b;
        }

        /// <summary>
        /// Null until a level grid exists. The tests use it both to tell whether the grid opened
        /// and to read the grid.
        /// </summary>
        static Menu_Shapes_Level_Grid Grid => Driver.Items<Menu_Shapes_Level_Grid>().FirstOrDefault();

        /// <summary>Full version on a fresh save: no gold yet.</summary>
        public static IEnumerable<bool> LockedGroups(Driver d)
        {
            // The full version on a fresh save has no gold, so only the first group is open and
            // Medium plays its lock.
            Guide.IsTrialMode = false;
            foreach (bool b in ToGroups(d)) yield return b;
            Menu_Data_Item[] items = Driver.Items<Menu_Shapes_Level_Optons>().First().GetMenuItemList();
            // Item 0 is skipped. Items 1 to 4 are the four groups, and the gold each needs is
            // expected as "0,2,8,16".
            d.Report("needed", string.Join(",", items.Skip(1).Take(4).Select(i => ((Menu_Data_Item_Frame)i).m_nNeededGolds)));

            // Item 2 is the group one Down below the first.
            Menu_Data_Item_Frame medium = (Menu_Data_Item_Frame)items[2];
            foreach (bool b in d.Tap(Buttons.DPadDown)) yield return b;
            foreach (bool b in d.Tap(Buttons.A)) yield return b;
            // The lock waits on script frame 1 until a locked pick, then shakes up to frame 22 (it
            // steps when drawn, so this waits for it rather than counting updates).
            int lockFrame = 0;
            // Stops once the lock passes frame 1, or after 300 frames. Max keeps the highest frame
            // seen, in case the script steps back before this reads it.
            for (int i = 0; i < 300 && lockFrame <= 1; i++)
            {
                lockFrame = Math.Max(lockFrame, medium.m_LockedAnim.m_pGraphicScript.m_CurrentFrame);
                yield return true;
            }
            // Thirty frames let the shake end before the check that no grid opened.
            foreach (bool b in d.Wait(30)) yield return b;
            d.Report("lockFrame", lockFrame);
            d.Report("gridAfterLocked", Grid != null);

            foreach (bool b in d.Tap(Buttons.DPadUp)) yield return b;
            // A is repeated until the grid exists, so one press lost during a menu change does not
            // fail the run.
            foreach (bool b in d.TapUntil(Buttons.A, () => Grid != null, "grid")) yield return b;
            d.Report("base", Grid.m_BaseLevel);
        }

        [Fact]
        public void LockedGroupsPlayTheLockAndEasyOpensTheGrid()
        {
            var r = GameRun.Run(typeof(GridTests), nameof(LockedGroups));
            Assert.Equal("0,2,8,16", r.GetValueOrDefault("needed", string.Join(";", r)));
            Assert.True(int.Parse(r["lockFrame"]) > 1, "lock did not play: " + string.Join(";", r));
            Assert.Equal("False", r["gridAfterLocked"]);
            Assert.Equal("1", r["base"]);
        }

        /// <summary>
        /// The trial (which also opens Medium, locked in a fresh full game): the Medium
        /// grid holds levels 13 to 24 of which the trial opens 13 and 14.
        /// </summary>
        public static IEnumerable<bool> PickLevel(Driver d)
        {
            foreach (bool b in ToGroups(d)) yield return b;
            foreach (bool b in d.Tap(Buttons.DPadDown)) yield return b;
            foreach (bool b in d.TapUntil(Buttons.A, () => Grid != null, "grid")) yield return b;
            Menu_Data_Item[] tiles = Grid.GetMenuItemList();
            // Tiles 1 to 12 of the Medium grid, shown as U (open) or L (locked); expected
            // "UULLLLLLLLLL".
            d.Report("locks", string.Concat(tiles.Skip(1).Take(12).Select(t => ((Menu_Shapes_Level_Grid_BIT)t).m_LevelData.m_bLevelLocked ? "L" : "U")));
            d.Report("cursor", Grid.GetCurrentSelected());

            // Two Rights move the cursor from tile 1 to tile 3, a locked tile. A on it must leave
            // the game in UPDATE_MENU.
            foreach (bool b in d.Tap(Buttons.DPadRight)) yield return b;
            foreach (bool b in d.Tap(Buttons.DPadRight)) yield return b;
            d.Report("cursorLocked", Grid.GetCurrentSelected());
            foreach (bool b in d.Tap(Buttons.A)) yield return b;
            foreach (bool b in d.Wait(90)) yield return b;
            d.Report("stateLocked", Driver.State);

            // One Left goes back to tile 2, which is open. The wait ends on the first state that
            // is not UPDATE_MENU, either INIT_GAME or START_GAME.
            foreach (bool b in d.Tap(Buttons.DPadLeft)) yield return b;
            foreach (bool b in d.Tap(Buttons.A)) yield return b;
            foreach (bool b in d.WaitFor(() => Driver.State != StateManager.GAMESTATE.UPDATE_MENU, "level start", 300)) yield return b;
            d.Report("state", Driver.State);
            d.Report("level", Driver.Code.m_GamePlayInfo.m_LevelId);
        }

        [Fact]
        public void TrialGridStartsOnlyItsOpenLevels()
        {
            var r = GameRun.Run(typeof(GridTests), nameof(PickLevel));
            Assert.Equal("UULLLLLLLLLL", r.GetValueOrDefault("locks", string.Join(";", r)));
            Assert.Equal("1", r["cursor"]);
            Assert.Equal("3", r["cursorLocked"]);
            Assert.Equal("UPDATE_MENU", r["stateLocked"]);
            Assert.Contains(r["state"], new[] { "INIT_GAME", "START_GAME" });
            Assert.Equal(((int)MAPS.MAP_4b6_02).ToString(), r["level"]);
        }
    }
}

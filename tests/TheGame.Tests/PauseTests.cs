/*
 * Plays into a level through scripted pad taps and checks the pause menu, the hint penalty, the
 * random avatar and the pause on pad removal. Tap holds a button until the game's pad reading
 * shows it, then releases it until the reading shows it up again. ToLevel chains taps from the
 * title through the menus into the first level of the first group. Properties at the top read the
 * score display, the level backdrop and whether play is under way, and each scenario reports
 * strings that its Fact method asserts after GameRun.Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ENGINE;
using GAME;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace TheGame.Tests
{
    /// <summary>Hint, random avatar, pause menu, pad removed during play.</summary>
    public class PauseTests
    {
        /// <summary>
        /// The score controller cast to the Shapes type, which holds the level clock, the gold time
        /// and the hint state. The cast throws if the game holds another kind.
        /// </summary>
        static CScore_Controll_Shapes Hud => (CScore_Controll_Shapes)Driver.Code.m_ScoreBoard_System;
        /// <summary>
        /// Null when no backdrop exists, as after leaving the level; InGame and the final check of
        /// PauseMenu rely on that.
        /// </summary>
        static Alien_BackDrop BackDrop => Driver.Items<Alien_BackDrop>().FirstOrDefault();
        static bool InGame => BackDrop != null && BackDrop.m_Mode == ALIEN_MODE.GRID_INGAME;
        /// <summary>
        /// Only the display flag is checked here, not the item's validity as in MenuTests.
        /// </summary>
        static bool Shown<T>() where T : Menu_Base => Driver.Items<T>().Any(m => m.GetShowDisplay());

        /// <summary>
        /// Holds the buttons until the pad reading shows them, then lets go until it shows them up:
        /// a slow frame runs several updates on one pad reading, so a press of fixed length can be missed.
        /// </summary>
        static IEnumerable<bool> Tap(Driver d, Buttons _buttons, int _hold = 2)
        {
            // Sets the virtual pad, then waits up to 100 steps for GamePad.GetState to report the
            // buttons down before counting the hold.
            d.m_Pad.Set(_buttons);
            foreach (bool b in d.WaitFor(() => GamePad.GetState(PlayerIndex.One).IsButtonDown(_buttons), "pad " + _buttons, 100)) yield return b;
            foreach (bool b in d.Wait(_hold)) yield return b;
            // After release it waits for the reading to show the buttons up, then three more steps
            // before the caller continues.
            d.m_Pad.Clear();
            foreach (bool b in d.WaitFor(() => GamePad.GetState(PlayerIndex.One).IsButtonUp(_buttons), "pad up " + _buttons, 100)) yield return b;
            foreach (bool b in d.Wait(3)) yield return b;
        }

        /// <summary>Title Start, "Start Game", group Easy, first tile of the grid, then until the level is in play.</summary>
        static IEnumerable<bool> ToLevel(Driver d)
        {
            // Each screen is waited for, then given 30 steps before the next tap. The taps are
            // Start on the title, A on Start Game, A on the first group and A on the first grid
            // tile.
            foreach (bool b in d.WaitFor(() => Driver.Items<Menu_Title>().Any(), "title")) yield return b;
            foreach (bool b in d.Wait(30)) yield return b;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            foreach (bool b in d.WaitFor(Shown<Menu_MainOptions>, "main menu")) yield return b;
            foreach (bool b in d.Wait(30)) yield return b;
            foreach (bool b in Tap(d, Buttons.A)) yield return b;
            foreach (bool b in d.WaitFor(Shown<Menu_Shapes_Level_Optons>, "groups")) yield return b;
            foreach (bool b in d.Wait(30)) yield return b;
            foreach (bool b in Tap(d, Buttons.A)) yield return b;
            foreach (bool b in d.WaitFor(Shown<Menu_Shapes_Level_Grid>, "level grid")) yield return b;
            foreach (bool b in d.Wait(30)) yield return b;
            foreach (bool b in Tap(d, Buttons.A)) yield return b;
            // Play is under way once a backdrop exists in GRID_INGAME mode.
            foreach (bool b in d.WaitFor(() => InGame, "level in play")) yield return b;
        }

        /// <summary>The volume of an XACT category as the audio engine holds it.</summary>
        static float CategoryVolume(string _name)
        {
            AudioCategory category = Driver.Code.m_SoundControl.GetAudioEngine().GetCategory(_name);
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(category))[0];
        }

        /// <summary>Start in a level opens the pause menu; each of its items.</summary>
        public static IEnumerable<bool> PauseMenu(Driver d)
        {
            foreach (bool b in ToLevel(d)) yield return b;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            // Reports both the pause menu's display flag and the game state, e.g. "True
            // UPDATE_LEVEL_PAUSE".
            d.Report("paused", Shown<Menu_Pause_Shapes>() + " " + Driver.State);
            // The level clock is sampled, then compared after 120 steps: while paused it must not
            // change, and after Continue it must have grown past the sample.
            DateTime clock = Hud.m_LevelCurrentTime;
            foreach (bool b in d.Wait(120)) yield return b;
            d.Report("clockStoodStill", Hud.m_LevelCurrentTime == clock);

            // Continue Game
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            d.Report("continued", Shown<Menu_Pause_Shapes>() + " " + Driver.State);
            foreach (bool b in d.Wait(120)) yield return b;
            d.Report("clockRan", Hud.m_LevelCurrentTime > clock);

            // Music and SFX sliders
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            // Two downs from Continue Game reach Music, and holding left for 30 steps lowers it
            // below 0.8 while SFX stays at 0.8. The next row, SFX, is then lowered with Music
            // unchanged.
            foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            foreach (bool b in Tap(d, Buttons.DPadLeft, 30)) yield return b;
            d.Report("afterMusic", CategoryVolume("Music") + " " + CategoryVolume("SFX"));
            foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            foreach (bool b in Tap(d, Buttons.DPadLeft, 30)) yield return b;
            d.Report("afterSfx", CategoryVolume("Music") + " " + CategoryVolume("SFX"));

            // Exit Game, then No
            foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            d.Report("confirm", Shown<Menu_Confirmations>() + " " + Shown<Menu_Pause_Shapes>());
            // Down then Start picks No. That closes the confirmation and shows the pause menu
            // again in the paused state, with Exit Game still selected.
            foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            d.Report("no", Shown<Menu_Confirmations>() + " " + Shown<Menu_Pause_Shapes>() + " " + Driver.State);

            // Restart Level, three up from Exit Game
            for (int i = 0; i < 3; i++)
            {
                foreach (bool b in Tap(d, Buttons.DPadUp)) yield return b;
            }
            // The old backdrop is kept so the wait can tell the restarted level's new backdrop
            // from it. The new level's clock reads 0:00.
            Alien_BackDrop played = BackDrop;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            foreach (bool b in d.WaitFor(() => InGame && BackDrop != played, "restarted level in play")) yield return b;
            d.Report("restartClock", Hud.m_LevelCurrentTime.ToString("m:ss"));

            // Exit Game, then Yes
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            // From the first row of the reopened pause menu, four downs reach Exit Game. The first
            // Start opens the confirmation and the second takes its first option, Yes, which leads
            // to the main menu with no backdrop left.
            for (int i = 0; i < 4; i++)
            {
                foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            }
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            foreach (bool b in d.WaitFor(Shown<Menu_MainOptions>, "main menu after yes", 200)) yield return b;
            d.Report("yes", Driver.State + " " + (BackDrop == null));
        }

        [Fact]
        public void PauseMenuContinuesRestartsSetsVolumesAndExitsAfterConfirmation()
        {
            var r = GameRun.Run(typeof(PauseTests), nameof(PauseMenu));
            Assert.Equal("True UPDATE_LEVEL_PAUSE", r["paused"]);
            Assert.Equal("True", r["clockStoodStill"]);
            Assert.Equal("False UPDATE_LEVEL", r["continued"]);
            Assert.Equal("True", r["clockRan"]);
            float[] music = r["afterMusic"].Split(' ').Select(float.Parse).ToArray();
            float[] sfx = r["afterSfx"].Split(' ').Select(float.Parse).ToArray();
            Assert.True(music[0] < 0.8f && music[1] == 0.8f, r["afterMusic"]);
            Assert.True(sfx[0] == music[0] && sfx[1] < 0.8f, r["afterSfx"]);
            Assert.Equal("True False", r["confirm"]);
            Assert.Equal("False True UPDATE_LEVEL_PAUSE", r["no"]);
            Assert.Equal("0:00", r["restartClock"]);
            Assert.Equal("UPDATE_MENU True", r["yes"]);
        }

        /// <summary>X once the clock has passed the gold time.</summary>
        public static IEnumerable<bool> Hint(Driver d)
        {
            foreach (bool b in ToLevel(d)) yield return b;
            // Waits up to 3000 steps for the clock to pass the gold time, after which X gives the
            // hint.
            foreach (bool b in d.WaitFor(() => Hud.m_LevelCurrentTime > Hud.m_GoldTime.m_Time, "gold time passed", 3000)) yield return b;
            // The hint targets are the highlighted grid cells. Their colours are stored in the
            // same order, so each cell is compared with its own colour after X.
            List<BackGrounGrid> targets = BackDrop.m_GridBackGround.Cast<BackGrounGrid>().Where(g => g != null && g.IsHilighted()).ToList();
            List<Vector3> before = targets.Select(g => g.m_Colour).ToList();
            DateTime clock = Hud.m_LevelCurrentTime;
            DateTime now = DateTime.Now;
            foreach (bool b in Tap(d, Buttons.X)) yield return b;
            d.Report("targets", targets.Count);
            // A cell counts as recoloured when its colour vector moved by more than 0.2, and the
            // Fact requires every target to count.
            d.Report("recoloured", targets.Where((g, i) => Vector3.Distance(g.m_Colour, before[i]) > 0.2f).Count());
            // Waits up to 600 steps for the hint display to end before measuring. Example: if the
            // clock gained 23.4 s while 3.4 s of wall time passed, the report is 20.
            foreach (bool b in d.WaitFor(() => !Hud.IsSetShowingHint(), "hint penalty", 600)) yield return b;
            // what the clock gained beyond the real time that passed
            d.Report("added", Math.Round((Hud.m_LevelCurrentTime - clock - (DateTime.Now - now)).TotalSeconds));
        }

        [Fact]
        public void HintAfterGoldTimeColoursTheTargetCellsAndAddsTwentySeconds()
        {
            var r = GameRun.Run(typeof(PauseTests), nameof(Hint));
            Assert.NotEqual("0", r["targets"]);
            Assert.Equal(r["targets"], r["recoloured"]);
            Assert.Equal("20", r["added"]);
        }

        /// <summary>Y picks a random avatar; the restarted level keeps it.</summary>
        public static IEnumerable<bool> RandomAvatar(Driver d)
        {
            foreach (bool b in ToLevel(d)) yield return b;
            // Single throws unless exactly one avatar holder exists, so the scenario also requires
            // one avatar in the level.
            AvatarDescription first = Driver.Items<AvatarHolder_Item>().Single().m_AvatarDescription;
            foreach (bool b in Tap(d, Buttons.Y)) yield return b;
            AvatarDescription picked = Driver.Items<AvatarHolder_Item>().Single().m_AvatarDescription;
            d.Report("changed", picked != null && picked != first);
            // Start pauses, one down selects Restart Level, and Start restarts. The wait ends when
            // a holder other than the old instance exists.
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            foreach (bool b in Tap(d, Buttons.DPadDown)) yield return b;
            AvatarHolder_Item played = Driver.Items<AvatarHolder_Item>().Single();
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            foreach (bool b in d.WaitFor(() => Driver.Items<AvatarHolder_Item>().Any(a => a != played), "avatar of the restarted level", 600)) yield return b;
            d.Report("kept", Driver.Items<AvatarHolder_Item>().Single().m_AvatarDescription == picked);
        }

        [Fact]
        public void RandomAvatarIsKeptForTheNextLevel()
        {
            var r = GameRun.Run(typeof(PauseTests), nameof(RandomAvatar));
            Assert.Equal("True", r["changed"]);
            Assert.Equal("True", r["kept"]);
        }

        /// <summary>Full version, which saves: the pad is removed during play, then comes back.</summary>
        public static IEnumerable<bool> PadRemoved(Driver d)
        {
            // Full version, so the level writes its save file.
            Guide.IsTrialMode = false;
            foreach (bool b in ToLevel(d)) yield return b;
            // Same file that the main-menu save test writes. GetLastWriteTimeUtc returns a fixed
            // earliest time instead of throwing when the file is missing, so the later comparison
            // still works.
            string save = Path.Combine(StorageDevice.m_sDataFolder, "CoolShapesSaveGame1", "EW_CoolShapes.sav");
            DateTime saved = File.GetLastWriteTimeUtc(save);
            // Unplugging during play must bring up Menu_Pause, not the Shapes pause menu.
            d.m_Pad.Unplug();
            foreach (bool b in d.WaitFor(Shown<Menu_Pause>, "pause menu", 200)) yield return b;
            d.Report("paused", Driver.State);
            // The old pad is detached and a newly attached one replaces it in the Driver. The wait
            // ends once player one reads as connected.
            d.m_Pad.Detach();
            d.m_Pad = VirtualPad.Attach();
            foreach (bool b in d.WaitFor(() => GamePad.GetState(PlayerIndex.One).IsConnected, "pad back", 200)) yield return b;
            foreach (bool b in Tap(d, Buttons.Start)) yield return b;
            d.Report("continued", Shown<Menu_Pause>() + " " + Driver.State);
            // Continue must have rewritten the save, so its write time is later than the one read
            // before the unplug.
            d.Report("saved", File.GetLastWriteTimeUtc(save) > saved);
        }

        [Fact]
        public void PadRemovedDuringPlayPausesAndContinueSaves()
        {
            var r = GameRun.Run(typeof(PauseTests), nameof(PadRemoved));
            Assert.Equal("UPDATE_LEVEL_PAUSE", r["paused"]);
            Assert.Equal("False UPDATE_LEVEL", r["continued"]);
            Assert.Equal("True", r["saved"]);
        }
    }
}

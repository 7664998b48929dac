/*
 * Drives the running game through its title and menu screens with scripted pad, stick and mouse
 * input, and checks what each screen shows or changes. Each scenario is a static iterator that
 * yields once per step while the Driver advances the game, and it records values with Report. Its
 * paired Fact method starts it through GameRun.Run by type and method name and asserts on the
 * reported values, which come back as strings. Helpers below go from the title to the main menu,
 * find the menu on screen, list its item texts and read an XACT category's volume through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ENGINE;
using GAME;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TheGame.Tests
{
    /// <summary>
    /// The title, the main menu and the screens it opens: options, purchase, quit and the idle
    /// attract screen.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Shared opening for the trial-mode scenarios: waits for the title, presses Start and
        /// waits for the main menu. Every inner step is yielded on, so the Driver advances the game
        /// between them.
        /// </summary>
        static IEnumerable<bool> ToMainMenu(Driver d)
        {
            foreach (var b in d.WaitFor(() => Shown<Menu_Title>(), "title")) yield return b;
            foreach (var b in d.Press(Buttons.Start)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu")) yield return b;
        }

        /// <summary>True while a live menu of that class is on screen.</summary>
        static bool Shown<T>() where T : Menu_Base
        {
            // Requires both the item's validity check and its display flag, so a listed menu that
            // fails either does not count; PauseTests checks the display flag alone.
            return Driver.Items<T>().Any(i => i.IsItemValidItem() && i.GetShowDisplay());
        }

        /// <summary>
        /// Returns the last matching menu in the order Driver.Items yields them. Last throws
        /// InvalidOperationException when nothing matches, so callers first wait on Shown&lt;T&gt;.
        /// </summary>
        static T ShownMenu<T>() where T : Menu_Base
        {
            return Driver.Items<T>().Last(i => i.IsItemValidItem() && i.GetShowDisplay());
        }

        /// <summary>
        /// Joins the display texts of the menu's non-null items with ';' in list order, the form
        /// the Fact methods compare against, e.g. "Music;SFX;Rumble;Back".
        /// </summary>
        static string Names(Menu_Base _menu)
        {
            return string.Join(";", _menu.GetMenuItemList().Where(i => i != null).Select(i => i.GetTextToDisplay()));
        }

        /// <summary>
        /// Reads the volume held by the audio engine for a named category by taking element 0 of
        /// AudioCategory's private _volume array through reflection. The check therefore sees the
        /// value stored in the engine after the sliders ran.
        /// </summary>
        static float CategoryVolume(string _sName)
        {
            AudioCategory category = Driver.Code.m_SoundControl.GetAudioEngine().GetCategory(_sName);
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(category))[0];
        }

        /// <summary>Full version: Start opens the storage pick, the save is read, then the main menu.</summary>
        public static IEnumerable<bool> StartLoadsSave(Driver d)
        {
            // Cleared before the title appears so the run takes the full-version path, which asks
            // for storage and reads the save before showing the main menu.
            Guide.IsTrialMode = false;
            foreach (var b in d.WaitFor(() => Driver.Items<Menu_Title>().Any(), "title")) yield return b;
            // Read before Start so the effect of loading can be seen: level 2 still reports locked
            // here and unlocked after the save is read.
            d.Report("locked2_before", SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[2].m_bLevelLocked);
            // The storage pick completes at once, so its menu lives for a frame or two.
            bool storage = false;
            foreach (var b in d.Press(Buttons.Start))
            {
                // Checked on every frame of the press with Any() rather than Shown<T>, since it is
                // enough that the storage menu existed at some point during the press.
                storage |= Driver.Items<Menu_StorageDevice>().Any();
                yield return b;
            }
            d.Report("storage", storage);
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu")) yield return b;
            // Level 1's best time and medal and level 2's lock now come from the file written by
            // the Fact. The full-version list has three items and no Purchase Game.
            SHAPE_LEVTIME_Handler level1 = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[1];
            d.Report("best1", Menu_Base.GetStringTime(level1.m_BestTime));
            d.Report("medal1", level1.m_MedalFrame);
            d.Report("locked2", SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data[2].m_bLevelLocked);
            d.Report("items", Names(ShownMenu<Menu_MainOptions>()));
        }

        /// <summary>
        /// Writes a save file into a fresh data folder, runs StartLoadsSave on it and checks that
        /// the values in the file reach the level data and the menu.
        /// </summary>
        [Fact]
        public void FullVersionStartPicksStorageAndLoadsTheSave()
        {
            // A save as the game writes it: level 1 done in 0:42 with gold, level 2 open.
            string dir = GameRun.NewDataFolder();
            // One LevelSaveData entry per level handler, with the count also written as nMaxSaves.
            // The entry for i = 1 is set, with a 42-second best time and the gold medal frame, and
            // every other level gets a nine-minute time and frame 0. Only levels with i > 2 are
            // locked, so entry 2 is unlocked.
            int count = SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data.Length;
            StringBuilder xml = new StringBuilder("<LevelSaveData_All><m_Version>1</m_Version><nMaxSaves>" + count + "</nMaxSaves>");
            for (int i = 0; i < count; i++)
            {
                DateTime best = i == 1 ? new DateTime(2009, 1, 1, 0, 0, 42) : new DateTime(2009, 1, 1, 0, 9, 0);
                // The bools interpolate as "True" or "False", and the DateTime in the current
                // culture's default format.
                xml.Append($"<LevelSaveData><m_bSet>{i == 1}</m_bSet><m_bLocked>{i > 2}</m_bLocked><m_BestTime>{best}</m_BestTime>");
                xml.Append($"<m_MedalFrame>{(i == 1 ? (int)FRAMES.FRM_Medal_Gold : 0)}</m_MedalFrame></LevelSaveData>");
            }
            xml.Append("</LevelSaveData_All>");
            // The folder and file name are the ones PauseTests.PadRemoved reads under
            // StorageDevice.m_sDataFolder.
            Directory.CreateDirectory(Path.Combine(dir, "CoolShapesSaveGame1"));
            File.WriteAllText(Path.Combine(dir, "CoolShapesSaveGame1", "EW_CoolShapes.sav"), xml.ToString());

            // The prepared folder is passed as the third argument, so this run reads the save
            // written above.
            var r = GameRun.Run(typeof(MenuTests), nameof(StartLoadsSave), dir);
            Assert.Equal("True", r["locked2_before"]);
            Assert.Equal("True", r["storage"]);
            // GetStringTime turns the 42-second best time into "0 : 42".
            Assert.Equal("0 : 42", r["best1"]);
            Assert.Equal(FRAMES.FRM_Medal_Gold.ToString(), r["medal1"]);
            Assert.Equal("False", r["locked2"]);
            Assert.Equal("Start Game;Options;Return To Arcade", r["items"]);
        }

        /// <summary>
        /// Trial: the four items; Start Game and Options open their screens and B comes back
        /// (Purchase Game and Return To Arcade have their own tests).
        /// </summary>
        public static IEnumerable<bool> MainMenuItems(Driver d)
        {
            foreach (var b in ToMainMenu(d)) yield return b;
            // In trial mode the list has four items, Purchase Game included.
            d.Report("items", Names(ShownMenu<Menu_MainOptions>()));
            // Start Game: the level groups.
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_Shapes_Level_Optons>(), "level groups")) yield return b;
            d.Report("start", "level groups");
            foreach (var b in d.Press(Buttons.B)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu after groups")) yield return b;
            // Options.
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_OptionHelp>(), "options")) yield return b;
            d.Report("options", Names(ShownMenu<Menu_OptionHelp>()));
            foreach (var b in d.Press(Buttons.B)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu after options")) yield return b;
            d.Report("back", true);
            // The stick pushed nearly all the way down (a real stick seldom reads exactly -1)
            // moves the selection down as the D-pad does.
            int before = ShownMenu<Menu_MainOptions>().GetCurrentSelected();
            // Passes no buttons (0) and only a left-stick value. In XNA a negative stick Y points
            // down, so the Fact expects the selected index to rise by exactly 1.
            foreach (var b in d.Press(0, _leftStick: new Vector2(0, -0.97f))) yield return b;
            d.Report("stick", ShownMenu<Menu_MainOptions>().GetCurrentSelected() - before);
        }

        /// <summary>
        /// Checks the trial main menu's items and the Options item list, that B returns, and that
        /// one stick push moves the selection by one.
        /// </summary>
        [Fact]
        public void MainMenuItemsOpenTheirScreens()
        {
            var r = GameRun.Run(typeof(MenuTests), nameof(MainMenuItems));
            Assert.Equal("Start Game;Options;Purchase Game;Return To Arcade", r["items"]);
            Assert.Equal("level groups", r["start"]);
            Assert.Equal("Music;SFX;Rumble;Back", r["options"]);
            Assert.Equal("True", r["back"]);
            Assert.Equal("1", r["stick"]);
        }

        /// <summary>The sliders set the XACT categories, rumble turns off and on, Back returns.</summary>
        public static IEnumerable<bool> Options(Driver d)
        {
            foreach (var b in ToMainMenu(d)) yield return b;
            // One down from Start Game reaches Options.
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_OptionHelp>(), "options")) yield return b;
            d.Report("music_start", CategoryVolume("Music"));
            // Music all the way down, SFX all the way up.
            foreach (var b in d.Press(Buttons.DPadLeft, 120)) yield return b;
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            // Held for 40 steps so SFX reaches its top of 1.
            foreach (var b in d.Press(Buttons.DPadRight, 40)) yield return b;
            d.Report("music", CategoryVolume("Music"));
            d.Report("sfx", CategoryVolume("SFX"));
            // A short tap takes SFX off the top.
            foreach (var b in d.Press(Buttons.DPadLeft, 1)) yield return b;
            d.Report("sfx_tap", CategoryVolume("SFX"));
            // The third row is Rumble. Left turns it off and right turns it back on, and
            // GetUsingRumble is read after each press.
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.DPadLeft)) yield return b;
            d.Report("rumble_left", GameCode.m_Controls.m_RumbleControll.GetUsingRumble());
            foreach (var b in d.Press(Buttons.DPadRight)) yield return b;
            d.Report("rumble_right", GameCode.m_Controls.m_RumbleControll.GetUsingRumble());
            // The fourth row is Back, and A on it returns to the main menu.
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu after Back")) yield return b;
            d.Report("back", true);
        }

        [Fact]
        public void OptionsSlidersSetTheSoundCategoriesAndRumble()
        {
            var r = GameRun.Run(typeof(MenuTests), nameof(Options));
            // The third argument of Assert.Equal rounds both values to three decimals before
            // comparing.
            Assert.Equal(0.8f, float.Parse(r["music_start"]), 3);
            Assert.Equal(0f, float.Parse(r["music"]), 3);
            Assert.Equal(1f, float.Parse(r["sfx"]), 3);
            Assert.True(float.Parse(r["sfx_tap"]) < 1f && float.Parse(r["sfx_tap"]) >= 0.97f, r["sfx_tap"]);
            Assert.Equal("False", r["rumble_left"]);
            Assert.Equal("True", r["rumble_right"]);
            Assert.Equal("True", r["back"]);
        }

        /// <summary>Trial: Purchase Game goes to the marketplace, which leaves the game unpaid, then the title.</summary>
        public static IEnumerable<bool> Purchase(Driver d)
        {
            foreach (var b in ToMainMenu(d)) yield return b;
            // Two downs from Start Game select Purchase Game, the third item in the trial list.
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.A)) yield return b;
            // Requires the title shown and the main menu no longer shown, so a frame where both
            // are listed does not end the wait.
            foreach (var b in d.WaitFor(() => Shown<Menu_Title>() && !Shown<Menu_MainOptions>(), "title after purchase")) yield return b;
            d.Report("title", true);
            // Still true after the marketplace step, so the game stays in trial.
            d.Report("trial", Guide.IsTrialMode);
            foreach (var b in d.Press(Buttons.Start)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu again")) yield return b;
            d.Report("items", Names(ShownMenu<Menu_MainOptions>()));
        }

        [Fact]
        public void PurchaseLeavesTheTrialAndReturnsToTheTitle()
        {
            var r = GameRun.Run(typeof(MenuTests), nameof(Purchase));
            Assert.Equal("True", r["title"]);
            Assert.Equal("True", r["trial"]);
            // Back on the main menu after the title, Purchase Game is still listed, in line with
            // the trial flag.
            Assert.Contains("Purchase Game", r["items"]);
        }

        /// <summary>
        /// No returns to the menu; Yes ends the game by itself (the scenario never ends, so
        /// only the game's own exit gives exit code 0).
        /// </summary>
        public static IEnumerable<bool> Quit(Driver d)
        {
            foreach (var b in ToMainMenu(d)) yield return b;
            // Three downs from Start Game reach Return To Arcade, the fourth item.
            for (int i = 0; i < 3; i++)
            {
                foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            }
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_Confirmations>(), "confirmation")) yield return b;
            // No is the confirmation's second option, so Down then A picks it.
            foreach (var b in d.Press(Buttons.DPadDown)) yield return b;
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>() && !Shown<Menu_Confirmations>(), "main menu after No")) yield return b;
            // After No the exit flag is still false.
            d.Report("no", Game1.m_bExit);
            // The main menu's selection is still on Return To Arcade, so A opens the confirmation
            // again. This time A takes its first option, Yes.
            foreach (var b in d.Press(Buttons.A)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_Confirmations>(), "confirmation again")) yield return b;
            d.Report("yes", true);
            foreach (var b in d.Press(Buttons.A)) yield return b;
            // Waits for the game to end the run itself. Reaching the throw means the game kept
            // running for 300 more steps.
            foreach (var b in d.Wait(300)) yield return b;
            throw new Exception("the game did not exit after Yes");
        }

        [Fact]
        public void ReturnToArcadeAsksAndYesExits()
        {
            var r = GameRun.Run(typeof(MenuTests), nameof(Quit));
            Assert.Equal("False", r["no"]);
            Assert.Equal("True", r["yes"]);
        }

        /// <summary>The idle main menu gives way to the attract screen; A and B leave it.</summary>
        public static IEnumerable<bool> Attract(Driver d)
        {
            // Private flag of the attract screen, read through reflection. The scenario expects it
            // true when the screen first shows and false once the second script runs.
            FieldInfo minerMan = typeof(Menu_Shapes_AlsoAvailable).GetField("m_bMinerMan", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var b in d.WaitFor(() => Shown<Menu_Title>(), "title")) yield return b;
            // Frame at which the main menu first appears during the Start press. It stays -1 if
            // the menu only appears after the press.
            int start = -1;
            foreach (var b in d.Press(Buttons.Start))
            {
                if (start < 0 && Shown<Menu_MainOptions>())
                {
                    start = d.m_Frame;
                }
                yield return b;
            }
            // Waits up to 700 steps with no input, so the frames counted from start measure the
            // idle time. The Fact accepts 538 to 542.
            foreach (var b in d.WaitFor(() => Shown<Menu_Shapes_AlsoAvailable>(), "attract screen", 700)) yield return b;
            d.Report("idle", d.m_Frame - start);
            Menu_Shapes_AlsoAvailable attract = ShownMenu<Menu_Shapes_AlsoAvailable>();
            d.Report("first", minerMan.GetValue(attract));
            // The same attract instance is polled until its flag turns false, without leaving the
            // screen.
            foreach (var b in d.WaitFor(() => !(bool)minerMan.GetValue(attract), "second script", 700)) yield return b;
            d.Report("second", minerMan.GetValue(attract));
            foreach (var b in d.Press(Buttons.A)) yield return b;
            // A from the attract screen returns to the main menu. After another idle wait, B from
            // it leads to the title instead.
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>() && !Shown<Menu_Shapes_AlsoAvailable>(), "main menu after A")) yield return b;
            d.Report("a", "main menu");
            foreach (var b in d.WaitFor(() => Shown<Menu_Shapes_AlsoAvailable>(), "attract screen again", 700)) yield return b;
            foreach (var b in d.Press(Buttons.B)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_Title>() && !Shown<Menu_Shapes_AlsoAvailable>(), "title after B")) yield return b;
            d.Report("b", "title");
        }

        [Fact]
        public void IdleMainMenuShowsTheAttractScreen()
        {
            var r = GameRun.Run(typeof(MenuTests), nameof(Attract));
            Assert.InRange(int.Parse(r["idle"]), 538, 542);
            Assert.Equal("True", r["first"]);
            Assert.Equal("False", r["second"]);
            Assert.Equal("main menu", r["a"]);
            Assert.Equal("title", r["b"]);
        }

        /// <summary>A mouse click on an item selects it (title, main menu, options).</summary>
        public static IEnumerable<bool> MouseClicks(Driver d)
        {
            foreach (var b in d.WaitFor(() => Shown<Menu_Title>(), "title")) yield return b;
            // A click on the title opens the main menu, as Start does.
            foreach (var b in d.Click(512, 600)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu")) yield return b;
            d.Report("title_click", "main menu");
            // Options, the second row (y 412 in the trial layout).
            foreach (var b in d.Click(512, 412)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_OptionHelp>(), "options")) yield return b;
            d.Report("options_click", "options");
            // Back, the fourth row at y 570.
            foreach (var b in d.Click(512, 570)) yield return b;
            foreach (var b in d.WaitFor(() => Shown<Menu_MainOptions>(), "main menu after Back")) yield return b;
            d.Report("back_click", "main menu");
        }

        [Fact]
        public void MouseClickOnAnItemSelectsIt()
        {
            var r = GameRun.Run(typeof(MenuTests), nameof(MouseClicks));
            Assert.Equal("main menu", r["title_click"]);
            Assert.Equal("options", r["options_click"]);
            Assert.Equal("main menu", r["back_click"]);
        }
    }
}

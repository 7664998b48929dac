using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ENGINE;
using GAME;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TheGame.Tests
{
    /// <summary>
    /// Playing level 1 from the program's start. The scenarios read the
    /// game's state (grid, shapes, targets) to choose their pad input, and set nothing in it.
    /// </summary>
    public class LevelTests
    {
        static Alien_BackDrop Back => Driver.Items<Alien_BackDrop>().FirstOrDefault();
        static PlayerData_Shapes Player => Driver.Items<PlayerData_Shapes>().FirstOrDefault();
        static CScore_Controll_Shapes Hud => (CScore_Controll_Shapes)Driver.Code.m_ScoreBoard_System;
        static Menu_Shapes_Level_Grid Grid => Driver.Items<Menu_Shapes_Level_Grid>().FirstOrDefault();

        /// <summary>Title, Start, "Start Game", Easy: the level grid.</summary>
        static IEnumerable<bool> ToGrid(Driver d)
        {
            foreach (bool b in d.WaitFor(() => Driver.Items<Menu_Title>().Any(), "title")) yield return b;
            foreach (bool b in d.TapUntil(Buttons.Start, () => Driver.Items<Menu_MainOptions>().Any(m => m.GetShowDisplay()), "main menu")) yield return b;
            foreach (bool b in d.TapUntil(Buttons.A, () => Driver.Items<Menu_Shapes_Level_Optons>().Any(), "level groups")) yield return b;
            foreach (bool b in d.TapUntil(Buttons.A, () => Grid != null, "level grid")) yield return b;
            foreach (bool b in d.Wait(30)) yield return b;
        }

        /// <summary>The grid, then A on the tile it starts on (level 1 on a fresh save): play.</summary>
        static IEnumerable<bool> ToLevel(Driver d)
        {
            foreach (bool b in ToGrid(d)) yield return b;
            d.Report("tile", ((Menu_Shapes_Level_Grid_BIT)Grid.GetMenuItemList()[Grid.GetCurrentSelected()]).m_LevelData.m_LevelID);
            foreach (bool b in d.TapUntil(Buttons.A, () => Back != null, "level")) yield return b;
        }

        static IEnumerable<bool> ToPlay(Driver d)
        {
            foreach (bool b in ToLevel(d)) yield return b;
            foreach (bool b in d.WaitFor(() => Back.m_Mode == ALIEN_MODE.GRID_INGAME, "play", 6000)) yield return b;
        }

        #region Solver: carries each shape to its targets with the pad
        static (int, int) Anchor(Alien_Shape _s) => (SpriteData3D_Shape.GetGridX(_s.m_Position.X), SpriteData3D_Shape.GetGridY(_s.m_Position.Z));
        static (int, int) Cursor => (SpriteData3D_Shape.GetGridX(Player.m_Position.X), SpriteData3D_Shape.GetGridY(Player.m_Position.Z));

        /// <summary>Grid cells (border included) of a shape anchored at x, y.</summary>
        static IEnumerable<(int, int)> Cells(Alien_Shape _s, (int, int) _at)
        {
            bool[,] mask = SHAPE_Handler.Shapes_Handler_Data[(int)_s.m_ShapeType].m_Array;
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) if (mask[i, j]) yield return (_at.Item1 + i, _at.Item2 + j);
        }

        /// <summary>Target value of a grid cell (map columns 12..21), 0 if none.</summary>
        static int TargetAt((int, int) _c) => _c.Item1 < 1 || _c.Item1 > 10 || _c.Item2 < 1 || _c.Item2 > 12 ? 0 :
            Math.Max(0, TriggerData_Base.GetCurrentMap().m_MapArray[_c.Item1 + 11, _c.Item2 - 1] - 1024);

        /// <summary>Anchor that puts the shape on the target cells of its colour (codes 1..13, +16n).</summary>
        static (int, int) Goal(Alien_Shape _s)
        {
            var cells = Enumerable.Range(1, 10).SelectMany(x => Enumerable.Range(1, 12).Select(y => (x, y)))
                .Where(c => TargetAt(c) > 0 && (TargetAt(c) - 1) % 16 + 1 == (int)_s.m_Shape_Colour).ToList();
            return (cells.Min(c => c.Item1), cells.Min(c => c.Item2));
        }

        /// <summary>Shortest one-cell moves of the shape to an anchor the goal accepts, on the given grid.</summary>
        static List<(int, int)> Path(Alien_Shape _s, Func<(int, int), bool> _goal, int[,] _grid)
        {
            var from = new Dictionary<(int, int), (int, int)> { [Anchor(_s)] = Anchor(_s) };
            var queue = new Queue<(int, int)>(from.Keys);
            while (queue.Count > 0)
            {
                var p = queue.Dequeue();
                if (_goal(p))
                {
                    var path = new List<(int, int)>();
                    for (; p != Anchor(_s); p = from[p]) path.Insert(0, p);
                    return path;
                }
                foreach (var n in new[] { (p.Item1 + 1, p.Item2), (p.Item1 - 1, p.Item2), (p.Item1, p.Item2 + 1), (p.Item1, p.Item2 - 1) })
                {
                    if (n.Item1 >= 0 && n.Item2 >= 0 && n.Item1 <= 14 && n.Item2 <= 16 && !from.ContainsKey(n)
                        && Cells(_s, n).All(c => _grid[c.Item1, c.Item2] == 0 || _grid[c.Item1, c.Item2] == _s.GetBaseItemId()))
                    {
                        from[n] = p;
                        queue.Enqueue(n);
                    }
                }
            }
            return null;
        }

        static Buttons Dir(int _dx, int _dy) => (_dx > 0 ? Buttons.DPadRight : _dx < 0 ? Buttons.DPadLeft : 0) | (_dy > 0 ? Buttons.DPadDown : _dy < 0 ? Buttons.DPadUp : 0);

        /// <summary>One step of the cursor (and held shape): holds the pad until the game takes it.</summary>
        static IEnumerable<bool> Step(Driver d, Buttons _dir)
        {
            while (Player.m_MoveDelay != 0) yield return true;
            d.m_Pad.Set(_dir);
            d.m_Pad.Flush();
            while (Player.m_MoveDelay == 0) yield return true;
            d.m_Pad.Clear();
            d.m_Pad.Flush();
        }

        /// <summary>Presses the button (when a press is read: no move pending) until the condition holds.</summary>
        static IEnumerable<bool> Press(Driver d, Buttons _button, Func<bool> _done)
        {
            for (int n = 0; !_done(); n++)
            {
                if (n == 5) throw new Exception(_button + " not taken");
                while (Player.m_MoveDelay != 0) yield return true;
                d.m_Pad.Set(_button);
                d.m_Pad.Flush();
                yield return true;
                d.m_Pad.Clear();
                d.m_Pad.Flush();
                yield return true;
            }
        }

        /// <summary>Cursor onto the shape, A, the path (an X then a Y step as one diagonal), the drop button (0: keep it).</summary>
        static IEnumerable<bool> Carry(Driver d, Alien_Shape _s, List<(int, int)> _path, Buttons _drop)
        {
            int id = _s.GetBaseItemId();
            for (int n = 0; Player.m_Grid[Cursor.Item1, Cursor.Item2] != id; n++)
            {
                if (n == 30) throw new Exception("cursor does not reach shape " + id);
                var c = Cells(_s, Anchor(_s)).OrderBy(q => Math.Max(Math.Abs(q.Item1 - Cursor.Item1), Math.Abs(q.Item2 - Cursor.Item2))).First();
                foreach (bool b in Step(d, Dir(c.Item1 - Cursor.Item1, c.Item2 - Cursor.Item2))) yield return b;
            }
            foreach (bool b in Press(d, Buttons.A, () => Player.m_HoldingId == id)) yield return b;
            var at = Anchor(_s);
            for (int k = 0; k < _path.Count; k++)
            {
                Buttons dir = Dir(_path[k].Item1 - at.Item1, _path[k].Item2 - at.Item2);
                if (_path[k].Item2 == at.Item2 && k + 1 < _path.Count && _path[k + 1].Item1 == _path[k].Item1)
                {
                    dir |= Dir(0, _path[++k].Item2 - at.Item2);
                }
                foreach (bool b in Step(d, dir)) yield return b;
                at = _path[k];
                if (Anchor(_s) != at || Player.m_Grid[Cursor.Item1, Cursor.Item2] != id) throw new Exception($"shape {id} at {Anchor(_s)}, not {at}");
            }
            foreach (bool b in Press(d, _drop, () => _drop == 0 || Player.m_HoldingId == -1)) yield return b;
        }

        /// <summary>
        /// Carries, in turn, a shape that can reach its targets and leaves every other target still
        /// reachable; when none can, first moves a shape that lies on targets off them.
        /// </summary>
        static IEnumerable<bool> Solve(Driver d)
        {
            List<Alien_Shape> shapes = Driver.Items<Alien_Shape>().ToList();
            for (int round = 0; round < 20; round++)
            {
                var open = shapes.Where(s => Anchor(s) != Goal(s)).ToList();
                if (open.Count == 0) yield break;
                int[,] grid = Player.m_Grid;
                Alien_Shape pick = null;
                List<(int, int)> path = null;
                foreach (var s in open)
                {
                    int[,] after = (int[,])grid.Clone();
                    foreach (var c in open.SelectMany(o => Cells(o, Anchor(o)))) after[c.Item1, c.Item2] = 0;
                    foreach (var c in Cells(s, Goal(s))) after[c.Item1, c.Item2] = -1;
                    path = Path(s, p => p == Goal(s), grid);
                    if (path != null && open.All(o => o == s || Path(o, p => p == Goal(o), after) != null))
                    {
                        pick = s;
                        break;
                    }
                }
                foreach (var s in pick == null ? open : new List<Alien_Shape>())
                {
                    path = Cells(s, Anchor(s)).Any(c => TargetAt(c) > 0) ? Path(s, p => Cells(s, p).All(c => TargetAt(c) == 0), grid) : null;
                    if (path != null)
                    {
                        pick = s;
                        break;
                    }
                }
                if (pick == null) throw new Exception("no shape can move to its targets");
                foreach (bool b in Carry(d, pick, path, Buttons.B)) yield return b;
            }
            throw new Exception("level not solved");
        }
        #endregion

        /// <summary>
        /// Trial: the phases run in order while the camera flies in, Get-Ready-Go plays to
        /// its end while the clock waits, then the clock runs; the pad carries the shapes (a wall
        /// stops them); covering the targets ends the level, which the trial does not save.
        /// </summary>
        public static IEnumerable<bool> PlayLevel(Driver d)
        {
            var phases = new List<string>();
            GScripRunner ready = null;
            int readyFrame = 0;
            bool clockStill = true;
            Vector3 camera = Vector3.Zero;
            int cameraMoves = 0;
            void Watch()
            {
                if (Back != null && Back.m_Mode < ALIEN_MODE.GRID_INGAME && CameraController.GetInstance().GetCamera(0).m_CameraPosition != camera)
                {
                    camera = CameraController.GetInstance().GetCamera(0).m_CameraPosition;
                    cameraMoves++;
                }
                if (Back != null && phases.LastOrDefault() != Back.m_Mode.ToString()) phases.Add(Back.m_Mode.ToString());
                ready ??= Driver.Items<GScripRunner>().FirstOrDefault(g => g.m_GScriptId == (int)GRAPHICSSTAGE.GFS_GetReadyGo);
                if (ready != null && ready.m_Anims.m_AnimId != 0) readyFrame = Math.Max(readyFrame, ready.m_Anims.m_pGraphicScript.m_CurrentFrame);
                if (Back != null && Back.m_Mode < ALIEN_MODE.GRID_INGAME && Hud.m_LevelCurrentTime.Ticks != new DateTime(2009, 1, 1).Ticks) clockStill = false;
            }
            foreach (bool b in ToLevel(d)) { Watch(); yield return b; }
            foreach (bool b in d.WaitFor(() => Back.m_Mode == ALIEN_MODE.GRID_INGAME, "play", 6000)) { Watch(); yield return b; }
            foreach (bool b in d.Wait(120)) { Watch(); yield return b; }
            d.Report("readyEnd", readyFrame + " " + ready.GetBaseItemType());
            d.Report("clockStill", clockStill);
            d.Report("cameraMoves", cameraMoves);
            d.Report("clockRuns", Hud.m_LevelCurrentTime.Second >= 1);
            d.Report("shapes", Driver.Items<Alien_Shape>().Count());

            // A shape carried to the left edge stays there when pushed further; A drops it.
            var (edge, line) = Driver.Items<Alien_Shape>().Select(s => (s, Path(s, p => p.Item1 == 1, Player.m_Grid))).First(t => t.Item2 != null);
            foreach (bool b in Carry(d, edge, line, 0)) yield return b;
            foreach (bool b in Step(d, Buttons.DPadLeft)) yield return b;
            d.Report("edge", $"{Anchor(edge).Item1} {Cells(edge, Anchor(edge)).All(c => Player.m_Grid[c.Item1, c.Item2] == edge.GetBaseItemId())}");
            foreach (bool b in Press(d, Buttons.A, () => Player.m_HoldingId == -1)) yield return b;

            foreach (bool b in Solve(d)) { Watch(); yield return b; }
            d.Report("covered", Enumerable.Range(1, 10).SelectMany(x => Enumerable.Range(1, 12).Select(y => (x, y)))
                .All(c => TargetAt(c) == 0 || Player.m_Grid[c.Item1, c.Item2] > 0));
            d.Report("completed", Back.m_bCompleted);
            foreach (bool b in d.WaitFor(() => Grid != null, "grid after the level", 3000)) { Watch(); yield return b; }
            d.Report("phases", string.Join(",", phases));
            d.Report("saved", Directory.GetFiles(Environment.GetEnvironmentVariable("THEGAME_DATA"), "*.sav", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void PadSolvesLevelOneAndTheLevelEnds()
        {
            var r = GameRun.Run(typeof(LevelTests), nameof(PlayLevel));
            Assert.Equal("1", r.GetValueOrDefault("tile", string.Join(";", r)));
            Assert.StartsWith("GRID_BACK_APPEARING,GRID_SHAPES_APPEARING,GRID_GET_READY,GRID_INGAME,", r.GetValueOrDefault("phases", string.Join(";", r)));
            Assert.Equal("130 ITEM_BASE", r["readyEnd"]);
            Assert.Equal("True", r["clockStill"]);
            // The start-of-level camera script flies camera 0 in over the board.
            Assert.True(int.Parse(r["cameraMoves"]) > 10, r["cameraMoves"]);
            Assert.Equal("True", r["clockRuns"]);
            Assert.Equal("4", r["shapes"]);
            Assert.Equal("1 True", r["edge"]);
            Assert.Equal("True", r["covered"]);
            Assert.Equal("True", r["completed"]);
            Assert.True(r["phases"].EndsWith(",GRID_INGAME,GRID_BACK_DISAPPEARING,GRID_WAIT_ON_FADE"), r["phases"]);
            Assert.Equal("0", r["saved"]);
        }

        static void ReportLevels(Driver d, string _when)
        {
            Menu_Shapes_Level_Grid_BIT one = (Menu_Shapes_Level_Grid_BIT)Grid.GetMenuItemList()[1];
            Menu_Shapes_Level_Grid_BIT two = (Menu_Shapes_Level_Grid_BIT)Grid.GetMenuItemList()[2];
            d.Report(_when, $"{one.m_LevelData.m_LevelID} {one.m_LevelData.m_BestTime:mm:ss} {one.m_LevelData.m_MedalFrame} {two.m_LevelData.m_LevelID} locked={two.m_LevelData.m_bLevelLocked}");
            d.Report(_when + "Cursor", ((Menu_Shapes_Level_Grid_BIT)Grid.GetMenuItemList()[Grid.GetCurrentSelected()]).m_LevelData.m_LevelID);
        }

        /// <summary>Full version, first run: finish level 1 and see the grid.</summary>
        public static IEnumerable<bool> FinishLevel(Driver d)
        {
            Guide.IsTrialMode = false;
            foreach (bool b in ToGrid(d)) yield return b;
            ReportLevels(d, "before");
            foreach (bool b in d.TapUntil(Buttons.A, () => Back != null, "level")) yield return b;
            foreach (bool b in d.WaitFor(() => Back.m_Mode == ALIEN_MODE.GRID_INGAME, "play", 6000)) yield return b;
            d.Report("medalTimes", $"{Hud.m_GoldTime.m_Time:mm:ss} {Hud.m_SilverTime.m_Time:mm:ss} {Hud.m_BronzeTime.m_Time:mm:ss}");
            foreach (bool b in Solve(d)) yield return b;
            d.Report("time", Hud.m_LevelCurrentTime.ToString("mm:ss.fff"));
            foreach (bool b in d.WaitFor(() => Grid != null, "grid after the level", 3000)) yield return b;
            foreach (bool b in d.Wait(30)) yield return b;
            ReportLevels(d, "after");
            d.Report("saved", Directory.GetFiles(Environment.GetEnvironmentVariable("THEGAME_DATA"), "*.sav", SearchOption.AllDirectories).Length);
        }

        /// <summary>Second run on the same data folder: the grid after loading the save.</summary>
        public static IEnumerable<bool> ReadBack(Driver d)
        {
            Guide.IsTrialMode = false;
            foreach (bool b in ToGrid(d)) yield return b;
            ReportLevels(d, "loaded");
        }

        [Fact]
        public void FinishingSavesBestTimeMedalAndUnlockForTheNextRun()
        {
            string data = GameRun.NewDataFolder();
            var r = GameRun.Run(typeof(LevelTests), nameof(FinishLevel), data);
            Assert.Equal("1 09:00 FRM_NONE 2 locked=True", r.GetValueOrDefault("before", string.Join(";", r)));
            Assert.Equal("1", r["beforeCursor"]);
            Assert.Equal("00:15 00:45 01:15", r.GetValueOrDefault("medalTimes", string.Join(";", r)));

            // The medal follows the finishing time: under each medal's time (strictly).
            TimeSpan time = TimeSpan.ParseExact(r.GetValueOrDefault("time", string.Join(";", r)), @"mm\:ss\.fff", null);
            Assert.True(time.TotalSeconds < 75, "too slow for any medal: " + time);
            string medal = time.TotalSeconds < 15 ? "FRM_Medal_Gold" : time.TotalSeconds < 45 ? "FRM_Medal_Silver" : "FRM_Medal_Bronze";
            string after = $"1 {time:mm\\:ss} {medal} 2 locked=False";
            Assert.Equal(after, r["after"]);
            Assert.Equal("2", r["afterCursor"]);
            Assert.Equal("1", r["saved"]);

            var r2 = GameRun.Run(typeof(LevelTests), nameof(ReadBack), data);
            Assert.Equal(after, r2.GetValueOrDefault("loaded", string.Join(";", r2)));
            Assert.Equal("2", r2["loadedCursor"]);
        }

        /// <summary>
        /// The clock runs on the wall clock (DateTime.Now), so no host timing makes it run
        /// faster; the game's own way forward is the hint, 20 s a press once the gold time has
        /// passed. X is pressed again each time the last penalty has been added, until 8:40; the
        /// wall clock brings the rest, so no press is still held when the level restarts.
        /// </summary>
        public static IEnumerable<bool> RestartAtNine(Driver d)
        {
            d.m_MaxFrames = 60000;
            foreach (bool b in ToPlay(d)) yield return b;
            Alien_BackDrop first = Back;
            DateTime last = Hud.m_LevelCurrentTime;
            int hints = 0;
            while (Back == first)
            {
                last = Hud.m_LevelCurrentTime;
                if (!Hud.IsSetShowingHint() && first.CanWeUseHint() && last.Minute * 60 + last.Second < 520)
                {
                    d.m_Pad.Set(Buttons.X);
                    d.m_Pad.Flush();
                    for (int i = 0; i < 10 && !Hud.IsSetShowingHint(); i++) yield return true;
                    d.m_Pad.Clear();
                    d.m_Pad.Flush();
                    hints++;
                }
                yield return true;
            }
            d.Report("last", last.ToString("mm:ss"));
            d.Report("hints", hints);
            foreach (bool b in d.WaitFor(() => Back != null, "restarted level", 600)) yield return b;
            foreach (bool b in d.Wait(10)) yield return b;
            d.Report("restart", $"{Driver.State} {Back.m_Mode} {Hud.m_LevelCurrentTime:mm:ss} {Driver.Code.m_GamePlayInfo.m_LevelId} {Driver.Items<Alien_Shape>().Count()}");
        }

        [Fact]
        public void ClockAtNineMinutesRestartsTheLevel()
        {
            var r = GameRun.Run(typeof(LevelTests), nameof(RestartAtNine), null, 900);
            Assert.Equal("09", r.GetValueOrDefault("last", string.Join(";", r)).Substring(0, 2));
            Assert.True(int.Parse(r["hints"]) > 1, r["hints"]);
            Assert.Equal("UPDATE_LEVEL GRID_BACK_APPEARING 00:00 1 4", r["restart"]);
        }

        static string Xdotool(string _args)
        {
            using Process p = Process.Start(new ProcessStartInfo("xdotool", _args) { RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>
        /// Holds a key in this game's window (MonoGame reads its X key events), sent by xdotool to
        /// the window itself, so other games on the display get nothing.
        /// </summary>
        static IEnumerable<bool> Key(Driver d, string _key, Keys _read, int _frames)
        {
            string window = Xdotool("search --pid " + Environment.ProcessId).Split('\n')[0];
            Xdotool($"keydown --window {window} {_key}");
            foreach (bool b in d.WaitFor(() => Keyboard.GetState().IsKeyDown(_read), _key + " down", 120)) yield return b;
            foreach (bool b in d.Wait(_frames)) yield return b;
            Xdotool($"keyup --window {window} {_key}");
            foreach (bool b in d.WaitFor(() => !Keyboard.GetState().IsKeyDown(_read), _key + " up", 120)) yield return b;
        }

        /// <summary>Numpad +/- zoom, 4/6/8/2 pan, 5 resets; J ends the level.</summary>
        public static IEnumerable<bool> DebugKeys(Driver d)
        {
            foreach (bool b in ToPlay(d)) yield return b;
            GameEffect view = Driver.Code.m_GameEffect;
            var seen = new List<string>();
            foreach (var (key, read, frames) in new[] { ("KP_Add", Keys.Add, 20), ("KP_Subtract", Keys.Subtract, 60), ("KP_6", Keys.NumPad6, 20),
                ("KP_4", Keys.NumPad4, 60), ("KP_2", Keys.NumPad2, 20), ("KP_8", Keys.NumPad8, 60), ("KP_5", Keys.NumPad5, 2) })
            {
                foreach (bool b in Key(d, key, read, frames)) yield return b;
                seen.Add($"{Math.Sign(view.m_fZoom - 1)}{Math.Sign(view.m_fOffSetX)}{Math.Sign(view.m_fOffSetY)}");
            }
            d.Report("view", string.Join(" ", seen));
            d.Report("playing", Back.m_Mode);
            foreach (bool b in Key(d, "j", Keys.J, 2)) yield return b;
            d.Report("afterJ", $"{Back.m_bCompleted} {Hud.m_bPauseTimer}");
            foreach (bool b in d.WaitFor(() => Grid != null, "grid after the level", 3000)) yield return b;
        }

        [Fact]
        public void DebugKeysZoomPanAndEndTheLevel()
        {
            var r = GameRun.Run(typeof(LevelTests), nameof(DebugKeys));
            // Signs of zoom - 1, x and y offsets after each key: + grows, - (held longer) shrinks,
            // 6 pans right, 4 (longer) left, 2 down, 8 (longer) up, 5 resets.
            Assert.Equal("100 -100 -110 -1-10 -1-11 -1-1-1 000", r.GetValueOrDefault("view", string.Join(";", r)));
            Assert.Equal("GRID_INGAME", r["playing"]);
            Assert.Equal("True True", r["afterJ"]);
        }
    }
}

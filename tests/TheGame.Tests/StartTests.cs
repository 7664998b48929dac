/*
 * Steps the game with a scripted iterator until the title menu appears, then checks the reported
 * state and back-buffer size.
 */
using System.Collections.Generic;
using System.Linq;
using ENGINE;
using GAME;
using Xunit;

namespace TheGame.Tests
{
    public class StartTests
    {
        /// <summary>The loading screen, then the title.</summary>
        public static IEnumerable<bool> ReachTitle(Driver d)
        {
            while (!Driver.Items<Menu_LoadingTitle>().Any())
            {
                // Yielding true hands control back for another step; the loop ends once a
                // loading-title menu item exists.
                yield return true;
            }
            d.Report("loading", Driver.State);
            while (!Driver.Items<Menu_Title>().Any())
            {
                yield return true;
            }
            d.Report("title", Driver.State);
            d.Report("width", Game1.graphics.PreferredBackBufferWidth);
            d.Report("height", Game1.graphics.PreferredBackBufferHeight);
        }

        [Fact]
        public void GameStartsToTheTitleScreen()
        {
            var r = GameRun.Run(typeof(StartTests), nameof(ReachTitle));
            // If "title" was never reported, the failure shows every reported entry joined by
            // semicolons instead of only a missing key.
            Assert.Equal("title", r.ContainsKey("title") ? "title" : string.Join(";", r));
            Assert.Equal("UPDATE_MENU", r["title"]);
            Assert.Equal("1024", r["width"]);
            Assert.Equal("768", r["height"]);
        }
    }
}

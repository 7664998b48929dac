// Stand-in for XNA 4.0 Microsoft.Xna.Framework.GamerServices (sign-in, gamer profiles, the guide
// and the purchase check), which MonoGame does not ship: one local gamer is signed in on
// PlayerIndex.One from the start, the guide never shows, and the game stays a trial (unpaid).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TheGame.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Game component that hosts the gamer services; the stand-in has nothing to run.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game _game)
            : base(_game)
        {
        }
    }

    /// <summary>
    /// The system guide and the purchase check.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// Purchase check: true while the game is not paid for. Nothing in the program sets it;
        /// only a test may switch to the full version.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// The guide overlay is never shown.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// There is no marketplace to buy from, so the game stays unpaid (IsTrialMode unchanged).
        /// </summary>
        public static void ShowMarketplace(PlayerIndex _player)
        {
        }

        /// <summary>
        /// The one local gamer is signed in from the start and stays signed in, so there is
        /// nothing to show.
        /// </summary>
        public static void ShowSignIn(int _paneCount, bool _bOnlineOnly)
        {
        }
    }

    public abstract class Gamer
    {
        /// <summary>
        /// The one local gamer, signed in on PlayerIndex.One.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection(new List<SignedInGamer> { new SignedInGamer("Player1", PlayerIndex.One) });

        public string Gamertag { get; }

        internal Gamer(string _sGamertag)
        {
            Gamertag = _sGamertag;
        }

        public GamerProfile GetProfile()
        {
            return new GamerProfile();
        }
    }

    public sealed class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex { get; }
        public GamerPresence Presence { get; } = new GamerPresence();

        internal SignedInGamer(string _sGamertag, PlayerIndex _playerIndex)
            : base(_sGamertag)
        {
            PlayerIndex = _playerIndex;
        }
    }

    public class GamerCollection<T> : ReadOnlyCollection<T> where T : Gamer
    {
        internal GamerCollection(IList<T> _list)
            : base(_list)
        {
        }
    }

    public sealed class SignedInGamerCollection : GamerCollection<SignedInGamer>
    {
        internal SignedInGamerCollection(IList<SignedInGamer> _list)
            : base(_list)
        {
        }

        /// <summary>
        /// The gamer signed in on that pad, or null when there is none.
        /// </summary>
        public SignedInGamer this[PlayerIndex _playerIndex]
        {
            get
            {
                foreach (SignedInGamer gamer in this)
                {
                    if (gamer.PlayerIndex == _playerIndex)
                        return gamer;
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Profile data of a gamer; the stand-in holds none.
    /// </summary>
    public sealed class GamerProfile : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public sealed class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    /// <summary>
    /// Only numbers are kept; the game sets (GamerPresenceMode)12 for a gamer entering network play.
    /// </summary>
    public enum GamerPresenceMode
    {
        None = 0,
        Mode12 = 12,
    }

    /// <summary>
    /// Builds the IAsyncResult of an operation that finished at once, and reads its value back.
    /// </summary>
    internal static class CompletedAsync
    {
        internal static IAsyncResult Begin<T>(T _value, AsyncCallback _callback, object _state)
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>(_state);
            source.SetResult(_value);
            if (_callback != null)
                _callback(source.Task);
            return source.Task;
        }

        internal static T End<T>(IAsyncResult _result)
        {
            return ((Task<T>)_result).Result;
        }
    }
}

// Stand-in for the Google Play Games plugin: no Play services. The platform signs in the player named by the
// environment variable PLAY_GAMES_PLAYER (nobody when it is unset) and records achievements in memory.
// Also empty declarations of the types named only by the plugin fragments kept in the game's sources.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesUser user = new PlayGamesUser();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static PlayGamesPlatform Activate()
		{
			if (instance == null) instance = new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				achievements[id] = progress;
				Console.WriteLine("Achievement " + id + " " + progress);
			}
			callback?.Invoke(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			if (achievements.Count == 0) Console.WriteLine("No achievements");
			foreach (KeyValuePair<string, double> a in achievements) Console.WriteLine("Achievement " + a.Key + " " + a.Value);
		}

		public string GetUserImageUrl() { return "https://avatar.invalid/" + user.userName; } // on the network, so never downloaded
	}

	class PlayGamesUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		public string userName { get; private set; } = "";

		public void Authenticate(Action<bool> callback)
		{
			string player = Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER");
			authenticated = !string.IsNullOrEmpty(player);
			if (authenticated) userName = player;
			callback?.Invoke(authenticated);
		}
	}

	public interface TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration { }
	public enum CommonStatusCodes { }
	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } }

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class PendingResult<R> { } // unconstrained: Result is declared in the game's assembly, which this one cannot see
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}

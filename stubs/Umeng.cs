// Stand-in for the Umeng analytics SDK: each call writes one log line through Debug.Log instead of
// reporting to Umeng's service. The online config comes from a local file of key=value lines named
// by the UMENG_ONLINE_CONFIG environment variable (not set: no params).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Umeng
{
	public static class Analytics
	{
		static readonly Dictionary<string, string> configParams = new Dictionary<string, string>();

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			Debug.Log("Umeng: start, channel " + channelId);
		}

		public static void UpdateOnlineConfig()
		{
			configParams.Clear();
			string path = Environment.GetEnvironmentVariable("UMENG_ONLINE_CONFIG");
			if (path != null)
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.IndexOf('=');
					if (split > 0)
						configParams[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
				}
			}
			Debug.Log("Umeng: online config, " + configParams.Count + " params");
		}

		public static string GetConfigParamForKey(string key)
		{
			string value;
			value = configParams.TryGetValue(key, out value) ? value : string.Empty;
			Debug.Log("Umeng: config " + key + " = " + value);
			return value;
		}

		public static void Event(string eventId)
		{
			Debug.Log("Umeng: event " + eventId);
		}

		public static void Event(string eventId, string label)
		{
			Debug.Log("Umeng: event " + eventId + " " + label);
		}
	}

	public static class GA
	{
		public static void StartLevel(string level) { Debug.Log("Umeng: start level " + level); }
		public static void FinishLevel(string level) { Debug.Log("Umeng: finish level " + level); }
		public static void FailLevel(string level) { Debug.Log("Umeng: fail level " + level); }

		public static void Use(string item, int amount, double price)
		{
			Debug.Log("Umeng: use " + amount + " " + item + " at " + price);
		}

		public static void Buy(string item, int amount, double price)
		{
			Debug.Log("Umeng: buy " + amount + " " + item + " at " + price);
		}
	}
}

// Stand-in for the GreedyGame SDK: no ad network, so there are never campaigns. The listener hears that none is
// available, registered objects get their default texture back, and showing a unit prints that it has none.
using System;
using System.Collections.Generic;
using GreedyGame.Commons;
using UnityEngine;

namespace GreedyGame.Commons
{
	public interface IAgentListener
	{
		void onUnavailable();
	}

	public class GGAdConfig
	{
		public IAgentListener listener;
		public readonly List<string> units = new List<string>();

		public void setListener(IAgentListener l) { listener = l; }
		public void addUnitList(List<string> unitList) { units.AddRange(unitList); }
	}
}

namespace GreedyGame.Runtime
{
	// Called with the unit id, the texture to show (the default one when there is no campaign) and whether it is branded.
	public delegate void TextureCallback(string unitId, Texture2D texture, bool isBranded);

	public class GreedyGameAgent
	{
		public static readonly GreedyGameAgent Instance = new GreedyGameAgent();
		IAgentListener listener;
		GGAdConfig config;

		public void setListener(IAgentListener l) { listener = l; }

		public void init(GGAdConfig adConfig) { config = adConfig; startEventRefresh(); }

		// Looks for campaigns again: there are none.
		public void startEventRefresh()
		{
			if (config != null) (config.listener ?? listener)?.onUnavailable();
		}

		public void registerGameObject(GameObject go, Texture2D defaultTexture, string unitId, TextureCallback callback = null) { callback?.Invoke(unitId, defaultTexture, false); }

		public void unregisterGameObject(GameObject go) { } // nothing was branded, so nothing to restore

		public void showEngagementWindow(string unitId) { Console.WriteLine("GreedyGame: no campaign for " + unitId); }
		public void fetchFloatUnit(string unitId) { Console.WriteLine("GreedyGame: no campaign for " + unitId); }
	}
}

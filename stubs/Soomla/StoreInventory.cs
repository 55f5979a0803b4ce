// Stand-in for the Soomla store (Soomla.Store, billing is not rebuilt): it answers unpaid. Balances are
// 0 and BuyItem buys nothing; only a test's own call to SetBalance gives one.
using System.Collections.Generic;

namespace Soomla.Store
{
	public class LifetimeVG
	{
		public readonly string ItemId;

		public LifetimeVG(string name, string description, string itemId)
		{
			ItemId = itemId;
		}
	}

	public static class StoreInventory
	{
		public static readonly List<string> calls = new List<string>();
		private static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out int n) ? n : 0;

		public static void BuyItem(string itemId) => StandIns.Keep(calls, "Store BuyItem " + itemId + ": not paid");

		public static void SetBalance(string itemId, int balance) => balances[itemId] = balance;

		internal static void Reset()
		{
			calls.Clear();
			balances.Clear();
		}
	}
}

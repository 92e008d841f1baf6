// Stand-in for the Soomla store's billing: no store is reached, and a purchase answers unpaid. Only
// a test's own call to PayNextPurchase lets the next one through, which raises OnItemPurchased.
using System;

namespace Soomla.Store {
	public static class StoreInventory {
		static bool paga;

		public static event Action<string> OnItemPurchased;

		public static void PayNextPurchase() => paga = true;

		public static void BuyItem(string itemId) {
			if (!paga) {
				Console.WriteLine("[store] purchase of " + itemId + " refused: not paid");
				return;
			}
			paga = false;
			Console.WriteLine("[store] " + itemId + " bought");
			OnItemPurchased?.Invoke(itemId);
		}
	}
}

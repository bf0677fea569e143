using UnityEngine;

namespace com.soomla.unity.example
{
    /// <summary>
    /// Carries the store's outcomes into the game: a bought gold pack adds its gold to
    /// Main.ScoreCount, the balance that the buy and shop menus show and spend; a cancelled
    /// purchase or an error is only logged.
    /// </summary>
    public class ExampleEventHandler
    {
        public ExampleEventHandler()
        {
            StoreEvents.OnMarketPurchase += onMarketPurchase;
            StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
            StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
        }

        public void onMarketPurchase(VirtualCurrencyPack pack)
        {
            Main.ScoreCount += pack.CurrencyAmount;
        }

        public void onMarketPurchaseCancelled(VirtualCurrencyPack pack)
        {
            Debug.Log("Purchase cancelled: " + pack.MarketItem.ProductId);
        }

        public void onUnexpectedErrorInStore(string message)
        {
            Debug.Log("Store error: " + message);
        }
    }
}

// Stand-in for the Soomla store (billing stand-in; the store and the app stores behind it are not
// rebuilt): the economy's asset types, and a StoreController whose app store answers unpaid, so a
// purchase is cancelled and nothing is credited. Only a test's own call may make it answer paid.
using System;
using System.Linq;

namespace com.soomla.unity
{
    /// <summary>The game's economy, as the store reads it.</summary>
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetVirtualCurrencies();
        VirtualGood[] GetVirtualGoods();
        VirtualCurrencyPack[] GetVirtualCurrencyPacks();
        VirtualCategory[] GetVirtualCategories();
        NonConsumableItem[] GetNonConsumableItems();
    }

    public class VirtualCategory
    {
        public enum EquippingModel { MULTIPLE }

        public string Name;
        public int Id;
        public EquippingModel Equipping;

        public VirtualCategory(string name, int id, EquippingModel equipping)
        {
            Name = name;
            Id = id;
            Equipping = equipping;
        }
    }

    public class VirtualItem
    {
        public string Name, Description, ItemId;

        public VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualGood : VirtualItem
    {
        public VirtualGood(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class NonConsumableItem : VirtualItem
    {
        public NonConsumableItem(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    /// <summary>What the app store sells: a product id at a price.</summary>
    public class MarketItem
    {
        public string ProductId;
        public double Price;
    }

    /// <summary>An amount of a currency, sold by the app store.</summary>
    public class VirtualCurrencyPack : VirtualItem
    {
        public MarketItem MarketItem;
        public int CurrencyAmount;
        public VirtualCurrency Currency;

        public VirtualCurrencyPack(string name, string description, string itemId, string productId, double price, int currencyAmount, VirtualCurrency currency)
            : base(name, description, itemId)
        {
            MarketItem = new MarketItem { ProductId = productId, Price = price };
            CurrencyAmount = currencyAmount;
            Currency = currency;
        }
    }

    /// <summary>The store's outcomes, for whoever subscribed.</summary>
    public static class StoreEvents
    {
        public static event Action<VirtualCurrencyPack> OnMarketPurchase;
        public static event Action<VirtualCurrencyPack> OnMarketPurchaseCancelled;
        public static event Action<string> OnUnexpectedErrorInStore;

        internal static void MarketPurchase(VirtualCurrencyPack pack) { OnMarketPurchase?.Invoke(pack); }
        internal static void MarketPurchaseCancelled(VirtualCurrencyPack pack) { OnMarketPurchaseCancelled?.Invoke(pack); }
        internal static void UnexpectedErrorInStore(string message) { OnUnexpectedErrorInStore?.Invoke(message); }

        /// <summary>For the tests, which start each game afresh in one process.</summary>
        internal static void Unsubscribe()
        {
            OnMarketPurchase = null;
            OnMarketPurchaseCancelled = null;
            OnUnexpectedErrorInStore = null;
        }
    }

    public static class StoreController
    {
        static VirtualCurrency[] currencies = new VirtualCurrency[0];
        static VirtualCurrencyPack[] packs = new VirtualCurrencyPack[0];

        /// <summary>How the app store answers: unpaid, unless a test's own call says otherwise.</summary>
        internal static bool AppStorePays;

        /// <summary>Reads and keeps the assets' currencies and packs.</summary>
        public static void Initialize(IStoreAssets storeAssets)
        {
            currencies = storeAssets.GetVirtualCurrencies();
            packs = storeAssets.GetVirtualCurrencyPacks();
        }

        /// <summary>The app store's purchase screen is not rebuilt: nothing to open.</summary>
        public static void StoreOpening() { }

        /// <summary>Asks the app store for the pack with that product id.</summary>
        public static void BuyMarketItem(string productId)
        {
            VirtualCurrencyPack pack = packs.FirstOrDefault(p => p.MarketItem.ProductId == productId);
            if (pack == null)
            {
                StoreEvents.UnexpectedErrorInStore("No pack has the product id " + productId);
                return;
            }
            if (AppStorePays)
                StoreEvents.MarketPurchase(pack);
            else
                StoreEvents.MarketPurchaseCancelled(pack);
        }
    }
}

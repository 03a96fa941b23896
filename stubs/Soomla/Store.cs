// Stand-in for the SOOMLA store (Soomla.Store), written from its callers: the catalogue, balances
// kept in PlayerPrefs, and a stand-in market (billing) that answers unpaid unless a test sets Market.paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        public string Name, Description, ItemId;
        protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
        public int GetBalance() => PlayerPrefs.GetInt(StoreInventory.BalanceKey(ItemId));
    }

    public abstract class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;
        public double Price;
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId) { PurchaseType = purchaseType; }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCategory
    {
        public string Name;
        public List<string> GoodItemIds;
        public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
    }

    public static class SoomlaStore
    {
        public static bool Initialized;

        /// <summary>
        /// Only fills the lookup table from currencies, packs and goods, ignoring version and
        /// categories. The real SOOMLA store also sets up its billing service here.
        /// </summary>
        public static void Initialize(IStoreAssets assets)
        {
            StoreInfo.items.Clear();
            foreach (VirtualItem i in assets.GetCurrencies()) StoreInfo.items[i.ItemId] = i;
            foreach (VirtualItem i in assets.GetCurrencyPacks()) StoreInfo.items[i.ItemId] = i;
            foreach (VirtualItem i in assets.GetGoods()) StoreInfo.items[i.ItemId] = i;
            Initialized = true;
        }
    }

    public static class StoreInfo
    {
        internal static Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
        public static VirtualItem GetItemByItemId(string itemId) => items[itemId];
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
    }

    /// <summary>The market's (billing's) stand-in: unpaid, unless a test's own call sets paid.</summary>
    public static class Market
    {
        public static bool paid;
    }

    public static class StoreInventory
    {
        internal static string BalanceKey(string itemId) => "soomla.balance." + itemId;

        public static void GiveItem(string itemId, int amount) => PlayerPrefs.SetInt(BalanceKey(itemId), PlayerPrefs.GetInt(BalanceKey(itemId)) + amount);
        public static void TakeItem(string itemId, int amount) => GiveItem(itemId, -amount);

        /// <summary>
        /// Handles only currency packs. A market purchase completes at once when Market.paid is set
        /// and otherwise returns with nothing given, whereas the real BuyItem starts the billing
        /// flow and gives the item after the purchase succeeds.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            var pack = (VirtualCurrencyPack)StoreInfo.GetItemByItemId(itemId);
            if (pack.PurchaseType is PurchaseWithMarket && !Market.paid) return;
            GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
            StoreEvents.OnMarketPurchase(pack, "", new Dictionary<string, string>());
        }
    }
}

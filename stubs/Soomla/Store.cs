// Replacement for the Soomla Store's virtual economy: the catalogue, balances and equipped goods,
// kept in PlayerPrefs, with the calls the game's scripts make. Purchases with real money go to
// the platform store, which is a stand-in here (Market) that answers unpaid.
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
        public string ItemId;

        /// <summary>
        /// The name and description are dropped in this stub, while Soomla's VirtualItem keeps them
        /// as Name and Description.
        /// </summary>
        protected VirtualItem(string name, string description, string itemId)
        {
            ItemId = itemId;
        }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId)
        {
        }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
        {
        }
    }

    /// <summary>
    /// Bought once and kept: its balance is 0 or 1.
    /// </summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class EquippableVG : LifetimeVG
    {
        /// <summary>
        /// CATEGORY: equipping a good unequips the others of its category.
        /// </summary>
        public enum EquippingModel
        {
            CATEGORY
        }

        /// <summary>
        /// The equipping model is ignored in this stub, since EquipVirtualGood always clears the
        /// good's whole category; Soomla also offers LOCAL and GLOBAL models and follows the one
        /// given.
        /// </summary>
        public EquippableVG(EquippingModel equippingModel, string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class VirtualCurrencyPack
    {
    }

    public abstract class PurchaseType
    {
    }

    public class PurchaseWithVirtualItem : PurchaseType
    {
        public string TargetItemId;
        public int Amount;

        public PurchaseWithVirtualItem(string targetItemId, int amount)
        {
            TargetItemId = targetItemId;
            Amount = amount;
        }
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;

        /// <summary>
        /// The price is dropped in this stub, while Soomla keeps it with the market item.
        /// </summary>
        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
        }
    }

    public class VirtualCategory
    {
        public string Name;
        public List<string> GoodItemIds;

        public VirtualCategory(string name, List<string> goodItemIds)
        {
            Name = name;
            GoodItemIds = goodItemIds;
        }
    }

    public static class StoreInfo
    {
        public static List<VirtualCategory> Categories = new List<VirtualCategory>();
        internal static readonly Dictionary<string, VirtualItem> Items = new Dictionary<string, VirtualItem>();
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized = delegate { };
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
    }

    public static class SoomlaStore
    {
        public static void Initialize(IStoreAssets storeAssets)
        {
            StoreInfo.Categories = new List<VirtualCategory>(storeAssets.GetCategories());
            StoreInfo.Items.Clear();
            foreach (VirtualCurrency currency in storeAssets.GetCurrencies()) StoreInfo.Items[currency.ItemId] = currency;
            foreach (VirtualGood good in storeAssets.GetGoods()) StoreInfo.Items[good.ItemId] = good;
            StoreEvents.OnSoomlaStoreInitialized();
        }

        /// <summary>
        /// Asks the platform store for what was paid for, and gives it back.
        /// </summary>
        public static void RestoreTransactions()
        {
            foreach (VirtualItem item in StoreInfo.Items.Values)
            {
                PurchaseWithMarket market = (item as PurchasableVirtualItem)?.PurchaseType as PurchaseWithMarket;
                if (market != null && Market.Paid.Contains(market.ProductId)) Market.Deliver((PurchasableVirtualItem)item);
            }
        }
    }

    /// <summary>
    /// Stand-in for the platform store's billing: it answers unpaid to every purchase and restore,
    /// but for the products a test's own call puts in Paid.
    /// </summary>
    public static class Market
    {
        public static readonly HashSet<string> Paid = new HashSet<string>();

        internal static void Buy(PurchasableVirtualItem item, PurchaseWithMarket market)
        {
            if (Paid.Contains(market.ProductId)) Deliver(item);
            else Console.WriteLine("store: " + market.ProductId + " was not paid for");
        }

        internal static void Deliver(PurchasableVirtualItem item)
        {
            StoreInventory.GiveItem(item.ItemId, 1);
            StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
        }
    }

    public static class StoreInventory
    {
        public static int GetItemBalance(string itemId)
        {
            return PlayerPrefs.GetInt("soomla.balance." + itemId);
        }

        /// <summary>
        /// A lifetime good's balance stays at 1; a currency's change is announced.
        /// </summary>
        public static void GiveItem(string itemId, int amount)
        {
            VirtualItem item = StoreInfo.Items[itemId];
            int balance = item is LifetimeVG ? 1 : GetItemBalance(itemId) + amount;
            PlayerPrefs.SetInt("soomla.balance." + itemId, balance);
            if (item is VirtualCurrency) StoreEvents.OnCurrencyBalanceChanged((VirtualCurrency)item, balance, amount);
        }

        public static bool CanAfford(string itemId)
        {
            PurchaseWithVirtualItem price = ((PurchasableVirtualItem)StoreInfo.Items[itemId]).PurchaseType as PurchaseWithVirtualItem;
            return price == null || GetItemBalance(price.TargetItemId) >= price.Amount;
        }

        /// <summary>
        /// Takes the price from its currency and gives the good; what is paid with real money goes
        /// to the platform store.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            // A good whose currency balance is too low is silently not bought in this stub, unlike
            // Soomla, which throws InsufficientFundsException.
            PurchasableVirtualItem item = (PurchasableVirtualItem)StoreInfo.Items[itemId];
            PurchaseWithVirtualItem price = item.PurchaseType as PurchaseWithVirtualItem;
            if (price == null)
            {
                Market.Buy(item, (PurchaseWithMarket)item.PurchaseType);
            }
            else if (CanAfford(itemId))
            {
                GiveItem(price.TargetItemId, -price.Amount);
                GiveItem(itemId, 1);
            }
        }

        public static void EquipVirtualGood(string goodItemId)
        {
            // This stub equips a good even when its balance is 0, unlike Soomla, which throws
            // NotEnoughGoodsException for a good the player does not own.
            foreach (VirtualCategory category in StoreInfo.Categories)
                if (category.GoodItemIds.Contains(goodItemId))
                    foreach (string other in category.GoodItemIds) PlayerPrefs.SetInt("soomla.equipped." + other, 0);
            PlayerPrefs.SetInt("soomla.equipped." + goodItemId, 1);
        }

        public static bool IsVirtualGoodEquipped(string goodItemId)
        {
            return PlayerPrefs.GetInt("soomla.equipped." + goodItemId) == 1;
        }
    }
}

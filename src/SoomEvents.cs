/*
 * Connects the Soomla store to the game's UI, player gear and ads. Once the store reports it is
 * ready, Init gives starter gear if any is missing and builds per-category tables of owned goods.
 * stringItems holds each category's good ids in store order, with null for unowned slots.
 * currIndex (the shown slot) and maxIndex (the last owned slot) are then read and moved by
 * GetNext, GetEdge, GetRandom and SaveIndex. GetRandomItem and RefreshItems update the tables, and
 * coin changes arrive through CoinsBalanceChange. The table methods need Init to have run first,
 * because the arrays stay null until then.
 */
using UnityEngine;
using Soomla.Store;
using Soomla.Profile;
using System.Collections.Generic;
using System;



public class SoomEvents : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach this component through SoomEvents.instance; the last
    /// one to wake wins.
    /// </summary>
    public static SoomEvents instance = null;

    private string[][] stringItems = null;
    private string[][] newItems = null;

    private int[] currIndex;
    private int[] maxIndex;
    /// <summary>
    /// Total goods across all categories, counted only on the first SetItemIds pass.
    /// </summary>
    private int numOfItems = 0;

    /// <summary>
    /// Number of goods the player currently owns, reset and recounted by SetItemIds.
    /// </summary>
    private int currNumItems = 0;

    private int giftAmount = 0;
    /// <summary>
    /// Tells GetEdge whether maxIndex can be used as is or must be rescanned.
    /// </summary>
    private bool isUpdated = true;

    //Main
    public int coins { get; private set; }

    //Start off
    void Start()
    {
        // Unity runs OnEnable before Start, so Init is already subscribed when this raises
        // OnSoomlaStoreInitialized.
        SoomlaStore.Initialize(new Soomla.Store.ProjectO.MotorItems());
        SoomlaProfile.Initialize();
        // Integer Random.Range excludes the upper bound, so the gift is 10 to 79 coins, fixed for
        // the session.
        giftAmount = UnityEngine.Random.Range(10, 80);
    }
    void Awake()
    {
        instance = this;
    }

    //From event handler
    private void Init()
    {
        coins = StoreInventory.GetItemBalance("coins");
        GUIManager.instance.UpdateCoins(coins);
        // If any one of the three starter goods has a zero balance, all three are given, equipped
        // and applied to the player gear.
        if (StoreInventory.GetItemBalance("bike01_orange") == 0 || StoreInventory.GetItemBalance("helmet01") == 0 || StoreInventory.GetItemBalance("tires") == 0)
        {
            StoreInventory.GiveItem("bike01_orange", 1);
            StoreInventory.GiveItem("helmet01", 1);
            StoreInventory.GiveItem("tires", 1);
            StoreInventory.EquipVirtualGood("bike01_orange");
            StoreInventory.EquipVirtualGood("helmet01");
            StoreInventory.EquipVirtualGood("tires");
            PlayerGear gear = Player.instance.GetPlayerGear();
            gear.SetBike("bike01_orange");
            gear.SetHelmet("helmet01");
            gear.SetTires("tires");
        }
        // Sized for three categories, matching the fixed loop in SetItemIds.
        stringItems = new string[3][];
        currIndex = new int[3];
        maxIndex = new int[3];


        // Order matters: SetPlayer and SetMaxIndex both read the table that SetItemIds fills.
        SetItemIds(true);
        SetPlayer();
        SetMaxIndex();
        isUpdated = true;


        if (StoreInventory.GetItemBalance("no_ads") > 0)
        {
            Ads.instance.UpdateAds();
        }
        else
        {
            Ads.instance.no_ads = false;

        }
        Ads.instance.Init();

        GUIManager.instance.SetBikeButtonBlink(true);
    }


    private void SetItemIds(bool isFirst)
    {
        // For example, categories with 4, 3 and 2 goods where 2, 1 and 1 are owned give numOfItems
        // 9 and currNumItems 4.
        currNumItems = 0;
        for (int j = 0; j < 3; j++)
        {
            stringItems[j] = new string[StoreInfo.Categories[j].GoodItemIds.Count];
            for (int i = 0; i < stringItems[j].Length; i++)
            {
                if (StoreInventory.GetItemBalance(StoreInfo.Categories[j].GoodItemIds[i]) > 0)
                {
                    stringItems[j][i] = StoreInfo.Categories[j].GoodItemIds[i];
                    currNumItems++;
                }
                else
                {
                    stringItems[j][i] = null;
                }
                if (isFirst)
                {
                    numOfItems++;
                }
            }
        }
    }

    private void SetPlayer()
    {
        int j = 0;
        int i = 0;
        // j is the category and i the slot; each equipped good sets currIndex and the sprite, so
        // if a category has several equipped goods, the later one wins.
        foreach (string[] sList in stringItems)
        {
            foreach (string sItem in sList)
            {
                if (sItem != null)
                {
                    if (StoreInventory.IsVirtualGoodEquipped(sItem))
                    {
                        currIndex[j] = i;
                        Player.instance.GetPlayerGear().SetSprite(sItem);
                    }
                }
                i++;
            }
            i = 0;
            j++;
        }
    }



    void OnEnable()
    {
        StoreEvents.OnCurrencyBalanceChanged += CoinsBalanceChange;
        StoreEvents.OnSoomlaStoreInitialized += Init;
        StoreEvents.OnMarketPurchase += BoughtAds;
    }

    void OnDisable()
    {
        StoreEvents.OnCurrencyBalanceChanged -= CoinsBalanceChange;
        StoreEvents.OnSoomlaStoreInitialized -= Init;
        StoreEvents.OnMarketPurchase -= BoughtAds;
    }

    //Subscriber
    private void BoughtAds(PurchasableVirtualItem item, string text, Dictionary<string, string> dic)
    {
        // Only a market purchase of no_ads changes the ads state.
        if (item.ItemId == "no_ads")
        {
            Ads.instance.UpdateAds();
        }
    }


    /*****************************
     * Main Store Stuff
     *****************************/

    
    //Give coins to player
    public void GiveCoins(int num)
    {
        StoreInventory.GiveItem("coins", num);
        GUIManager.instance.UpdateCoins(StoreInventory.GetItemBalance("coins"));
    }

    //Subscriber
    private void CoinsBalanceChange(VirtualCurrency coin, int bal, int amt)
    {
        GUIManager.instance.UpdateCoins(bal);

        coins = bal;
        AudioManager.instance.CoinsChanged();

        // 100 coins is the threshold for the bike button to blink.
        if (coins >= 100)
        {
            GUIManager.instance.SetBikeButtonBlink(true);
        }
        else
        {
            GUIManager.instance.SetBikeButtonBlink(false);
        }
    }


    private void SetMaxIndex()
    {
        for (int j = 0; j < stringItems.Length; j++)
        {
            // Scans from the end for the last owned slot; a category with nothing owned keeps its
            // previous maxIndex.
            for (int i = stringItems[j].Length - 1; i >= 0; i--)
            {
                if (stringItems[j][i] != null)
                {
                    maxIndex[j] = i;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Unlike GiveCoins, this does not update the GUI itself.
    /// </summary>
    public void AddCoins(int amt)
    {
        StoreInventory.GiveItem("coins", amt);
    }


    public void GetRandomItem()
    {
        int cat = UnityEngine.Random.Range(0, StoreInfo.Categories.Count);
        int item = UnityEngine.Random.Range(0, StoreInfo.Categories[cat].GoodItemIds.Count);
        string itemId = StoreInfo.Categories[cat].GoodItemIds[item];
        // Redraws while the drawn good is already owned, but only when the player owns some goods
        // and not all of them; if the player owns none or all, the first draw is kept.
        while (StoreInventory.GetItemBalance(itemId) > 0 && currNumItems < numOfItems && currNumItems != 0)
        {
            cat = UnityEngine.Random.Range(0, StoreInfo.Categories.Count);
            item = UnityEngine.Random.Range(0, StoreInfo.Categories[cat].GoodItemIds.Count);
            itemId = StoreInfo.Categories[cat].GoodItemIds[item];
        }
        // The good is bought and equipped, then recorded as the shown slot of its category.
        if (StoreInventory.CanAfford(itemId))
        {
            StoreInventory.BuyItem(StoreInfo.Categories[cat].GoodItemIds[item]);
            StoreInventory.EquipVirtualGood(StoreInfo.Categories[cat].GoodItemIds[item]);
            stringItems[cat][item] = itemId;
            currIndex[cat] = item;
            Player.instance.GetPlayerGear().SetNewSprite(stringItems[cat][item]);
            SetMaxIndex();
            currNumItems++;
            GUIManager.instance.UpdateSelection();
            isUpdated = true;
        }
        else
        {
            Debug.Log("Cannot buy");
        }
    }


    public String[][] GetItemIds()
    {
        return stringItems;
    }

    /// <summary>
    /// Returns owned and total counts, for example {4, 9}.
    /// </summary>
    public int[] GetItemsNum()
    {
        return new int[] { currNumItems, numOfItems };
    }

    public int[] GetCurrentIndex()
    {
        return currIndex;
    }

    /// <summary>
    /// With min true, checks whether the shown slot is the first one (0); with min false, checks
    /// whether it is the last owned slot, rescanning maxIndex first when isUpdated is false.
    /// </summary>
    public bool GetEdge(int list, bool min = true)
    {
        if (!min)
        {
            if (!isUpdated)
            {
                for (int i = stringItems[list].Length - 1; i >= 0; i--)
                {
                    if (stringItems[list][i] != null)
                    {
                        maxIndex[list] = i;
                        if (currIndex[list] == maxIndex[list])
                        {
                            return true;
                        }
                        return false;

                    }
                }
            }
            else
            {
                if (currIndex[list] == maxIndex[list])
                {
                    return true;
                }
                return false;
            }
        }
        else
        {
            if (currIndex[list] == 0)
            {
                return true;
            }
            return false;
        }
        // Reached only when min is false, isUpdated is false and the category has no owned slot.
        isUpdated = true;
        return false;
    }



    public bool IsEmpty(int list)
    {
        // True when the last owned slot is index 0, meaning at most the first good is owned.
        return (maxIndex[list] == 0) ? true : false;
    }

    /// <summary>
    /// Moves currIndex one step at a time and stops on the first owned slot; for example, with [a,
    /// null, c] and currIndex 0, moving right passes 1 and returns c at 2. If no owned slot is
    /// found, currIndex ends at the first or last slot, which may be null.
    /// </summary>
    public string GetNext(int list, bool left = true)
    {
        if (left)
        {
            for (int i = currIndex[list] - 1; i >= 0; i--)
            {
                currIndex[list]--;
                if (stringItems[list][i] != null)
                {
                    break;
                }
            }
        }
        else
        {
            for (int i = currIndex[list] + 1; i < stringItems[list].Length; i++)
            {
                currIndex[list]++;
                if (stringItems[list][i] != null)
                {
                    break;
                }
            }
        }
        return stringItems[list][currIndex[list]];
    }

    public string GetRandom(int list)
    {
        int rand = UnityEngine.Random.Range(0, stringItems[list].Length);
        // This loop ends only once it draws an owned slot, so the list must hold at least one
        // non-null id.
        while (stringItems[list][rand] == null)
        {
            rand = UnityEngine.Random.Range(0, stringItems[list].Length);
        }
        currIndex[list] = rand;
        return stringItems[list][rand];
    }



    public void SaveIndex()
    {
        for (int i = 0; i < stringItems.Length; i++)
        {
            // Equips the good each category currently shows, so currIndex must point at an owned
            // slot.
            StoreInventory.EquipVirtualGood(stringItems[i][currIndex[i]]);
        }
    }

    public void RestoreNoAds()
    {
        SoomlaStore.RestoreTransactions();
    }

    public void BuyNoAds()
    {
        try
        {
            // A UnityException from the purchase is logged instead of passed on.
            StoreInventory.BuyItem("no_ads");
        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
        }
    }



    private void print()
    {
        foreach (string[] i in stringItems)
        {
            string s = "{";
            foreach (string j in i)
            {
                // Logs each category row; unowned slots appear as empty entries.
                s += j;
                s += " , ";
            }
            s += "}";
            Debug.Log(s);
        }
    }


    //simple caller function to account outside
    public void RefreshItems()
    {
        // Passing false stops numOfItems from being counted again; currIndex is left as it was.
        SetItemIds(false);
        SetMaxIndex();
    }

    public int GetGiftAmount()
    {
        return giftAmount;
    }

    public void GiveGift()
    {
        // Grants the same amount on every call, because giftAmount is drawn only once in Start.
        StoreInventory.GiveItem("coins", giftAmount);
    }

}

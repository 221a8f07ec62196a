/*
 * Defines the store catalogue as an IStoreAssets implementation. There is one coin currency and 23
 * equippable goods: 7 helmets, 10 bikes and 6 tires, each costing 100 coins. There is also one
 * no-ads good bought once through the platform market for 1.99. The store reads the items through
 * the Get methods. Each category lists item ids as plain strings, which must match the ids given
 * to the goods. The ids contain "helmet", "bike" or neither, the same substrings
 * PlayerGear.SetSprite uses to choose which part to change.
 */
namespace Soomla.Store.ProjectO
{
    public class MotorItems : IStoreAssets
    {
        /// <summary>
        /// The goods below pass the literal "coins" rather than this constant, so changing this
        /// value alone leaves every price pointing at the old id.
        /// </summary>
        public const string COINS_CURRENCY_ID = "coins";

        public const string HELMET01_ID = "helmet01";
        public const string HELMET02_ID = "helmet02";
        public const string HELMET03_ID = "helmet03";
        public const string HELMET04_ID = "helmet04";
        public const string HELMET05_ID = "helmet05";
        public const string HELMET06_ID = "helmet06";
        public const string HELMET07_ID = "helmet07";

        /// <summary>
        /// The constant numbers run 01 to 10, while the values name a model and a colour; the store
        /// and categories use the values.
        /// </summary>
        public const string BIKE01_ID = "bike01_orange";
        public const string BIKE02_ID = "bike01_blue";
        public const string BIKE03_ID = "bike01_green";
        public const string BIKE04_ID = "bike01_white";
        public const string BIKE05_ID = "bike01_pink";
        public const string BIKE06_ID = "bike02_orange";
        public const string BIKE07_ID = "bike02_black";
        public const string BIKE08_ID = "bike02_blue";
        public const string BIKE09_ID = "bike02_red";
        public const string BIKE10_ID = "bike02_yellow";


        /// <summary>
        /// The first tire id has no numeric suffix, unlike the other five.
        /// </summary>
        public const string TIRES01_ID = "tires";
        public const string TIRES02_ID = "tires2";
        public const string TIRES03_ID = "tires3";
        public const string TIRES04_ID = "tires4";
        public const string TIRES05_ID = "tires5";
        public const string TIRES06_ID = "tires6";

        /// <summary>
        /// This is the product id charged by the platform market, kept separate from NO_ADS_ID, the
        /// id the store uses internally.
        /// </summary>
        public const string NO_ADS_LIFETIME_PRODUCT_ID = "com.bramedorinc.projecto.no_ads";
        public const string NO_ADS_ID = "no_ads";

        /// <summary>
        /// The currency's description is empty; its id is the one every price below spends.
        /// </summary>
        public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency(
			"Coins",														//name
			"",															//description
			COINS_CURRENCY_ID // item id
		);

        /// <summary>
        /// With the CATEGORY equipping model, equipping a good unequips any other good in the same
        /// VirtualCategory, so only one helmet is worn at a time. That holds only because
        /// "helmet01" appears in HELMETS below.
        /// </summary>
        public static VirtualGood HELMET01 = new EquippableVG(
			EquippableVG.EquippingModel.CATEGORY, 							//equipping
			"Helmet 01", 													// name
			"The first space ship invented", 							// description
			"helmet01",												// item id
			new PurchaseWithVirtualItem(
				"coins", 	
                100)									// the currency
		);

        /// <summary>
        /// This good matches HELMET01 in name, description and price; only the item id differs.
        /// </summary>
        public static VirtualGood HELMET02 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 01", 													// name
            "The first space ship invented", 							// description
            "helmet02",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood HELMET03 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 01", 													// name
            "The first space ship invented", 							// description
            "helmet03",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood HELMET04 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 01", 													// name
            "The first space ship invented", 							// description
            "helmet04",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood HELMET05 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "helmet05",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood HELMET06 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 06", 													// name
            "The first space ship invented", 							// description
            "helmet06",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood HELMET07 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 07", 													// name
            "The first space ship invented", 							// description
            "helmet07",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );


        /// <summary>
        /// Bikes use the same EquippableVG shape as the helmets; only the item id and category make
        /// an entry a bike.
        /// </summary>
        public static VirtualGood BIKE01 = new EquippableVG(
			EquippableVG.EquippingModel.CATEGORY, 							//equipping
			"Helmet 05", 													// name
			"The first space ship invented", 							// description
			"bike01_orange",												// item id
			new PurchaseWithVirtualItem(
				"coins", 	
				100)									// the currency
		);
        public static VirtualGood BIKE02 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike01_blue",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        /// <summary>
        /// Every bike from here to BIKE10 repeats the same name, description and 100-coin price.
        /// </summary>
        public static VirtualGood BIKE03 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike01_green",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE04 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike01_white",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE05 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike01_pink",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE06 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike02_orange",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE07 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike02_black",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE08 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike02_blue",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE09 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike02_red",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood BIKE10 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "bike02_yellow",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );

        /// <summary>
        /// Tires follow the same pattern. Id "tires" pairs with the TIRES category so equipping one
        /// set of tires unequips the others.
        /// </summary>
        public static VirtualGood TIRES01 = new EquippableVG(
			EquippableVG.EquippingModel.CATEGORY, 							//equipping
			"Helmet 05", 													// name
			"The first space ship invented", 							// description
			"tires",												// item id
			new PurchaseWithVirtualItem(
				"coins", 	
				100)									// the currency
		);
        public static VirtualGood TIRES02 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "tires2",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood TIRES03 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "tires3",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood TIRES04 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "tires4",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        public static VirtualGood TIRES05 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "tires5",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );
        /// <summary>
        /// This is the last of the 100-coin equippable goods; the item id "tires6" must stay equal
        /// to the last entry in TIRES.
        /// </summary>
        public static VirtualGood TIRES06 = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, 							//equipping
            "Helmet 05", 													// name
            "The first space ship invented", 							// description
            "tires6",												// item id
            new PurchaseWithVirtualItem(
                "coins",
                100)									// the currency
        );

        /// <summary>
        /// The helmet ids are written out again as literals instead of the HELMET constants, so
        /// renaming an id means editing both places.
        /// </summary>
        public static VirtualCategory HELMETS = new VirtualCategory(
            "Helmets", new System.Collections.Generic.List<string>{ 
            "helmet01", 
            "helmet02", 
            "helmet03", 
            "helmet04", 
            "helmet05", 
            "helmet06", 
            "helmet07" 
        });

        /// <summary>
        /// Ten bike ids in the same order as the BIKE constants. Membership here is what makes
        /// equipping one bike unequip the rest.
        /// </summary>
        public static VirtualCategory BIKES = new VirtualCategory(
            "Bikes", new System.Collections.Generic.List<string>{
            "bike01_orange",
            "bike01_blue",
            "bike01_green",
            "bike01_white",
            "bike01_pink",
            "bike02_orange",
            "bike02_black",
            "bike02_blue",
            "bike02_red",
            "bike02_yellow"
        });
        /// <summary>
        /// Six tire ids. The trailing comma is allowed in a C# collection initializer and adds no
        /// entry.
        /// </summary>
        public static VirtualCategory TIRES = new VirtualCategory(
            "Tires", new System.Collections.Generic.List<string>{
            "tires",
            "tires2",
            "tires3",
            "tires4",
            "tires5",
            "tires6",
        });

        public static VirtualCategory GENERAL = new VirtualCategory(
            "General", new System.Collections.Generic.List<string>
            {
                NO_ADS_ID,
            }
        );

        /// <summary>
        /// A LifetimeVG is owned once and kept. It is bought with real money through
        /// PurchaseWithMarket using the market product id at a price of 1.99.
        /// </summary>
        public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
			"No Ads", 														// name
			"No More Ads!", 										// description
			NO_ADS_ID, // item id

            new PurchaseWithMarket(
				                NO_ADS_LIFETIME_PRODUCT_ID,
				                1.99)	
		);

        /// <summary>
        /// The store compares this number with the one it saw before to decide whether the
        /// catalogue changed, so it should be raised whenever the items change.
        /// </summary>
        public int GetVersion()
        {
            return 3;
        }

        /** Virtual Currencies **/

        public VirtualCurrency[] GetCurrencies()
        {
            // Coins are the only currency.
            return new VirtualCurrency[]{COIN_CURRENCY};
        }

        /** Virtual Goods **/

        public VirtualGood[] GetGoods()
        {
            // This returns 24 goods: 7 helmets, 10 bikes, 6 tires and the no-ads good. A good left
            // out of this array is unknown to the store even if a category lists its id.
            return new VirtualGood[] { HELMET01,HELMET02, HELMET03, HELMET04, HELMET05,
            HELMET06, HELMET07,
            BIKE01,BIKE02, BIKE03,BIKE04,BIKE05,
            BIKE06,BIKE07,BIKE08,BIKE09,BIKE10,
			TIRES01,  TIRES02,  TIRES03,  TIRES04,  TIRES05, TIRES06,  NO_ADS_LTVG };
        }

        /** Virtual Currency Packs **/

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            // An empty array means no currency packs are on sale; it is never null.
            return new VirtualCurrencyPack[] { };
        }

        /** Virtual Categories **/

        public VirtualCategory[] GetCategories()
        {
            // Only these three categories are handed to the store, grouping the helmets, bikes and
            // tires for equipping.
            return new VirtualCategory[] {  HELMETS,BIKES,TIRES };
        }
    }
}

using System.Collections.Generic;
using Soomla.Store;

public class BQAssets : IStoreAssets {
	/// <summary>
	/// Packs refer to their currency only by these ids, so each must equal the item id given to the
	/// matching VirtualCurrency below.
	/// </summary>
	public const string CREDIT_ITEM_ID = "credit";
	public const string GOLD_ITEM_ID = "gold";

	/// <summary>
	/// Market product ids; each equals its pack's own item id.
	/// </summary>
	public const string credit_pack_1_PRODUCT_ID = "credit_pack_1";
	public const string credit_pack_2_PRODUCT_ID = "credit_pack_2";
	public const string credit_pack_3_PRODUCT_ID = "credit_pack_3";
	public const string gold_pack_1_PRODUCT_ID = "gold_pack_1";
	public const string gold_pack_2_PRODUCT_ID = "gold_pack_2";
	public const string gold_pack_3_PRODUCT_ID = "gold_pack_3";

	/* Virtual Currencies */
	public static VirtualCurrency CREDIT = new VirtualCurrency(
		"Credit",															// name
		"",																	// description
		"credit"															// item id
	);
	public static VirtualCurrency GOLD = new VirtualCurrency(
		"Gold",                                                             // name
		"",                                                                 // description
		"gold"                                                              // item id
	);

	/* Virtual Currency Packs */
	public static VirtualCurrencyPack credit_pack_1 = new VirtualCurrencyPack(
		"Credit Pack I",                          									// name
		"Credit Pack I",                          									// description
		"credit_pack_1",                               								// item id
		25,                                                     					// number of currencies in the pack
		CREDIT_ITEM_ID,															    // the currency associated with this pack
		new PurchaseWithMarket(credit_pack_1_PRODUCT_ID, 625)					// purchase type and associated product (market)
	);
	public static VirtualCurrencyPack credit_pack_2 = new VirtualCurrencyPack(
		"Credit Pack II",                          									// name
		"Credit Pack II",													 	    // description
		"credit_pack_2",                               								// item id
		150,                                                    				    // number of currencies in the pack
		CREDIT_ITEM_ID,															    // the currency associated with this pack
		new PurchaseWithMarket(credit_pack_2_PRODUCT_ID, 3125)					// purchase type and associated product (market)
	);
	/// <summary>
	/// Price is 4x pack II: 850/12500 = 0.068 credit per price unit, the best rate of the three.
	/// </summary>
	public static VirtualCurrencyPack credit_pack_3 = new VirtualCurrencyPack(
		"Credit Pack III",                          								    // name
		"Credit Pack III",                          									// description
		"credit_pack_3",                               								// item id
		850,                                                    					// number of currencies in the pack
		CREDIT_ITEM_ID,															    // the currency associated with this pack
		new PurchaseWithMarket(credit_pack_3_PRODUCT_ID, 12500)					// purchase type and associated product (market)
	);

	/// <summary>
	/// Same prices as the credit packs but larger amounts: 100/625 = 0.16 gold per price unit.
	/// </summary>
	public static VirtualCurrencyPack gold_pack_1 = new VirtualCurrencyPack(
		"Gold Pack I",                          									    // name
		"Gold Pack I",                          									    // description
		"gold_pack_1",                               								    // item id
		100,                                                     					// number of currencies in the pack
		GOLD_ITEM_ID,															    // the currency associated with this pack
		new PurchaseWithMarket(gold_pack_1_PRODUCT_ID, 625)					    // purchase type and associated product (market)
	);
	/// <summary>
	/// 1000/3125 = 0.32 gold per price unit, double pack I.
	/// </summary>
	public static VirtualCurrencyPack gold_pack_2 = new VirtualCurrencyPack(
		"Gold Pack II",                          									// name
		"Gold Pack II",													 	        // description
		"gold_pack_2",                               								// item id
		1000,                                                    				    // number of currencies in the pack
		GOLD_ITEM_ID,															    // the currency associated with this pack
		new PurchaseWithMarket(gold_pack_2_PRODUCT_ID, 3125)					// purchase type and associated product (market)
	);
	/// <summary>
	/// The category below reads each pack's ItemId, and static fields initialise in declaration
	/// order, so every pack must stay declared above it or the category hits a null.
	/// </summary>
	public static VirtualCurrencyPack gold_pack_3 = new VirtualCurrencyPack(
		"Gold Pack III",                          								    // name
		"Gold Pack III",                          									// description
		"gold_pack_3",                               								// item id
		10000,                                                    					// number of currencies in the pack
		GOLD_ITEM_ID,															    // the currency associated with this pack
		new PurchaseWithMarket(gold_pack_3_PRODUCT_ID, 12500)					// purchase type and associated product (market)
	);

	/** Virtual Categories **/
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
		"General", new List<string>(new string[] {
			credit_pack_1.ItemId,
			credit_pack_2.ItemId,
			credit_pack_3.ItemId,

			gold_pack_1.ItemId,
			gold_pack_2.ItemId,
			gold_pack_3.ItemId
		})
	);

	public int GetVersion() {
		return 0;
	}

	/// <summary>
	/// Holds every currency that a pack names by id.
	/// </summary>
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{CREDIT, GOLD};
	}

	/// <summary>
	/// No goods are sold; the method returns an empty array, not null.
	/// </summary>
	public VirtualGood[] GetGoods() {
		return new VirtualGood[]{};
	}

	/// <summary>
	/// The same static instances whose ids GENERAL_CATEGORY lists.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{
			credit_pack_1, 
			credit_pack_2, 
			credit_pack_3, 

			gold_pack_1, 
			gold_pack_2, 
			gold_pack_3
		};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{GENERAL_CATEGORY};
	}
}

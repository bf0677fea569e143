/*
 * Declares the store catalogue as static objects: one gold currency, one category and five gold
 * packs, each pack tied to that currency and to a market product id. The IStoreAssets methods hand
 * these to the store library, each call building a fresh array around the same shared instances.
 * No virtual goods or non-consumable items are offered.
 */
namespace com.soomla.unity.example
{
    /// <summary>
    /// This class represents the game's economy.
    /// It holds the game's virtual currency and currency packs. Notice that this class implements <c>IStoreAssets</c>.
    ///
    /// Economy Design:
    ///  
    /// Currencies:
    /// Gold
    ///
    /// Categories:
    /// General
    /// </summary>
    public class GoldmanGoldAssets : IStoreAssets
    {
        /** Static final members **/

        public const string GOLD_15K_PACK_PRODUCT_ID = "com.caldevan.goldmanhd.gold15000";
        /// <summary>
        /// Each product id constant is passed to exactly one pack below as its market product id,
        /// separate from in-game item ids such as gold_30000.
        /// </summary>
        public const string GOLD_30K_PACK_PRODUCT_ID = "com.caldevan.goldmanhd.gold30000";
        public const string GOLD_50K_PACK_PRODUCT_ID = "com.caldevan.goldmanhd.gold50000";
        public const string GOLD_75K_PACK_PRODUCT_ID = "com.caldevan.goldmanhd.gold75000";
        public const string GOLD_95K_PACK_PRODUCT_ID = "com.caldevan.goldmanhd.gold95000";

     


        /** Virtual Currencies **/

        public static string GOLD_CURRENCY_ITEM_ID = "currency_gold";
        /// <summary>
        /// The single category, named General with index 0 and the MULTIPLE equipping model;
        /// GetVirtualCategories returns it alone.
        /// </summary>
        public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
                "General", 0, VirtualCategory.EquippingModel.MULTIPLE
                );


        /** Virtual Currencies **/

        public static VirtualCurrency GOLD_CURRENCY = new VirtualCurrency(
                "Gold",                                // name
                string.Empty,                                    // description
                GOLD_CURRENCY_ITEM_ID                           // item id
                );

        /** Virtual Currency Packs **/

        public static VirtualCurrencyPack GOLD_15K_PACK = new VirtualCurrencyPack(
            "15000 gold coins",                                   // name
                "Buy 15000 gold",                             // description
                "gold_15000",                                      // item id
                GOLD_15K_PACK_PRODUCT_ID,                     // product id
                0.99,                                            // market price
                15000,                                             // currency amount
                GOLD_CURRENCY                           // currency
                );

        /// <summary>
        /// C# runs static initialisers in declaration order, so GOLD_CURRENCY_ITEM_ID and
        /// GOLD_CURRENCY must stay above the packs; declared below, the currency would get a null
        /// item id and the packs a null currency.
        /// </summary>
        public static VirtualCurrencyPack GOLD_30K_PACK = new VirtualCurrencyPack(
                "30000 gold coins",                                   // name
                "Buy 30000 gold",                             // description
                "gold_30000",                                      // item id
                GOLD_30K_PACK_PRODUCT_ID,                     // product id
                1.99,                                            // market price
                30000,                                             // currency amount
                GOLD_CURRENCY                           // currency
                );

        /// <summary>
        /// Per unit of price the packs give about 15152 gold (15000 / 0.99), 15075 (30000 / 1.99),
        /// 16722 (50000 / 2.99), 18797 (75000 / 3.99) and 19038 (95000 / 4.99), so from the 30000
        /// pack upward each larger pack gives more per unit.
        /// </summary>
        public static VirtualCurrencyPack GOLD_50K_PACK = new VirtualCurrencyPack(
                "50000 gold coins",                                   // name
                "Buy 50000 gold",                             // description
                "gold_50000",                                      // item id
                GOLD_50K_PACK_PRODUCT_ID,                     // product id
                2.99,                                            // market price
                50000,                                             // currency amount
                GOLD_CURRENCY                           // currency
                );

        public static VirtualCurrencyPack GOLD_75K_PACK = new VirtualCurrencyPack(
                                           "75000 gold coins",                                   // name
                                           "Buy 75000 gold",                             // description
                                           "gold_75000",                                      // item id
                                           GOLD_75K_PACK_PRODUCT_ID,                     // product id
                                           3.99,                                            // market price
                                           75000,                                             // currency amount
                                           GOLD_CURRENCY                           // currency
                                            );
        /// <summary>
        /// Each pack's name, description and item id repeat its currency amount, so changing an
        /// amount means changing those three strings too.
        /// </summary>
        public static VirtualCurrencyPack GOLD_95K_PACK = new VirtualCurrencyPack(
                                           "95000 gold coins",                                   // name
                                           "Buy 95000 gold",                             // description
                                           "gold_95000",                                      // item id
                                           GOLD_95K_PACK_PRODUCT_ID,                     // product id
                                           4.99,                                            // market price
                                           95000,                                             // currency amount
                                           GOLD_CURRENCY                           // currency
                                            );

        /** IStoreAssets **/

        public int GetVersion(){
            return 0;
        }

        /// <summary>
        /// A new array is built per call, so a caller may change the array, but its elements are
        /// the shared static objects.
        /// </summary>
        public VirtualCurrency[] GetVirtualCurrencies(){
            return new VirtualCurrency[]{
                GOLD_CURRENCY
            };
        }

        /// <summary>
        /// An empty array rather than null: the catalogue sells only the currency through its
        /// packs.
        /// </summary>
        public VirtualGood[] GetVirtualGoods() {
            return new VirtualGood[] {

            };
        }

        /// <summary>
        /// Packs are listed smallest to largest; a pack declared above but left out of this array
        /// is not returned to the store library.
        /// </summary>
        public VirtualCurrencyPack[] GetVirtualCurrencyPacks(){
            return new VirtualCurrencyPack[] {
                                         GOLD_15K_PACK,
                                         GOLD_30K_PACK,
                                         GOLD_50K_PACK,
                                         GOLD_75K_PACK,
                                         GOLD_95K_PACK,
           };
        }

        public VirtualCategory[] GetVirtualCategories(){
            return new VirtualCategory[] {
                GENERAL_CATEGORY
            };
        }

        /// <summary>
        /// Also an empty array: there are no non-consumable items.
        /// </summary>
        public NonConsumableItem[] GetNonConsumableItems() {
            return new NonConsumableItem[]{
            };
        }

       
    }
}

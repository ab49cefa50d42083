/*
 * Builds a tiny store catalogue by hand, wraps it in StoreData and prints what each lookup and
 * helper returns. All Database dictionaries are filled before StoreData is constructed from them.
 * Every later call reads that one StoreData instance.
 */
using System;
using System.Collections.Generic;
using BelroLix.Houston.DataModel;

namespace BelroLix.Example
{
  public static class Program
  {
    public static void Main()
    {
      var database = new StoreData.Database();
      // Each dictionary key repeats the record's own id field, and the lookups below are called
      // with these keys.
      database.m_itemDict = new Dictionary<uint, StoreData.Item>();
      database.m_itemDict[1] = new StoreData.Item { id = 1, title = "Horseshoe", paramDict = new Dictionary<string, string> { { "color", "silver" } } };
      database.m_itemDict[2] = new StoreData.Item { id = 2, title = "Golden horseshoe" };
      database.m_categoryDict = new Dictionary<uint, StoreData.Category>();
      database.m_categoryDict[1] = new StoreData.Category { id = 1, categoryName = "Coins" };
      database.m_productDict = new Dictionary<string, StoreData.Pack>();
      // The key "pack.small" is the productId that trade 10 names, which is how
      // GetPrimaryTradeProduct finds this pack.
      database.m_productDict["pack.small"] = new StoreData.Pack { productId = "pack.small", localizedTitle = "Small pack", formattedPrice = "$0.99", price = 0.99f };
      database.m_primaryTradeDict = new Dictionary<uint, StoreData.PrimaryTrade>();
      database.m_primaryTradeDict[10] = new StoreData.PrimaryTrade { id = 10, productId = "pack.small", gettings = new List<StoreData.ItemQuantity> { new StoreData.ItemQuantity(1, 300) } };
      database.m_secondaryTradeDict = new Dictionary<uint, StoreData.SecondaryTrade>();
      // Trade 20 costs an ItemQuantity whose quantity is 300 and gets one entry with quantity 5;
      // its args hold "badge" for GetArgument.
      database.m_secondaryTradeDict[20] = new StoreData.SecondaryTrade { id = 20, cost = new StoreData.ItemQuantity(1, 300), gettings = new List<StoreData.ItemQuantity> { new StoreData.ItemQuantity(2, 5) }, args = new Dictionary<string, string> { { "badge", "new" } } };

      var storeData = new StoreData(database);
      Console.WriteLine("catalogue: {0} items, {1} categories, {2} primary and {3} secondary trades",
        storeData.items.Length, storeData.categories.Length, storeData.primaryTrades.Length, storeData.secondaryTrades.Length);
      // By default FindCategory compares names exactly, so "coins" misses "Coins" and needs the
      // null-conditional with a "null" fallback; the ignore-case call finds it.
      Console.WriteLine("FindCategory(\"coins\"): {0}; ignoring case: {1}",
        storeData.FindCategory("coins")?.categoryName ?? "null", storeData.FindCategory("coins", StringComparison.OrdinalIgnoreCase).categoryName);

      var primary = storeData.FindPrimaryTrade(10);
      var secondary = storeData.FindSecondaryTrade(20);
      // 99 is not a key, so FindPrimaryTrade gives null there, and the output shows "null".
      Console.WriteLine("FindPrimaryTrade(10): {0}; FindSecondaryTrade(20) costs {1}; FindPrimaryTrade(99): {2}",
        primary.productId, secondary.cost.quantity, storeData.FindPrimaryTrade(99) == null ? "null" : "found");

      var pack = storeData.GetPrimaryTradeProduct(primary);
      Console.WriteLine("GetPrimaryTradeProduct: {0} for {1} ({2})", pack.localizedTitle, pack.formattedPrice, pack.price);
      // Both helpers read the first gettings entry: 300 for trade 10 and 5 for trade 20.
      Console.WriteLine("GetSingleQuantity(primary): {0}; GetFirstItemQuantity(secondary): {1}",
        storeData.GetSingleQuantity(primary), storeData.GetFirstItemQuantity(secondary));
      // Only items[0] has a paramDict; "size" and "ribbon" are absent, so the given defaults
      // "default" and "none" come back.
      Console.WriteLine("color: {0}; size: {1}; badge: {2}; ribbon: {3}",
        storeData.items[0].GetParamValue("color"), storeData.items[0].GetParamValue("size", "default"),
        secondary.GetArgument("badge"), secondary.GetArgument("ribbon", "none"));
    }
  }
}

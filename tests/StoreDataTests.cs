/*
 * Checks StoreData against a small fixed Database that the constructor builds fresh for each test,
 * since xUnit creates a new class instance per test. The tests cover the catalogue arrays, the
 * case rules of FindCategory, and id lookups that give null when nothing matches. They also cover
 * linking a trade to its pack by productId, quantities read from the first gettings entry, and
 * defaults for missing optional settings.
 */
using System;
using System.Collections.Generic;
using BelroLix.Houston.DataModel;
using Xunit;

namespace BelroLix.Tests
{
  public class StoreDataTests
  {
    /// <summary>
    /// Kept so a test can check that StoreData holds this same dictionary object, not a copy.
    /// </summary>
    StoreData.Database m_database;
    StoreData m_storeData;

    public StoreDataTests()
    {
      // Trade 20's gettings has two entries, quantity 5 first and 1 second, so the quantity test
      // can tell the first entry from later ones.
      m_database = new StoreData.Database
      {
        m_itemDict = new Dictionary<uint, StoreData.Item>
        {
          { 1, new StoreData.Item { id = 1, title = "Horseshoe", paramDict = new Dictionary<string, string> { { "color", "silver" } } } },
          { 2, new StoreData.Item { id = 2, title = "Golden horseshoe" } }
        },
        m_categoryDict = new Dictionary<uint, StoreData.Category>
        {
          { 1, new StoreData.Category { id = 1, categoryName = "Coins" } }
        },
        m_productDict = new Dictionary<string, StoreData.Pack>
        {
          { "pack.small", new StoreData.Pack { productId = "pack.small", localizedTitle = "Small pack", formattedPrice = "$0.99", price = 0.99f } }
        },
        m_primaryTradeDict = new Dictionary<uint, StoreData.PrimaryTrade>
        {
          { 10, new StoreData.PrimaryTrade { id = 10, productId = "pack.small", gettings = new List<StoreData.ItemQuantity> { new StoreData.ItemQuantity(1, 300) } } }
        },
        m_secondaryTradeDict = new Dictionary<uint, StoreData.SecondaryTrade>
        {
          { 20, new StoreData.SecondaryTrade { id = 20, cost = new StoreData.ItemQuantity(1, 300), gettings = new List<StoreData.ItemQuantity> { new StoreData.ItemQuantity(2, 5), new StoreData.ItemQuantity(1, 1) }, args = new Dictionary<string, string> { { "badge", "new" } } } }
        },
        m_promoDict = new Dictionary<uint, StoreData.Promo>()
      };
      m_storeData = new StoreData(m_database);
    }

    [Fact]
    public void BuildsCatalogueFromDatabase()
    {
      // The expected order matches insertion order, so Horseshoe must come before Golden
      // horseshoe.
      Assert.Equal(new uint[] { 10 }, Array.ConvertAll(m_storeData.primaryTrades, t => t.id));
      Assert.Equal(new uint[] { 20 }, Array.ConvertAll(m_storeData.secondaryTrades, t => t.id));
      Assert.Equal(new[] { "Coins" }, Array.ConvertAll(m_storeData.categories, c => c.categoryName));
      Assert.Equal(new[] { "Horseshoe", "Golden horseshoe" }, Array.ConvertAll(m_storeData.items, i => i.title));
      // Assert.Same checks reference identity, not equal contents.
      Assert.Same(m_database.m_productDict, m_storeData.database.m_productDict);
    }

    [Fact]
    public void FindCategoryComparesOrdinallyUnlessToldOtherwise()
    {
      Assert.Equal(1u, m_storeData.FindCategory("Coins").id);
      // An exact comparison makes a case difference a miss, and an empty name also gives null
      // rather than an exception.
      Assert.Null(m_storeData.FindCategory("coins"));
      Assert.Equal(1u, m_storeData.FindCategory("coins", StringComparison.OrdinalIgnoreCase).id);
      Assert.Null(m_storeData.FindCategory("Gems"));
      Assert.Null(m_storeData.FindCategory(""));
    }

    [Fact]
    public void FindTradesByIdOrNull()
    {
      Assert.Equal("pack.small", m_storeData.FindPrimaryTrade(10).productId);
      Assert.Equal(300u, m_storeData.FindSecondaryTrade(20).cost.quantity);
      // Id 20 exists only as a secondary trade and 10 only as a primary one, so each lookup
      // searches its own table.
      Assert.Null(m_storeData.FindPrimaryTrade(20));
      Assert.Null(m_storeData.FindSecondaryTrade(10));
    }

    [Fact]
    public void GetPrimaryTradeProductGivesPackOrNull()
    {
      var pack = m_storeData.GetPrimaryTradeProduct(m_storeData.FindPrimaryTrade(10));
      Assert.Equal("Small pack", pack.localizedTitle);
      Assert.Equal("$0.99", pack.formattedPrice);
      // A null trade and an unknown productId both give null instead of throwing.
      Assert.Null(m_storeData.GetPrimaryTradeProduct(null));
      Assert.Null(m_storeData.GetPrimaryTradeProduct(new StoreData.PrimaryTrade { productId = "pack.missing" }));
    }

    [Fact]
    public void QuantityIsFirstGettingsEntry()
    {
      Assert.Equal(300u, m_storeData.GetSingleQuantity(m_storeData.FindPrimaryTrade(10)));
      // The expected value is 5, not 1, because only the first of the two gettings entries counts.
      Assert.Equal(5u, m_storeData.GetFirstItemQuantity(m_storeData.FindSecondaryTrade(20)));
    }

    [Fact]
    public void OptionalSettingsFallBack()
    {
      var item = m_storeData.items[0];
      Assert.Equal("silver", item.GetParamValue("color", "none"));
      Assert.Equal("none", item.GetParamValue("size", "none"));
      // items[1] has no paramDict at all, yet the default still comes back.
      Assert.Equal("none", m_storeData.items[1].GetParamValue("color", "none"));

      var trade = m_storeData.FindSecondaryTrade(20);
      Assert.Equal("new", trade.GetArgument("badge"));
      // Without a default, a missing argument gives null; trade 10 has no args, so the given
      // "none" is returned.
      Assert.Null(trade.GetArgument("ribbon"));
      Assert.Equal("none", m_storeData.FindPrimaryTrade(10).GetArgument("badge", "none"));
    }
  }
}

/*
 * Holds a store catalog built from a Database of id-keyed dictionaries. The constructor copies the
 * trade, category and item dictionary values into arrays, which the public properties expose for
 * iteration. FindPrimaryTrade, FindSecondaryTrade and GetPrimaryTradeProduct instead look up the
 * dictionaries directly. A primary trade links to a Pack through its productId, a secondary trade
 * has an ItemQuantity cost, and both deliver their gettings.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace BelroLix.Houston.DataModel
{
  public class StoreData
  {
    /// <summary>
    /// These arrays are snapshots taken in the constructor, so entries added to the Database
    /// dictionaries later do not appear here, though the Find methods will see them.
    /// </summary>
    PrimaryTrade[] m_primaryTrades;
    SecondaryTrade[] m_secondaryTrades;
    Category[] m_categories;
    Item[] m_items;
    Database m_Database;

    public enum EPackType
    {
      undefined = 0,
      consumable,
      durable
    };

    public class Item
    {
      public uint id { get; set; }
      public EPackType type { get; set; }
      public string title { get; set; }
      public string description { get; set; }
      public Dictionary<string, string> paramDict { get; set; }

      /// <summary>
      /// Returns fallback when paramDict is null or lacks the key. A key that is present returns
      /// its stored value, even if that value is null: with no paramDict, GetParamValue("x", "0")
      /// yields "0".
      /// </summary>
      public string GetParamValue(string param, string fallback = null)
      {
        string value;

        if (paramDict == null || paramDict.TryGetValue(param, out value) == false)
          value = fallback;

        return value;
      }
    }
    
    public struct ItemQuantity
    {
      public uint itemId;
      public uint quantity;

      public ItemQuantity( uint itemId, uint quantity )
      {
        this.itemId = itemId;
        this.quantity = quantity;
      }
    }

    public class Category
    {
      public uint id { get; set; }
      public string categoryName { get; set; }
      public HashSet<uint> tradeIds { get; set; }
    }

    public class Pack
    {
      public string productId { get; set; }
      public EPackType type { get; set; }
      //title-ready-to-display from store or google play, depending on platform
      public string localizedTitle { get; set; }
      //description-ready-to-display from store or google play, depending on platform
      public string localizedDescription { get; set; }
      public string localCurrency { get; set; }
      public float price { get; set; }
      public string formattedPrice { get; set; }
    }

    /// <summary>
    /// Base of PrimaryTrade and SecondaryTrade. GetSingleQuantity and GetFirstItemQuantity read
    /// only the first entry of gettings.
    /// </summary>
    public abstract class Trade
    {
      public uint id { get; set; }
      public string icon { get; set; }
      public DateTime startDate { get; set; }
      public DateTime endDate { get; set; }
      public List<ItemQuantity> gettings { get; set; }
      public List<uint> categoryIds { get; set; }
      public List<uint> promoIds { get; set; }
      public Dictionary<string, string> args { get; set; }

      /// <summary>
      /// Uses the same rule as Item.GetParamValue: fallback when args is null or the key is
      /// missing.
      /// </summary>
      public string GetArgument( string key, string fallback = null)
      {
        string value;

        if (args == null || args.TryGetValue(key, out value) == false)
          value = fallback;

        return value;
      }
    }

    public class PrimaryTrade : Trade
    {
      public string productId { get; set; }
    }

    public class SecondaryTrade : Trade
    {
      public ItemQuantity cost { get; set; }
    }

    public class Promo
    {
      public uint id { get; set; }
      public DateTime startDate { get; set; }
      public DateTime endDate { get; set; }
      public string description { get; set; }
      public uint percentageBonus;
      public uint percentageRebate;
    }

    /// <summary>
    /// As a struct it is copied into StoreData by value, but the copy refers to the same dictionary
    /// instances, so changes to them show through either copy.
    /// </summary>
    public struct Database
    {
      public Dictionary<uint, Item> m_itemDict;
      public Dictionary<uint, Category> m_categoryDict;
      public Dictionary<string, Pack> m_productDict;
      public Dictionary<uint, PrimaryTrade> m_primaryTradeDict;
      public Dictionary<uint, SecondaryTrade> m_secondaryTradeDict;
      public Dictionary<uint, Promo> m_promoDict;

    }

    /// <summary>
    /// The primary, secondary, category and item dictionaries must be non-null, or reading Values
    /// throws. The product dictionary is read only by GetPrimaryTradeProduct.
    /// </summary>
    public StoreData(Database database)
    {
      m_Database = database;
      // Each array is sized to the dictionary count and filled by CopyTo, so array order follows
      // dictionary enumeration order, not id.
      var allPrimaries = database.m_primaryTradeDict.Values;
      m_primaryTrades = new PrimaryTrade[allPrimaries.Count];
      allPrimaries.CopyTo(m_primaryTrades,0);

      var allSecondaries = database.m_secondaryTradeDict.Values;
      m_secondaryTrades = new SecondaryTrade[allSecondaries.Count];
      allSecondaries.CopyTo(m_secondaryTrades, 0);

      var allCategories = database.m_categoryDict.Values;
      m_categories = new Category[allCategories.Count];
      allCategories.CopyTo(m_categories, 0);

      var allItems = database.m_itemDict.Values;
      m_items = new Item[allItems.Count];
      allItems.CopyTo(m_items, 0);
    } 

    public Database database { get { return m_Database; } }

    public PrimaryTrade[] primaryTrades { get { return m_primaryTrades; } }
    public SecondaryTrade[] secondaryTrades { get { return m_secondaryTrades; } }
    public Category[] categories { get { return m_categories; } }
    public Item[] items { get { return m_items; } }

    /// <summary>
    /// Scans from the end, so when several categories share a name the one nearest the end of the
    /// array wins. Returns null when none match under comparisonType.
    /// </summary>
    public Category FindCategory(string categoryName, StringComparison comparisonType = StringComparison.Ordinal )
    {
      Category category = null;
      //find the specified category
      for (int i = categories.Length - 1;i>=0;i--)
      {
        if( string.Compare(categoryName, categories[i].categoryName, comparisonType ) == 0 )
        {
          category = categories[i];
          break;
        }
      }

      return category;
    }

    /// <summary>
    /// Returns null when the id is absent, because TryGetValue leaves the out value at its default.
    /// </summary>
    public PrimaryTrade FindPrimaryTrade( uint tradeId )
    {
      PrimaryTrade trade = null;
      m_Database.m_primaryTradeDict.TryGetValue(tradeId, out trade);
      return trade;
    }

    public SecondaryTrade FindSecondaryTrade( uint tradeId )
    {
      SecondaryTrade trade = null;
      m_Database.m_secondaryTradeDict.TryGetValue(tradeId, out trade);
      return trade;
    }


    /// <summary>
    /// A null trade yields null without touching the dictionary, and an unknown productId also
    /// yields null.
    /// </summary>
    public Pack GetPrimaryTradeProduct ( StoreData.PrimaryTrade trade )
    {
      Pack product = null;
      if( trade != null )
      {
        m_Database.m_productDict.TryGetValue(trade.productId, out product);
      }
      
      return product;
    }

    //it is presumed that primary trades will have a single quantity, whereas secondary trades may have a second parameter (e.g. five golden horseshoes for 300 horseshoes)
    public uint GetSingleQuantity ( StoreData.Trade trade )
    {
      // Delegates to GetFirstItemQuantity, so it has the same requirement that gettings is
      // non-null and non-empty.
      return GetFirstItemQuantity(trade);
    }

    //returns the very first item's quantity. The outer logic is guaranteed that there is only a single quantity in this item. 
    public uint GetFirstItemQuantity( StoreData.Trade trade )
    {
      // Throws if gettings is null or empty, and ignores any entries after the first.
      return trade.gettings[0].quantity;
    }
  }
}

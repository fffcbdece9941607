// Stand-in for the item server (ItemShop): answers the catalogue kept in ItemShop.json beside the build output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace ItemShop
{
	public class Item
	{
		public string Key;
		public string Category;
		public string Name;
		public float Price;
		// A number (percent off) for store items; the ad order text for "ad_waterfall".
		public object Discount;
		public int Quantity;
	}

	public class ItemCollection
	{
		Dictionary<string, Item> m_items = new Dictionary<string, Item>();

		internal string CurrencySymbol;

		public List<Item> Items = new List<Item>();

		internal void Add(Item item)
		{
			Items.Add(item);
			m_items[item.Key] = item;
		}

		public Item GetItem(string key)
		{
			Item item;
			m_items.TryGetValue(key, out item);
			return item;
		}
	}

	public static class ItemShopManager
	{
		static ItemCollection m_all;

		public static ItemCollection GetAllItems()
		{
			if(m_all == null)
				m_all = Load(Path.Combine(AppContext.BaseDirectory, "Services", "ItemShop.json"));
			return m_all;
		}

		static ItemCollection Load(string path)
		{
			ItemCollection collection = new ItemCollection();
			if(!File.Exists(path))
			{
				Debug.LogError("ItemShop: no catalogue at " + path);
				return collection;
			}
			using(JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				JsonElement root = doc.RootElement;
				JsonElement value;
				if(root.TryGetProperty("currencySymbol", out value))
					collection.CurrencySymbol = value.GetString();
				foreach(JsonElement e in root.GetProperty("items").EnumerateArray())
				{
					Item item = new Item();
					item.Key = e.GetProperty("key").GetString();
					if(e.TryGetProperty("category", out value)) item.Category = value.GetString();
					if(e.TryGetProperty("name", out value)) item.Name = value.GetString();
					if(e.TryGetProperty("price", out value)) item.Price = value.GetSingle();
					if(e.TryGetProperty("quantity", out value)) item.Quantity = value.GetInt32();
					if(e.TryGetProperty("discount", out value))
						item.Discount = value.ValueKind == JsonValueKind.Number ? (object)value.GetSingle() : value.GetString();
					collection.Add(item);
				}
			}
			return collection;
		}
	}
}

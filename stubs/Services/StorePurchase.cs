// Stand-in for the Google Play billing service (StorePurchase): gives the real-money packs' prices; a purchase answers unpaid unless a test pays it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StorePurchase
{
	public class ProductDetail
	{
		public int m_storeId;
		public string m_price;
		public string m_currencySymbol;
	}

	public static bool m_isbillingSupported = true;

	static StorePurchase m_instance;
	static int m_paidPurchasesForTest;

	public static StorePurchase Instance
	{
		get
		{
			if(m_instance == null)
				m_instance = new StorePurchase();
			return m_instance;
		}
	}

	public void ReInitialize()
	{
		m_isbillingSupported = true;
		Debug.Log("Billing: reinitialized");
	}

	// The store's price list for the real-money packs (the item server's "MoneyPacks").
	public List<ProductDetail> GetProductDetails()
	{
		List<ProductDetail> details = new List<ProductDetail>();
		ItemShop.ItemCollection items = ItemShop.ItemShopManager.GetAllItems();
		foreach(ItemShop.Item item in items.Items)
		{
			if(item.Category != "MoneyPacks")
				continue;
			ProductDetail p = new ProductDetail();
			p.m_storeId = int.Parse(item.Key);
			p.m_price = item.Price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			p.m_currencySymbol = items.CurrencySymbol;
			details.Add(p);
		}
		return details;
	}

	// Answers through the callback at once: (storeId, paid). Nobody pays in the stand-in, so paid is
	// false, unless a test has called PayNextPurchaseForTest.
	public void Purchase(int storeId, Action<int, bool> onResult)
	{
		bool paid = m_isbillingSupported && m_paidPurchasesForTest > 0;
		if(paid)
			m_paidPurchasesForTest--;
		Debug.Log("Billing: purchase " + storeId + (paid ? " paid" : " not paid"));
		if(onResult != null)
			onResult(storeId, paid);
	}

	// Test-only: the next purchase answers paid, as if the user had paid in the store.
	public static void PayNextPurchaseForTest()
	{
		m_paidPurchasesForTest++;
	}
}

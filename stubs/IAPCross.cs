// A stand-in for the Android billing plug-in: no store can be reached here. It connects, lists the
// products it was given and answers every purchase unpaid. Only a test's own call sets AnswerPaid, which
// makes it hold the purchase and report it paid.
using System;
using System.Collections.Generic;
using System.Linq;
using IAPC.Android.Util;

namespace IAPC.Android.Util
{
	public class Purchase { public string ProductId; }
	public class SkuDetail { public string ProductId; }
}

namespace IAPC.Android.Core
{
	public class IAPCrossResult
	{
		public bool IsSuccess;
		public string Message;
	}

	public class IAPCross
	{
		public enum FakeResults { Success, Failed }

		public static IAPCross Instance = new IAPCross();

		public bool IsDebugEnable;
		// Kept, never honoured: this is no editor.
		public FakeResults FakeResultInEditor;
		public bool IsConnected { get; private set; }
		// Off: the store answers unpaid. Only a test turns it on.
		public bool AnswerPaid;

		readonly List<Purchase> held = new List<Purchase>();
		string[] products = new string[0];

		public event Action<IAPCrossResult> OnConnectCompleteEvent;
		public event Action<IAPCrossResult, List<Purchase>, List<SkuDetail>> OnInventoryLoadCompleteEvent;
		public event Action<IAPCrossResult, Purchase> OnPurchaseCompleteEvent;
		public event Action<IAPCrossResult, Purchase> OnConsumeCompleteEvent;

		public void Connect(string[] productIds, string publicKey)
		{
			products = productIds;
			IsConnected = true;
			OnConnectCompleteEvent?.Invoke(new IAPCrossResult { IsSuccess = true });
		}

		public void LoadInventory()
		{
			List<SkuDetail> details = products.Select(p => new SkuDetail { ProductId = p }).ToList();
			OnInventoryLoadCompleteEvent?.Invoke(new IAPCrossResult { IsSuccess = true }, held.ToList(), details);
		}

		public Purchase GetPurchase(string productId) { return held.Find(p => p.ProductId == productId); }

		public void Purchase(string productId, string payload)
		{
			if (!AnswerPaid)
			{
				OnPurchaseCompleteEvent?.Invoke(new IAPCrossResult { Message = "The purchase of " + productId + " was not paid." }, null);
				return;
			}
			Purchase purchase = new Purchase { ProductId = productId };
			held.Add(purchase);
			OnPurchaseCompleteEvent?.Invoke(new IAPCrossResult { IsSuccess = true }, purchase);
		}
	}
}

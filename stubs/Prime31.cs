// Stand-in for the Prime31 plug-ins: Google Play billing (GoogleIAB, GoogleIABManager) and the
// Android device services (EtceteraAndroid, EtceteraAndroidManager). Billing answers unpaid: init
// succeeds, the inventory holds no purchases, and purchases and consumes fail. Only a test's own
// call raises a success (the internal members of GoogleIABManager).
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void billingSupported () {
				if (billingSupportedEvent != null)
						billingSupportedEvent ();
		}

		internal static void queryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
				if (queryInventorySucceededEvent != null)
						queryInventorySucceededEvent (purchases, skus);
		}

		internal static void purchaseSucceeded (GooglePurchase purchase) {
				if (purchaseSucceededEvent != null)
						purchaseSucceededEvent (purchase);
		}

		internal static void purchaseFailed (string error) {
				if (purchaseFailedEvent != null)
						purchaseFailedEvent (error);
		}

		internal static void consumePurchaseSucceeded (GooglePurchase purchase) {
				if (consumePurchaseSucceededEvent != null)
						consumePurchaseSucceededEvent (purchase);
		}

		internal static void consumePurchaseFailed (string error) {
				if (consumePurchaseFailedEvent != null)
						consumePurchaseFailedEvent (error);
		}
	}

	public static class GoogleIAB
	{
		/// <summary>
		/// Reports billing as supported at once, inside the call, without checking the key; the
		/// real plug-in answers later through the same event.
		/// </summary>
		public static void init (string publicKey) {
				Debug.Log ("GoogleIAB.init: billing supported");
				GoogleIABManager.billingSupported ();
		}

		public static void queryInventory (string[] skus) {
				Debug.Log ("GoogleIAB.queryInventory: no purchases");
				GoogleIABManager.queryInventorySucceeded (new List<GooglePurchase> (), new List<GoogleSkuInfo> ());
		}

		/// <summary>
		/// Fails at once, inside the call, with unpaid; the real plug-in opens Google Play's
		/// purchase screen and raises its result event later.
		/// </summary>
		public static void purchaseProduct (string sku, string developerPayload) {
				Debug.Log ("GoogleIAB.purchaseProduct " + sku + ": unpaid");
				GoogleIABManager.purchaseFailed ("unpaid");
		}

		public static void consumeProduct (string sku) {
				Debug.Log ("GoogleIAB.consumeProduct " + sku + ": unpaid");
				GoogleIABManager.consumePurchaseFailed ("unpaid");
		}
	}

	public static class Utils
	{
		public static void logObject (object obj) {
				Debug.Log (obj.toJson ());
		}
	}

	public static class JsonExtensions
	{
		public static string toJson (this object obj) {
				return JsonSerializer.Serialize (obj, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public static class EtceteraAndroid
	{
		public static void showAlert (string title, string message, string positiveButton, string negativeButton) {
				Debug.Log ("Alert: " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		}

		public static void showEmailComposer (string toAddress, string subject, string text, bool isHTML) {
				Debug.Log ("E-mail to " + toAddress + ": " + subject);
		}
	}

	/// <summary>
	/// The device's answer to an alert arrives as a message alertButtonClicked to this object.
	/// </summary>
	public class EtceteraAndroidManager : MonoBehaviour
	{
		public static event Action<string> alertButtonClickedEvent;

		void alertButtonClicked (string positiveButton) {
				if (alertButtonClickedEvent != null)
						alertButtonClickedEvent (positiveButton);
		}
	}
}

/*
 * Checks the store panel: the inventory query and saved defaults on opening, the button titles,
 * how unpaid and paid purchases, consumed repairs and inventory answers change prefs, and the
 * newsletter alert that grants hearts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Prime31;
using Xunit;

public class StoreTests : Play {

		/// <summary>
		/// Loads the menu, opens the store, runs one frame and returns the controller on "Store".
		/// </summary>
		SoreMenuController Open () {
				Load (0);
				Tap ("Menu", "OnStore");
				Engine.Frame (1);
				return Get<SoreMenuController> ("Store");
		}

		static string[] Titles (SoreMenuController store) {
				return store.ButtonsTitle.Select (t => t.text).ToArray ();
		}

		static GooglePurchase Purchase (string product) {
				// Builds a purchase whose product id is the store prefix plus the given name.
				return new GooglePurchase { productId = "com.beachparking." + product };
		}

		[Fact]
		public void OpeningQueriesTheInventorySavesDefaultsAndShowsTitles () {
				PlayerPrefs.SetInt ("control1", 1);
				PlayerPrefs.SetInt ("control2", 1);
				PlayerPrefs.SetInt ("Player", 1);
				PlayerPrefs.SetInt ("Player_hearts", 5);
				PlayerPrefs.SetInt ("Weather", 1);
				SoreMenuController store = Open ();
				Assert.Contains ("GoogleIAB.queryInventory", log.ToString ());
				// With control1 owned and Player 1 it reads Selected, owned control2 reads Select,
				// unowned controls 3 to 5 have no title, and the last two read Purchased.
				Assert.Equal (new[] { "Selected", "Select", null, null, null, "Purchased", "Purchased" }, Titles (store));
				// A default of −1 marks a pref that was never saved; opening the store saves 0 for
				// the missing controls and 5 for QuickRepair.
				Assert.Equal (new[] { 0, 0, 0, 5 }, new[] { "control3", "control4", "control5", "QuickRepair" }.Select (k => PlayerPrefs.GetInt (k, -1)));
				PlayerPrefs.Values.Clear ();
				Open ();
				// After all prefs are cleared, opening the store saves 3 hearts, Weather 0 and
				// Player 0.
				Assert.Equal (new[] { 3, 0, 0 }, new[] { "Player_hearts", "Weather", "Player" }.Select (k => PlayerPrefs.GetInt (k, -1)));
		}

		[Fact]
		public void UnpaidBuysChangeNothingAndOwnedControlsAreSelected () {
				PlayerPrefs.SetInt ("control3", 1);
				SoreMenuController store = Open ();
				var before = PlayerPrefs.Values.ToList ();
				foreach (string buy in new[] { "BuyWeatherControl", "BuyQuickRepair", "BuyRemoveAds", "BuyControls1", "BuyControls5" })
						Tap ("Store", buy);
				Assert.Equal (5, Count ("purchaseFailedEvent: unpaid"));
				// Five purchases that fail as unpaid leave every pref as it was.
				Assert.Equal (before, PlayerPrefs.Values.ToList ());
				Tap ("Store", "BuyControls3");
				// Buying control3, which is already owned, selects it: its title becomes Selected
				// and Player becomes 3.
				Assert.Equal ("Selected", store.ButtonsTitle [2].text);
				Assert.Equal (3, PlayerPrefs.GetInt ("Player"));
		}

		[Fact]
		public void PurchaseAnswersSetPrefsAndTitles () {
				SoreMenuController store = Open ();
				GoogleIABManager.purchaseSucceeded (Purchase ("controls2"));
				GoogleIABManager.purchaseSucceeded (Purchase ("5hearts"));
				GoogleIABManager.purchaseSucceeded (Purchase ("removeads"));
				GoogleIABManager.queryInventorySucceeded (new List<GooglePurchase> { Purchase ("weathercontrol"), Purchase ("controls5") }, new List<GoogleSkuInfo> ());
				Assert.Equal (new[] { null, "Select", null, null, "Select", "Purchased", "Purchased" }, Titles (store));
				// Each success or inventory answer sets its own pref: control2, control5,
				// RemoveAds and Weather to 1, and Player_hearts to 5.
				Assert.Equal (new[] { 1, 5, 1, 1, 1 }, new[] { "control2", "Player_hearts", "RemoveAds", "Weather", "control5" }.Select (k => PlayerPrefs.GetInt (k)));
				GoogleIABManager.purchaseSucceeded (Purchase ("qickrepair"));
				// A repair purchase is consumed first; only the consume answer raises QuickRepair,
				// from 5 to 10.
				Assert.Contains ("GoogleIAB.consumeProduct com.beachparking.qickrepair", log.ToString ());
				GoogleIABManager.consumePurchaseSucceeded (Purchase ("qickrepair"));
				Assert.Equal (10, PlayerPrefs.GetInt ("QuickRepair"));
		}

		[Fact]
		public void AConsumedRepairBoughtInALevelRepairsAndGivesTimeBack () {
				PlayerPrefs.SetInt ("QuickRepair", 0);
				Load (2);
				InGame.InGameRepir = true;
				Time.timeScale = 0;
				GoogleIABManager.consumePurchaseSucceeded (Purchase ("qickrepair"));
				// When the repair was bought during a level, the consume answer leaves QuickRepair
				// at 4, restarts time and clears the flag.
				Assert.Equal (4, PlayerPrefs.GetInt ("QuickRepair"));
				Assert.Equal (1, Time.timeScale);
				Assert.False (InGame.InGameRepir);
		}

		[Fact]
		public void TheNewsletterAlertGivesFiveHeartsOnlyWhenAnsweredYes () {
				Open ();
				Tap ("Store", "BuyHearts");
				Assert.Contains ("Alert: Do you want to Join our newsletter? [Yes] [Not Now]", log.ToString ());
				Tap ("EtceteraAndroidManager", "alertButtonClicked", "Not Now");
				// "Not Now" leaves hearts at 3; "Yes" sets them to 5 and sends the newsletter
				// e-mail.
				Assert.Equal (3, PlayerPrefs.GetInt ("Player_hearts"));
				Tap ("EtceteraAndroidManager", "alertButtonClicked", "Yes");
				Assert.Equal (5, PlayerPrefs.GetInt ("Player_hearts"));
				Assert.Contains ("E-mail to newsletter@studio.example", log.ToString ());
		}
}

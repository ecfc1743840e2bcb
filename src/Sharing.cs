/*
 * Static screenshot-sharing helpers that act only on the iPhone player and return early elsewhere.
 * The composer and photo-album methods they call have empty bodies, and SocialNetworksEnabled
 * returns false on every path.
 */
using UnityEngine;

public class Sharing {
		static int screenshotSerialNumber = 0;

		public enum SocialNetwork { Twitter, Facebook };

		static void showFacebookComposer(string notificationObject, string body, string url, string imagePath) {
		}

		static void saveImageToPhotoAlbum(string imagePath) {
		}

		static bool socialNetworksAvailable() {
				return false;
		}

		public static bool IsOkToCall() {
				return Application.platform == RuntimePlatform.IPhonePlayer;
		}

		public static void ShareScreenshotOnFacebook(string body) {
				if (!IsOkToCall())
						return;

				string imagePath = "screenshot.png";

				Application.CaptureScreenshot (imagePath);

				showFacebookComposer ("ShareOptions", body, "http://goo.gl/Vj7AW7", imagePath);
		}

		public static void SaveScreenshotToPhotoAlbum() {
				if (!IsOkToCall())
						return;

				// The static counter gives each saved shot its own name, screenshot_0.png then
				// screenshot_1.png, and it starts again at 0 each run.
				string imagePath = "screenshot_" + screenshotSerialNumber + ".png";
								
				Application.CaptureScreenshot (imagePath);
		
				saveImageToPhotoAlbum(imagePath);
				
				++screenshotSerialNumber;
		}

		public static bool SocialNetworksEnabled(SocialNetwork socialNet) {
				if (!IsOkToCall())
						return false;

				return false;
		}
}

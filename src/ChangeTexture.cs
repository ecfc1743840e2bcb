/*
 * Loads every Texture2D under Resources/gui into a static array shared by all instances, and
 * records the screen size, its scale against 1024x768 and the saved Controls choice.
 */
using UnityEngine;
using System.Linq;

public class ChangeTexture : MonoBehaviour {

		public static Texture2D[] SteeringTextures;
		public int screenWidth;
		public int screenHeight;
		public int control;

		float scaleX;
		float scaleY;

		void Awake () {
				SteeringTextures = Resources.LoadAll("gui/", typeof(Texture2D)).Cast<Texture2D>().ToArray();
				screenWidth = Screen.width;
				screenHeight = Screen.height;
				scaleX = Screen.width / 1024.0f;
				scaleY = Screen.height / 768.0f;
				control = PlayerPrefs.GetInt ("Controls", 0);
		}
}

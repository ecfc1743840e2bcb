/*
 * Checks the rules behind the result screen: for each listed scene, the time limits at which stars
 * drop, and how a raw play time in seconds becomes the minutes-and-seconds text.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play {

		/// <summary>
		/// At each limit a level gives 3, 2 and 1 stars, just past it one fewer; no time gives none.
		/// </summary>
		[Theory]
		[InlineData (2, "00.05 00.08 00.11")]
		[InlineData (5, "00.10 00.13 00.16")]
		[InlineData (7, "00.37 00.42 00.50")]
		[InlineData (25, "01.20 01.30 01.40")]
		[InlineData (32, "02.20 02.30 02.40")]
		[InlineData (34, "01.10 01.20 01.30")]
		public void StarBandsOfALevel (int scene, string limits) {
				Load (scene);
				LevelCompleteManager results = Get<InGame> ("UI Root (2D)").ResultsPanel.GetComponent<LevelCompleteManager> ();
				// For scene 2, "00.05" gives 3 stars and "00.06" gives 2, "00.08" gives 2 and
				// "00.09" gives 1, "00.11" gives 1 and "00.12" gives 0.
				foreach (var limit in limits.Split (' ').Select ((text, i) => new { text, stars = 3 - i })) {
						Assert.Equal (limit.stars, Rate (results, limit.text));
						Assert.Equal (limit.stars - 1, Rate (results, (float.Parse (limit.text, CultureInfo.InvariantCulture) + 0.01f).ToString ("00.00", CultureInfo.InvariantCulture)));
				}
				Assert.Equal (0, Rate (results, "00.00"));
		}

		/// <summary>
		/// Sets the score text, has the results panel rate it, checks the timer shows the same
		/// text, and returns the star count.
		/// </summary>
		static int Rate (LevelCompleteManager results, string time) {
				LoadNextLevel.recentScore = time;
				results.CompletionTime ();
				Assert.Equal (time, results.Timer.text);
				return Stars (results);
		}

		[Theory]
		[InlineData (7, "00.07")]
		[InlineData (20, "00.20")]
		[InlineData (187, "03.07")]
		[InlineData (165, "02.45")]
		[InlineData (765, "12.45")]
		public void TheFinishFormatsThePlayTimeAsMinutesAndSeconds (float seconds, string text) {
				// 187 seconds becomes "03.07" and 765 becomes "12.45": minutes, a dot, then the
				// remaining seconds, each two digits.
				Finish (2, seconds);
				Assert.Equal (text, LoadNextLevel.recentScore);
		}
}

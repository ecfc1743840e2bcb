/*
 * Feeds one scripted session of newline-separated text commands to Program.Run and checks the
 * shared log for the sound preference, the loaded level, the timer label after three ticks, and
 * the reply to a command nothing matches.
 */
using System.IO;
using Xunit;

public class ExampleTests : Play {

		[Fact]
		public void ARoundTypedThroughTheCommandLoop () {
				Program.Run (new StringReader (string.Join ("\n",
						"Menu OnSoundPress", "prefs", "Menu OnPlay", "LevelSelection SelectLevel 0", "tick 3",
						"UI Root (2D) OnPause", "Pause Resume", "Finish OnCollisionEnter", "show Results", "nothing here")));
				string output = log.ToString ();
				Assert.Contains ("SOUND = 0", output);
				Assert.Contains ("Loading level 2", output);
				Assert.Contains ("Timer" + System.Environment.NewLine + "    label \"00.03\"", output);
				Assert.Contains ("unknown object or command: nothing here", output);
		}
}

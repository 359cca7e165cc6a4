/*
 * Runs a full boot into Game1 and back to the main menu, checking the scene order and the level's
 * logged steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void TheGameBootsThroughTheMenusIntoTheLevelAndBackToTheMainMenu()
	{
		TestGame.Boot();
		Assert.True(EngineHost.RunUntil(() => EngineHost.LoadedScenes.Count == 6, 40f));
		Assert.Equal(new[] { "Boot", "Splash", "Loading", "MainMenu", "Game1", "MainMenu" }, EngineHost.LoadedScenes);
		int[] order = { TestGame.LogIndex("Seq 1 start"), TestGame.LogIndex("Seq 1 end"), TestGame.LogIndex("Seq 2 start"),
			TestGame.LogIndex("Seq 2 end"), TestGame.LogIndex("Exiting level : False") };
		// -1 marks a log line that was not found; the sorted comparison requires the lines in
		// exactly this order.
		Assert.DoesNotContain(-1, order);
		Assert.Equal(order.OrderBy(i => i), order);
	}
}

/*
 * Checks each level's win rule and the screens that follow. The reach helper sets whatever a
 * level's rule reads. The theory shows that one short of the winning value fails checkWin and the
 * value itself passes. Other tests play a level to its end and follow Outcome on to
 * levelLoadScene, checking globalFunds, completion records and the next unlock.
 */
using UnityEngine;
using Xunit;

public class ResultsTests : Play {
	// Sets what the level's rule reads, at the value given.
	static void reach(int levelid, int value) {
		// Level 2 always gets funds of 500, and a value of 2 hires a second salesperson. Level 3
		// splits the value between two sales counts, so 30 becomes 20 and 10. Later levels fix
		// compensation at -50 and put the value in netIncome[0].
		if (levelid == 1) {
			mh.funds = value;
		} else if (levelid == 2) {
			mh.funds = 500;
			if (value == 2) tap("hireSlot2");
		} else if (levelid == 3) {
			mh.numberOfSales[0] = value - 10;
			mh.numberOfSales[3] = 10;
		} else {
			mh.compensation = -50;
			mh.netIncome[0] = value;
		}
	}

	[Theory]
	[InlineData(1, 250)]
	[InlineData(2, 2)]
	[InlineData(3, 30)]
	[InlineData(4, 250)]
	[InlineData(5, 700)]
	[InlineData(6, 1200)]
	[InlineData(7, 750)]
	[InlineData(8, 1250)]
	public void each_levels_rule_decides_the_win_and_the_results_agree(int levelid, int winningValue) {
		startLevel(levelid);
		ObjectivesManagerScript objectives = find<ObjectivesManagerScript>("ObjectivesManager");
		reach(levelid, winningValue - 1);
		Assert.False(objectives.checkWin());
		reach(levelid, winningValue);
		Assert.True(objectives.checkWin());

		tap("playPause");
		Host.Wait(Scenes.levelTimeLength);
		// The tick, the cross and the outcome line must all agree with ps.win as the level left
		// it.
		Assert.Equal(ps.win, GameObject.Find("tick(Clone)") != null);
		Assert.Equal(!ps.win, GameObject.Find("cross(Clone)") != null);
		Assert.Equal(ps.win ? "You win!" : "You lose!", text("OutcomeLine(Clone)"));
	}

	[Fact]
	public void a_won_level_shows_its_outcome_unlocks_the_next_and_its_funds_go_to_research() {
		startLevel(1);
		tap("playPause");
		mh.funds = 300;
		Host.Wait(Scenes.levelTimeLength);
		Assert.NotNull(GameObject.Find("tick(Clone)"));
		tap("results(Clone)");
		// The first tap on results lands in StartingOut; only after a second clock run does
		// results reach Outcome.
		Assert.Equal("StartingOut", Application.loadedLevelName);
		finishLevel();
		Assert.StartsWith("Level 1: complete!\n\nFunds: $300\nSalesperson 1: 0 sales, $0\n", text("outcome"));
		Assert.Equal(new[] { 300, 1, 1 }, new[] { ps.globalFunds, ps.levelsComplete[0], ps.numberOfLevelsComplete });

		tap("continueButton");
		Assert.Equal("levelLoadScene", Application.loadedLevelName);
		Assert.True(ps.GetComponent<AudioSource>().isPlaying);
		tap("nextButton");
		Assert.Equal("Level 2: Getting Started", text("levelTitle"));
		Assert.NotNull(GameObject.Find("startButton"));
	}

	[Fact]
	public void a_lost_level_adds_its_funds_and_unlocks_nothing() {
		ps.globalFunds = 1000;
		startLevel(4);
		tap("playPause");
		finishLevel();
		Assert.StartsWith("Level 4: failed", text("outcome"));
		// Starting from 1000, the lost level leaves 800, with no completion recorded and the count
		// of completed levels left at 3.
		Assert.Equal(new[] { 800, 0, 3 }, new[] { ps.globalFunds, ps.levelsComplete[3], ps.numberOfLevelsComplete });
	}
}

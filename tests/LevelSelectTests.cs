using UnityEngine;
using Xunit;

public class LevelSelectTests : Play {
	[Fact]
	public void next_and_previous_wrap_over_the_ten_levels_and_start_plays_the_one_shown() {
		ps.numberOfLevelsComplete = 9;
		tap("playButton");
		Assert.Equal("Level 1: Starting Out", text("levelTitle"));
		tap("previousButton");
		Assert.Equal("Level 10: Big Leagues", text("levelTitle"));
		Assert.Equal("Can you succeed despite adverse \nbusiness conditions?", text("levelDescription"));
		tap("nextButton");
		tap("nextButton");
		Assert.Equal("Level 2: Getting Started", text("levelTitle"));
		tap("startButton");
		Assert.Equal("GettingStarted", Application.loadedLevelName);
	}

	[Fact]
	public void a_level_is_covered_until_the_previous_one_is_complete_and_level_9_until_a_shop_is_researched() {
		ps.numberOfLevelsComplete = 1;
		tap("playButton");
		tap("nextButton");
		Assert.Null(GameObject.Find("levelCover(Clone)"));
		tap("nextButton");
		Assert.Equal("Complete Previous Level To Access", text("levelCoverText"));
		Assert.Null(GameObject.Find("startButton"));

		ps.numberOfLevelsComplete = 8;
		for (int i = 3; i < 9; i++) tap("nextButton");
		Assert.Equal("Level 9: Shop 'Til You Drop", text("levelTitle"));
		Assert.Equal("RESEARCH AT LEAST ONE SHOP TO ACCESS", text("levelCoverText"));
		ps.researchLevels[5] = 1;
		tap("previousButton");
		tap("nextButton");
		Assert.Null(GameObject.Find("levelCover(Clone)"));
		Assert.NotNull(GameObject.Find("startButton"));
	}
}

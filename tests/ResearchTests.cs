/*
 * Checks the research screen from the menu. Buying a level takes its cost from ps.globalFunds,
 * raises that field's level and stat, and moves the shown cost and description on. The screen
 * pages between six fields. The funds readout shortens large values and turns red below zero.
 */
using UnityEngine;
using Xunit;

public class ResearchTests : Play {
	[Fact]
	public void buying_research_spends_global_funds_or_says_there_are_not_enough() {
		ps.globalFunds = 3000;
		tap("researchButton");
		Assert.Equal("Payment Processing", text("researchTitle"));
		Assert.Equal("$500", text("researchCost"));
		Assert.Null(GameObject.Find("notEnoughFunds"));
		tap("buyButton");
		Assert.Equal(new[] { 2500, 17, 1 }, new[] { ps.globalFunds, ps.dollarLifespan, ps.researchLevels[0] });
		Assert.Equal("2500", text("fundsText"));
		Assert.Equal("$2500", text("researchCost"));
		Assert.StartsWith("Buy company-sponsored jackets", text("researchDescription"));
		// From 3000, the $500 level leaves 2500 and the $2500 level leaves exactly 0. The third
		// tap meets a $12500 cost, so funds and level stay put and notEnoughFunds shows for about
		// a second.
		tap("buyButton");
		tap("buyButton");
		Assert.Equal(new[] { 0, 2 }, new[] { ps.globalFunds, ps.researchLevels[0] });
		Assert.NotNull(GameObject.Find("notEnoughFunds"));
		Host.Wait(1);
		Assert.Null(GameObject.Find("notEnoughFunds"));

		tap("previousButton");
		Assert.Equal("Shopper's Paradise", text("researchTitle"));
		tap("nextButton");
		Assert.Equal("Payment Processing", text("researchTitle"));
	}

	[Fact]
	public void each_field_has_its_effect_costs_five_times_more_a_level_and_hides_buy_when_maxed() {
		ps.globalFunds = 1000000000;
		tap("researchButton");
		for (int field = 0; field < 6; field++) {
			// Each level costs five times the last, so a maxed field totals 500+2500+12500+62500 =
			// 78000, the amount six fields take below.
			foreach (string cost in new[] { "$500", "$2500", "$12500", "$62500" }) {
				Assert.Equal(cost, text("researchCost"));
				tap("buyButton");
			}
			Assert.Null(GameObject.Find("buyButton"));
			Assert.Null(GameObject.Find("researchCost"));
			tap("nextButton");
		}
		Assert.Equal(new[] { 42, 1, 4, 120, 0, 1, 4 }, new[] { ps.dollarLifespan, ps.autocollect, ps.extraCustomers, ps.baseWealth, ps.baseWage, ps.taxRate, ps.numberOfShops });
		Assert.Equal(1000000000 - 6 * 78000, ps.globalFunds);
		// 999,532,000 shows as 999M and -12345 as -12K, so the readout drops the remainder toward
		// zero instead of rounding.
		Assert.Equal("999M", text("fundsText"));
		ps.globalFunds = -12345;
		// updateText is called by hand so the readout shows the negative value just set.
		find<globalFundsScript>("globalFunds").updateText();
		Assert.Equal("-12K", text("fundsText"));
		Assert.Equal(new Color32(255, 0, 0, 255), find<TextMesh>("fundsText").color);
	}

	[Fact]
	public void the_extra_customers_of_research_join_the_street() {
		ps.extraCustomers = 2;
		startLevel(1);
		tap("playPause");
		// Two extra customers make six walkers on level 1, and a spawned one must pass y 6.8
		// within a second.
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("customer").Length);
		Assert.True(waitFor(() => GameObject.Find("customer(Clone)").transform.position.y > 6.8f, 1));
	}
}

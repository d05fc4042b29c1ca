using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void the_clock_starts_paused_plays_and_pauses_on_a_tap_and_records_the_level_at_zero() {
		startLevel(1);
		TimerScript timer = find<TimerScript>("playPause");
		Host.Wait(2);
		Assert.Equal("1:00", text("Timer"));
		tap("playPause");
		Host.Wait(2);
		Assert.Equal("0:58", text("Timer"));
		Assert.Equal("pause", timer.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(GameObject.Find("resetButton(Clone)"));

		tap("playPause");
		Assert.Equal("play", timer.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(timer.audio.isPlaying);
		Assert.NotNull(GameObject.Find("resetButton(Clone)"));
		Assert.NotNull(GameObject.Find("menuButton(Clone)"));
		tap("playPause");
		Assert.True(timer.audio.isPlaying);

		Host.Wait(47);
		Assert.Equal(new Color32(255, 255, 255, 255), find<TextMesh>("Timer").color);
		Host.Wait(2);
		Assert.Equal(new Color32(210, 0, 0, 255), find<TextMesh>("Timer").color);
		Assert.Null(GameObject.Find("results(Clone)"));
		mh.funds = 123;
		Host.Wait(10);
		Assert.Equal("0:00", text("Timer"));
		Assert.NotNull(GameObject.Find("results(Clone)"));
		Assert.Equal(new[] { 1, 123, 1 }, new[] { ps.lastLevelID, ps.funds, ps.teamSize });
	}

	[Fact]
	public void a_salesperson_meeting_a_customer_sells_70_percent_of_its_wealth() {
		startLevel(1);
		Host.Tap("playPause");
		Assert.True(waitFor(() => GameObject.Find("dollar(Clone)") != null, 20));
		DollarScript dollar = find<DollarScript>("dollar(Clone)");
		Assert.Equal(new[] { 14, 0 }, new[] { dollar.amount, dollar.salesid });
		CustomerBehaviour customer = GameObject.FindGameObjectsWithTag("customer").Select(c => c.GetComponent<CustomerBehaviour>()).Single(c => c.wealth != 20);
		Assert.Equal(6, customer.wealth);
		Assert.Equal(new Color32(179, 76, 0, 255), customer.GetComponent<SpriteRenderer>().color);
		Assert.Equal(0.1005f, GameObject.Find("salesperson").transform.localScale.x, 5);
		Assert.Equal("1", text("salesID"));
	}

	[Fact]
	public void the_dollar_size_goes_by_the_amount() {
		startLevel(1);
		int[] amounts = { 64, 65, 127, 128 };
		foreach (int amount in amounts) mh.instantiateDollar(new Vector3(0, 0, -2), amount, 0);
		Assert.Equal(64, find<DollarScript>("dollar(Clone)").amount);
		Assert.Equal(new[] { 65, 127 }, GameObject.FindGameObjectsWithTag("Dollar").Where(d => d.name == "doubleDollar(Clone)").Select(d => d.GetComponent<DollarScript>().amount));
		Assert.Equal(128, find<DollarScript>("multiDollar(Clone)").amount);
	}

	[Fact]
	public void a_tapped_dollar_is_banked_and_an_untapped_one_is_lost_after_its_lifespan() {
		startLevel(1);
		tap("playPause");
		Assert.True(waitFor(() => GameObject.Find("dollar(Clone)") != null, 20));
		DollarScript tapped = find<DollarScript>("dollar(Clone)");
		tap("dollar(Clone)");
		Assert.True(waitFor(() => !tapped.gameObject.activeSelf, 3));
		Assert.Equal(new[] { 14, 1, 14, 14 }, new[] { mh.funds, mh.numberOfSales[0], mh.grossIncome[0], mh.netIncome[0] });
		Assert.Equal("14", text("fundsText"));
		Assert.Equal("$14\n\nSales:\n1", text("salesData"));

		Assert.True(waitFor(() => GameObject.Find("dollar(Clone)") != null, 20));
		DollarScript lost = find<DollarScript>("dollar(Clone)");
		Assert.True(waitFor(() => !lost.gameObject.activeSelf, 2));
		Assert.InRange(Time.timeSinceLevelLoad - lost.spawnTime, 1.2f, 1.3f);
		Assert.Equal(14, mh.funds);
	}

	[Fact]
	public void with_autocollect_every_dollar_banks_itself() {
		ps.autocollect = 1;
		startLevel(1);
		tap("playPause");
		Assert.True(waitFor(() => mh.numberOfSales[0] == 3, 30));
		Assert.Equal(mh.grossIncome[0], mh.funds);
	}

	[Fact]
	public void amounts_show_in_K_M_B_with_their_sign() {
		startLevel(1);
		salesDataScript sales = find<salesDataScript>("salesData");
		int[] amounts = { 9999, 10000, 999999, 1000000, 999999999, 1000000000, -10000 };
		string[] shown = { "9999", "10K", "999K", "1M", "999M", "1B", "-10K" };
		for (int i = 0; i < amounts.Length; i++) {
			mh.funds = amounts[i];
			mh.updateText();
			Assert.Equal(shown[i], text("fundsText"));
			Assert.Equal(shown[i], sales.formatAmount(amounts[i]));
		}
		Assert.Equal(new Color32(255, 0, 0, 255), find<TextMesh>("fundsText").color);
	}

	[Fact]
	public void a_tapped_panel_selects_its_salesperson_and_a_swipe_sends_it_gliding_inside_the_street() {
		startLevel(1);
		tap("playPause");
		Transform seller = GameObject.Find("salesperson").transform;
		Host.Swipe(400, 0);
		Host.Wait(3);
		Assert.InRange(seller.position.x, 0.7f, 0.8f);

		tap("salesPanel2");
		Assert.False(find<SpriteRenderer>("salesPanel1").enabled);
		Assert.True(find<MoveSelectScript>("salesPanel2").getSelected());
		float x = seller.position.x;
		Host.Swipe(-400, 0);
		Host.Wait(1);
		Assert.InRange(seller.position.x, x - 0.2f, x + 0.2f);
	}

	[Fact]
	public void only_the_lowest_open_slot_hires_at_500_then_four_times_more() {
		startLevel(1);
		mh.funds = 10500;
		tap("hireSlot3");
		Assert.Single(GameObject.FindGameObjectsWithTag("sales"));
		float y = find<Transform>("hireCostText").position.y;
		tap("hireSlot2");
		Assert.Equal(new[] { 10000, 2000 }, new[] { mh.funds, mh.getHireCost() });
		Assert.Equal("$2000", text("hireCostText"));
		Assert.Equal(y - 2.1303604f, find<Transform>("hireCostText").position.y, 4);
		tap("hireSlot3");
		tap("hireSlot4");
		Assert.Equal(new[] { 0, 10500, 0 }, new[] { mh.funds, mh.hireSpending, mh.wages });
		Assert.Null(GameObject.Find("hireCostText"));
		Host.Wait(0.2f);
		Assert.Equal(new[] { "1", "2", "3", "4" }, GameObject.FindGameObjectsWithTag("sales").Select(s => s.transform.Find("salesID").GetComponent<TextMesh>().text).OrderBy(t => t));
	}

	[Fact]
	public void wages_are_charged_per_salesperson_from_level_4_and_per_hire_from_level_5() {
		startLevel(3);
		Assert.Equal(0, mh.wages);
		Application.LoadLevel("menuScene");
		Host.Wait(0.1f);
		startLevel(4);
		Assert.Equal(new[] { -200, 200 }, new[] { mh.funds, mh.wages });
		mh.funds = 500;
		tap("hireSlot2");
		Assert.Equal(new[] { 0, 200 }, new[] { mh.funds, mh.wages });
		Application.LoadLevel("menuScene");
		Host.Wait(0.1f);
		startLevel(5);
		mh.funds = 500;
		tap("hireSlot2");
		Assert.Equal(new[] { -200, 400 }, new[] { mh.funds, mh.wages });
	}
}

/*
 * Checks the street's hazards and helpers. These are the taxman, the thief, a car, a rival
 * merchant and researched shops. Each test starts the right level, unpauses, and then either waits
 * for a sprite to act or puts a customer or object onto another by hand. The results are read from
 * MoneyHandler and the objects involved.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StreetTests : Play {
	// Brings the customer onto the place for a frame, again and again, until the condition holds.
	static bool meet(CustomerBehaviour customer, Transform place, Func<bool> condition) {
		return waitFor(() => {
			// The customer touches the place for one frame and is then parked at y 20, so each try
			// is one fresh contact.
			customer.transform.position = place.position;
			Host.Wait(Host.frameTime);
			customer.transform.position = new Vector3(0, 20, 0);
			return condition();
		}, 1);
	}

	[Fact]
	public void the_taxman_walks_the_street_and_taxes_the_net_income_of_a_salesperson_he_touches() {
		ps.autocollect = 1;
		startLevel(6);
		tap("playPause");
		Transform taxman = GameObject.Find("taxman").transform;
		int net = 0;
		// net keeps the last netIncome[0] seen before any tax, which is the base the tax is
		// checked against.
		Assert.True(waitFor(() => {
			if (mh.taxAmount > 0) return true;
			net = mh.netIncome[0];
			return false;
		}, 60));
		// The tax is 40% of that net, rounded; a net of 35 would give 14. Funds then equal gross
		// minus tax minus wages.
		Assert.Equal(Mathf.RoundToInt(0.4f * net), mh.taxAmount);
		Assert.Equal(mh.grossIncome[0] - mh.taxAmount, mh.netIncome[0]);
		Assert.Equal(mh.grossIncome[0] - mh.taxAmount - mh.wages, mh.funds);
		Assert.True(waitFor(() => taxman.position.y < -4, 5));
		Assert.True(waitFor(() => taxman.position.y > 6.8f, 1));
	}

	[Fact]
	public void taxes_leave_a_net_income_of_zero_or_less_alone() {
		startLevel(6);
		foreach (int net in new[] { 0, -100 }) {
			mh.netIncome[0] = net;
			// Net incomes of 0 and -100 stay as they are, and no tax amount builds up.
			mh.applyTaxes(0.4f, 0);
			Assert.Equal(net, mh.netIncome[0]);
		}
		Assert.Equal(new[] { 0, -200 }, new[] { mh.taxAmount, mh.funds });
	}

	[Fact]
	public void the_thief_takes_an_untapped_dollar_he_touches_but_not_a_tapped_one() {
		startLevel(5);
		tap("playPause");
		Transform thief = GameObject.Find("thief").transform;
		// A 14 dollar made on the thief is gone after one frame. A tapped one is collected
		// instead, reaching funds 14 - 200.
		mh.instantiateDollar(thief.position, 14, 0);
		DollarScript untapped = find<DollarScript>("dollar(Clone)");
		Host.Wait(Host.frameTime);
		Assert.False(untapped.gameObject.activeSelf);

		mh.instantiateDollar(thief.position, 14, 0);
		tap("dollar(Clone)");
		Assert.True(waitFor(() => mh.funds == 14 - 200, 3));
	}

	[Fact]
	public void a_car_hitting_a_walker_drops_a_compensation_dollar_and_throws_the_walker_back_to_the_top() {
		startLevel(7);
		tap("playPause");
		Transform car = GameObject.Find("car").transform;
		Transform customer = GameObject.Find("customer").transform;
		// Putting the customer 1.3 above the car counts as a hit. Within two frames the walker is
		// back above y 6.5, and a -50 dollar feeds compensation.
		customer.position = car.position + new Vector3(0, 1.3f, 0);
		Host.Wait(Host.frameTime * 2);
		Assert.True(customer.position.y > 6.5f);
		Assert.Equal(-50, find<CompensationDollarScript>("compensationDollar(Clone)").amount);
		Assert.True(waitFor(() => mh.compensation == -50, 4));
		Assert.Equal(-50 - 200, mh.funds);
		Assert.True(waitFor(() => car.position.y < -6, 4));
	}

	[Fact]
	public void a_rival_merchant_takes_70_percent_of_a_customers_wealth_grows_and_veers_off_a_salesperson() {
		startLevel(8);
		tap("playPause");
		competitionScript merchant = find<competitionScript>("merchant");
		CustomerBehaviour customer = find<CustomerBehaviour>("customer");
		Assert.True(meet(customer, merchant.transform, () => customer.wealth != 20));
		// 70% of the customer's 20 is 14, which leaves 6. The merchant's scale reads 0.1005
		// afterwards.
		Assert.Equal(6, customer.wealth);
		Assert.Equal(0.1005f, merchant.transform.localScale.x, 5);

		Vector3 target = merchant.target;
		// Placing the merchant on a salesperson must change its target within one frame.
		merchant.transform.position = GameObject.Find("salesperson").transform.position;
		Host.Wait(Host.frameTime);
		Assert.NotEqual(target, merchant.target);
	}

	[Fact]
	public void researched_shops_open_coloured_and_sell_to_a_passing_customer_without_draining_it() {
		ps.researchLevels[5] = 2;
		ps.numberOfShops = 2;
		startLevel(9);
		GameObject[] shops = Host.Objects().Where(g => g.name == "shop(Clone)").ToArray();
		// Two researched shops open in these two colours, in the order Host.Objects returns them.
		Assert.Equal(new[] { new Color32(125, 255, 0, 255), new Color32(255, 0, 125, 255) }, shops.Select(s => s.GetComponent<SpriteRenderer>().color));
		tap("playPause");
		CustomerBehaviour customer = find<CustomerBehaviour>("customer");
		Assert.True(meet(customer, shops[0].transform, () => GameObject.Find("dollar(Clone)") != null));
		// The sale leaves the customer's wealth at 20. It makes a 14 dollar placed 0.5 left of the
		// shop.
		Assert.Equal(20, customer.wealth);
		Transform dollar = GameObject.Find("dollar(Clone)").transform;
		Assert.Equal(shops[0].transform.position.x - 0.5f, dollar.position.x, 4);
		Assert.Equal(14, dollar.GetComponent<DollarScript>().amount);
	}
}

/*
 * Keeps game-wide progress, economy and research values in public fields, and copies them to and
 * from PlayerPrefs. Start first resets every field to a default and then calls load. load
 * overwrites the defaults only when a saveState of 1 has been stored. save writes each field under
 * a key spelled like the field, with array entries keyed as "name[i]", and sets that flag last.
 * resetScript finds this object by its playManager tag and reads currentLevel from it.
 */
using UnityEngine;

public class persistentScript : MonoBehaviour {
	/// <summary>
	/// resetScript reads this as the scene name to reload. Start sets it to an empty string, so it
	/// is not null after Start.
	/// </summary>
	public string currentLevel = null;
	public int lastLevelID = 0;
	public bool win = false;
	public int funds = 0;
	/// <summary>
	/// sales and income get four slots in Start. save and load index slots 0 to 3 directly, so
	/// these arrays must exist with at least four entries before either runs.
	/// </summary>
	public int[] sales;
	public int[] income;
	public int taxes = 0;
	public int compensation = 0;
	public int teamSize;
	public int wages = 0;
	public int hireSpending = 0;
	public int levelLoadID;
	/// <summary>
	/// Ten slots, saved and loaded one by one as levelsComplete[0] to levelsComplete[9].
	/// </summary>
	public int[] levelsComplete;
	public int numberOfLevelsComplete = 0;
	public int globalFunds = 0;
	public int bullion = 0;

	/// <summary>
	/// Six slots, saved and loaded as researchLevels[0] to researchLevels[5].
	/// </summary>
	public int[] researchLevels;
	public int dollarLifespan;
	public int autocollect = 0;
	public int extraCustomers = 0;
	public int baseWealth;
	public int baseWage;
	public int taxRate;
	public int numberOfShops = 0;

	/// <summary>
	/// A value of 1 marks that save has written every key. load reads the other keys only in that
	/// case.
	/// </summary>
	public int saveState;

	// Use this for initialization
	void Start () {
		// Every default and every array is set before the final load call. A missing save
		// therefore leaves these values in place, and load can index the arrays without hitting
		// null. Values set in the inspector or by field initializers are replaced here.
		numberOfLevelsComplete = 0;
		levelsComplete = new int[10];
		levelsComplete [0] = 0;
		levelsComplete [1] = 0;
		levelsComplete [2] = 0;
		levelsComplete [3] = 0;
		levelsComplete [4] = 0;
		levelsComplete [5] = 0;
		levelsComplete [6] = 0;
		levelsComplete [7] = 0;
		levelsComplete [8] = 0;
		levelsComplete [9] = 0;
		currentLevel = string.Empty;
		globalFunds = 0;
		bullion = 0;
		lastLevelID = 0;
		hireSpending = 0;
		teamSize = 1;
		win = false;
		funds = 0;
		sales = new int[4];
		sales [0] = 0;
		sales [1] = 0;
		sales [2] = 0;
		sales [3] = 0;
		taxes = 0;
		income = new int[4];
		income [0] = 0;
		income [1] = 0;
		income [2] = 0;
		income [3] = 0;
		compensation = 0;
		wages = 0;
		// levelLoadID and win are not part of save or load, so they keep these Start values after
		// a saved game is restored.
		levelLoadID = -1;
		researchLevels = new int[6];
		researchLevels[0] = 0;
		researchLevels[1] = 0;
		researchLevels[2] = 0;
		researchLevels[3] = 0;
		researchLevels[4] = 0;
		researchLevels[5] = 0;
		// These starting values for lifespan, wealth, wage and tax rate apply only until load
		// finds a save and replaces them.
		dollarLifespan = 12;
		autocollect = 0;
		extraCustomers = 0;
		baseWealth = 20;
		baseWage = 200;
		taxRate = 40;
		numberOfShops = 0;
		
		//load data
		load ();
	}
	/// <summary>
	/// Each key written here must match the key read in load exactly. A key that is renamed on only
	/// one side reads back as 0.
	/// </summary>
	public void save(){
		PlayerPrefs.SetString("currentLevel", currentLevel);
		PlayerPrefs.SetInt("globalFunds", globalFunds);
		PlayerPrefs.SetInt("bullion", bullion);
		PlayerPrefs.SetInt("lastLevelID", lastLevelID);
		PlayerPrefs.SetInt("hireSpending", hireSpending);
		PlayerPrefs.SetInt("teamSize", teamSize);
		PlayerPrefs.SetInt("funds", funds);
		PlayerPrefs.SetInt("sales[0]", sales[0]);
		PlayerPrefs.SetInt("sales[1]", sales[1]);
		PlayerPrefs.SetInt("sales[2]", sales[2]);
		PlayerPrefs.SetInt("sales[3]", sales[3]);
		PlayerPrefs.SetInt("taxes", taxes);
		PlayerPrefs.SetInt("income[0]", income[0]);
		PlayerPrefs.SetInt("income[1]", income[1]);
		PlayerPrefs.SetInt("income[2]", income[2]);
		PlayerPrefs.SetInt("income[3]", income[3]);
		PlayerPrefs.SetInt("compensation", compensation);
		PlayerPrefs.SetInt("wages", wages);
		PlayerPrefs.SetInt("numberOfLevelsComplete", numberOfLevelsComplete);
		PlayerPrefs.SetInt("levelsComplete[0]", levelsComplete [0]);
		PlayerPrefs.SetInt("levelsComplete[1]", levelsComplete [1]);
		PlayerPrefs.SetInt("levelsComplete[2]", levelsComplete [2]);
		PlayerPrefs.SetInt("levelsComplete[3]", levelsComplete [3]);
		PlayerPrefs.SetInt("levelsComplete[4]", levelsComplete [4]);
		PlayerPrefs.SetInt("levelsComplete[5]", levelsComplete [5]);
		PlayerPrefs.SetInt("levelsComplete[6]", levelsComplete [6]);
		PlayerPrefs.SetInt("levelsComplete[7]", levelsComplete [7]);
		PlayerPrefs.SetInt("levelsComplete[8]", levelsComplete [8]);
		PlayerPrefs.SetInt("levelsComplete[9]", levelsComplete [9]);
		PlayerPrefs.SetInt("researchLevels[0]", researchLevels[0]);
		PlayerPrefs.SetInt("researchLevels[1]", researchLevels[1]);
		PlayerPrefs.SetInt("researchLevels[2]", researchLevels[2]);
		PlayerPrefs.SetInt("researchLevels[3]", researchLevels[3]);
		PlayerPrefs.SetInt("researchLevels[4]", researchLevels[4]);
		PlayerPrefs.SetInt("researchLevels[5]", researchLevels[5]);

		PlayerPrefs.SetInt("autocollect", autocollect);
		PlayerPrefs.SetInt("dollarLifespan", dollarLifespan);
		PlayerPrefs.SetInt("extraCustomers", extraCustomers);
		PlayerPrefs.SetInt("baseWealth", baseWealth);
		PlayerPrefs.SetInt("baseWage", baseWage);
		PlayerPrefs.SetInt("taxRate", taxRate);
		PlayerPrefs.SetInt("numberOfShops", numberOfShops);

		// The flag is written after all other keys, so load is gated on the point where every
		// value has been stored.
		saveState = 1;
		PlayerPrefs.SetInt("saveState", saveState);
	}

	public void load(){
		// PlayerPrefs.GetInt returns 0 for a missing key. On a first run nothing matches 1, and
		// the defaults from Start stay.
		saveState = PlayerPrefs.GetInt ("saveState");
		if (saveState == 1) {
			// Reads happen by key, so their order can differ from save. Here dollarLifespan and
			// autocollect come in the reverse order.
			currentLevel = PlayerPrefs.GetString ("currentLevel");
			globalFunds = PlayerPrefs.GetInt ("globalFunds");
			bullion = PlayerPrefs.GetInt ("bullion");
			lastLevelID = PlayerPrefs.GetInt ("lastLevelID");
			hireSpending = PlayerPrefs.GetInt ("hireSpending");
			teamSize = PlayerPrefs.GetInt ("teamSize");
			funds = PlayerPrefs.GetInt ("funds");
			sales [0] = PlayerPrefs.GetInt ("sales[0]");
			sales [1] = PlayerPrefs.GetInt ("sales[1]");
			sales [2] = PlayerPrefs.GetInt ("sales[2]");
			sales [3] = PlayerPrefs.GetInt ("sales[3]");
			taxes = PlayerPrefs.GetInt ("taxes");
			income [0] = PlayerPrefs.GetInt ("income[0]");
			income [1] = PlayerPrefs.GetInt ("income[1]");
			income [2] = PlayerPrefs.GetInt ("income[2]");
			income [3] = PlayerPrefs.GetInt ("income[3]");
			compensation = PlayerPrefs.GetInt ("compensation");
			wages = PlayerPrefs.GetInt ("wages");
			numberOfLevelsComplete = PlayerPrefs.GetInt ("numberOfLevelsComplete");
			levelsComplete [0] = PlayerPrefs.GetInt ("levelsComplete[0]");
			levelsComplete [1] = PlayerPrefs.GetInt ("levelsComplete[1]");
			levelsComplete [2] = PlayerPrefs.GetInt ("levelsComplete[2]");
			levelsComplete [3] = PlayerPrefs.GetInt ("levelsComplete[3]");
			levelsComplete [4] = PlayerPrefs.GetInt ("levelsComplete[4]");
			levelsComplete [5] = PlayerPrefs.GetInt ("levelsComplete[5]");
			levelsComplete [6] = PlayerPrefs.GetInt ("levelsComplete[6]");
			levelsComplete [7] = PlayerPrefs.GetInt ("levelsComplete[7]");
			levelsComplete [8] = PlayerPrefs.GetInt ("levelsComplete[8]");
			levelsComplete [9] = PlayerPrefs.GetInt ("levelsComplete[9]");
			researchLevels [0] = PlayerPrefs.GetInt ("researchLevels[0]");
			researchLevels [1] = PlayerPrefs.GetInt ("researchLevels[1]");
			researchLevels [2] = PlayerPrefs.GetInt ("researchLevels[2]");
			researchLevels [3] = PlayerPrefs.GetInt ("researchLevels[3]");
			researchLevels [4] = PlayerPrefs.GetInt ("researchLevels[4]");
			researchLevels [5] = PlayerPrefs.GetInt ("researchLevels[5]");
			dollarLifespan = PlayerPrefs.GetInt ("dollarLifespan");
			autocollect = PlayerPrefs.GetInt ("autocollect");
			extraCustomers = PlayerPrefs.GetInt ("extraCustomers");
			baseWealth = PlayerPrefs.GetInt ("baseWealth");
			baseWage = PlayerPrefs.GetInt ("baseWage");
			taxRate = PlayerPrefs.GetInt ("taxRate");
			numberOfShops = PlayerPrefs.GetInt ("numberOfShops");
		}
	}
}

/*
 * Runs six small businesses in a Unity scene and keeps all game state in PlayerPrefs: cash,
 * overdraft, goods counts, utility switches, stored profit and the tutorial step. On Start it
 * books runs and charges wages and utilities for the time the game was closed, then resets the
 * loaders and labels. A run starts from a button or, each frame, through an employee; it spends
 * goods and plays the loader animation, which marks the business as busy. After the run time,
 * profit is stored until collected into cash, and GoToScene covers the screen while the next scene
 * loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class BusinessController : MonoBehaviour {
	public GameObject Canvas1;
	public string ThisBusinessName;
	public GameObject[] BusinessInst;

	public GameObject ContentObject;
	public GameObject BackGroundMusic;

	public AudioSource BackgroundMusicSource;
	public AudioSource[] ProfitCollectSource;
	public AudioSource[] LoaderSource;
	public AudioSource[] BusinessIconSource;

	public AudioClip Click;
	public AudioClip Error;
	public AudioClip Register;
	public AudioClip LoadFinishSound;
	public AudioClip DefaulrBusinessStartSound;

	public BusinessData BusinessDataInst;
	public EmployeeData EmployeeDataInst;

	public GameObject LoaderCoverPref;
	public GameObject LoaderCoverInst;
	public GameObject[] StartTextPrep;
	public Text[] StartText;

	/// <summary>
	/// Parallel tables: index 0 to 5 is the same business in BusinessName, ProfitStorage,
	/// BusinessLoaderAnim, BusinessRunTime and BusinessProfit, and loops over BusinessName.Length
	/// also index BusinessInst, so BusinessInst needs at least six slots in that order.
	/// </summary>
	private string[] BusinessName = {"Lemonade Stand", "Hot Dog Cart", "Barber Shop", "Taxi Association", "PC Repair Shop", "Tire Shop"};
	/// <summary>
	/// Goods names are both PlayerPrefs count keys and names of child objects under a business,
	/// which is how StartBusiness learns which goods a business needs; SimpleGoodsCost follows the
	/// same order.
	/// </summary>
	private string[] SimpleGoodsNames = { "Lemon", "Cup", "Sugar", "Bread", "Sausage", "Shaver", "Car", "Tire"};
	/// <summary>
	/// Utility names work like goods names: PlayerPrefs switch keys (1 means on) and child names
	/// under a business, with SimpleUtilityCost in the same order.
	/// </summary>
	private string[] SimpleUtilityNames = { "LS Water", "HC Water", "HC Gas", "BS Electricity", "TA Gas", "PR Electricity", "TS Electricity"};
	private int[] SimpleUtilityCost = new int[] {1, 1, 3, 5, 13, 13, 13};
	private int[] SimpleGoodsCost = new int[] {1, 2, 4, 4, 6, 120, 250, 30};
	private int[] BusinessProfit = new int[] {30, 130, 230, 750, 1040, 1800};

	private string[] ProfitStorage = { "LSProfit", "HCProfit", "BSProfit", "TA Profit", "PRProfit", "TSProfit"};
	private string[] BusinessLoaderAnim = {"Loader", "HCLoader", "BSLoader", "TALoader", "PRLoader", "TSLoader"};
	/// <summary>
	/// Seconds per run; CalculateBusinessProfits waits this long live, and the offline pass divides
	/// the time away by it.
	/// </summary>
	private int[] BusinessRunTime = {6, 9, 12, 24, 48, 96};
	private int NetProfitSinceOff;
	/// <summary>
	/// Expensesint and Revenueint are shared by the two offline coroutines: the first resets
	/// revenue and adds run profits, the second adds on top, so they must run in that order.
	/// </summary>
	private int Expensesint;
	private int Revenueint;

	private AsyncOperation LoadingSceneOperation;
	// Use this for initialization
	void Start () {
		// Zeroed before the offline coroutine adds to it, so the stored value holds only this
		// session's offline result.
		PlayerPrefs.SetInt("NetProfitSinceOff", 0);
		Canvas1 = GameObject.Find ("Canvas");
		// StartCoroutine runs the offline pass at once up to its first yield, so runs and expense
		// charges are booked before the loaders are reset below.
		StartCoroutine(RunBusinessForOffLine());
		UpdateLoaderObject ();
		// 999 is the flag for refreshing every business's profit label rather than one.
		UpdateBusinessProfitAmount (999);

		//Finds Background Music source so that buttons can use it as well
		BackgroundMusicSource = BackGroundMusic.GetComponent<AudioSource> ();

		//Gets Profit sources for each profit collecting menu 
		for (int x = 0; x < BusinessName.Length; x++) {
			if (BusinessInst [x].transform.Find ("Loader").transform.Find ("Profit").gameObject != null) {
				GameObject Profit = BusinessInst [x].transform.Find ("Loader").transform.Find ("Profit").gameObject;
				//Gets the source for audio
				ProfitCollectSource [x] = Profit.GetComponent<AudioSource> ();
			} else {
			}
		}

		//Gets Icon sources for each business
		for (int x = 0; x < BusinessName.Length; x++) {
			if (BusinessInst [x].transform.Find ("Icon").gameObject != null) {
				GameObject IconGameObj = BusinessInst [x].transform.Find ("Icon").gameObject;
				//Gets the source for audio
				BusinessIconSource [x] = IconGameObj.GetComponent<AudioSource> ();
			} else {
			}
		}

		Debug.Log("Time since offline: " + TimeSinceOffline());


	}

	void Update () {
		// Called every frame, and a new UpdateStartText coroutine is started each frame as well.
		RunBusinessByEmployee ();
		StartCoroutine(UpdateStartText());
	}


	IEnumerator RunBusinessForOffLine() {
		Revenueint = 0;
		for (int i = 0; i < BusinessName.Length; i++) {
			if (BusinessDataInst.BusinessState(BusinessName[i]) == 1) {
				int Count = 0;
				Debug.Log("Time since offline: " + TimeSinceOffline());
				// Ticks are 6-second units, so only absences of at least two ticks (12 seconds)
				// book runs; the run limit turns ticks back into seconds and divides by run time,
				// e.g. 600 seconds gives 100 ticks and so up to 100 runs at 6 seconds for index 0,
				// or 25 at 24 seconds for index 3.
				if (TimeSinceOffline()>1) {
					// Each pass is one run: it books one full profit of this business and consumes
					// one set of goods, so offline earnings stop when goods or utilities run out or
					// when the runs that fit in the time away are done, whichever comes first.
					while (BusinessDataInst.GoodAndUtilityStatus(BusinessName[i]) != 0 && Count < TimeSinceOffline() * 6 / BusinessRunTime [i]) {
						// Profit goes into the business's stored profit, not cash; the player
						// still has to collect it.
						PlayerPrefs.SetInt (ProfitStorage [i], AddValue (PlayerPrefs.GetInt (ProfitStorage [i]), BusinessProfit[i]));
						BusinessDataInst.UsesGoods (BusinessName[i]);
						Count++;
						Revenueint += BusinessProfit [i]; 
					}
				}
			}
		}
		// The nested coroutine charges expenses before its first yield, so cash is already charged
		// when labels refresh; the net-profit write comes a second later.
		UpdateBusinessProfitAmount (999);
		StartCoroutine(CalculateProfitAndExpensesForOffLine());
		UpdateBusinessProfitAmount (999);
		yield return new WaitForSeconds (0f);
	}
	/// <summary>
	/// Expenses are per tick: each business's wage key, if set, plus its current utility cost,
	/// summed over all six whether running or not, then charged once per tick away; e.g. wages 10
	/// and utilities 5 over 100 ticks charge 15 a hundred times.
	/// </summary>
	IEnumerator CalculateProfitAndExpensesForOffLine(){
		Expensesint = 0;
		for (int i = 0; i < BusinessName.Length; i++) {
			if (BusinessDataInst.BusinessState (BusinessName [i]) == 1) {
				// Adds to the run revenue from RunBusinessForOffLine rather than replacing it.
				Revenueint += BusinessDataInst.GetBusinessProfit (BusinessName [i]);
			}
			if (PlayerPrefs.HasKey(BusinessName [i] + "Wage")) {
				Expensesint += PlayerPrefs.GetInt (BusinessName [i] + "Wage");
			}
			Expensesint += BusinessDataInst.GetCurrentUtilityCostForBusiness (BusinessName [i]);
		}
		// The ticks away are counted once, not on every pass.
		int Ticks = TimeSinceOffline ();
		for (int i = 0; i < Ticks; i++) {
		// Expenses are taken from cash while it covers them and go to "OverDraft" otherwise.
		if (PlayerPrefs.GetInt ("PlayerCash") >= Expensesint) {
				PlayerPrefs.SetInt ("PlayerCash", AddValue(PlayerPrefs.GetInt ("PlayerCash"), -Expensesint));
			} else {
				PlayerPrefs.SetInt ("OverDraft", AddValue(PlayerPrefs.GetInt ("OverDraft"), Expensesint));
			}
		}
		// E.g. revenue 3000, expenses 15 and 100 ticks give a net of 1500.
		NetProfitSinceOff = Revenueint - (Expensesint*TimeSinceOffline());
		yield return new WaitForSeconds (1f);
		Debug.Log ("Expenses from BusinessController: " + Expensesint);
		Debug.Log ("Revenue from BusinessController: " + Revenueint);
		// Added to the value zeroed in Start, after a one-second wait.
		PlayerPrefs.SetInt ("NetProfitSinceOff", AddValue(PlayerPrefs.GetInt ("NetProfitSinceOff"), NetProfitSinceOff));

		yield return new WaitForSeconds (0f);
	}
	/// <summary>
	/// Clock value is the days since 1 January 2000 plus time of day in seconds, compared with the
	/// stored "InGameTime"; the result is divided by 6, so it counts 6-second ticks, e.g. 600
	/// seconds apart gives 100.
	/// </summary>
	public int TimeSinceOffline(){
		int Seconds = System.DateTime.Now.Second;
		int Minutes = System.DateTime.Now.Minute * 60;
		int Hours = System.DateTime.Now.Hour * 60 * 60;
		int Days = (System.DateTime.Now - new System.DateTime(2000, 1, 1)).Days * 24 * 60* 60;
		int SysTime = Seconds + Minutes + Hours + Days;
		// GetInt returns 0 when the key was never written, so a first launch measures from the
		// clock's zero point and yields a very large tick count.
		int InGameSysTime = PlayerPrefs.GetInt ("InGameTime");
		int TimeDifference = SysTime - InGameSysTime;
		Debug.Log ("InGameTime: " + InGameSysTime + "SysTime: " + SysTime);
		// Integer division truncates toward zero, so 11 seconds gives 1 tick and small negative
		// differences give 0.
		TimeDifference /= 6;

		return TimeDifference;
	}
	/// <summary>
	/// Clears the "Start" label while a loader plays its run animation and sets it otherwise;
	/// WaitForSeconds(0) spreads the labels over successive frames.
	/// </summary>
	IEnumerator UpdateStartText(){
		yield return new WaitForSeconds (0f);
		for (int i = 0; i < BusinessName.Length; i++) {
			if (BusinessInst [i] != null) {
				if (BusinessInst [i].transform.Find ("Loader").GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (BusinessLoaderAnim [i])) {
					StartText [i] = BusinessInst [i].transform.Find ("Loader").transform.Find ("Start").GetComponent<Text> ();
					StartText [i].text = string.Empty;
					yield return new WaitForSeconds (0f);
				} else {
					StartText [i] = BusinessInst [i].transform.Find ("Loader").transform.Find ("Start").GetComponent<Text> ();
					StartText [i].text = "Start";
					yield return new WaitForSeconds (0f);
				}
			} else {
				//Does Nothing as business has nothig to start with;
			}
		}
	}
	//Runs all businesses
	void RunBusinessByEmployee() {
		for (int i = 0; i < BusinessName.Length; i++) {
			// Only the entry matching ThisBusinessName is driven, and only once its PlayerPrefs
			// key exists.
			if (PlayerPrefs.HasKey (BusinessName [i]) && BusinessName[i] == ThisBusinessName) {
				if (BusinessDataInst.GetBusinessEmployeeCode(ThisBusinessName) != "None" && BusinessDataInst.GetBusinessEmployeeCode(ThisBusinessName) != "Error") {
					// The assigned employee must reach the business's required productivity; codes
					// "None" and "Error" mean no usable employee.
					if(EmployeeDataInst.GetEmployeeProductivity(BusinessDataInst.GetBusinessEmployeeCode(ThisBusinessName)) >= BusinessDataInst.GetBusinessProductivity(ThisBusinessName)){
						if (BusinessDataInst.GoodAndUtilityStatus (BusinessName [i]) == 1) {
							// A playing run animation means a run is already underway; this check
							// keeps the per-frame call from starting a second run and spending
							// goods again.
							if (!BusinessInst [i].transform.Find ("Loader").GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (BusinessLoaderAnim [i])) {
								BusinessDataInst.UsesGoods (BusinessName [i]);
								GameObject Loader = BusinessInst [i].transform.Find ("Loader").gameObject;
								Loader.GetComponent<Animator> ().Play (BusinessLoaderAnim[i]);
								// Called before profit is added, so the label usually still
								// matches and no finish sound plays yet.
								UpdateBusinessProfitAmount (i);
								StartCoroutine(CalculateBusinessProfits(i));
							} else {
							}
						}else {
						}
					}else {
					}
				}else {
				}
			}else {
			}
		}
	}
	public void OpenEmploymentMenu(string EmployerBusiness){
		BackgroundMusicSource.clip = Click;
		BackgroundMusicSource.Play ();
		// Stores which business is hiring so the EmploymentBase scene can read it.
		PlayerPrefs.SetString ("Default_Employeer", EmployerBusiness);
		GoToScene ("EmploymentBase");
	}
	public void PurchaseSimpleGood(string GoodName) {
		
		for (int i = 0; i < SimpleGoodsNames.Length; i++) {
			if (GoodName == SimpleGoodsNames [i]) {
				// Strict comparison: cash equal to the cost takes the overdraft branch; either way
				// one unit is added and only the account charged differs.
				if (SimpleGoodsCost [i] < PlayerPrefs.GetInt ("PlayerCash")) {
					BackgroundMusicSource.clip = Click;
					BackgroundMusicSource.Play ();
					PlayerPrefs.SetInt (SimpleGoodsNames [i], AddValue(PlayerPrefs.GetInt (SimpleGoodsNames [i]), 1));
					PlayerPrefs.SetInt ("PlayerCash", AddValue(PlayerPrefs.GetInt ("PlayerCash"),-SimpleGoodsCost [i]) );

				} else {
					PlayerPrefs.SetInt (SimpleGoodsNames [i], AddValue(PlayerPrefs.GetInt (SimpleGoodsNames [i]), 1));
					PlayerPrefs.SetInt ("OverDraft", AddValue(PlayerPrefs.GetInt ("OverDraft"),SimpleGoodsCost [i]));
					BackgroundMusicSource.clip = Click;
					BackgroundMusicSource.Play ();
				}
			} else {
			}
	}
}

	public void ToggleUtility(string UtilityName) {
		for (int i = 0; i < SimpleUtilityNames.Length; i++) {
			if (UtilityName == SimpleUtilityNames [i]) {
				// 1 means on; any other value, including a missing key read as 0, counts as off
				// and is switched on below.
				if (PlayerPrefs.GetInt (SimpleUtilityNames [i]) == 1) {
					BackgroundMusicSource.clip = Click;
					BackgroundMusicSource.Play ();
					PlayerPrefs.SetInt (SimpleUtilityNames [i],  0);
				}
				else{
					// Both branches switch the utility on, so cash decides nothing here;
					// turning it on costs nothing at this point.
					if (PlayerPrefs.GetInt ("PlayerCash") > SimpleUtilityCost [i]) {
						BackgroundMusicSource.clip = Click;
						BackgroundMusicSource.Play ();
						PlayerPrefs.SetInt (SimpleUtilityNames [i],  1);
					} else {
						PlayerPrefs.SetInt (SimpleUtilityNames [i],  1);
						BackgroundMusicSource.clip = Click;
						BackgroundMusicSource.Play ();
					}
					
				}
			} else {
			}
		}

	}
	public void StartBusiness(int BusinessPosNo){
		// A business whose loader is already playing its run animation refuses a new start with
		// the error sound.
		if (!BusinessInst [BusinessPosNo].transform.Find ("Loader").GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (BusinessLoaderAnim [BusinessPosNo])) {
			// Goods and Status start at 1 and drop to 0 when a required good (a child named after
			// it) has count 0 or less, or a required utility is off; utilities are checked only
			// when goods pass.
			int Goods = 1;
		for (int i = 0; i < SimpleGoodsNames.Length; i++) {
				if (BusinessInst [BusinessPosNo].transform.Find (SimpleGoodsNames [i]) != null) {
					if (PlayerPrefs.GetInt (SimpleGoodsNames [i]) > 0) {
					} else {
						Goods = 0;
					}
				} else {
				}
		}

			int Status = 1;
		if (Goods == 1) {
			for (int i = 0; i < SimpleUtilityNames.Length; i++) {
						if (BusinessInst [BusinessPosNo].transform.Find (SimpleUtilityNames [i]) != null) {
							if (PlayerPrefs.GetInt (SimpleUtilityNames [i]) > 0) {
							} else {
								Status = 0;
							}
						} else {
						}
				}
		}else{
			BackgroundMusicSource.clip = Error;
			BackgroundMusicSource.Play ();
		}

			if (Status == 1 && Goods == 1) {
				GameObject Loader = BusinessInst [BusinessPosNo].transform.Find ("Loader").gameObject;
				//Triggers Runbusiness animation
				Loader.GetComponent<Animator> ().Play (BusinessLoaderAnim[BusinessPosNo]);
				BusinessIconSource [BusinessPosNo].clip = DefaulrBusinessStartSound;
				BusinessIconSource [BusinessPosNo].Play ();
				// Tutorial step 8 advances to 9 on a successful start.
				if (PlayerPrefs.GetInt ("Tutorial") == 8) {
					PlayerPrefs.SetInt ("Tutorial", 9);
				} else {}
				// One unit of each required good is spent per run.
				for (int i = 0; i < SimpleGoodsNames.Length; i++) {
					if (BusinessInst [BusinessPosNo].transform.Find (SimpleGoodsNames [i]) != null) {
						PlayerPrefs.SetInt (SimpleGoodsNames [i], AddValue(PlayerPrefs.GetInt (SimpleGoodsNames [i]),-1) );
					} else {
					}
				}
				for (int i = 0; i < SimpleGoodsNames.Length; i++) {
					if (BusinessInst [BusinessPosNo].transform.Find (SimpleGoodsNames [i]) != null) {
						if (PlayerPrefs.GetInt (SimpleGoodsNames [i]) > 0) {
						} else {
							Goods = 0;
						}
					} else {
					}
				}



			// Creates the profit key at 0 if absent, then refreshes the label and schedules the
			// payout after the run time.
			if (PlayerPrefs.HasKey (ProfitStorage [BusinessPosNo])) {
					UpdateBusinessProfitAmount (BusinessPosNo);
					StartCoroutine (CalculateBusinessProfits (BusinessPosNo));
				} else {
					PlayerPrefs.SetInt (ProfitStorage [BusinessPosNo], 0);
					UpdateBusinessProfitAmount (BusinessPosNo);
					StartCoroutine (CalculateBusinessProfits (BusinessPosNo));
				}
			}else{
				// Missing goods or utilities leave the loader in "NotRunning".
				GameObject Loader = BusinessInst [BusinessPosNo].transform.Find ("Loader").gameObject;
				Loader.GetComponent<Animator> ().Play ("NotRunning");
			}
		}else{
			BackgroundMusicSource.clip = Error;
			BackgroundMusicSource.Play ();
		}
	}
	void UpdateLoaderObject(){
		for (int x = 0; x < BusinessInst.Length; x++) {
			if (BusinessInst [x].transform.Find ("Loader") != null) {
				GameObject Loader = BusinessInst [x].transform.Find ("Loader").gameObject;

				Loader.GetComponent <Animator> ().Play ("NotRunning");
			} else {
			}
		}
	}
	/// <summary>
	/// Plain int addition; in C#'s default unchecked context a sum past int.MaxValue wraps
	/// negative.
	/// </summary>
	int AddValue(int Variable, int ValueToAdd) {
		return Variable + ValueToAdd;
	}
	void UpdateBusinessProfitAmount(int BusinessPosNo){
		if (BusinessPosNo == 999) {
			for (int x = 0; x < BusinessName.Length; x++) {
				if (BusinessInst [x] != null) {
					GameObject ProfitAmount = BusinessInst [x].transform.Find ("Loader").transform.Find ("Profit").transform.Find ("Amount").gameObject;
					Text ProfitAmountText = ProfitAmount.GetComponent<Text> ();
					ProfitAmountText.text = "Collect: $" + PlayerPrefs.GetInt (ProfitStorage [x]);
				} else {
					//Does Nothing as business has nothig to start with;
				}
			}
		} else {
			GameObject ProfitAmount = BusinessInst [BusinessPosNo].transform.Find ("Loader").transform.Find ("Profit").transform.Find ("Amount").gameObject;
			Text ProfitAmountText = ProfitAmount.GetComponent<Text> ();
			// The finish sound plays whenever stored profit differs from the label shown, so it
			// sounds when a run pays out and also when collecting resets the store to 0.
			if (ProfitAmountText.text != ("Collect: $" + PlayerPrefs.GetInt (ProfitStorage [BusinessPosNo]))) {
				GameObject Loader = BusinessInst [BusinessPosNo].transform.Find ("Loader").gameObject;
				LoaderSource [BusinessPosNo] = Loader.GetComponent<AudioSource> ();
				LoaderSource [BusinessPosNo].clip = LoadFinishSound;
				LoaderSource [BusinessPosNo].Play ();
				Debug.Log ("Profit Made!!!");
			} else {
			}
			ProfitAmountText.text = "Collect: $" + PlayerPrefs.GetInt (ProfitStorage [BusinessPosNo]);
		}
	}
	public void CollectBusinessProfit(int BusinessPosNo){
		// Only a positive stored profit can be collected; otherwise the error sound plays.
		if(PlayerPrefs.GetInt(ProfitStorage [BusinessPosNo]) > 0){
			ProfitCollectSource [BusinessPosNo].clip = Register;
			ProfitCollectSource [BusinessPosNo].Play ();
			// The whole stored profit moves to cash and the store is zeroed; tutorial step 10 then
			// advances to 11.
			PlayerPrefs.SetInt ("PlayerCash", AddValue(PlayerPrefs.GetInt ("PlayerCash"),PlayerPrefs.GetInt(ProfitStorage [BusinessPosNo])) );
			PlayerPrefs.SetInt (ProfitStorage [BusinessPosNo], 0);
			UpdateBusinessProfitAmount (BusinessPosNo);
			if (PlayerPrefs.GetInt ("Tutorial") == 10) {
				PlayerPrefs.SetInt ("Tutorial", 11);
			} else {}
		}else{
			BackgroundMusicSource.clip = Error;
			BackgroundMusicSource.Play ();
		}
	}



	IEnumerator CalculateBusinessProfits(int BusinessToCalculateNo){
		// Waits the run time in real seconds, e.g. 6 for index 0, then adds that business's
		// profit, 30, and refreshes its label, which plays the finish sound.
		yield return new WaitForSeconds(BusinessRunTime [BusinessToCalculateNo]);
		PlayerPrefs.SetInt (ProfitStorage [BusinessToCalculateNo], AddValue(PlayerPrefs.GetInt (ProfitStorage [BusinessToCalculateNo]), BusinessProfit[BusinessToCalculateNo]));
		UpdateBusinessProfitAmount (BusinessToCalculateNo);
	}
	public void GoToScene(string SceneName)
	{
		StartCoroutine(LoadScene(SceneName));
	}

	IEnumerator LoadScene(string SceneName){
		LoaderCoverInst = Instantiate (LoaderCoverPref);
		// Parented to the canvas found in Start, with false keeping the prefab's local layout, so
		// the cover stays on screen while the next scene loads.
		LoaderCoverInst.transform.SetParent (Canvas1.transform,false);
		yield return new WaitForSeconds(0f);
		LoadingSceneOperation = SceneManager.LoadSceneAsync (SceneName);
		// Polls once per frame until loading finishes and the new scene replaces this one.
		while(!LoadingSceneOperation.isDone){
			yield return 0;
		}
	}
}

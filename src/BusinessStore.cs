using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Store screen. Each index i lines up BusinessesAtStore, CostOfBusinessAtStore, PurchaseButtons
/// and BusinessPos. Only the first six costs are reached, because loops stop at
/// BusinessesAtStore.Length.
/// </summary>
public class BusinessStore : MonoBehaviour {
	//initialized a var for the Canvas gameobject..
	public GameObject Canvas1;
	//..The content within the scroller..
	public GameObject Content;
	//..The player business keys..
	string[] PlayerBusinesses = { "Business00", "Business01", "Business02", "Business03", "Business04", "Business05" };
	//..The initialiated businesses for the selection screen..
	string[] BusinessesAtStore = { "Lemonade Stand", "Hot Dog Cart", "Barber Shop", "Taxi Association", "PC Repair Shop", "Tire Shop" };
	//..The price of each business at the store..
	int[] CostOfBusinessAtStore = {65, 300, 4600, 22000, 31200, 45000, 65000, 40000, 72000 };
	//..int of the building to business locks..
	int[] BusinessBuildTime = { 150, 300, 600, 1200, 2400, 4800, 9600, 19200, 40000 };
	//..initialized contrs for the buy buttons within the game..
	public GameObject[] PurchaseButtons;
	//..initialized script for text to show..
	public Text CashText;
	//..string for the Building business upgrade prefabs within the game..
	string[] BuildingBusinessName = { "BuildingBusiness01", "BuildingBusiness02" , "BuildingBusiness03", "BuildingBusiness04", "BuildingBusiness05", "BuildingBusiness06" };
	//..LoaderCover prefab..
	public GameObject LoaderCoverPref;
	//..LoaderCover instance..
	public GameObject LoaderCoverInst;
	//..Business instantiable added to a specific place..
	public GameObject[] BusinessPos;
	//..prefab for business locked!!
	public GameObject BusinessLockedPref;
	//..InstantiateBusinessLock..
	public GameObject BusinessLockedInst;
	//..the float for the script delay..
	float ScriptDelay;
	//..the initialize var for the button audio..
	public GameObject ButtonAudio;
	//..the initiantiable clip for the button click sound..
	public AudioClip Click;
	//..the initiantiable clip for the button error sound..
	public AudioClip Error;

	//..the initiantiable source for the button audio source..
	public AudioSource ButtonMusicSource;

	//..AsyncOperation to load the scene..
	AsyncOperation LoadingSceneOperation;

	//button functions
	private void BusinessInfo()
	{ }

	// Use this for initialization
	void Start () {
		//sets the button click audio!
		ButtonMusicSource = ButtonAudio.GetComponent<AudioSource>();

		// Owned states are read from PlayerPrefs keys named after each business, so buttons show
		// as owned before any input.
		UpdatePurchaseButton();
		UpdateCash();
		StartCoroutine(UpdateBusinessLocked());
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Places a lock over each business the saved cash cannot cover, one per frame. BusinessPos
	/// needs at least six entries.
	/// </summary>
	IEnumerator UpdateBusinessLocked()
	{
		//initializes int for the current building being..
		int i = 0; //placed into the lock determine script..

		//if building is bigger then building length, function is completed!
		while (i < BusinessesAtStore.Length)
		{
			//if money is less then the building requirments..
			if (PlayerPrefs.GetInt("PlayerCash") < CostOfBusinessAtStore[i])
			{
				//instantiate the localy saved lock then sets the position!
				BusinessLockedInst = Instantiate(BusinessLockedPref);
				//sets the parent of the room for the buildinglock instance..
				BusinessLockedInst.transform.SetParent(Canvas1.transform, false);
				//sets the purchase locks localposition to the roombuildbutton localpos!
				BusinessLockedInst.transform.localPosition = BusinessPos[i].transform.localPosition;
				BusinessLockedInst.GetComponent<RectTransform>().localPosition
				= BusinessPos[i].GetComponent<RectTransform>().localPosition;
			}
			// 0 * deltaTime is always 0, so this only yields to the next frame between locks.
			yield return new WaitForSeconds(0 * Time.deltaTime);
			//increases the building int by one to continue scripting the building!
			i++;
		}
		// This extra yield delays the coroutine's end by one more frame.
		yield return new WaitForSeconds(0 * Time.deltaTime);
	}

	//updates the btn for the building to purchased..
	void UpdatePurchaseButton()
	{
		//..sets the for loop for the buildings within the shop..
		for (int x = 0; x < BusinessesAtStore.Length; x++)
		{
			//checks if player perfs has keys within the business..
			if (PlayerPrefs.HasKey(BusinessesAtStore[x]))
			{
				// PurchaseButtons must have an entry with an Animator for every index up to the
				// store length, or this throws.
				PurchaseButtons[x].GetComponent<Animator>().Play("BusinessOwned");
			}
		}
	}

	//updates the cash text on the settings menu and trainer garage!
	void UpdateCash()
	{
		CashText.text = "$" + PlayerPrefs.GetInt("PlayerCash");
	}

	//the add to variable script for unity!
	int AddValue(int Variable, int ValueToAdd)
	{
		//returns the variable with the added amount..
		return Variable + ValueToAdd;
	}

	//button for the building purchaser code!
	public void PurchaseBusiness(string BusinessName)
	{
		//if player doesnt have the business..
		if (!PlayerPrefs.HasKey(BusinessName))
		{
			//setups integer variable..
			int x = 0;
			//filters through purchasables..
			for (int y = 0; y < BusinessesAtStore.Length; y++)
			{
				//if the building is equal to the name of the purchaseable..
				if (BusinessName == BusinessesAtStore[y])
				{
					//checks if cash is higher than the cost..
					if (PlayerPrefs.GetInt("PlayerCash") >= CostOfBusinessAtStore[y])
					{
						//sets the clip to the button click..
						ButtonMusicSource.clip = Click;
						//plays the button click..
						ButtonMusicSource.Play();

						//..saved the new money after it being spent!
						PlayerPrefs.SetInt("PlayerCash", AddValue(
						//..current money..
						PlayerPrefs.GetInt("PlayerCash"), -
						//..the coins lost..
						CostOfBusinessAtStore[y]));

						//saves the building to the players preferences..
						PlayerPrefs.SetString(BusinessName, "None");
						//updates the purchase button to owned..
						UpdatePurchaseButton();
						//updates the cash with the new money..
						UpdateCash();

						//gets the purchase time in seconds..
						int PurchaseSecond = System.DateTime.Now.Second; //gets the current second!
						int PurchaseMinute = System.DateTime.Now.Minute; //gets the current minute!
						int PurchaseHour = System.DateTime.Now.Hour; //gets the current hour!
						// The days since 1 January 2000, so the count keeps rising across months.
						// For example, 4 January 2000 (day 3) at 10:05:07 gives 7 + 300 + 36000 + 259200 = 295507.
						int PurchaseDay = (System.DateTime.Now - new System.DateTime(2000, 1, 1)).Days; //gets the days since 2000!
						//adds up the seconds of the purchase time!
						int PurchaseTime = PurchaseSecond + (PurchaseMinute * 60) + (PurchaseHour * 60 * 60) + (PurchaseDay * 24 * 60 * 60);
						
						//counts the businesses the player owns..
						for (int i = 0; i < BusinessesAtStore.Length; i++)
						{
							//if the business is owned..
							if (PlayerPrefs.HasKey(BusinessesAtStore[i]))
							{
								// x counts owned businesses, including the one just bought, since
								// the key was set above.
								x++; //..increases output by 1 to ensure unlock is last!..
							}
						}

						//updates the currently buildings build time left!
						PlayerPrefs.SetInt(BusinessName + "BuildTime", PurchaseTime);

						//refreshes the update home to see the building, sets my saved data to 0..
						PlayerPrefs.SetInt("HomeUpdateDue", 0);
					}
					else
					{
						//sets the clip to the button error..
						ButtonMusicSource.clip = Error;
						//plays the button error..
						ButtonMusicSource.Play();
					}
				}
			}

			//when player has purchased building create building..
			int BuildingID = -1;
			//cycles through the array if keys are in array, building established!
			for (int y = 0; y < BusinessesAtStore.Length; y++)
			{
				//if the building keys are found within the data..
				if (PlayerPrefs.HasKey(BusinessesAtStore[y]))
				{
					//increases building ID by 1 everytime as it searches for chunks!
					BuildingID++;
				}
			}
		}
	}

	//scene change function for business selection and business case!
	public void GoToScene(string SceneName)
	{
		// The cover is parented to Canvas1, so it only shows if that canvas is active while the
		// scene loads.
		StartCoroutine(LoadScene(SceneName));
	}

	//shows the loader cover and loads the scene..
	IEnumerator LoadScene(string SceneName)
	{
		//instantiate the localy saved loader cover while the scene async loads!
		LoaderCoverInst = Instantiate(LoaderCoverPref);
		//sets the parent of the room for the loader cover instance..
		LoaderCoverInst.transform.SetParent(Canvas1.transform, false);

		//waits for the next frame..
		yield return new WaitForSeconds(0);

		//creates an operation for loading the scene!
		LoadingSceneOperation = SceneManager.LoadSceneAsync(SceneName);

		// Wait until the asynchronous scene fully loads..
		while (!LoadingSceneOperation.isDone)
		{
			// Yields a frame each loop. Control never returns after the new scene replaces this
			// one.
			yield return null; //returns the enumarator process(StartCoroutine) to unity!
		}
	}
}

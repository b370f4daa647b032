using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
	
public class EmploymentScript : MonoBehaviour {

	private string[] NavOptions = new string[] 			{"POS", "Arima", "Sando"}; 
	private string[] BenefitsPrivateNames = new string[]	{"Health Care", "Pension", "Sick Leave", "Vacation"};

	// public variables
	public GameObject Canvas1;

	public GameObject Content1;
	public GameObject EmploymentBase;
	public Text CashAmount;
	public GameObject BusinessName;
	public GameObject SelectedEmployeeFace;
	public GameObject[] Benefits;
	public Text[] BenefitsCostsAmount;
	public Text WageAmount;
	public Text TimeAmount;
	public GameObject HireButton;
	public GameObject EmployeeLocation;
	public GameObject LeftNav;
	public GameObject RightNav;
	public GameObject EmployeeListBase;
	public GameObject[] EmployeePos;
	public GameObject[] Loc_Employees_Inst;
	public GameObject[] POS_Employees;
	public GameObject[] Arima_Employees;
	public GameObject[] Sando_Employees;
	public GameObject EmployeeIndicatorPref;
	public GameObject EmployeeIndicatorInst;
	public GameObject EmployedByPref;
	public GameObject EmployedByInst;
	public GameObject EmployeeListLoaderPref;
	public GameObject EmployeeListLoaderInst;
	public GameObject BackGroundMusic;
	public AudioSource BackgroundMusicSource;
	public AudioClip Click;
	public AudioClip Error;
	public GameObject LoaderCoverPref;
	public GameObject LoaderCoverInst;
	
	// Private variables
	private int LocNavPos;
	private int HasEmployee;
	private int CanHire;
	private int CanHire2;
	private int ActualBenefitsCost;
	private int BaseMultiple = +1;
	private int HirePass = 1;
	private int[] BenefitsDefaultCosts = new int[]	{200, 200, 200, 200};
	private string[] AllBusinessNames = new string[] {"Lemonade Stand", "Hot Dog Cart", "Barber Shop", "Taxi Association", "PC Repair Shop", "Tire Shop"};
	AsyncOperation LoadingSceneOperation;


	// Built-In Functions
 	void Start () {
		 // Reference the build in audio
		BackgroundMusicSource = BackGroundMusic.GetComponent<AudioSource>();

		// Generate a Random Wage: THIS IS DEACTIVATED FOR NOW https://docs.unity3d.com/ScriptReference/Random.Range.html
		Debug.Log(Random.Range(100, 200));

		// I am using this for an empty object inside the animator "On" and "Off" https://docs.unity3d.com/ScriptReference/PlayerPrefs.SetString.html
		PlayerPrefs.SetString("None", "On");

		// 999 is the "nothing selected" sentinel that Update checks before it touches the
		// indicator, the face or the hire tests, so it must be written before the first Update
		// runs.
		PlayerPrefs.SetInt("EmployeePosInList", 999);
		
		// Sets the default employer on the betting parlor. Later you will link this to any building that you want to hire somebody for.
 		BusinessName.GetComponent<Animator>().Play(PlayerPrefs.GetString("Default_Employeer")); // lemonade stand by default

		// starts the location navigation position at POS --which is the default.		 
		EmployeeLocation.GetComponent<Animator>().Play(NavOptions[LocNavPos]);

		// this is the actual call to the coroutine that loads the list of employees.
		StartCoroutine (PrepNewList ());

		// Employee indicator, I put this here so that if/when i go back from the interview room to the list of employees, the indicator does not disappear.
		EmployeeIndicatorInst = Instantiate(EmployeeIndicatorPref); // This is the indicator that shows which employee is selected
			
		// Read the player prefs on run
		if (PlayerPrefs.HasKey ("Wage"))
		{
			WageAmount.text =  "$" + PlayerPrefs.GetInt ("Wage"); // This is the current amount for this employee
		}
		else
		{
			// if not, create this field and the value / currently not in use but could be used to save the game
			PlayerPrefs.SetInt ("Wage", 0);
			WageAmount.text =  "$" + PlayerPrefs.GetInt ("Wage"); // This is the current amount for this employee
		}
		// Read the player prefs on run
		if (PlayerPrefs.HasKey ("Time"))
		{
			TimeAmount.text =   "" + PlayerPrefs.GetInt ("Time") + " Days";
		}
		else
		{
			// Read the player prefs on run
			PlayerPrefs.SetInt ("Time", 0);
			TimeAmount.text =  "" + PlayerPrefs.GetInt ("Time") + " Days"; //This is the amount of days this employee has an in-game contract with you
		}

		// Benefits, This is a default set of costs for edit with a Random Generator, 
		for (int Index = 0; Index < BenefitsPrivateNames.Length; Index++) 
		{
			// Each benefit gets a new random cost in the range 100 to 999 every time the scene
			// starts, and all benefits are reset to "Off".
			BenefitsDefaultCosts[Index] = Random.Range(100, 1000);
			PlayerPrefs.SetString(BenefitsPrivateNames[Index],"Off");
		}
	}
	
	void Update () {
		
		// Local Variables
		HirePass = 1; //this is the final pass that is determining whether or not you can afford this employee
		HasEmployee = 0;
		CanHire2 = 0;
		int x = 0;
		
		// Update the cash value
		CashAmount.text =  "$" + PlayerPrefs.GetInt ("PlayerCash");
		
		// This checks to see if the enlistment is loaded yet or not. 999 is the default slot 
		if (PlayerPrefs.GetInt ("EmployeePosInList") != 999) {
			
			// This will update the place on the employee list with that selection
			EmployeeIndicatorInst.transform.SetParent (Content1.transform, false);
			// EmployeePos is indexed by the stored "EmployeePosInList", so any value other than
			// 999 has to be a valid slot in EmployeePos or this line throws every frame.
			EmployeeIndicatorInst.transform.localPosition = EmployeePos [PlayerPrefs.GetInt ("EmployeePosInList")].transform.localPosition;
			EmployeeIndicatorInst.GetComponent<RectTransform> ().localPosition = EmployeePos [PlayerPrefs.GetInt ("EmployeePosInList")].GetComponent<RectTransform> ().localPosition;
		
			// This will update the speech bubble with the new employee
			SelectedEmployeeFace.GetComponent<Animator> ().Play (PlayerPrefs.GetString ("EmployeeSelected"));
			
			// This will check against every building and if you already have one of this building, it will not allow you to hire twice.
			// it checks the multiple true/false situations one by one. And at each negative test, it adds another 1 to the total
			for (int y = 0; y < AllBusinessNames.Length; y++) {
				// A business key is only compared when it exists. A match means the selected
				// employee is already assigned to one of the businesses, and that blocks hiring.
				if (PlayerPrefs.HasKey (AllBusinessNames [y])) {
					if (PlayerPrefs.GetString (AllBusinessNames [y]) == PlayerPrefs.GetString ("EmployeeSelected")) {	
						HasEmployee = 1;// this tells us whether or not this is already hired
						HireButton.GetComponent<Animator> ().Play ("Owned");
					} else {
				// Do Nothing: Because the HasEmployee was not Incremented 
				}
				} else {
				// Do Nothing: Because the HasEmployee was not Incremented 
				}
			} // End -- Hire twice check

			// The demand checks run only when the employee is not already assigned.
			if (HasEmployee == 0) {
				// Employee Demands Check
				// if the wage hangs do not meet the employee's demands, then you cannot hire him -- cannot meet minimum wage demands
				if (PlayerPrefs.GetInt ("Wage") >= PlayerPrefs.GetInt ("WageDemand")) {

					// Do the same for the benefits.
					for (int Index = 1; Index < 5; Index++) {
						// Cancel because even one of the benefits if off will kill the requirement
						if (PlayerPrefs.GetString (PlayerPrefs.GetString ("BenefitDemand0" + Index)) == "On") {	
							// Do nothing because the benefit is approved
						} else {
							// Cancel, no Hire because one of the Benefits is off and does not line up with the employees requirements
							HirePass = 0;
							// Force the penthouse out of the loop because it's pretty senseless to keep going
							Index = 5;
						}
					}// End of Benefits check loop

					// This will let the player know that yes, they can hire
					// I have switched this from HirePass to CanHire to clarify its' usage
					if (HirePass == 1) {
						// CanHire only becomes 1 when both the wage and every demanded benefit
						// pass. Any failure resets it to 0 and turns the button off.
						CanHire = 1;
						Debug.Log ("test");
					} else {
						// Close the Hire button all the way, can hire is actually a switch lol
						HireButton.GetComponent<Animator> ().Play ("Off");
						CanHire = 0;
					}
				} else {
					// Close the Hire button all the way, can hire is actually a switch lol
					HireButton.GetComponent<Animator> ().Play ("Off");
					CanHire = 0;
				}
			} else {
				// An employee already hired can't be hired again, so the button stays "Owned"
				CanHire = 0;
			}

			Debug.Log("canhire=" + CanHire);
			
			// We do not want to run this code so loop u only have a negative HirePass.
			// the order of this should be fix now
			if (CanHire == 1) {

				// The cost is rebuilt from zero each frame by summing the random costs of the
				// benefits that are switched on. For example, two benefits on at 250 and 400 give
				// x = 650.
				for (int ID = 0; ID < BenefitsPrivateNames.Length; ID++) {
					if (PlayerPrefs.GetString (BenefitsPrivateNames [ID]) == "On") {	

						x += BenefitsDefaultCosts [ID];
					} else {
					
					}
				}

				// Sets the default benefit costs for this interaction
				ActualBenefitsCost = x; // the default cost for the benefits turned on 

				// Show all relevant and verify data is indeed there.
				Debug.Log ("Cash: " + PlayerPrefs.GetInt ("PlayerCash") + "totalBenCost: " + x);
		
				// Make sure he has enough cash for the benefits
				if (PlayerPrefs.GetInt ("PlayerCash") >= x) {
					// We have a go for hiring the employee, and his load on the player right now.
					CanHire2 = 1;
					HireButton.GetComponent<Animator> ().Play ("On");
					// This repeats the ownership check after the cash test, so the button is
					// switched off again if the employee matches any business value.
					for (int z = 0; z < AllBusinessNames.Length; z++) {
						if (PlayerPrefs.GetString (AllBusinessNames [z]) == PlayerPrefs.GetString ("EmployeeSelected")) {
							CanHire2 = 0;
							HireButton.GetComponent<Animator> ().Play ("Off");
						} else {
						// Do Nothing: We keep looking through until we match up or dont match up... or find user does not exist
						}
					} 
				} else if (PlayerPrefs.GetInt ("PlayerCash") < x) {
				
					// You do not have enough cash. // and the minimum wage for the job / Do Nothing
					CanHire2 = 0;
					HireButton.GetComponent<Animator> ().Play ("Off");
				
				} else {
				// No need for anything here
				}
				Debug.Log ("canhire 2 =" + CanHire2);
			} else {
				// HireEmployee acts only on CanHire2, so clearing it here stops a hire whenever
				// the demand checks fail.
				CanHire2 = 0;
			}
		}
		// The employee indicator is not here yet, might be the first time you widow has finished loading...
		// This means you are on the hire menu and when you enter to interview room it will destroy the object
		else {
			// This will shut off the hire button if the battery of tests in the later call did not completed
			HireButton.GetComponent<Animator> ().Play ("Off");
			CanHire = 0;
			// this will detach the employee prefab from any parent so that I can destroy it when i leave the hire screen
			EmployeeIndicatorInst.transform.SetParent (null, false);
			SelectedEmployeeFace.GetComponent<Animator> ().Play ("Default");
		}

		// Visual reminders of the status of your benefits to the user. Here they toggle on/off as per the variables found in benefit script.
		for (int Index = 0; Index < BenefitsPrivateNames.Length; Index++) 
		{		
			// Any state other than "Off" or "On" leaves that benefit's animator and text
			// unchanged.
			if (PlayerPrefs.GetString (BenefitsPrivateNames [Index]) == "Off")
			{
				Benefits[Index].GetComponent<Animator>().Play("Off");
				// Here we update their cost / for off reset to nothing
				BenefitsCostsAmount [Index].text = "";		
			} 
			else if (PlayerPrefs.GetString (BenefitsPrivateNames [Index]) == "On")
			{
				Benefits[Index].GetComponent<Animator>().Play("On");
				// Here we update their cost / for on, set the text up
				BenefitsCostsAmount [Index].text = "(- $" + BenefitsDefaultCosts[Index] + ")";		
			}
		}
		
		// This will disable but gray out the LeftNav when your on the beginning of the loop
		if (LocNavPos == 0)
		{
			LeftNav.GetComponent<Animator>().Play("Left Nav NA");
		}
		else
		{
			LeftNav.GetComponent<Animator>().Play("Left Nav");
		}
		
		// This will disable but gray out the RightNav when your on the end of the loop
		if (LocNavPos == NavOptions.Length - 1)
		{
			RightNav.GetComponent<Animator>().Play("Right Nav NA");
		}
		else
		{
			RightNav.GetComponent<Animator>().Play("Right Nav");
		}
	}
	
	// Player Interaction
	public void HireEmployee()
	{
		// prechecks cancel if not operable
		if (CanHire2 == 1) { //this is already performed on the hire button side but just to be safe I added that in.
			// Sets the Default Employer correctly
			PlayerPrefs.SetString (PlayerPrefs.GetString ("Default_Employeer"), PlayerPrefs.GetString ("EmployeeSelected"));

			// Subtract the cash you paid him
			PlayerPrefs.SetInt ("PlayerCash", AddValue (PlayerPrefs.GetInt ("PlayerCash"), -ActualBenefitsCost));

			// Create a file for the Wage with the name of the business
			for (int Index = 0; Index < AllBusinessNames.Length; Index++) {
				// The wage is saved only for businesses whose stored employee equals the
				// selection, which is the one written just above.
				if (PlayerPrefs.GetString ("EmployeeSelected") == PlayerPrefs.GetString (AllBusinessNames [Index])) { 
					PlayerPrefs.SetInt (AllBusinessNames [Index] + "Wage", PlayerPrefs.GetInt ("Wage")); // hires the employee
				} else {
				// Existance check on whether you already own one of this type of business is not necessary here. 
				// This already happens in a previous call. Refer to the Hire Button for this scripts update function
				}
			}
			// Sound effect
			BackgroundMusicSource.clip = Click;
			BackgroundMusicSource.Play();
		} else {
		// Sound effect
		// This repeats from the prechecks at the beggining of this function. It is not necessary but I included it here as well
		BackgroundMusicSource.clip = Error;
		BackgroundMusicSource.Play();
		}
	}

	// This will navigate between the incr and decr of the wage multiple
	public void NavigateWage(string Nav)
	{
		// This will Increment the Wage per artificial multipliers
		if (Nav == "Increase")
		{
			// Make sure your on a valid range of values
			if (PlayerPrefs.GetInt ("Wage") < 100)
			{				
				// Play a sound
				BackgroundMusicSource.clip = Click;
				BackgroundMusicSource.Play();

				PlayerPrefs.SetInt ("Wage", AddValue (PlayerPrefs.GetInt ("Wage"), BaseMultiple)); 
			} else {
				// Play a sound
				BackgroundMusicSource.clip = Error;
				BackgroundMusicSource.Play();		
			}
		}
		// This will Decrement the Wage per artificial multipliers
		else if (Nav == "Decrease")
		{
			// Make sure your on a valid range of values
			if (PlayerPrefs.GetInt ("Wage") > 0)
			{				
				// Play a sound
				BackgroundMusicSource.clip = Click;
				BackgroundMusicSource.Play();

				PlayerPrefs.SetInt ("Wage", AddValue (PlayerPrefs.GetInt ("Wage"), -BaseMultiple));
			} else {
				// Play a sound
				BackgroundMusicSource.clip = Error;
				BackgroundMusicSource.Play();
			}
		}
		else
		{
			// Debug the variable is not capturing the incoming text
		}
		
		// Update the Employee wage indicator /
		WageAmount.text = "$" + PlayerPrefs.GetInt ("Wage");
	}

	// This will navigate between the incr and decr of the contract time
	public void NavigateTime(string Nav)
	{
		// This will Increment the Time
		if (Nav == "Increase")
		{
			// Make sure your on a valid range of values
			if (PlayerPrefs.GetInt ("Time") < 6)
			{
				// Play a sound
				BackgroundMusicSource.clip = Click;
				BackgroundMusicSource.Play();

				PlayerPrefs.SetInt ("Time", AddValue (PlayerPrefs.GetInt ("Time"), 1));
			} else {
				// Play a sound
				BackgroundMusicSource.clip = Error;
				BackgroundMusicSource.Play();
			}
		}
		// This will Decrement the Time
		else if (Nav == "Decrease")
		{
			// Make sure your on a valid range of values
			if (PlayerPrefs.GetInt ("Time") > 0)
			{
				// Play a sound
				BackgroundMusicSource.clip = Click;
				BackgroundMusicSource.Play();

				// Negative call to our add function, which is how i subtract in c
				PlayerPrefs.SetInt ("Time", AddValue (PlayerPrefs.GetInt ("Time"), -1));
			} else {
				// Play a sound
				BackgroundMusicSource.clip = Error; 
				BackgroundMusicSource.Play();
			}
		}
		else
		{
			// Debug the variable is not capturing the incoming text
		}
		
		// Update the Employee contract length indicator /
		TimeAmount.text = "" + PlayerPrefs.GetInt ("Time") + " Days";
	}
	
	// This will update the navigation of the operation / Which employees from which field.
	public void LocationNav(string Direction)
	{
		// Check The list is loaded before you can go into a coroutine again, for some reason it was playing an error on ok playback./
		if (EmployeeListLoaderInst == null) 
		{
			// Press Prev
			if (Direction == "Prev") {
				// this will iterate more stuff once you are on here. Now the default is you are set to POS in on page load
				if (LocNavPos > 0) {

					// Play a sound
					BackgroundMusicSource.clip = Click;
					BackgroundMusicSource.Play();

					LocNavPos--; //Decrement the totals
					StartCoroutine (PrepNewList ()); //This will load the list of employees from a different location
					PlayerPrefs.SetString ("EmployeeSelected", "Default"); //on selecting a new list, this will clear the selection for one of the employees in the lsit
					// The selection is reset because the old slot index would point into a list
					// that is being replaced.
					PlayerPrefs.SetInt ("EmployeePosInList", 999); //on selecting a new list, this will clear the selection for one of the employees in the lsit
				} else {
					// Play a sound
					BackgroundMusicSource.clip = Error;
					BackgroundMusicSource.Play();
				}
			} 
			// Press Next
			else if (Direction == "Next") {
				// this will iterate more stuff once you are on here. Now the default is you are set to POS in on page load
				if (LocNavPos < NavOptions.Length - 1) {

					// Play a sound
					BackgroundMusicSource.clip = Click;
					BackgroundMusicSource.Play();
					
					LocNavPos++; //Increment the totals
					StartCoroutine (PrepNewList ()); //This will load the list of employees from a different location
					PlayerPrefs.SetString ("EmployeeSelected", "Default"); //on selecting a new list, this will clear the selection for one of the employees in the lsit
					PlayerPrefs.SetInt ("EmployeePosInList", 999); //on selecting a new list, this will clear the selection for one of the employees in the lsit
				} else {
					// Play a sound
					BackgroundMusicSource.clip = Error;
					BackgroundMusicSource.Play();
				}
			} else {
				//This means that i pressed neither left or right
			}
			// This is the visual indicator of what fields the employees are in
			EmployeeLocation.GetComponent<Animator> ().Play (NavOptions [LocNavPos]);
		} else {
			// Do Nothing because the user is not loaded yet, the loading icon is out
		}
	}
	
	// Benefit Navigation
	// This function will turn the indicators for your benefits off and on
	public void ToggleBenefits(string BenefitName)
	{
		// If statements set up here to make the system infallible.
		if (PlayerPrefs.HasKey (BenefitName))
		{
			// if off, switch on
			if (PlayerPrefs.GetString (BenefitName) == "Off")
			{
				
				// Play a sound
				BackgroundMusicSource.clip = Click;
				BackgroundMusicSource.Play();

				PlayerPrefs.SetString (BenefitName, "On");
			}
			// if on, switch off
			else if (PlayerPrefs.GetString (BenefitName) == "On")
			{
				// Play a sound
				BackgroundMusicSource.clip = Click;
				BackgroundMusicSource.Play();

				PlayerPrefs.SetString (BenefitName, "Off");
			}
			else
			{
				// File exists but does not contain any data
			}
		} else {
			// Unknown benefit names start out disabled.
			PlayerPrefs.SetString(BenefitName, "Off");
		}
		
	}
	
	// this function will create the necessary objects to the scene
	void ListEmployeesOfLoc () 
	{
		
		// Sando has no branch here, unlike in PrepNewList.
		if (NavOptions [LocNavPos] == "POS") {
			for (int Employees_POS_Index = 0; Employees_POS_Index < 10; Employees_POS_Index++) {
				// This with validate if this this index is not empty to prevent errors from occurring
				if (POS_Employees [Employees_POS_Index] != null)
				{
					Loc_Employees_Inst [Employees_POS_Index] = Instantiate (POS_Employees [Employees_POS_Index]);
					Loc_Employees_Inst [Employees_POS_Index].transform.SetParent (Content1.transform, false);
					// Set transforms 
					Loc_Employees_Inst [Employees_POS_Index].transform.localPosition = EmployeePos [Employees_POS_Index].transform.localPosition;
					Loc_Employees_Inst [Employees_POS_Index].GetComponent<RectTransform> ().localPosition = EmployeePos [Employees_POS_Index].GetComponent<RectTransform> ().localPosition;
				} else {
					// Do nothing, do not create because it does not exist
				}
			}
		} else if (NavOptions [LocNavPos] == "Arima") {
			for (int Employees_POS_Index = 0; Employees_POS_Index < 10; Employees_POS_Index++) {
				// This with validate if this this index is not empty to prevent errors from occurring
				if (Arima_Employees [Employees_POS_Index] != null)
				{
				Loc_Employees_Inst [Employees_POS_Index] = Instantiate (Arima_Employees [Employees_POS_Index]);
				Loc_Employees_Inst [Employees_POS_Index].transform.SetParent (Content1.transform, false);
				// Set transforms 
				Loc_Employees_Inst [Employees_POS_Index].transform.localPosition = EmployeePos [Employees_POS_Index].transform.localPosition;
				Loc_Employees_Inst [Employees_POS_Index].GetComponent<RectTransform> ().localPosition = EmployeePos [Employees_POS_Index].GetComponent<RectTransform> ().localPosition;
				} else {
					// Do nothing, do not create because it does not exist
				}
			}
		}
		
	}// End - void ListEmployeesOfLoc (string)

	// This will automatically update the list in a deterministic fashion. What this means is that it will highlight where there is a shortage and cleanup everything there and load the required employees only / cano pito.
	IEnumerator PrepNewList () 
	{

		// This will start the animation iterator.
		// animates the object into existance
		if (EmployeeListLoaderInst == null) 
		{
		EmployeeListLoaderInst = Instantiate(EmployeeListLoaderPref);
		EmployeeListLoaderInst.transform.SetParent (Canvas1.transform, false);
		EmployeeListLoaderInst.transform.localPosition = EmployeeListBase.transform.localPosition;
		EmployeeListLoaderInst.GetComponent<RectTransform> ().localPosition = EmployeeListBase.GetComponent<RectTransform> ().localPosition;
		EmployeeListLoaderInst.GetComponent<Animator>().Play("Loading");
		}

		// Lets start the countdown, this is dumb it should be a function but then I will have to rewrite all the coroutines
		for (int Employees_POS_Index = 9; Employees_POS_Index > -1; Employees_POS_Index--) {
			
			// Empty the fields / one at the time
			if (Loc_Employees_Inst != null) {
				//This index is full / delete the instance of the object in this slot in the itterator for the empty array
				Destroy (Loc_Employees_Inst [Employees_POS_Index]);
				//This will wait with some visual effect before emptying out the next cart. / clean the belt
				yield return new WaitForSeconds (0.05f); //This will produce a really sexy effect / NICE
			} else {
				// Do Nothing
			}
		}
	
		// Wait before doing anything else
		yield return new WaitForSeconds (0.0f); 

		// The three lists must hold at least 10 entries, as must EmployeePos and
		// Loc_Employees_Inst, because all ten slots are indexed.
		if (NavOptions [LocNavPos] == "POS") {
			for (int Employees_POS_Index = 0; Employees_POS_Index < 10; Employees_POS_Index++) { 
				// This with validate if this this index is not empty to prevent errors from occurring
				if (POS_Employees [Employees_POS_Index] != null)
				{
					// Here we create the new objects
					Loc_Employees_Inst [Employees_POS_Index] = Instantiate (POS_Employees [Employees_POS_Index]);
					Loc_Employees_Inst [Employees_POS_Index].transform.SetParent (Content1.transform, false);
					// Set transforms 
					Loc_Employees_Inst [Employees_POS_Index].transform.localPosition = EmployeePos [Employees_POS_Index].transform.localPosition;
					Loc_Employees_Inst [Employees_POS_Index].GetComponent<RectTransform> ().localPosition = EmployeePos [Employees_POS_Index].GetComponent<RectTransform> ().localPosition;

					//This will wait with some visual effect before emptying out the next cart. / clean the belt
					yield return new WaitForSeconds (0.09f); //This will produce a really sexy effect / NICE
					} else {
					// Do nothing, do not create because it does not exist
					}
			}

			// This will destroy the little loader once the objects are loaded and finished
			Destroy (EmployeeListLoaderInst);

		} else if (NavOptions [LocNavPos] == "Arima") {
			for (int Employees_POS_Index = 0; Employees_POS_Index < 10; Employees_POS_Index++) {
				// This with validate if this this index is not empty to prevent errors from occurring
				if (Arima_Employees [Employees_POS_Index] != null)
				{
					// Here we create the new objects
					Loc_Employees_Inst [Employees_POS_Index] = Instantiate (Arima_Employees [Employees_POS_Index]);
					Loc_Employees_Inst [Employees_POS_Index].transform.SetParent (Content1.transform, false);
					// Set transforms 
					Loc_Employees_Inst [Employees_POS_Index].transform.localPosition = EmployeePos [Employees_POS_Index].transform.localPosition;
					Loc_Employees_Inst [Employees_POS_Index].GetComponent<RectTransform> ().localPosition = EmployeePos [Employees_POS_Index].GetComponent<RectTransform> ().localPosition;

					//This will wait with some visual effect before emptying out the next cart. / clean the belt
					yield return new WaitForSeconds (0.09f); //This will produce a really sexy effect / NICE
				} else {
					// Do nothing, do not create because it does not exist
				}
			}

			// This will destroy the little loader once the objects are loaded and finished
			Destroy (EmployeeListLoaderInst);
		} 
		else if (NavOptions [LocNavPos] == "Sando") {
			for (int Employees_POS_Index = 0; Employees_POS_Index < 10; Employees_POS_Index++) {
				// This with validate if this this index is not empty to prevent errors from occurring
				if (Sando_Employees [Employees_POS_Index] != null)
				{
					// Here we create the new objects
					Loc_Employees_Inst [Employees_POS_Index] = Instantiate (Sando_Employees [Employees_POS_Index]);
					Loc_Employees_Inst [Employees_POS_Index].transform.SetParent (Content1.transform, false);
					// Set transforms 
					Loc_Employees_Inst [Employees_POS_Index].transform.localPosition = EmployeePos [Employees_POS_Index].transform.localPosition;
					Loc_Employees_Inst [Employees_POS_Index].GetComponent<RectTransform> ().localPosition = EmployeePos [Employees_POS_Index].GetComponent<RectTransform> ().localPosition;

					//This will wait with some visual effect before emptying out the next cart. / clean the belt
					yield return new WaitForSeconds (0.09f); //This will produce a really sexy effect / NICE
				} else {
					// Do nothing, do not create because it does not exist
				}
			}
			// This will destroy the little loader once the objects are loaded and finished
			Destroy (EmployeeListLoaderInst);
		}
	}
	// Utilities
	int AddValue(int Variable, int ValueToAdd) 
	{
		Debug.Log("XX" + Variable);
		return Variable + ValueToAdd;
	}// End- int AddValue(int, int)
	
	// Scene Loader
	public void GoToScene(string SceneName) 
	{
		StartCoroutine (LoadScene (SceneName));
	} // End void GoToScene(string)
	
	// Scene Loader with animation
	IEnumerator LoadScene(string SceneName)
	{
		// spawn object
		LoaderCoverInst = Instantiate (LoaderCoverPref);
		LoaderCoverInst.transform.SetParent (Canvas1.transform, false);
		yield return new WaitForSeconds (0.0f);
		// The cover stays on screen until the new scene replaces this one.
		LoadingSceneOperation = SceneManager.LoadSceneAsync (SceneName);
		while (!LoadingSceneOperation.isDone) {
			yield return 0;
		}
	} // End IEnumerator LoadScene(string)
	
} // End EmploymentScript/MonoBehavior

using UnityEngine;
using System;

public class FinishButton : MonoBehaviour {

	/// <summary>
	/// FinishButton.cs
	/// This Script is used to finish a building with gems
	/// UI button
	/// </summary>
	// Finish building with gems button -shortcut
	
	// Prefab for the Prompt Finish lsit
	public GameObject[] FinishPrefab;
	
	// Array for the Base Building Names
	private string[] BuildingBusinessName = new string[]{"BuildingBusiness01",	"BuildingBusiness02",	"BuildingBusiness03",	"BuildingBusiness04",	"BuildingBusiness05",	"BuildingBusiness06"};
	
	// Array of the business names
	private string[] BusinessName = new string[]{"Lemonade Stand",		"Hot Dog Cart",			"Barber Shop",			"Taxi Association",		"PC Repair Shop",		"Tire Shop"};
	
	// Array of building times
	private int[] BusinessBuildTime  = new int[]	{	150, 					300,					600,					1200,					2400,					4800,					9600,	19200,	40000		}; // seconds
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Public Functions
	
	// This Function will attempt to finish the clicked building with Gems.
	public void FinishBuildingWithGems(int PosOnHome)
	{
		// Identify which buildings are on the Home screen list and in what position.
		string[] BuildingNames 	= new string[]{"",""  ,""   ,""    ,""  ,""   }; //Array for the Names
		int[] 	 BuildingTimes	= new int[]{0 ,0   ,0    ,0     ,0   ,0    }; //Array for the Build Times
		int 	 BuildingCount	= 0;
		
		// Only businesses that have a saved start time are packed into the list in order.
		// PosOnHome indexes this packed list, so it must be less than BuildingCount.
		for (int Index = 0; Index < BusinessName.Length; Index++)
		{
			// Check for each building. If found, Increment
			if (PlayerPrefs.HasKey( BusinessName[Index] + "BuildTime"))
			{
				BuildingNames[BuildingCount] = BusinessName[Index];
				BuildingTimes[BuildingCount] = BusinessBuildTime[Index];
				BuildingCount++;
			} else {
				// Do nothing
			}
		}
		
		// Contruct the name of the build that was requested for Gemification
		// This is the current building name
		string BuildName = string.Empty + BuildingNames[PosOnHome] + "BuildTime";
		//Check
		Debug.Log ("Build names: '" + BuildName + "'");
		
		// Evaluate the time remaining and consolidate into minutes to remove the seconds. Will return gems to finish.
		int SysSec  = DateTime.Now.Second;
		// The time is counted as seconds since 1 January 2000, so it keeps rising across months.
		int SysMin  = DateTime.Now.Minute * 60;
		int SysHr   = DateTime.Now.Hour * 60 * 60;
		int SysDay  = (DateTime.Now - new DateTime(2000, 1, 1)).Days * 24 * 60 * 60;
		int SysTime = SysSec + SysMin + SysHr + SysDay;
		// This assumes the stored BuildTime value uses the same day-based seconds.
		int TimeElapsed 	= SysTime - PlayerPrefs.GetInt(BuildName);

		// Remaining build time in seconds; none is left once the build time has passed
		TimeElapsed = Math.Max(0, BuildingTimes[PosOnHome] - TimeElapsed);

		// check
		Debug.Log ("SysTime: " + SysTime + "   Building Time: " + PlayerPrefs.GetInt(BuildName) + "   time elaps: " + TimeElapsed);
		
		// The build time remaining in minutes, calculated for in minutes.
		int TimeInMin = (TimeElapsed / 60) + 1;
		
		// Does the player have enough gems?
		if (PlayerPrefs.GetInt ("PlayerGems") >= TimeInMin)
		{
			// Pay the price, reset the disabled indicator and mark as done.
			PlayerPrefs.SetInt ("PlayerGems", AddValue(PlayerPrefs.GetInt ("PlayerGems"), -TimeInMin));
			// Setting the start time to 0 makes the elapsed time huge, so the build reads as
			// finished.
			PlayerPrefs.SetInt(BuildName, 0);
		} else {
			// Do nothing.
		}
	}

	
	// Private Functions
	
	// A utility to add values 
	int AddValue(int Variable, int ValueToAdd) 
	{
		// Check
		Debug.Log("XX" + Variable);
		
		// Add them up
		return Variable + ValueToAdd;
	}// End - int AddValue(int, int)
}// End - FinishButton.cs/MonoBehavoiur

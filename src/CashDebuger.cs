using UnityEngine;

public class CashDebuger : MonoBehaviour {

	// For the sing + and - cash buttons
	// This will populate the various parts of the game with specific values

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Utility
	// A utility to add values 
	int AddValue(int Variable, int ValueToAdd) 
	{
		// Plain int addition with no overflow check.
		return Variable + ValueToAdd;
	}

	// Functions
	// This will add one dollar when pressed
	public void AddCash()
	{
		// This will set cash with an increment of one
		PlayerPrefs.SetInt ("PlayerCash", AddValue(PlayerPrefs.GetInt ("PlayerCash"), 1));
	}

	// This will subtract one dollar when pressed
	public void SubtractCash()
	{
		// This will set cash with a decrement of one
		PlayerPrefs.SetInt ("PlayerCash", AddValue(PlayerPrefs.GetInt ("PlayerCash"), -1));
	}

} // End CashDebuger / MonoBehaviour

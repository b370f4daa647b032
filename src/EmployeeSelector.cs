/*
 * Receives UI selections and stores them in PlayerPrefs for other scripts to read: the chosen
 * employee code, the touched list position, and a wage and four benefit demands, with a click
 * sound from BackGroundMusic's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmployeeSelector : MonoBehaviour {

	public GameObject BackGroundMusic;
	public AudioSource BackgroundMusicSource;

	public AudioClip Click;
	public AudioClip Error;

	// Use this for initialization
	void Start () {
		BackgroundMusicSource = BackGroundMusic.GetComponent<AudioSource> ();	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Toggles: choosing the stored code again clears it to "Default", without a sound.
	/// </summary>
	public void SelectEmployee(string EmployeeCode){
		if (PlayerPrefs.GetString ("EmployeeSelected") != EmployeeCode) {
			PlayerPrefs.SetString ("EmployeeSelected", EmployeeCode);

			BackgroundMusicSource.clip = Click;
			BackgroundMusicSource.Play ();
		} else {
			PlayerPrefs.SetString ("EmployeeSelected", "Default");
		}
	}

	/// <summary>
	/// Also toggles, using 999 for no position; the click sound plays either way.
	/// </summary>
	public void TouchEmployee(int EmployeePosInList){
		Debug.Log ("Touched pressed");
		if (PlayerPrefs.GetInt ("EmployeePosInList") != EmployeePosInList) {
			PlayerPrefs.SetInt ("EmployeePosInList", EmployeePosInList);

			BackgroundMusicSource.clip = Click;
			BackgroundMusicSource.Play ();
		} else {
			BackgroundMusicSource.clip = Click;
			BackgroundMusicSource.Play ();
			PlayerPrefs.SetInt ("EmployeePosInList", 999);
		}
	}

	/// <summary>
	/// Stored as given, with no range check.
	/// </summary>
	public void SetWageDemand(int WageDemand){
		PlayerPrefs.SetInt ("WageDemand", WageDemand);
	}

	/// <summary>
	/// Each benefit setter writes its own fixed key.
	/// </summary>
	public void SetBenefitDemand01(string Benefit01){
		PlayerPrefs.SetString ("BenefitDemand01", Benefit01);
	}

	public void SetBenefitDemand02(string Benefit02){
		PlayerPrefs.SetString ("BenefitDemand02", Benefit02);
	}

	public void SetBenefitDemand03(string Benefit03){
		PlayerPrefs.SetString ("BenefitDemand03", Benefit03);
	}

	public void SetBenefitDemand04(string Benefit04){
		PlayerPrefs.SetString ("BenefitDemand04", Benefit04);
	}
}

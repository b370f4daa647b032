/*
 * Handles gem-related buttons: a rewarded ad that grants 5 PlayerGems when watched to the end, and
 * a conversion that trades gems for 1000 PlayerCash, with click, error and cash sounds played
 * through ButtonAudio's AudioSource, which Start fetches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class DiamondsScript : MonoBehaviour {

	private int AdCheckState;

	public GameObject ButtonAudio;
	public AudioClip Click;
	public AudioClip Error;
	public AudioClip Chashing;
	public AudioSource ButtonMusicSource;

	// Use this for initialization
	void Start () {
		ButtonMusicSource = ButtonAudio.GetComponent<AudioSource> ();	
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void ShowAd(){

		ButtonMusicSource.clip = Click;
		ButtonMusicSource.Play ();
		AdCheckState = 0;
		StartCoroutine (CheckForAd());
		}

	public void Lock(){
		
		ButtonMusicSource.clip = Error;
		ButtonMusicSource.Play ();
		}

	/// <summary>
	/// Polls once per pass until an ad is ready, shows it, and sets AdCheckState to 1 to end the
	/// loop; ShowAd resets it to 0 so each press polls afresh.
	/// </summary>
	IEnumerator CheckForAd() {
		while (AdCheckState == 0) {
		// Check if the ads are ready:
		if (Advertisement.IsReady ()) {
				Advertisement.Show ("rewardedVideo", new ShowOptions () {
					resultCallback = HandleAdResult
				});
				AdCheckState = 1;
			} else {
				
				Debug.Log ("Ad not ready!");
			}

			// Wait until next frame
			yield return new WaitForSeconds (0f);
		}

		yield return new WaitForSeconds (0f);
	}

	private void HandleAdResult(ShowResult result) {
		switch (result) {

		// The player has watched the ad
		case ShowResult.Finished:
			Debug.Log ("Ad finished");
			PlayerPrefs.SetInt ("PlayerGems", AddValue (PlayerPrefs.GetInt ("PlayerGems"),5));
			break;

		// The player has skipped the video
		case ShowResult.Skipped:
			Debug.Log ("Ad did not finish");
			break;

		// There was an error
		case ShowResult.Failed:
			Debug.Log ("Ad did not show");
			break;
		}
	}

	int AddValue(int Variable, int ValueToAdd){
		return Variable + ValueToAdd;
	} 

	/// <summary>
	/// Succeeds when gems are at least ConvertCost; e.g. 12 gems at cost 10 leave 2 gems and add
	/// 1000 cash. Otherwise nothing changes and the error sound plays.
	/// </summary>
	public void ConvertDiamonds(int ConvertCost){

		if ( PlayerPrefs.GetInt ("PlayerGems") >= ConvertCost) {
			PlayerPrefs.SetInt ("PlayerGems", AddValue (PlayerPrefs.GetInt ("PlayerGems"), -ConvertCost));
			PlayerPrefs.SetInt ("PlayerCash", AddValue (PlayerPrefs.GetInt ("PlayerCash"), 1000));

			ButtonMusicSource.clip = Chashing;
			ButtonMusicSource.Play ();
		} else {
			ButtonMusicSource.clip = Error;
			ButtonMusicSource.Play ();
		}
	}
		
}

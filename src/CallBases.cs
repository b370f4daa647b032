using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drops base pop-ups in from above the screen with a small bounce, then parks them exactly on
/// BasePos.
/// </summary>
public class CallBases : MonoBehaviour {
	//the initialized var for the Canvas gameobject..
	public GameObject Canvas1;
	//..the RemoverPos gameobject..
	public GameObject RemoverPos;
	//..the RemoverPrefab gameobject..
	public GameObject RemoverPref;
	//..the RemoverInstance gameobject..
	public GameObject RemoverInst;
	//..the BasePos gameobject..
	public GameObject BasePos;
	//..the instantiable mechanism for the bases at Scene 1!
	public GameObject BaseInst;
	//..the initialize var for the button audio..
	public GameObject ButtonAudio;
	//..the initiantiable clip for the button click sound..
	public AudioClip Click;
	//..the initiantiable clip for the button error sound..
	public AudioClip Error;
	//..the initiantiable source for the button audio source..
	public AudioSource ButtonMusicSource;

	// Use this for initialization
	void Start () {
		//sets the button click audio!
		ButtonMusicSource = ButtonAudio.GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {

	}

	//calls the base..
	public void CallBase(GameObject CalledBase)
	{
		//sets the clip to the button click..
		ButtonMusicSource.clip = Click;
		//plays the button click..
		ButtonMusicSource.Play();

		// The click sound plays right away, while the pop-up appears 0.1 seconds later in the
		// coroutine.
		StartCoroutine(PopBase(CalledBase));
	}

	//instantiates the selected prefab.
	IEnumerator PopBase(GameObject CalledBaseForIE)
	{
		//adds a wait for seconds to wait till the wait for scene has finished!
		yield return new WaitForSeconds(0.1f);

		//var for the local Yaxis position setup..
		float YaxisPos = 0.0f;

		//instantiates the base pop-up! Each call moves its own, so a second base called meanwhile
		//doesn't take over the first one's.
		GameObject BaseInst = Instantiate(CalledBaseForIE); //creates the basepopup!
		//sets the parent of the base pop-up instance..
		BaseInst.transform.SetParent(Canvas1.transform, false);
		//Sets the origonal position of the base to the base position!
		BaseInst.transform.localPosition = BasePos.transform.localPosition;
		BaseInst.GetComponent<RectTransform>().localPosition
		= BasePos.GetComponent<RectTransform>().localPosition;

		//gets local y axis of the the pop-up gameobject..
		YaxisPos = BaseInst.transform.localPosition.y;
		//changes the basepopup position to the max screen level..
		BaseInst.transform.localPosition = new Vector2
			//changes x axis position to the main base x axis position!
			//because after it sets the y axis the posair wont be on the middle!
			(BaseInst.transform.localPosition.x
			//changes y axis to the max screen level!
			,YaxisPos + 500f);

		//sets a while loop to the base playeroff screen to the basepos screen!
		while (BaseInst.transform.localPosition.y > BasePos.transform.localPosition.y - 10)
		{
			//makes the base move down 40 units and has 0 delay for the frames per second!
			BaseInst.transform.Translate(Vector2.down * 40);
			// Starting 500 units above, 40-unit steps reach below BasePos - 10 in about 13 frames,
			// to roughly 20 below.
			yield return new WaitForSeconds(0f);
		}

		//sets a while loop to the base base pos to the main screen pos!
		while (BaseInst.transform.localPosition.y <= BasePos.transform.localPosition.y)
		{
			//makes the base move up 5 units and has 0 delay for the frames per second!
			BaseInst.transform.Translate(Vector2.up * 5);
			// Creeps up 5 units per frame until just past BasePos, giving a small bounce. The next
			// line snaps the panel back to BasePos exactly.
			yield return new WaitForSeconds(0f);
		}

		//sets the instance to the base position(locksit there)..
		BaseInst.transform.localPosition = BasePos.transform.localPosition;

		//adds a wait for seconds to wait till the wait for scene has finished!
		yield return new WaitForSeconds(6);
	}
}

using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Slides base panels off the screen and shows a loader cover during scene loads. Canvas1, BasePos
/// and LoaderCoverPref must be assigned before either public method runs.
/// </summary>
public class BaseRemover : MonoBehaviour {
	//initialized a var for the Canvas gameobject..
	public GameObject Canvas1;
	//..LoaderCover prefab..
	public GameObject LoaderCoverPref;
	//..LoaderCover instance..
	public GameObject LoaderCoverInst;
	//..BasePos gameobject..
	public GameObject BasePos;

	//..AsyncOperation to load the scene..
	AsyncOperation LoadingSceneOperation;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}

	//delay function for the game when the base is removed.
	public void RemoveBase(GameObject BaseToRemove)
	{
		// Runs as a coroutine so the slide animates across frames. A second call for the same base
		// starts a second, overlapping slide.
		StartCoroutine(RemoveBaseIE(BaseToRemove));
	}

	//moves the base off the screen and destroys it.
	IEnumerator RemoveBaseIE(GameObject BaseToRemoveForIE)
	{
		//adds a wait for seconds to wait till the wait for scene has finished!
		yield return new WaitForSeconds(0.1f);

		//sets a while loop to the base playeroff screen to the basepos screen!
		while (BaseToRemoveForIE.transform.localPosition.y > BasePos.transform.localPosition.y - 10)
		{
			//makes the base move down 10 units and has 0 delay for the frames per second!
			BaseToRemoveForIE.transform.Translate(Vector2.down * 10);
			// A zero wait still yields, so the base moves 10 units per frame rather than all at
			// once. The speed therefore depends on frame rate.
			yield return new WaitForSeconds(0f);
		}

		//sets a while loop to the base pos to the max screen pos!
		while (BaseToRemoveForIE.transform.localPosition.y < BasePos.transform.localPosition.y + 500)
		{
			//makes the base move up 50 units and has 0 delay for the frames per second!
			BaseToRemoveForIE.transform.Translate(Vector2.up * 50);
			// The panel dips about 10 units below BasePos first, then rises until it is 500 units
			// above BasePos before it is destroyed.
			yield return new WaitForSeconds(0f);
		}

		//destroy gameobject up once it leaves the screen!
		Destroy(BaseToRemoveForIE);

		//resets tutorial by deleting key and creating a new one!
		if(PlayerPrefs.HasKey("Tutorial") && PlayerPrefs.GetInt("Tutorial") == 1)
		{
			// Tutorial step 1 is removed entirely, and the interruption flag records that the
			// player closed a base mid-tutorial.
			PlayerPrefs.DeleteKey("Tutorial");
			// The flag stays 1 once set, and this code never clears it.
			PlayerPrefs.SetInt("TutorialInterupt", 1);
		}

		// Checked after the step 1 branch, which deletes the key, so a value of 1 can never also
		// advance to 3 here.
		if (PlayerPrefs.HasKey("Tutorial") && PlayerPrefs.GetInt("Tutorial") == 2)
		{
			// Closing a base during tutorial step 2 moves the tutorial on to step 3.
			PlayerPrefs.SetInt("Tutorial", 3);
		}
	}

	//function for loading the loading screen with the correct scene name!
	public void GoToScene(string SceneName)
	{
		// Each call creates its own cover instance. Calling twice before the load finishes stacks
		// two covers and starts two loads.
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
			// The coroutine ends when the old scene unloads, so this loop only holds the frame
			// until Unity switches scenes.
			yield return null; //returns the enumarator process(StartCoroutine) to unity!
		}
	}
}

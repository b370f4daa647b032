/*
 * Runs a staged first-play tutorial whose progress is the integer under the PlayerPrefs key
 * "Tutorial". Each stage has a Pop coroutine that creates a notification prefab on a canvas and
 * slides it in. A paired Remove coroutine polls PlayerPrefs until a condition holds, slides the
 * notification out and destroys it. Many Remove coroutines then store the next stage and start the
 * next Pop. Start resumes from the stored stage, and Update reacts to stage values and flags that
 * change while the scene is open. GoToScene covers the screen and loads another scene
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Fields are assigned in the Inspector. Each NotificationPosNN is an anchor whose local position
/// both places the matching instance and bounds its slide. Each NotificationInstNN holds the live
/// copy that the Pop and Remove coroutines of that step share.
/// </summary>
public class TutorialScript : MonoBehaviour {

    	//---------//
    	//Variables//
    	//---------//

	//Canvas
    	public GameObject Canvas1;	
    	/// <summary>
    	/// Canvas1 hosts the welcome fader, the loader cover and notifications 00, 01, 02 and 08.
    	/// Canvas2 hosts notifications 03 to 07.
    	/// </summary>
    	public GameObject Canvas2;	
    	public GameObject BSCanvas;				
	
	//Business Store Content Parent
	public GameObject BSContent;

	//Welcome Fader
	public GameObject FaderPref;				
	/// <summary>
	/// Both instances are created in Start on a first run and destroyed two seconds later by
	/// RemoveFaderAndText.
	/// </summary>
	public GameObject FaderInst;			
	public GameObject WelTXTPref;			
	public GameObject WelTXTInst;			
	
	//Notification
	public GameObject NotificationPos;			
	/// <summary>
	/// The unnumbered trio is step 00, the go-to-store prompt. Its instance field is reused when
	/// Update replays that prompt.
	/// </summary>
	public GameObject NotificationPref;			
	public GameObject NotificationInst;			
	public GameObject NotificationPos01;			
	public GameObject NotificationPref01;			
	public GameObject NotificationInst01;			
	public GameObject NotificationPos02;			
	public GameObject NotificationPref02;			
	public GameObject NotificationInst02;			
	public GameObject NotificationPos03;			
	public GameObject NotificationPref03;			
	public GameObject NotificationInst03;			
	public GameObject NotificationPos04;			
	public GameObject NotificationPref04;			
	public GameObject NotificationInst04;			
	public GameObject NotificationPos05;			
	public GameObject NotificationPref05;			
	public GameObject NotificationInst05;			
	public GameObject NotificationPos06;			
	public GameObject NotificationPref06;			
	public GameObject NotificationInst06;			
	public GameObject NotificationPos07;			
	public GameObject NotificationPref07;			
	public GameObject NotificationInst07;			
	public GameObject NotificationPos08;			
	public GameObject NotificationPref08;			
	public GameObject NotificationInst08;			
	
	//Cover
	public GameObject LoaderCoverPref;			
	/// <summary>
	/// LoaderCoverInst is never destroyed here; it stays up while LoadScene runs.
	/// </summary>
	public GameObject LoaderCoverInst;			
	
	//AUDIO
	public GameObject BackGroundMusic;			
	public AudioClip Click;					
	public AudioClip PING;							
	/// <summary>
	/// Filled in Start from BackGroundMusic. Every Pop coroutine plays PING through it, so Start
	/// must run before any of them.
	/// </summary>
	public AudioSource BackgroundMusicSource;

	//Loading Scene
	private AsyncOperation LoadingSceneOperation;
	/// <summary>
	/// BusinessesDetectForTut sets this to 1 and Update resets it to 0 once the stage is 1. A press
	/// made at another stage stays latched until the stage becomes 1.
	/// </summary>
	int BusinessStorePressed = 0;
	/// <summary>
	/// Set to 1 once the stage-4 pair has started, so Start and Update launch notification 03 at
	/// most once per component lifetime; nothing resets it.
	/// </summary>
	int FinishCheck = 0;

	// Use this for initialization
	void Start () 
	{


		//Set Audio
		BackgroundMusicSource = BackGroundMusic.GetComponent<AudioSource>();					
			
		//Tutorial True
		if(PlayerPrefs.HasKey("Tutorial") && PlayerPrefs.GetInt("Tutorial") < 12)		
		{


		}	
		else if(PlayerPrefs.GetInt("Tutorial") == 4 && FinishCheck == 0)
		{
			StartCoroutine(PopFinishBuilding());
			StartCoroutine(RemovePop03());		
			FinishCheck = 1;

		}

		//Start FInish BUilding
		if(PlayerPrefs.GetInt("Tutorial") == 4 && FinishCheck == 0)
		{
			// Resuming at stage 4 shows the finish-building notification and arms its remover.
			// Setting FinishCheck here stops Update from starting the same pair on the next frame.
			StartCoroutine(PopFinishBuilding());
			StartCoroutine(RemovePop03());		
			FinishCheck = 1;
		}
		
		//Tutorial False
		if(!PlayerPrefs.HasKey("Tutorial") || PlayerPrefs.GetInt("Tutorial") == 0)
		{
			
			//Create Welcome Scene
			FaderInst = Instantiate(FaderPref);
			// Reached when the key is missing (GetInt then reads 0) or holds 0, so an unfinished
			// welcome restarts from scratch. worldPositionStays false keeps each prefab's own
			// layout relative to Canvas1.
			FaderInst.transform.SetParent(Canvas1.transform, false);
			WelTXTInst = Instantiate(WelTXTPref);
			WelTXTInst.transform.SetParent(Canvas1.transform, false);
			

			//Set Player Prefs
			PlayerPrefs.SetInt("Tutorial", 0);


			//Start Coroutine
			StartCoroutine(RemoveFaderAndText());		
			// Both coroutines count from this frame. The fader and text go after 2 seconds, and
			// the go-to-store prompt begins sliding in after the same 2 seconds, so one replaces
			// the other.
			StartCoroutine(PopGotoBusinessStore());

		}

		//Start Purchase Goods coroutine
		if(PlayerPrefs.GetInt("Tutorial") == 6)
		{		
			// Resuming at stage 6 recreates the goods prompt. RemovePurchaseGoods also waits for
			// NotificationInst04 to exist, so the prompt's one-second delay does not matter.
			StartCoroutine(PopPurchaseGoods());
			StartCoroutine(RemovePurchaseGoods());
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Tutorial
		if(!PlayerPrefs.HasKey("Tutorial") && PlayerPrefs.GetInt("TutorialInterupt") == 1)
		{
			// Runs when the stage key has been deleted and TutorialInterupt is 1. Deleting the
			// flag makes this fire once. The removers act on whatever notifications 00 and 01 are
			// still shown, and the new prompt reuses the NotificationInst field two seconds later.
			PlayerPrefs.SetInt("Tutorial", 0);
			PlayerPrefs.DeleteKey("TutorialInterupt");
			
			//Start Coroutine
			StartCoroutine(RemoveGotoBSPopa());
			StartCoroutine(PopGotoBusinessStore());
			StartCoroutine(RemovePop01a());
		}
		
		//Tutorial Alt
		if(PlayerPrefs.GetInt("Tutorial") == 1 && BusinessStorePressed == 1)
		{
			// Clearing the flag first means one press starts exactly one PopPurchaseBusiness and
			// RemovePop01 pair.
			BusinessStorePressed = 0;
			StartCoroutine(PopPurchaseBusiness());
			StartCoroutine(RemovePop01());
		}
		
		//FinishBuilding
		if(PlayerPrefs.GetInt("Tutorial") == 4 && FinishCheck == 0)
		{
			// No method here stores 4, so the value is polled every frame. FinishCheck lets this
			// fire once, whether Start or Update sees 4 first.
			StartCoroutine(PopFinishBuilding());
			StartCoroutine(RemovePop03());		
			FinishCheck = 1;
		}
		
	}
	
	//The Business Store has been pressed
	public void BusinessesDetectForTut()
	{
		// Raises the flag Update reads. Moving from stage 0 to 1 both lets RemoveGotoBSPop dismiss
		// notification 00 and lets Update open notification 01.
		BusinessStorePressed = 1;
		
		//Set Player Prefs, only at the first stage, so later stages keep their progress
		if(PlayerPrefs.GetInt("Tutorial") == 0)
		{
			PlayerPrefs.SetInt("Tutorial", 1);
		}
	}		
		
	//Remove Fader and Welcome Text
	IEnumerator RemoveFaderAndText()
	{
		// Two seconds matches the delay in PopGotoBusinessStore, so the welcome and the first
		// prompt hand over at about the same moment.
		yield return new WaitForSeconds(2f);
		Destroy(FaderInst);
		Destroy(WelTXTInst);
	}		

    	//--------------------//
    	//More Money than time//
    	//--------------------//

	//Remove Your Cash
	IEnumerator RemoveYourCash()
	{
		// A zero wait still suspends until a later frame, so the slide starts only after the
		// caller resumes.
		yield return new WaitForSeconds(0f);

		// Notification 08 entered from above, so removal runs its entry in reverse. It dips to
		// anchor y minus 10, rises in steps of 5 to anchor y plus 100, and is then destroyed.
		while (NotificationInst08.transform.localPosition.y > NotificationPos08.transform.localPosition.y - 10) 
		{
			NotificationInst08.transform.Translate(Vector2.down * 10);
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst08.transform.localPosition.y < NotificationPos08.transform.localPosition.y + 100) 
		{
			NotificationInst08.transform.Translate(Vector2.up * 5);
			yield return new WaitForSeconds(0f);
		}
		
		Destroy (NotificationInst08);
		yield return new WaitForSeconds(0f);			
		// Stage 12 is the last value this class stores; it takes Start past its below-12 branch,
		// and no poll here waits beyond it.
		PlayerPrefs.SetInt("Tutorial", 12);
	}		
	
	
	//Pop Your Cash
	IEnumerator PopYourCash()
	{
		// The short delay follows RemoveCollectProfit destroying notification 07 on the previous
		// step.
		yield return new WaitForSeconds(0.1f);
		// Plays the ping over the music, which goes on.
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 08
		NotificationInst08 = Instantiate(NotificationPref08);
		NotificationInst08.transform.SetParent(Canvas1.transform, false);
		NotificationInst08.transform.localPosition = NotificationPos08.transform.localPosition;
		// This sets the same value again, through the RectTransform, which is the same component
		// seen as its UI subclass.
		NotificationInst08.GetComponent<RectTransform>().localPosition = NotificationPos08.GetComponent<RectTransform>().localPosition;

		//Add 100 on Y axis
		YaxisPos = NotificationInst08.transform.localPosition.y;
		// The start is 100 above the anchor, so entry moves downward. Other Pop coroutines on
		// Canvas2 and for notification 01 start 100 below instead.
		NotificationInst08.transform.localPosition = new Vector2(NotificationInst08.transform.localPosition.x, YaxisPos + 100);
		
		// Translate moves in world units along the object's own axes while the checks read
		// localPosition, so steps are 10 and 5 local units only at canvas scale 1. At that scale,
		// from A + 100 it takes 11 frames to reach A − 10, then 2 frames back up to A.
		while (NotificationInst08.transform.localPosition.y > NotificationPos08.transform.localPosition.y - 10) 
		{
			NotificationInst08.transform.Translate(Vector2.down * 10);
			yield return new WaitForSeconds(0f);
		}
		while (NotificationInst08.transform.localPosition.y < NotificationPos08.transform.localPosition.y) 
		{
			NotificationInst08.transform.Translate(Vector2.up * 5);
			yield return new WaitForSeconds(0f);
		}
		// Held for six seconds and removed without waiting for any player action.
		yield return new WaitForSeconds(6f);
		StartCoroutine(RemoveYourCash());
}
	
    	//----------------//
    	//Collect Profits//
    	//----------------//

	//Remove Collect Profit
	IEnumerator RemoveCollectProfit()
	{
		yield return new WaitForSeconds(0f);
		

		// Polls once a frame for exactly 11. No method here stores it, and any other value,
		// including a higher one, keeps the prompt up.
		while (PlayerPrefs.GetInt("Tutorial") != 11) 
		{
			yield return new WaitForSeconds(0f);
		}		
		
		// Entered from below, so exit first rises to anchor y plus 10, then drops in steps of 5 to
		// anchor y minus 100.
		while (NotificationInst07.transform.localPosition.y < NotificationPos07.transform.localPosition.y + 10) 
		{
			NotificationInst07.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst07.transform.localPosition.y > NotificationPos07.transform.localPosition.y - 100) 
		{
			NotificationInst07.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
		
		Destroy (NotificationInst07);
		yield return new WaitForSeconds(0f);			
		
		StartCoroutine(PopYourCash());
	}		
	
	
	//Pop Collect Profit
	IEnumerator PopCollectProfit()
	{
		// Six seconds pass after RemoveStartBusiness stores stage 10 before this prompt appears.
		yield return new WaitForSeconds(6f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 07
		NotificationInst07 = Instantiate(NotificationPref07);
		NotificationInst07.transform.SetParent(Canvas2.transform, false);
		NotificationInst07.transform.localPosition = NotificationPos07.transform.localPosition;
		NotificationInst07.GetComponent<RectTransform>().localPosition = NotificationPos07.GetComponent<RectTransform>().localPosition;

		//Remove 100 on Y axis
		YaxisPos = NotificationInst07.transform.localPosition.y;
		// The start is 100 below. It rises in steps of 10 until at or above A + 10, which takes 11
		// frames at unit scale, then settles down by 5 to A.
		NotificationInst07.transform.localPosition = new Vector2(NotificationInst07.transform.localPosition.x, YaxisPos - 100);
		
		while (NotificationInst07.transform.localPosition.y < NotificationPos07.transform.localPosition.y + 10) 
		{
			NotificationInst07.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst07.transform.localPosition.y > NotificationPos07.transform.localPosition.y) 
		{
			NotificationInst07.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
		
		// The remover starts at once and then blocks on stage 11, so the prompt stays until then.
		StartCoroutine(RemoveCollectProfit());
	}
	
    	//--------------//
    	//Lets make some//
    	//--------------//

	//Remove Start Business
	IEnumerator RemoveStartBusiness()
	{
		yield return new WaitForSeconds(0f);

		Debug.Log("RemoveStart Started");

		// Waits for exactly 9, which no method here stores.
		while (PlayerPrefs.GetInt("Tutorial") != 9) 
		{
			yield return new WaitForSeconds(0f);
			Debug.Log("RemoveStart loop till start pressed");
		}		

		
		while (NotificationInst06.transform.localPosition.y < NotificationPos06.transform.localPosition.y + 10) 
		{
			NotificationInst06.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst06.transform.localPosition.y > NotificationPos06.transform.localPosition.y - 100) 
		{
			NotificationInst06.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
		
		Debug.Log("RemoveStart loop ended");
		
		Destroy (NotificationInst06);
		yield return new WaitForSeconds(0f);			
		// Stage 10 is stored only after the prompt is destroyed, and the collect-profit step
		// follows.
		PlayerPrefs.SetInt("Tutorial", 10);
		
		StartCoroutine(PopCollectProfit());
	}		
	
	//Pop Start Business
	IEnumerator PopStartBusiness()
	{
		yield return new WaitForSeconds(1f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 06
		NotificationInst06 = Instantiate(NotificationPref06);
		NotificationInst06.transform.SetParent(Canvas2.transform, false);
		NotificationInst06.transform.localPosition = NotificationPos06.transform.localPosition;
		NotificationInst06.GetComponent<RectTransform>().localPosition = NotificationPos06.GetComponent<RectTransform>().localPosition;

		//Remove 100 on Y axis
		YaxisPos = NotificationInst06.transform.localPosition.y;
		NotificationInst06.transform.localPosition = new Vector2(NotificationInst06.transform.localPosition.x, YaxisPos - 100);
		
		while (NotificationInst06.transform.localPosition.y < NotificationPos06.transform.localPosition.y + 10) 
		{
			NotificationInst06.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst06.transform.localPosition.y > NotificationPos06.transform.localPosition.y) 
		{
			NotificationInst06.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
		
		// Stage 8 is written once the slide-in ends. The remover starts after it and from then on
		// polls for 9.
		PlayerPrefs.SetInt("Tutorial", 8);
		StartCoroutine(RemoveStartBusiness());
	}


    	//----------------------------------------//
    	//Ok. Now we are Talking.    	  	 //
    	//----------------------------------------//

	//Remove Toggle Utility
	IEnumerator RemoveTogUtility()
	{
		yield return new WaitForSeconds(0f);
		
		// Advances on any positive "LS Water" value, meaning the utility has been switched on.
		// Zero or missing counts as off. It also waits for the notification to be there.
		while (PlayerPrefs.GetInt("LS Water") <=  0 || NotificationInst05 == null) 
		{
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst05.transform.localPosition.y < NotificationPos05.transform.localPosition.y + 10) 
		{
			NotificationInst05.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst05.transform.localPosition.y > NotificationPos05.transform.localPosition.y - 100) 
		{
			NotificationInst05.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
		
		Destroy (NotificationInst05);
		// This step stores no stage, so the value stays 7 until PopStartBusiness writes 8.
		StartCoroutine(PopStartBusiness());
	}		
	
	
	//Pop Toggle Utility
	IEnumerator PopToggleUtility()
	{
		// Started in the same frame as RemoveTogUtility and starts no remover itself. The
		// remover's null check keeps it idle until this one-second delay has created
		// NotificationInst05.
		yield return new WaitForSeconds(1f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 05
		NotificationInst05 = Instantiate(NotificationPref05);
		NotificationInst05.transform.SetParent(Canvas2.transform, false);
		NotificationInst05.transform.localPosition = NotificationPos05.transform.localPosition;
		NotificationInst05.GetComponent<RectTransform>().localPosition = NotificationPos05.GetComponent<RectTransform>().localPosition;

		//Remove 100 on Y axis
		YaxisPos = NotificationInst05.transform.localPosition.y;
		NotificationInst05.transform.localPosition = new Vector2(NotificationInst05.transform.localPosition.x, YaxisPos - 100);
		
		while (NotificationInst05.transform.localPosition.y < NotificationPos05.transform.localPosition.y + 10) 
		{
			NotificationInst05.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst05.transform.localPosition.y > NotificationPos05.transform.localPosition.y) 
		{
			NotificationInst05.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
	}		
	

    	//---------------------//
    	//Purchase Ingredients //
    	//---------------------//

	//Remove Purchase Ingredients
	IEnumerator RemovePurchaseGoods()
	{
		// Each flag latches at 1 once its supply is seen, so spending a supply later does not hold
		// the step back. The count reaches 3 only when all three have been bought at least once,
		// and the step ends once its notification is there.
		int LSGoodsState = 0;
		int Lemon = 0;
		int Cup = 0;
		int Sugar = 0;

		while(LSGoodsState != 3 || NotificationInst04 == null)
		{
			if (PlayerPrefs.GetInt ("Lemon") >= 1)
			{
				Lemon = 1;
			}
			if (PlayerPrefs.GetInt ("Cup") >= 1)
			{
				Cup = 1;
			}
			if (PlayerPrefs.GetInt ("Sugar") >= 1)
			{
				Sugar = 1;
			}
			// For example, Lemon 2, Cup 0, Sugar 1 gives 2 and the loop continues. Once Cup
			// reaches 1, the latched flags give 3 even if Lemon has dropped back to 0.
			LSGoodsState = Lemon + Cup + Sugar;
			
			
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst04.transform.localPosition.y < NotificationPos04.transform.localPosition.y + 10) 
		{
			NotificationInst04.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}		
		
		while (NotificationInst04.transform.localPosition.y > NotificationPos04.transform.localPosition.y - 100) 
		{
			NotificationInst04.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
		
		
		
		Destroy (NotificationInst04);
		
		// Stage 7 is stored after the prompt is gone, and the utility prompt and its remover then
		// start together.
		PlayerPrefs.SetInt("Tutorial", 7);
		
		StartCoroutine(PopToggleUtility());
		StartCoroutine(RemoveTogUtility());
		yield return new WaitForSeconds(0f);
	}		
	
	//Pop Purchase Ingredients
	IEnumerator PopPurchaseGoods()
	{
		// Called from Start at stage 6 and from RemovePop03. Both callers start
		// RemovePurchaseGoods alongside, so no remover is started here.
		yield return new WaitForSeconds(1f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 04
		NotificationInst04 = Instantiate(NotificationPref04);
		NotificationInst04.transform.SetParent(Canvas2.transform, false);
		NotificationInst04.transform.localPosition = NotificationPos04.transform.localPosition;
		NotificationInst04.GetComponent<RectTransform>().localPosition = NotificationPos04.GetComponent<RectTransform>().localPosition;

		//Remove 100 on Y axis
		YaxisPos = NotificationInst04.transform.localPosition.y;
		NotificationInst04.transform.localPosition = new Vector2(NotificationInst04.transform.localPosition.x, YaxisPos - 100);
		
		while (NotificationInst04.transform.localPosition.y < NotificationPos04.transform.localPosition.y + 10) 
		{
			NotificationInst04.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst04.transform.localPosition.y > NotificationPos04.transform.localPosition.y) 
		{
			NotificationInst04.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
	}	
	
    	//-------------------------//
    	//Your First Business!     //
    	//-------------------------//

	//Remove Pop 03
	void RemovePop03Blocking()
	{
		// Synchronous variant: stores stage 6 and destroys notification 03 at once, with no slide
		// and without starting the goods step.
		PlayerPrefs.SetInt("Tutorial", 6);
		Debug.Log("Inside first while of RemovePop01");
		
				Destroy (NotificationInst03);

	}		
	/// <summary>
	/// The zero wait plus the one-second wait put the first null check at least a frame after
	/// PopFinishBuilding's own one-second delay, which starts in the same frame. That coroutine has
	/// therefore created notification 03 before this check.
	/// </summary>
	private IEnumerator RemovePop03()
	{
		Debug.Log("Inside first while of RemovePop01");
		
		yield return new WaitForSeconds(0f);			

		yield return new WaitForSeconds(1f);
		
		
		while (NotificationInst03 != null) 
		{
			Debug.Log("Inside first while of RemovePop01");
			
			// Advances only once the key "Lemonade StandBuildTime" is absent. While it exists, the
			// loop polls once a frame.
			if(!PlayerPrefs.HasKey("Lemonade StandBuildTime"))
			{
				while (NotificationInst03.transform.localPosition.y < NotificationPos03.transform.localPosition.y + 10) 
				{
					NotificationInst03.transform.Translate(Vector2.up * 10);
					yield return new WaitForSeconds(0f);
				}		
				
				while (NotificationInst03.transform.localPosition.y > NotificationPos03.transform.localPosition.y - 100) 
				{
					NotificationInst03.transform.Translate(Vector2.down * 5);
					yield return new WaitForSeconds(0f);
				}
				yield return new WaitForSeconds(0f);			
				
				//Removing Pop 03
				
			
				Destroy (NotificationInst03);

				// Stage 6 is stored once the building is finished, and the goods step follows.
				PlayerPrefs.SetInt("Tutorial", 6);
				StartCoroutine(PopPurchaseGoods());
				StartCoroutine(RemovePurchaseGoods());
			}
			
			yield return new WaitForSeconds(0f);			
		}
	}		
	
	//Pop Finish Building
	IEnumerator PopFinishBuilding()
	{
		// Starts no remover; Start and Update launch RemovePop03 in the same frame.
		yield return new WaitForSeconds(1f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 03
		NotificationInst03 = Instantiate(NotificationPref03);
		NotificationInst03.transform.SetParent(Canvas2.transform, false);
		NotificationInst03.transform.localPosition = NotificationPos03.transform.localPosition;
		NotificationInst03.GetComponent<RectTransform>().localPosition = NotificationPos03.GetComponent<RectTransform>().localPosition;

		//Remove 100 on Y axis
		YaxisPos = NotificationInst03.transform.localPosition.y;
		NotificationInst03.transform.localPosition = new Vector2(NotificationInst03.transform.localPosition.x, YaxisPos - 100);
		
		while (NotificationInst03.transform.localPosition.y < NotificationPos03.transform.localPosition.y + 10) 
		{
			NotificationInst03.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst03.transform.localPosition.y > NotificationPos03.transform.localPosition.y) 
		{
			NotificationInst03.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
	}
	
    	//---------------------//
    	//Goto it's Home Place //
    	//---------------------//

	//Remove Goto Home
	IEnumerator RemoveGoHome()
	{
		Debug.Log("Inside first while of RemovePop01");
		yield return new WaitForSeconds(1f);
		// Polls once a frame until the stage is 4 or more. After Destroy, the instance reads as
		// null on a later frame, which ends the loop.
		while (NotificationInst02 != null) 
		{
			Debug.Log("Inside first while of RemovePop01");
			if(PlayerPrefs.GetInt("Tutorial") >= 4)
			{
				// Notification 02 entered from above, so exit dips by 5s to anchor y minus 10,
				// then rises by 10s to anchor y plus 100.
				while (NotificationInst02.transform.localPosition.y > NotificationPos02.transform.localPosition.y - 10) 
				{
					NotificationInst02.transform.Translate(Vector2.down * 5);
					yield return new WaitForSeconds(0f);
				}		
				
				while (NotificationInst02.transform.localPosition.y < NotificationPos02.transform.localPosition.y + 100) 
				{
					NotificationInst02.transform.Translate(Vector2.up * 10);
					yield return new WaitForSeconds(0f);
				}
				yield return new WaitForSeconds(0f);			
				
				//Removing Pop 02
				Destroy (NotificationInst02);
				
			}
			
			yield return new WaitForSeconds(0f);			
		}
	}		
	
	//Pop Goto Home
	IEnumerator PopGotoHome()
	{
		// Started by RemovePop01 right after notification 01 is destroyed, with stage 2 already
		// stored.
		yield return new WaitForSeconds(0.1f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 02
		NotificationInst02 = Instantiate(NotificationPref02);
		NotificationInst02.transform.SetParent(Canvas1.transform, false);
		NotificationInst02.transform.localPosition = NotificationPos02.transform.localPosition;
		NotificationInst02.GetComponent<RectTransform>().localPosition = NotificationPos02.GetComponent<RectTransform>().localPosition;

		//Add 100 on Y axis
		YaxisPos = NotificationInst02.transform.localPosition.y;
		NotificationInst02.transform.localPosition = new Vector2(NotificationInst02.transform.localPosition.x, YaxisPos + 100);
		
		while (NotificationInst02.transform.localPosition.y > NotificationPos02.transform.localPosition.y - 10) 
		{
			NotificationInst02.transform.Translate(Vector2.down * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst02.transform.localPosition.y < NotificationPos02.transform.localPosition.y) 
		{
			NotificationInst02.transform.Translate(Vector2.up * 5);
			yield return new WaitForSeconds(0f);
		}

		StartCoroutine(RemoveGoHome());
	}
	
    	//---------------//
    	//Start a Business//
    	//---------------//

	//Remove Pop 01
	IEnumerator RemovePop01a()
	{
		Debug.Log("Inside first while of RemovePop01");
		yield return new WaitForSeconds(0f);
		// Used by Update's interrupt path: slides notification 01 out and destroys it without
		// checking any stage or key. If no live instance is referenced, the loop is skipped.
		while (NotificationInst01 != null) 
		{
			Debug.Log("Inside first while of RemovePop01");
			while (NotificationInst01.transform.localPosition.y < NotificationPos01.transform.localPosition.y + 10) 
			{
				NotificationInst01.transform.Translate(Vector2.up * 5);
				yield return new WaitForSeconds(0f);
			}		
			
			while (NotificationInst01.transform.localPosition.y > NotificationPos01.transform.localPosition.y - 100) 
			{
				NotificationInst01.transform.Translate(Vector2.down * 10);
				yield return new WaitForSeconds(0f);
			}
			yield return new WaitForSeconds(0f);			
			
			//Removing Pop 01
		
			Destroy (NotificationInst01);
		
			yield return new WaitForSeconds(0f);			
		}
	}		
	
	//Remove Pop 01
	IEnumerator RemovePop01()
	{
		Debug.Log("Inside first while of RemovePop01");
		// Four seconds give PopPurchaseBusiness, started in the same frame with a one-second
		// delay, time to create notification 01 before the null check.
		yield return new WaitForSeconds(4f);
		
		while (NotificationInst01 != null) 
		{
			Debug.Log("Inside first while of RemovePop01");
			// Any value under the "Lemonade Stand" key counts. Stage 2 is stored before the
			// slide-out begins, so it is set even while the animation runs.
			if (PlayerPrefs.HasKey("Lemonade Stand")) 
			{
				PlayerPrefs.SetInt("Tutorial", 2);
				
				while (NotificationInst01.transform.localPosition.y < NotificationPos01.transform.localPosition.y + 10) 
				{
					NotificationInst01.transform.Translate(Vector2.up * 5);
					yield return new WaitForSeconds(0f);
				}		
				
				while (NotificationInst01.transform.localPosition.y > NotificationPos01.transform.localPosition.y - 100) 
				{
					NotificationInst01.transform.Translate(Vector2.down * 10);
					yield return new WaitForSeconds(0f);
				}
				yield return new WaitForSeconds(0f);			
				
				//Removing Pop 01
				
				Destroy (NotificationInst01);
		
				//Tutorial #3
				StartCoroutine(PopGotoHome());
			}
				yield return new WaitForSeconds(0f);			
		}
	}		
	
    	//------------------------//
    	//Purchase Business Page  //
    	//------------------------//

	//Pop Notifications 01
	IEnumerator PopPurchaseBusiness()
	{
		// Entry starts 100 below the anchor on Canvas1.
		yield return new WaitForSeconds(1f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 01
		NotificationInst01 = Instantiate(NotificationPref01);
		NotificationInst01.transform.SetParent(Canvas1.transform, false);
		NotificationInst01.transform.localPosition = NotificationPos01.transform.localPosition;
		NotificationInst01.GetComponent<RectTransform>().localPosition = NotificationPos01.GetComponent<RectTransform>().localPosition;

		//Remove 100 on Y axis
		YaxisPos = NotificationInst01.transform.localPosition.y;
		NotificationInst01.transform.localPosition = new Vector2(NotificationInst01.transform.localPosition.x, YaxisPos - 100);
		
		while (NotificationInst01.transform.localPosition.y < NotificationPos01.transform.localPosition.y + 10) 
		{
			NotificationInst01.transform.Translate(Vector2.up * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst01.transform.localPosition.y > NotificationPos01.transform.localPosition.y) 
		{

			NotificationInst01.transform.Translate(Vector2.down * 5);
			yield return new WaitForSeconds(0f);
		}
	}
	
    	//----------------//
    	//Goto. Business Store  //
    	//----------------//

	//Remove Pop Notifications
	IEnumerator RemoveGotoBSPopa()
	{
		Debug.Log("Inside first while of RemovePop01");
		yield return new WaitForSeconds(0f);
		// Update's interrupt path uses this counterpart of RemoveGotoBSPop. It checks no stage and
		// destroys whichever notification 00 is still referenced.
		while (NotificationInst != null) 
		{
			Debug.Log("Inside first while of RemovePop01");
			while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y - 10) 
			{
				NotificationInst.transform.Translate(Vector2.down * 5);
				yield return new WaitForSeconds(0f);
			}		
			
			while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y + 100) 
			{
				NotificationInst.transform.Translate(Vector2.up * 10);
				yield return new WaitForSeconds(0f);
			}
			
			yield return new WaitForSeconds(0f);			
	
			//Removing Pop 
			Destroy (NotificationInst);
		}
		yield return new WaitForSeconds(0f);			
	}
	
	//Remove Pop Notifications
	IEnumerator RemoveGotoBSPop()
	{
		Debug.Log("Inside first while of RemovePop01");
		// The four seconds count from the end of the slide-in, since PopGotoBusinessStore starts
		// this remover last.
		yield return new WaitForSeconds(4f);
		
		while (NotificationInst != null) 
		{
			Debug.Log("Inside first while of RemovePop01");
			// Stage 1 comes from BusinessesDetectForTut. Until then the prompt stays and the loop
			// polls once a frame.
			if (PlayerPrefs.GetInt("Tutorial") == 1) 
			{
				while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y - 10) 
				{
					NotificationInst.transform.Translate(Vector2.down * 5);
					yield return new WaitForSeconds(0f);
				}		
				
				while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y + 100) 
				{
					NotificationInst.transform.Translate(Vector2.up * 10);
					yield return new WaitForSeconds(0f);
				}
				
				yield return new WaitForSeconds(0f);			
		
				//Removing Pop 
				Destroy (NotificationInst);
			
			}
			
			yield return new WaitForSeconds(0f);			
		}
	}		
	
	//Pop Notifications
	IEnumerator PopGotoBusinessStore()
	{
		// Two seconds matches RemoveFaderAndText, so the prompt arrives as the welcome fader
		// leaves.
		yield return new WaitForSeconds(2f);
		BackgroundMusicSource.PlayOneShot (PING);
		float YaxisPos = 0;

		//Setup Notification 00 
		NotificationInst = Instantiate(NotificationPref);
		NotificationInst.transform.SetParent(Canvas1.transform, false);
		NotificationInst.transform.localPosition = NotificationPos.transform.localPosition;
		NotificationInst.GetComponent<RectTransform>().localPosition = NotificationPos.GetComponent<RectTransform>().localPosition;

		//Add 100 on Y axis
		YaxisPos = NotificationInst.transform.localPosition.y;
		Debug.Log("Notification on y axis: " + NotificationInst.transform.localPosition.y);

		NotificationInst.transform.localPosition = new Vector2(NotificationInst.transform.localPosition.x, YaxisPos + 100);
		
		while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y - 10) 
		{
			NotificationInst.transform.Translate(Vector2.down * 10);
			yield return new WaitForSeconds(0f);
		}
		
		while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y) 
		{
			NotificationInst.transform.Translate(Vector2.up * 5);
			yield return new WaitForSeconds(0f);
		}
		
		// Started only after the prompt has settled at its anchor.
		StartCoroutine(RemoveGotoBSPop());

	}

    	//-----------//
    	//Load Scenes//
    	//-----------//

	public void GoToScene(string SceneName)
	{
		// Public entry for scene changes. Each call starts its own loader and adds another cover.
		StartCoroutine(LoadScene(SceneName));
	}

	//Load Main Game Scene
	IEnumerator LoadScene(string SceneName)
	{
		//Cover
		LoaderCoverInst = Instantiate(LoaderCoverPref);
		LoaderCoverInst.transform.SetParent(Canvas1.transform, false);
		// The zero wait lets a frame render the cover before the load begins.
		yield return new WaitForSeconds(0f);

		//Scene Name
		LoadingSceneOperation = SceneManager.LoadSceneAsync(SceneName);
		// yield return 0 waits one frame per poll. allowSceneActivation keeps its default, so the
		// new scene activates as soon as it has loaded.
		while (!LoadingSceneOperation.isDone)
		{
			yield return 0;
		}
	}	

}

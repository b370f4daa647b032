/*
 * Runs the Home economy, with PlayerPrefs as the shared store of cash, gems, overdraft, stock and
 * build start times. Start seeds a new player, lays out a card per owned business, covers cards
 * under construction with a countdown poster and finish button, then queues a popup of
 * NetProfitSinceOff. Each frame Update recomputes revenue and expenses, redraws cash and stock,
 * and starts coroutines whose flags keep one copy of each running: a six-second expense charge, a
 * 0.2-second overdraft repayment and a build-timer pass that reloads the scene when a build ends.
 * Setting HomeUpdateDue, or tutorial step 3, forces a new layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class HomeScript : MonoBehaviour {

    /// <summary>
    /// Parent for the notification popup and the loading cover; business cards, posters and finish
    /// buttons go under Canvas instead.
    /// </summary>
    public GameObject Canvas1;

    public Text CashText;
    public Text GemsText;
    public Text RevenueTxt;
    public Text ExpensesTxt;
    public Text OverDraftTxt;

    /// <summary>
    /// Slot positions for business cards, filled in order: the nth owned business, counting in
    /// BusinessName order, takes slot n.
    /// </summary>
    public GameObject[] BusinessPos;

    /// <summary>
    /// Business_Inst holds the live card for each slot, while Business_Prefab is indexed by a
    /// business's position in BusinessName.
    /// </summary>
    public GameObject[] Business_Inst;
    public GameObject[] Business_Prefab;

    /// <summary>
    /// The order of BusinessName sets the index used by BusinessProductivity, BusinessBuildTime and
    /// Business_Prefab. Each name is also a PlayerPrefs key, whose string picks the owner
    /// animation, and a prefix for the Wage and BuildTime keys.
    /// </summary>
    private string[] BusinessName = new string[] { "Lemonade Stand", "Hot Dog Cart", "Barber Shop", "Taxi Association", "PC Repair Shop", "Tire Shop"};
    private int[] BusinessProductivity = new int[] { 5, 5, 10, 10, 15, 15, 20, 20, 25, 25 };

    /// <summary>
    /// Each good's name is also its stock-count key in PlayerPrefs and the name of its child object
    /// on a card; SimpleGoodsCost is parallel, so Sugar costs 4.
    /// </summary>
    private string[] SimpleGoodsNames = new string[] { "Lemon", "Cup", "Sugar", "Bread", "Sausage", "Shaver", "Car", "Tire" };
    private int[] SimpleGoodsCost = new int[] { 1, 2, 4, 4, 6, 120, 250, 30 };

    /// <summary>
    /// A utility key holds 1 when on; SimpleUtilityCost is parallel, so HC Gas costs 3 while on.
    /// </summary>
    private string[] SimpleUtilityNames = new string[] { "LS Water", "HC Water", "HC Gas", "BS Electricity", "TA Gas", "PR Electricity" , "TS Electricity"};
    private int[] SimpleUtilityCost = new int[] { 1, 1, 3, 5, 13, 13, 13 };

    private string[] BuildingBusinessName = new string[] { "BuildingBusiness01", "BuildingBusiness02", "BuildingBusiness03", "BuildingBusiness04", "BuildingBusiness05", "BuildingBusiness06" };
    /// <summary>
    /// Build durations in seconds, indexed like BusinessName, so a Barber Shop takes 600 s.
    /// </summary>
    private int[] BusinessBuildTime = new int[] { 150, 300, 600, 1200, 2400, 4800 , 9600, 19200, 40000};

    /// <summary>
    /// Given to a player with no PlayerCash key: cash through GetCash, gems through
    /// InstantiateUser.
    /// </summary>
    private int StartingCash = 100;
    private int StartingDiamonds = 10;

    public GameObject BuildingPoster;
    /// <summary>
    /// BuildingPosterInst and FinishInst are indexed by build count, the nth business under
    /// construction, not by business index; FinishPrefab is indexed the same way.
    /// </summary>
    public GameObject[] BuildingPosterInst;

    public GameObject[] FinishPrefab;
    public GameObject[] FinishInst;
    public GameObject[] FinishButCopy;

    public GameObject Canvas;

    public GameObject SceneLoader;

    public GameObject BackGroundMusic;
    public AudioClip Click;
    public AudioClip Error;
    public AudioSource BackgroundMusicSource;
    public AudioClip NotificationAudio;
    public AudioSource NotificationMusicSource;

    public Text[] SimpleGoodsText;

    /// <summary>
    /// Parts of the in-game clock in seconds, summed into igTime and stored as InGameTime.
    /// </summary>
    private int igSec;
    private int igMin;
    private int igHr;
    private int igDay;
    private int igTime;

    /// <summary>
    /// Running total filled by UtilityExpenses.
    /// </summary>
    private int Expenses;
    private int Revenue;
    /// <summary>
    /// Last expense total from CalculateProfitAndExpensesAmount, charged by SubtractExpenses and
    /// logged by the popup.
    /// </summary>
    private int GlobalExpensesint;
    /// <summary>
    /// 1 while SubtractExpenses waits out its six seconds, so Update starts no second charge.
    /// </summary>
    private int SubExpRunning;

    public BusinessData BusinessDataInst;
    public EmployeeData EmployeeDataInst;

    public GameObject LoaderCoverPref;
    public GameObject LoaderCoverInst;

    public GameObject NotificationPos;
    public GameObject NotificationPref;
    public GameObject NotificationInst;
    /// <summary>
    /// 1 while a popup runs; PopNotificationRoutine keeps the running enumerator so
    /// ForceRemoveNotifier can stop it.
    /// </summary>
    private int NotificationOn;
    IEnumerator PopNotificationRoutine;

    /// <summary>
    /// 1 while a CalculateBuildingTime pass runs across frames; the pass clears it at its end.
    /// </summary>
    private int CheckingBuildTime;

    /// <summary>
    /// 1 while ClearingOverDraft waits, so only one repayment step is pending at a time.
    /// </summary>
    private int OverDraftClrState;
    AsyncOperation LoadingSceneOperation;

    /// <summary>
    /// Static so it outlives a scene reload and Awake can find the previous copy.
    /// </summary>
    static GameObject KeptMusic;

    void Awake()
    {
        // Keeps the music object alive across scene loads, including the reload of "Home" when a
        // construction finishes. The one an earlier load kept goes, so only one copy stays.
        Destroy(KeptMusic);
        KeptMusic = BackGroundMusic;
        DontDestroyOnLoad(BackGroundMusic);
    }
    
    void Start()
    {
        // Zeroed on each load of Home, before the popup reads it two seconds later.
        PlayerPrefs.SetInt("NetProfitSinceOff", 0);
        // Must run before GetCash: it seeds gems, overdraft and InGameTime only while PlayerCash
        // is absent, and GetCash writes that key.
        InstantiateUser();

        GetCash();
        // Cards are laid out first because CheckForConstructions places posters at the card
        // positions in Business_Inst.
        BusinessOrganizer();
        CheckForConstructions();

        // Fetched here for PurchaseSimpleGood and PopNotification, which play clips through them.
        BackgroundMusicSource = BackGroundMusic.GetComponent<AudioSource>();
        NotificationMusicSource = NotificationPos.GetComponent<AudioSource>();

        CallNotification();
    }
    
    void Update()
    {
        // A one-shot flag: the key is removed before the rebuild, so each setting causes one
        // layout pass.
        if (PlayerPrefs.HasKey("HomeUpdateDue"))
        {
            PlayerPrefs.DeleteKey("HomeUpdateDue");

            BusinessOrganizer();
            CheckForConstructions();
        }

        // The coroutine does all its work before its first yield, so GlobalExpensesint and the
        // texts are current in this same frame.
        StartCoroutine(CalculateProfitAndExpensesAmount());
        UpdateGoodState();
        UpdateCash();

        // Tutorial steps 2 and 3 hold off build timers; otherwise a new pass starts whenever the
        // last one has finished.
        if (CheckingBuildTime == 0)
        {
            if(PlayerPrefs.GetInt("Tutorial") != 2)
            {
                if (PlayerPrefs.GetInt("Tutorial") != 3)
                {
                    CheckingBuildTime = 1;
                    StartCoroutine(CalculateBuildingTime());
                }
            }
        }

        // Rewrites InGameTime every frame.
        StartCoroutine(UpdateIgTime());

        if (SubExpRunning == 0)
        {
            StartCoroutine(SubtractExpenses());
        }

        if (OverDraftClrState == 0)
        {
            StartCoroutine(ClearingOverDraft());
        }

        // Step 3 forces one new layout and moves the tutorial to 4, so this runs once.
        if (PlayerPrefs.HasKey("Tutorial") && PlayerPrefs.GetInt("Tutorial") == 3)
        {
            BusinessOrganizer();
            CheckForConstructions();
            PlayerPrefs.SetInt("Tutorial", 4);
        }
    }

    /// <summary>
    /// Every 0.2 s moves one unit of cash into overdraft repayment; for example cash 50 and
    /// overdraft 3 become 47 and 0 after three steps. Nothing moves unless both are above zero.
    /// </summary>
    IEnumerator ClearingOverDraft()
    {
        OverDraftClrState = 1;
        yield return new WaitForSeconds(0.2f);

        if (PlayerPrefs.GetInt("PlayerCash") > 0 && PlayerPrefs.GetInt("OverDraft") > 0)
        {
            PlayerPrefs.SetInt("PlayerCash", AddValue(PlayerPrefs.GetInt("PlayerCash"), -1));
            PlayerPrefs.SetInt("OverDraft", AddValue(PlayerPrefs.GetInt("OverDraft"), -1));
        }

        OverDraftClrState = 0;
    }

    /// <summary>
    /// Calls made while a popup runs are dropped, not queued.
    /// </summary>
    public void CallNotification()
    {
        if(NotificationOn == 0)
        {
            NotificationOn = 1;
            PopNotificationRoutine = PopNotification();
            StartCoroutine(PopNotificationRoutine);
        }
    }

    /// <summary>
    /// Waits 2 s, then shows the net result in red ("Loss") or green ("Made"). The panel starts 100
    /// units below its anchor, rises 10 above, settles at the anchor, holds 6 s, then rises and
    /// drops back below before being destroyed. When the net is zero nothing shows.
    /// </summary>
    IEnumerator PopNotification()
    {

        yield return new WaitForSeconds(2);

        float YaxisPos = 0;

        // A negative net shows as, for example, "$-25" in red; the positive branch below mirrors
        // this one with green and the Made animation.
        if(PlayerPrefs.GetInt("NetProfitSinceOff") < 0)
        {
            NotificationInst = Instantiate(NotificationPref);

            NotificationInst.transform.SetParent(Canvas1.transform, false);

            NotificationInst.transform.localPosition = NotificationPos.transform.localPosition;
            NotificationInst.GetComponent<RectTransform>().localPosition = NotificationPos.GetComponent<RectTransform>().localPosition;

            // YaxisPos is the anchor's height, so the panel starts 100 below it.
            YaxisPos = NotificationInst.transform.localPosition.y;

            Debug.Log("Notification on y axis: " + NotificationInst.transform.localPosition.y);

            NotificationInst.transform.localPosition = new Vector2(NotificationInst.transform.localPosition.x, YaxisPos - 100);

            Debug.Log("Expenses from Home.cs: " + GlobalExpensesint);

            GameObject NotifyAmountPrep = NotificationInst.transform.Find("Amount").gameObject;
            Text NotifyAmountText = NotifyAmountPrep.GetComponent<Text>();

            NotificationMusicSource.clip = NotificationAudio;
            NotificationMusicSource.Play();

            NotificationInst.GetComponent<Animator>().Play("Loss");
            NotifyAmountText.color = new Color(1, 0, 0);

            NotifyAmountText.text = "$" + PlayerPrefs.GetInt("NetProfitSinceOff");

            // Each loop steps once per frame and stops on the first frame at or past its bound, so
            // the panel can end up beyond the bound by up to one step.
            while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y + 10)
            {
                NotificationInst.transform.Translate(Vector2.up * 10);
                yield return new WaitForSeconds(0);
            }

            while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y)
            {
                NotificationInst.transform.Translate(Vector2.down * 5);
                yield return new WaitForSeconds(0);
            }

            yield return new WaitForSeconds(6);

            while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y + 10)
            {
                NotificationInst.transform.Translate(Vector2.up * 10);
                yield return new WaitForSeconds(0);
            }

            while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y - 100)
            {
                NotificationInst.transform.Translate(Vector2.down * 5);
                yield return new WaitForSeconds(0);
            }

            NotificationOn = 0;

            Destroy(NotificationInst);
        }

        if (PlayerPrefs.GetInt("NetProfitSinceOff") > 0)
        {
            NotificationInst = Instantiate(NotificationPref);

            NotificationInst.transform.SetParent(Canvas1.transform, false);

            NotificationInst.transform.localPosition = NotificationPos.transform.localPosition;
            NotificationInst.GetComponent<RectTransform>().localPosition = NotificationPos.GetComponent<RectTransform>().localPosition;

            YaxisPos = NotificationInst.transform.localPosition.y;

            Debug.Log("Notification on y axis: " + NotificationInst.transform.localPosition.y);

            NotificationInst.transform.localPosition = new Vector2(NotificationInst.transform.localPosition.x, YaxisPos - 100);

            Debug.Log("Expenses from Home.cs: " + GlobalExpensesint);

            GameObject NotifyAmountPrep = NotificationInst.transform.Find("Amount").gameObject;
            Text NotifyAmountText = NotifyAmountPrep.GetComponent<Text>();

            NotificationMusicSource.clip = NotificationAudio;
            NotificationMusicSource.Play();

            NotificationInst.GetComponent<Animator>().Play("Made");
            NotifyAmountText.color = new Color(0, 1, 0);

            NotifyAmountText.text = "$" + PlayerPrefs.GetInt("NetProfitSinceOff");

            while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y + 10)
            {
                NotificationInst.transform.Translate(Vector2.up * 10);
                yield return new WaitForSeconds(0);
            }

            while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y)
            {
                NotificationInst.transform.Translate(Vector2.down * 5);
                yield return new WaitForSeconds(0);
            }

            yield return new WaitForSeconds(6);

            while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y + 10)
            {
                NotificationInst.transform.Translate(Vector2.up * 10);
                yield return new WaitForSeconds(0);
            }

            while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y - 100)
            {
                NotificationInst.transform.Translate(Vector2.down * 5);
                yield return new WaitForSeconds(0);
            }

            NotificationOn = 0;

            Destroy(NotificationInst);
        }

        // Reached at once when the net is zero, so a later CallNotification can start again.
        NotificationOn = 0;
    }

    public void ManuallyRemoveNotifier()
    {
        StartCoroutine(ForceRemoveNotifier());
    }

    /// <summary>
    /// Stops the running popup, then slides it out and destroys it. NotificationInst must exist, or
    /// the position reads throw.
    /// </summary>
    IEnumerator ForceRemoveNotifier()
    {
        // The popup coroutine is stopped first, or both would move the same panel.
        StopCoroutine(PopNotificationRoutine);

        while (NotificationInst.transform.localPosition.y < NotificationPos.transform.localPosition.y + 10)
        {
            NotificationInst.transform.Translate(Vector2.up * 10);
            yield return new WaitForSeconds(0);
        }

        while (NotificationInst.transform.localPosition.y > NotificationPos.transform.localPosition.y - 100)
        {
            NotificationInst.transform.Translate(Vector2.down * 5);
            yield return new WaitForSeconds(0);
        }

        yield return new WaitForSeconds(0);
        Destroy(NotificationInst);
        // Cleared here because the stopped popup never reaches its own reset.
        NotificationOn = 0;
    }

    /// <summary>
    /// Stores a seconds count made from the days since 1 January 2000, hour, minute and second. For
    /// example, 4 January 2000 (day 3) at 01:02:03 gives 3*86400+3723 = 262923.
    /// </summary>
    IEnumerator UpdateIgTime()
    {
        igSec = System.DateTime.Now.Second;
        igMin = System.DateTime.Now.Minute * 60;
        igHr = System.DateTime.Now.Hour * 60 * 60;
        // Days counts whole days, so the time of day comes only from hour, minute and second.
        igDay = (System.DateTime.Now - new System.DateTime(2000, 1, 1)).Days * 24 * 60 * 60;

        igTime = igSec + igMin + igHr + igDay;

        PlayerPrefs.SetInt("InGameTime", igTime);

        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Each run charges the whole current expense total. With enough cash it is taken from cash.
    /// Otherwise, while overdraft is under 1000, the cash pays what it can, the rest is added to
    /// overdraft and cash is set to 0. So overdraft can go past 1000 in a single step.
    /// </summary>
    IEnumerator SubtractExpenses()
    {
           if(PlayerPrefs.GetInt("PlayerCash") >= GlobalExpensesint)
            {
                PlayerPrefs.SetInt("PlayerCash", AddValue(PlayerPrefs.GetInt("PlayerCash"), -GlobalExpensesint));
            }
            else if (PlayerPrefs.GetInt("OverDraft") < 1000)
            {
                // Example: cash 30, expenses 50 and overdraft 0 give overdraft 20 and cash 0.
                PlayerPrefs.SetInt("OverDraft", AddValue(PlayerPrefs.GetInt("OverDraft"), GlobalExpensesint - PlayerPrefs.GetInt("PlayerCash")));
                PlayerPrefs.SetInt("PlayerCash", 0);
            }
            else
            {
                // Reached only when cash is short and overdraft is already 1000 or more.
                DeclearBankruptcy();
            }

        // Set after the charge; since no yield comes before it, Update cannot start a second
        // charge in between.
        SubExpRunning = 1;
        yield return new WaitForSeconds(6);
        SubExpRunning = 0;
    }

    /// <summary>
    /// A bankrupt player loses the saved game, and Home starts a new player.
    /// </summary>
    public void DeclearBankruptcy()
    {
        PlayerPrefs.DeleteAll();
        // With PlayerCash gone, the reloaded Home runs InstantiateUser and GetCash as on a first
        // launch.
        GoToScene("Home");
    }

    /// <summary>
    /// Revenue adds the profit of each business whose BusinessState is 1; expenses add each
    /// business's stored wage, if any, and its utility cost from BusinessDataInst, whatever its
    /// state.
    /// </summary>
    IEnumerator CalculateProfitAndExpensesAmount()
    {
        int Expensesint = 0;
        int Revenueint = 0;

        for(int x = 0; x < BusinessName.Length; x++)
        {
            if(BusinessDataInst.BusinessState(BusinessName[x]) == 1)
            {
                Revenueint += BusinessDataInst.GetBusinessProfit(BusinessName[x]);
            }

            if(PlayerPrefs.HasKey(BusinessName[x] + "Wage"))
            {
                Expensesint += PlayerPrefs.GetInt(BusinessName[x] + "Wage");
            }

            Expensesint += BusinessDataInst.GetCurrentUtilityCostForBusiness(BusinessName[x]);
        }


        // Texts are shortened by ConvertToSmallCurrency, so 1500 shows as "+ $1k".
        RevenueTxt.text = "+ $" + ConvertToSmallCurrency(Revenueint);
        ExpensesTxt.text = "- $" + ConvertToSmallCurrency(Expensesint);

        // SubtractExpenses charges this figure on its next run.
        GlobalExpensesint = Expensesint;

        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Integer division truncates: 1999 gives "1k" and 2500000 gives "2million"; negatives fall to
    /// the first branch.
    /// </summary>
    string ConvertToSmallCurrency(int Value)
    {
        if (Value < 1000)
        {
            return string.Empty + Value;
        }

        if(Value >= 1000 && Value < 1000000)
        {
            Value = Value / 1000;

            return string.Empty + Value + "k" ;
        }

        if(Value >= 1000000)
        {
            Value = Value / 1000000;

            return string.Empty + Value + "million";
        }

        return string.Empty + Value;
    }

    /// <summary>
    /// Sums the cost of each utility whose key is 1, for example LS Water and HC Gas on gives 1 + 3
    /// = 4, and keeps the total in Expenses.
    /// </summary>
    int UtilityExpenses()
    {
        Expenses = 0;

        for (int x = 0; x < SimpleUtilityNames.Length; x++)
        {
            if (PlayerPrefs.GetInt(SimpleUtilityNames[x]) == 1)
            {
                Expenses += SimpleUtilityCost[x];
            }
        }

        return Expenses;
    }

    /// <summary>
    /// Seeds a player only when PlayerCash is absent: InGameTime in the same seconds scheme as
    /// UpdateIgTime, starting gems, zero overdraft and the None1 key set to 1. Cash itself is
    /// written by GetCash.
    /// </summary>
    void InstantiateUser()
    {
        if (!PlayerPrefs.HasKey("PlayerCash"))
        {
            igSec = System.DateTime.Now.Second;
            igMin = System.DateTime.Now.Minute * 60;
            igHr = System.DateTime.Now.Hour * 60 * 60;
            igDay = (System.DateTime.Now - new System.DateTime(2000, 1, 1)).Days * 24 * 60 * 60;

            igTime = igSec + igMin + igHr + igDay;

            PlayerPrefs.SetInt("InGameTime", igTime);

            PlayerPrefs.SetInt("PlayerGems", StartingDiamonds);
            PlayerPrefs.SetInt("OverDraft", 0);
            PlayerPrefs.SetInt("None1", 1);
        }
    }

    /// <summary>
    /// Lays a countdown poster and finish button over the card of each owned business whose build
    /// is not over, and drops the BuildTime key of any build that is.
    /// </summary>
    void CheckForConstructions()
    {
        int SysSec = System.DateTime.Now.Second;
        int SysMin = System.DateTime.Now.Minute * 60;
        int SysHr = System.DateTime.Now.Hour * 60 * 60;
        int SysDay = (System.DateTime.Now - new System.DateTime(2000, 1, 1)).Days * 24 * 60 * 60;

        // Uses the same days-since-2000 seconds scheme as UpdateIgTime, so stored build start times
        // must use this format.
        int SysTime = SysSec + SysMin + SysHr + SysDay;

        // BuildingNo counts builds in progress and picks the poster slot; BusinessNo counts owned
        // businesses so far, matching BusinessOrganizer's slot order, so it picks the card.
        // Example: owning Lemonade Stand and Barber Shop with the shop building, at the shop
        // BusinessNo is 1, so the poster sits on the second card.
        int BuildingNo = 0;
        int BusinessNo = 0;
        for (int x = 0; x < BusinessName.Length; x++)
        {
            string BuildName = string.Empty + BusinessName[x] + "BuildTime";

            if (PlayerPrefs.HasKey(BuildName) && PlayerPrefs.HasKey(BusinessName[x]))
            {
                // If current time is greater than Building Build Time + Building Time
                if (SysTime > PlayerPrefs.GetInt(BuildName) + BusinessBuildTime[x])
                {
                    // A finished build loses its key, so its card shows without a poster.
                    PlayerPrefs.DeleteKey(BuildName);
                }
                else
                {
                    //Instantiate Building Poster, in place of the one an earlier call made
                    Destroy(BuildingPosterInst[BuildingNo]);
                    Destroy(FinishInst[BuildingNo]);
                    BuildingPosterInst[BuildingNo] = Instantiate(BuildingPoster);

                    //Set Parent as Canvas
                    BuildingPosterInst[BuildingNo].transform.SetParent(Canvas.transform, false);

                    //Setting positions
                    BuildingPosterInst[BuildingNo].transform.localPosition = Business_Inst[BusinessNo].transform.localPosition;

                    //Setting positions in rectTranform manually
                    BuildingPosterInst[BuildingNo].GetComponent<RectTransform>().localPosition = Business_Inst[BusinessNo].GetComponent<RectTransform>().localPosition;

                    GameObject LoadTimeObject = BuildingPosterInst[BuildingNo].transform.Find("Loader").transform.Find("Amount").gameObject;
                    Text LoadTimeText = LoadTimeObject.GetComponent<Text>();

                    // Example: started at 1000 with the Hot Dog Cart's 300 s, at 1100 the
                    // difference is 100, the remaining 200 shows as "3m 20s", and the build ends
                    // once the time passes 1300.
                    int TimeDifference = SysTime - PlayerPrefs.GetInt(BuildName);
                    int TimeRemaining = BusinessBuildTime[x] - TimeDifference;

                    LoadTimeText.text = string.Empty + ConvertTime(TimeRemaining);
                    
                    

                    //Instantiating FinishButton
                    FinishInst[BuildingNo] = Instantiate(FinishPrefab[BuildingNo]);

                    //Setting FinishButton to Canvas
                    FinishInst[BuildingNo].transform.SetParent(Canvas.transform, false);

                    //Setting position
                    FinishInst[BuildingNo].transform.position = BuildingPosterInst[BuildingNo].transform.Find("Finish Pos").transform.position;
                    
                    BuildingNo++;
                }
            }

            // Counted after the poster step, so the current business used its own slot index
            // above.
            if (PlayerPrefs.HasKey(BusinessName[x]))
            {
                BusinessNo++;
            }
        }
    }

    /// <summary>
    /// Examples: 45 gives "45s", 200 gives "3m 20s", 3725 gives "1h 2m 5s". Above 86400 the raw
    /// seconds show with no unit; negatives take the first branch.
    /// </summary>
    string ConvertTime(int Value)
    {
        if(Value <= 60)
        {
            return string.Empty + Value + "s";
        }

        if(Value > 60 && Value <= 3600)
        {
            int Minutes = Value / 60;
            int RemainingSeconds = Value % 60;

            return string.Empty + Minutes + "m " + RemainingSeconds + "s";
        }

        if(Value > 3600 && Value <= 86400)
        {
            int Hours = Value / 3600;
            int RemainingSeconds = Value % 3600;
            int RemainingMinutes = RemainingSeconds / 60;
            int RemainingFinalSeconds = RemainingSeconds % 60;

            return string.Empty + Hours + "h " + RemainingMinutes + "m " + RemainingFinalSeconds + "s";
        }

        return string.Empty + Value;
    }

    /// <summary>
    /// Checks one business per frame, since each loop step yields. A build past its time loses its
    /// key, its poster and button are destroyed and Home reloads; otherwise the poster countdown
    /// and gem price are refreshed. Clearing CheckingBuildTime at the end lets Update start the
    /// next pass.
    /// </summary>
    IEnumerator CalculateBuildingTime()
    {
        yield return new WaitForSeconds(0);

        int SysSec = System.DateTime.Now.Second;
        int SysMin = System.DateTime.Now.Minute * 60;
        int SysHr = System.DateTime.Now.Hour * 60 * 60;
        int SysDay = (System.DateTime.Now - new System.DateTime(2000, 1, 1)).Days * 24 * 60 * 60;

        int SysTime = SysSec + SysMin + SysHr + SysDay;

        int BuildingNo = 0;

        for (int x = 0; x < BusinessName.Length; x++)
        {
            string BuildName = string.Empty + BusinessName[x] + "BuildTime";

            if (PlayerPrefs.HasKey(BuildName))
            {
                // If current time is greater than Building Build Time + Building Time
                if (SysTime > PlayerPrefs.GetInt(BuildName) + BusinessBuildTime[x])
                {
                    PlayerPrefs.DeleteKey(BuildName);
                    Destroy(BuildingPosterInst[BuildingNo]);
                    Destroy(FinishInst[BuildingNo]);
                    GoToScene("Home");
                }
                else if(BuildingPosterInst[BuildingNo] != null)
                {
                    GameObject LoadTimeObject = BuildingPosterInst[BuildingNo].transform.Find("Loader").transform.Find("Amount").gameObject;
                    Text LoadTimeText = LoadTimeObject.GetComponent<Text>();

                    int TimeDifference = SysTime - PlayerPrefs.GetInt(BuildName);
                    int TimeRemaining = BusinessBuildTime[x] - TimeDifference;

                    LoadTimeText.text = string.Empty + ConvertTime(TimeRemaining);

                    // One gem per whole minute left plus one: 200 s left gives 200 / 60 + 1 = 4,
                    // and 59 s gives 1.
                    int GemsRequired = (TimeRemaining / 60) + 1;

                    GameObject FinishAmountObject = FinishInst[BuildingNo].transform.Find("Amount").gameObject;
                    Text FinishAmountText = FinishAmountObject.GetComponent<Text>();

                    FinishAmountText.text = string.Empty + GemsRequired;
                }

                BuildingNo++;

            }

            yield return new WaitForSeconds(0);
        }

        CheckingBuildTime = 0;
    }

    /// <summary>
    /// An existing player's texts refresh now; a new one gets StartingCash, 100, and the first
    /// Update draws it.
    /// </summary>
    void GetCash()
    {
        if(PlayerPrefs.HasKey("PlayerCash"))
        {
            UpdateCash();
        }
        else
        {
            PlayerPrefs.SetInt("PlayerCash", StartingCash);
        }

    }

    /// <summary>
    /// Formats cash with a thousands comma padded to three digits, e.g. 12005 gives "$12,005".
    /// Millions show one decimal, e.g. 2500000 gives "$2.5million". Values below 1000, negatives
    /// included, fall to the first branch.
    /// </summary>
    void UpdateCash()
    {
        int CurrencyPrefix = 0;
        int CurrencySuffix = 0;

        #region Currency
        if (PlayerPrefs.GetInt("PlayerCash") < 1000)
        {
                CashText.text = "$" + PlayerPrefs.GetInt("PlayerCash");
        }

        if (PlayerPrefs.GetInt("PlayerCash") >= 1000 && PlayerPrefs.GetInt("PlayerCash") < 1000000)
        {
            CurrencyPrefix = PlayerPrefs.GetInt("PlayerCash") / 1000;
            CurrencySuffix = PlayerPrefs.GetInt("PlayerCash") % 1000;

            // Pads the remainder to three digits: 1005 gives "$1,005" and 1050 gives "$1,050".
            if (CurrencySuffix < 10)
            {
                CashText.text = "$" + CurrencyPrefix + ",00" + CurrencySuffix;
            }
            else if (CurrencySuffix < 100 && CurrencySuffix >= 10)
            {
                CashText.text = "$" + CurrencyPrefix + ",0" + CurrencySuffix;
            }
            else if (CurrencySuffix >= 100)
            {
                CashText.text = "$" + CurrencyPrefix + "," + CurrencySuffix;
            }
        }

        if (PlayerPrefs.GetInt("PlayerCash") >= 1000000 && PlayerPrefs.GetInt("PlayerCash") < 1000000000)
        {
            CurrencyPrefix = PlayerPrefs.GetInt("PlayerCash") / 1000000;
            CurrencySuffix = PlayerPrefs.GetInt("PlayerCash") % 1000000;

            // Decimal is the hundred-thousands digit, truncated, so 2950000 shows "$2.9million"
            // and 2050000 shows "$2million".
            int Decimal = CurrencySuffix / 100000;

            if (Decimal < 1)
            {
                CashText.text = "$" + CurrencyPrefix + "million";
            }
            else
            {
                CashText.text = "$" + CurrencyPrefix + "." + Decimal + "million";
            }
        }
        #endregion

        GemsText.text = string.Empty + PlayerPrefs.GetInt("PlayerGems");

        // The overdraft line is blank while overdraft is zero.
        if (PlayerPrefs.GetInt("OverDraft") != 0)
        {
            OverDraftTxt.text = "Bank OverDraft: (-$" + PlayerPrefs.GetInt("OverDraft") + ")";
        }
        else
        {
            OverDraftTxt.text = string.Empty;
        }
        
        // Also refreshes the revenue and expense texts and GlobalExpensesint.
        StartCoroutine(CalculateProfitAndExpensesAmount());
    }

    /// <summary>
    /// For every card, shows each good's stock on the card's child of that name and plays its named
    /// animation, or "No " plus the name when stock is below 1; utilities play their named state
    /// when the key is 1, else the "No " state. A missing good or utility key is seeded as 0, which
    /// happens only while at least one card exists.
    /// </summary>
    void UpdateGoodState()
    {
        for (int x = 0; x < Business_Inst.Length; x++)
        {
            if (Business_Inst[x] != null)
            {
                for (int y = 0; y < SimpleGoodsNames.Length; y++)
                {
                    if (PlayerPrefs.HasKey(SimpleGoodsNames[y]))
                    {
                        if(Business_Inst[x].transform.Find(SimpleGoodsNames[y]) != null)
                        {
                            GameObject SimpleGoodsAmountObject = Business_Inst[x].transform.Find(SimpleGoodsNames[y]).transform.Find("Amount").gameObject;
                            Text SimpleGoodsAmountText = SimpleGoodsAmountObject.GetComponent<Text>();
                            SimpleGoodsAmountText.text = string.Empty + PlayerPrefs.GetInt(SimpleGoodsNames[y]);

                            GameObject SampleGood = Business_Inst[x].transform.Find(SimpleGoodsNames[y]).gameObject;

                            if (PlayerPrefs.GetInt(SimpleGoodsNames[y]) < 1)
                            {
                                SampleGood.GetComponent<Animator>().Play("No " + SimpleGoodsNames[y]);
                            }
                            else
                            {
                                SampleGood.GetComponent<Animator>().Play(SimpleGoodsNames[y]);
                            }
                        }

                    }
                    else
                    {
                        PlayerPrefs.SetInt(SimpleGoodsNames[y], 0);
                    }
                }

                for(int y = 0; y < SimpleUtilityNames.Length; y++)
                {
                    if (PlayerPrefs.HasKey(SimpleUtilityNames[y]))
                    {
                        if (Business_Inst[x].transform.Find(SimpleUtilityNames[y]) != null)
                        {
                            GameObject SimpleUtility = Business_Inst[x].transform.Find(SimpleUtilityNames[y]).gameObject;

                            if (PlayerPrefs.GetInt(SimpleUtilityNames[y]) == 1)
                            {
                                SimpleUtility.GetComponent<Animator>().Play(SimpleUtilityNames[y]);
                            }
                            else
                            {
                                SimpleUtility.GetComponent<Animator>().Play("No " + SimpleUtilityNames[y]);
                            }
                        }

                    }
                    else
                    {
                        PlayerPrefs.SetInt(SimpleUtilityNames[y], 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places one card per owned business, in BusinessName order, into consecutive slots.
    /// BusinessNo and EmployeeNo both count owned businesses: an unowned one nets BusinessNo -1 + 1
    /// = 0, so with Lemonade Stand and Barber Shop owned they take slots 0 and 1. The business
    /// key's string names the animation state played on the card's Employee child, and its Text
    /// child shows BusinessProductivity for that business.
    /// </summary>
    void BusinessOrganizer()
    {
        int BusinessNo = 0;

        int EmployeeNo = 0;

        for (int x = 0; x < BusinessName.Length; x++)
        {
            if (PlayerPrefs.HasKey(BusinessName[x]))
            {

                // Replaces the card an earlier call laid out in this slot.
                Destroy(Business_Inst[BusinessNo]);
                Business_Inst[BusinessNo] = Instantiate(Business_Prefab[x]);
                Business_Inst[BusinessNo].transform.SetParent(Canvas.transform, false);

                Business_Inst[BusinessNo].transform.localPosition = BusinessPos[BusinessNo].transform.localPosition;
                Business_Inst[BusinessNo].GetComponent<RectTransform>().localPosition = BusinessPos[BusinessNo].GetComponent<RectTransform>().localPosition;

                GameObject BusinessProductivityObject = Business_Inst[EmployeeNo].transform.Find("Text").gameObject;
                Text BusinessProductivityText = BusinessProductivityObject.GetComponent<Text>();
                BusinessProductivityText.text = string.Empty + BusinessProductivity[x];

                GameObject ReferredOwnerObject = Business_Inst[EmployeeNo].transform.Find("Employee").gameObject;
                Animator ReferredOwner = ReferredOwnerObject.GetComponent<Animator>();

                ReferredOwner.Play(PlayerPrefs.GetString(BusinessName[x]));
                EmployeeNo += 1;
            }
            else
            {
                BusinessNo -= 1;
            }

            BusinessNo += 1;
        }
    }

    public void GoToScene(string SceneName)
    {
        StartCoroutine(LoadScene(SceneName));
    }

    /// <summary>
    /// The cover is added under Canvas1 and one frame passes before the async load starts, so it
    /// shows during loading; the loop then waits until the load completes.
    /// </summary>
    IEnumerator LoadScene(string SceneName)
    {
        LoaderCoverInst = Instantiate(LoaderCoverPref);
        LoaderCoverInst.transform.SetParent(Canvas1.transform, false);

        yield return new WaitForSeconds(0);

        LoadingSceneOperation = SceneManager.LoadSceneAsync(SceneName);

        while (!LoadingSceneOperation.isDone)
        {
            yield return 0;
        }
    }

    /// <summary>
    /// Adds one unit of the named good when cash is strictly greater than its cost, and takes the
    /// cost from the cash. Unknown names do nothing.
    /// </summary>
    public void PurchaseSimpleGood(string GoodName)
    {
        // The click plays on every call, even when nothing is bought.
        BackgroundMusicSource.clip = Click;
        BackgroundMusicSource.Play();

        for (int x = 0; x < SimpleGoodsNames.Length; x++)
        {
            if (GoodName == SimpleGoodsNames[x])
            {
                // Strictly greater: with cash 2, a Cup costing 2 cannot be bought.
                if (SimpleGoodsCost[x] < PlayerPrefs.GetInt("PlayerCash"))
                {
                    PlayerPrefs.SetInt(SimpleGoodsNames[x], AddValue(PlayerPrefs.GetInt(SimpleGoodsNames[x]), 1));
                    PlayerPrefs.SetInt("PlayerCash", AddValue(PlayerPrefs.GetInt("PlayerCash"), -SimpleGoodsCost[x]));
                }
            }
        }
    }

    /// <summary>
    /// Returns the sum.
    /// </summary>
    private int AddValue(int Variable, int ValueToAdd)
    {
        return Variable + ValueToAdd;
    }
}

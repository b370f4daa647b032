// The Player's stand-in scenes: only the objects the scripts reference or Find, named as the code
// names them, with the components the code gets, and the public fields the scene sets. Art is left
// out: every placeholder is blank.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code when Engine.LoadScene calls the builder that Register stored. Every
/// GameObject made here joins Engine's object list through its constructor. Objects made through
/// Prefab are flagged, so they and their children stay out of Live and GameObject.Find. They can
/// still be reached through the Prefabs dictionary, which Player.Argument searches after Find
/// fails.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index i is the business number shared by Goods, Utilities, LoaderStates and RunTimes, so the
    /// five arrays must stay the same length and order. HomeScene's new GameObject[6] and
    /// AudioSource[6] arrays must match that count as well.
    /// </summary>
    static readonly string[] BusinessNames = { "Lemonade Stand", "Hot Dog Cart", "Barber Shop", "Taxi Association", "PC Repair Shop", "Tire Shop" };
    // The goods and utilities of each business, as BusinessData gives them.
    static readonly string[][] Goods = { new[] { "Lemon", "Cup", "Sugar" }, new[] { "Bread", "Sausage" }, new[] { "Shaver" }, new[] { "Car" }, new string[0], new[] { "Tire" } };
    /// <summary>
    /// These names become child object names: Card and Menu each create one child per entry. For
    /// business 1 the menu gets Bread, Sausage, HC Gas and HC Water. PC Repair Shop has no goods,
    /// so its card gets only its utility.
    /// </summary>
    static readonly string[][] Utilities = { new[] { "LS Water" }, new[] { "HC Gas", "HC Water" }, new[] { "BS Electricity" }, new[] { "TA Gas" }, new[] { "PR Electricity" }, new[] { "TS Electricity" } };
    // A business's loader state lasts its run time.
    static readonly string[] LoaderStates = { "Loader", "HCLoader", "BSLoader", "TALoader", "PRLoader", "TSLoader" };
    /// <summary>
    /// Run times are in seconds of game time, and Menu stores each one as the length of that
    /// business's loader state. For the Hot Dog Cart, HCLoader lasts 9 s, which is 270 frames of
    /// 1/30 s. After that, Animator.Tick clears the played state and the loader shows its entry
    /// state NotRunning again.
    /// </summary>
    static readonly float[] RunTimes = { 6, 9, 12, 24, 48, 96 };

    // The prefabs of the scenes built, by name, for the Player's arguments.
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// Must run before the first Engine.LoadScene, because LoadScene indexes Engine.Scenes by name
    /// and throws for a name that was never added.
    /// </summary>
    public static void Register()
    {
        // Builders are stored as delegates and run again on every load, so each load makes fresh
        // objects. Each Prefab call for a name replaces that name's earlier Prefabs entry.
        Engine.Scenes["Splash"] = SplashScene;
        Engine.Scenes["Home"] = HomeScene;
        Engine.Scenes["EmploymentBase"] = EmploymentScene;
        Engine.Scenes["SignIn"] = SignInScene;
    }

    static void SplashScene()
    {
        Splash splash = new GameObject("Splash").AddComponent<Splash>();
        splash.Canvas1 = Obj("Canvas");
        splash.BackGroundMusic = Music();
        // A null entry state leaves the animator with no state until a script plays one, so Show
        // prints no bracket for it.
        splash.AndroidSplashPref = Animated(Prefab("Android Splash"), null);
    }

    static void HomeScene()
    {
        GameObject canvas = Obj("Canvas");
        GameObject menus = Obj("Business Menus");
        GameObject music = Music();
        // One AudioSource-bearing root is shared as ButtonAudio by the store prefab, CallBases and
        // DiamondsScript.
        GameObject buttonAudio = Audio(Obj("Button Audio"));
        AudioClip click = Clip("Click"), error = Clip("Error");
        // A single Loader Cover prefab is handed to the store, HomeScript, BusinessController,
        // TutorialScript and BaseRemover.
        GameObject loaderCover = Prefab("Loader Cover");
        // CallBases and BaseRemover receive the same position object, at the canvas origin.
        GameObject basePos = Obj("Base Pos", canvas);

        // The store base, dropped in by CallBases.CallBase: its locks and cover go on the base itself.
        BusinessStore store = Prefab("Business Store").AddComponent<BusinessStore>();
        // Canvas1 points inside the prefab, so Engine.Clone remaps it and each instantiated store
        // refers to its own copied root.
        store.Canvas1 = store.gameObject;
        store.CashText = Label("Store Cash", store.gameObject);
        // Both fields share one array in the prefab. Engine.Clone's Remap copies each array field
        // on its own, so in a clone they become two arrays holding the same copied buttons. The
        // buttons sit at y = 250, 150, 50, -50, -150 and -250, each starting in Buy.
        store.PurchaseButtons = store.BusinessPos = BusinessNames.Select((name, i) => Animated(Obj(name, store.gameObject, 0, 250 - 100 * i), "Buy")).ToArray();
        store.BusinessLockedPref = Prefab("Lock");
        store.LoaderCoverPref = loaderCover;
        store.ButtonAudio = buttonAudio;
        store.Click = click;
        store.Error = error;

        // The data scripts come first, so their Start has filled the tables before the others read them.
        GameObject game = Obj("Game");
        // Engine.Frame sends Start in component order within an object, so EmployeeData and then
        // BusinessData start before the scripts added after them.
        EmployeeData employeeData = game.AddComponent<EmployeeData>();
        BusinessData businessData = game.AddComponent<BusinessData>();
        businessData.EmployeeDataInst = employeeData;

        HomeScript home = game.AddComponent<HomeScript>();
        // Both canvas fields point at the same root canvas.
        home.Canvas1 = home.Canvas = canvas;
        home.CashText = Label("Cash", canvas);
        home.GemsText = Label("Gems", canvas);
        home.RevenueTxt = Label("Revenue", canvas);
        home.ExpensesTxt = Label("Expenses", canvas);
        home.OverDraftTxt = Label("OverDraft", canvas);
        // These slots use the same y steps as the store's buttons and are named Business Pos 1 to
        // Business Pos 6.
        home.BusinessPos = BusinessNames.Select((name, i) => Obj("Business Pos " + (i + 1), canvas, 0, 250 - 100 * i)).ToArray();
        // The arrays made with new GameObject[6] start as six nulls.
        home.Business_Inst = new GameObject[6];
        // The Select overload with an index passes (name, i), so card i is built from Goods[i] and
        // Utilities[i].
        home.Business_Prefab = BusinessNames.Select(Card).ToArray();
        home.BuildingPoster = Prefab("Building Poster");
        // No field holds these children. They exist only as named children of the poster prefab
        // and are copied with it by Instantiate.
        Label("Amount", Obj("Loader", home.BuildingPoster));
        // The offset (120, -30) is relative to the poster, because Obj sets a local position.
        Obj("Finish Pos", home.BuildingPoster, 120, -30);
        home.BuildingPosterInst = new GameObject[6];
        // Building index 0 gives Finish Button 1.
        home.FinishPrefab = BusinessNames.Select((name, i) => FinishButton(i)).ToArray();
        home.FinishInst = new GameObject[6];
        home.BackGroundMusic = music;
        home.Click = click;
        home.Error = error;
        home.NotificationAudio = Clip("Notification");
        // The notification position also carries an AudioSource, 400 units below the canvas
        // origin.
        home.NotificationPos = Audio(Obj("Notification Pos", canvas, 0, -400));
        home.NotificationPref = Animated(Prefab("Notification"), null);
        Label("Amount", home.NotificationPref);
        home.BusinessDataInst = businessData;
        home.EmployeeDataInst = employeeData;
        home.LoaderCoverPref = loaderCover;

        BusinessController controller = game.AddComponent<BusinessController>();
        // The starting name matches BusinessNames[0].
        controller.ThisBusinessName = "Lemonade Stand";
        // Each menu is a live child of the Business Menus root, not a prefab.
        controller.BusinessInst = BusinessNames.Select((name, i) => Menu(i, menus)).ToArray();
        controller.BackGroundMusic = music;
        // These source arrays and StartText start with all six slots null.
        controller.ProfitCollectSource = new AudioSource[6];
        controller.LoaderSource = new AudioSource[6];
        controller.BusinessIconSource = new AudioSource[6];
        controller.StartText = new Text[6];
        controller.Click = click;
        controller.Error = error;
        controller.Register = Clip("Register");
        controller.LoadFinishSound = Clip("Load Finish");
        controller.DefaulrBusinessStartSound = Clip("Business Start");
        controller.BusinessDataInst = businessData;
        controller.EmployeeDataInst = employeeData;
        controller.LoaderCoverPref = loaderCover;

        TutorialScript tutorial = game.AddComponent<TutorialScript>();
        tutorial.Canvas1 = canvas;
        tutorial.Canvas2 = menus;
        tutorial.FaderPref = Prefab("Fader");
        tutorial.WelTXTPref = Prefab("Welcome");
        // All nine position fields point at the one Tutorial Pos object, 400 units above the
        // canvas origin.
        tutorial.NotificationPos = tutorial.NotificationPos01 = tutorial.NotificationPos02 = tutorial.NotificationPos03 = tutorial.NotificationPos04
            = tutorial.NotificationPos05 = tutorial.NotificationPos06 = tutorial.NotificationPos07 = tutorial.NotificationPos08 = Obj("Tutorial Pos", canvas, 0, 400);
        tutorial.NotificationPref = Prefab("Go To The Store");
        tutorial.NotificationPref01 = Prefab("Buy The Lemonade Stand");
        tutorial.NotificationPref02 = Prefab("Go Home");
        tutorial.NotificationPref03 = Prefab("Finish The Building");
        tutorial.NotificationPref04 = Prefab("Buy Goods");
        tutorial.NotificationPref05 = Prefab("Switch On The Water");
        tutorial.NotificationPref06 = Prefab("Start The Business");
        tutorial.NotificationPref07 = Prefab("Collect The Profit");
        tutorial.NotificationPref08 = Prefab("Your Cash");
        tutorial.LoaderCoverPref = loaderCover;
        tutorial.BackGroundMusic = music;
        tutorial.Click = click;
        tutorial.PING = Clip("Ping");

        CallBases callBases = game.AddComponent<CallBases>();
        callBases.Canvas1 = canvas;
        callBases.BasePos = basePos;
        callBases.ButtonAudio = buttonAudio;
        callBases.Click = click;
        callBases.Error = error;

        BaseRemover remover = game.AddComponent<BaseRemover>();
        remover.Canvas1 = canvas;
        remover.LoaderCoverPref = loaderCover;
        remover.BasePos = basePos;

        DiamondsScript diamonds = game.AddComponent<DiamondsScript>();
        diamonds.ButtonAudio = buttonAudio;
        diamonds.Click = click;
        diamonds.Error = error;
        diamonds.Chashing = Clip("Cashing");

        // Purchaser and CashDebuger get no fields set.
        game.AddComponent<Purchaser>();
        game.AddComponent<CashDebuger>();
    }

    // A business card on Home: its productivity, its employee, and its goods and utilities.
    static GameObject Card(string name, int business)
    {
        // For Lemonade Stand the card gets Text, Employee, Lemon, Cup and Sugar (each with an
        // Amount label), and LS Water.
        GameObject card = Prefab(name);
        Label("Text", card);
        Animated(Obj("Employee", card), null);
        foreach (string good in Goods[business])
            Label("Amount", Animated(Obj(good, card), null));
        foreach (string utility in Utilities[business])
            Animated(Obj(utility, card), null);
        return card;
    }

    static GameObject FinishButton(int building)
    {
        // The prefab name counts from 1, so building 5 gives Finish Button 6.
        GameObject button = Prefab("Finish Button " + (building + 1));
        button.AddComponent<FinishButton>();
        Label("Amount", button);
        return button;
    }

    // A business's menu: its loader (run, profit, start), its icon, and its goods and utilities.
    static GameObject Menu(int business, GameObject parent)
    {
        GameObject menu = Obj(BusinessNames[business] + " Menu", parent);
        // The loader gets an AudioSource and an Animator that starts in NotRunning.
        GameObject loader = Audio(Animated(Obj("Loader", menu), "NotRunning"));
        // Only this business's loader state gets a length; any other state played on this animator
        // never ends by itself.
        loader.GetComponent<Animator>().StateLengths[LoaderStates[business]] = RunTimes[business];
        // Profit sits under the loader, with its own AudioSource and an Amount label.
        Label("Amount", Audio(Obj("Profit", loader)));
        Label("Start", loader);
        Audio(Obj("Icon", menu));
        // Supplies are bare children with no components, ordered goods first and then utilities.
        foreach (string supply in Goods[business].Concat(Utilities[business]))
            Obj(supply, menu);
        return menu;
    }

    static void EmploymentScene()
    {
        GameObject canvas = Obj("Canvas");
        GameObject music = Music();
        AudioClip click = Clip("Click"), error = Clip("Error");

        EmploymentScript employment = new GameObject("Employment").AddComponent<EmploymentScript>();
        employment.Canvas1 = canvas;
        // Content sits 100 units below the canvas origin; the ten employee positions hang from it.
        employment.Content1 = Obj("Content", canvas, 0, -100);
        employment.CashAmount = Label("Cash", canvas);
        employment.BusinessName = Animated(Obj("Business Name", canvas), null);
        employment.SelectedEmployeeFace = Animated(Obj("Employee Face", canvas), "Default");
        // The four benefits each start in Off, in the order given.
        employment.Benefits = new[] { "Health Care", "Pension", "Sick Leave", "Vacation" }.Select(benefit => Animated(Obj(benefit, canvas), "Off")).ToArray();
        // Cost labels are built in the same order as Benefits, so index i of both arrays is the
        // same benefit.
        employment.BenefitsCostsAmount = employment.Benefits.Select(benefit => Label("Cost", benefit)).ToArray();
        employment.WageAmount = Label("Wage", canvas);
        employment.TimeAmount = Label("Time", canvas);
        employment.HireButton = Animated(Obj("Hire Button", canvas), "Off");
        employment.EmployeeLocation = Animated(Obj("Location", canvas), "POS");
        employment.LeftNav = Animated(Obj("Left Nav", canvas), null);
        employment.RightNav = Animated(Obj("Right Nav", canvas), null);
        employment.EmployeeListBase = Obj("Employee List Base", canvas, 0, -100);
        // The positions step down by 60 units from 0, so Employee Pos 10 sits at y = -540 inside
        // Content.
        employment.EmployeePos = Enumerable.Range(0, 10).Select(i => Obj("Employee Pos " + (i + 1), employment.Content1, 0, -60 * i)).ToArray();
        employment.Loc_Employees_Inst = new GameObject[10];
        // Each location lists three employee codes, filling slots 0 to 2 of its ten.
        employment.POS_Employees = Employees(music, click, error, "1", "2", "3");
        employment.Arima_Employees = Employees(music, click, error, "4", "5", "1f");
        employment.Sando_Employees = Employees(music, click, error, "2f", "3f", "6");
        employment.EmployeeIndicatorPref = Prefab("Employee Indicator");
        employment.EmployeeListLoaderPref = Animated(Prefab("List Loader"), null);
        employment.BackGroundMusic = music;
        employment.Click = click;
        employment.Error = error;
        // LoadScene destroys every object that is not kept, prefabs included, so this scene makes
        // its own Loader Cover.
        employment.LoaderCoverPref = Prefab("Loader Cover");
    }

    // A location's list of ten slots: an employee item for each code EmployeeData knows, the rest empty.
    static GameObject[] Employees(GameObject music, AudioClip click, AudioClip error, params string[] codes)
    {
        // Slots past codes.Length stay null. More than ten codes would throw
        // IndexOutOfRangeException.
        GameObject[] list = new GameObject[10];
        for (int i = 0; i < codes.Length; i++)
        {
            list[i] = Prefab("Employee " + codes[i]);
            EmployeeSelector selector = list[i].AddComponent<EmployeeSelector>();
            selector.BackGroundMusic = music;
            selector.Click = click;
            selector.Error = error;
        }
        return list;
    }

    static void SignInScene()
    {
        new GameObject("Sign In").AddComponent<SignInScript>().ServerAddress = "127.0.0.1";
        Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
        // The Spawner's canvas is a root placed at (400, 300).
        spawner.Canvas = Obj("Canvas", null, 400, 300);
        spawner.Block = Prefab("Block");
    }

    /// <summary>
    /// SetParent keeps no world position, and the coordinates are then set as localPosition, so x
    /// and y are relative to the parent. A null parent makes a root object.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform, false);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>
    /// Engine.Prefab flags only the root, but children count as not live too, because live checks
    /// the root's flag.
    /// </summary>
    static GameObject Prefab(string name) => Prefabs[name] = Engine.Prefab(new GameObject(name));

    /// <summary>
    /// A new Text starts with empty text.
    /// </summary>
    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// The entry state is the state the animator shows whenever nothing is playing, and the state
    /// it returns to after a timed state ends.
    /// </summary>
    static GameObject Animated(GameObject gameObject, string entryState)
    {
        gameObject.AddComponent<Animator>().EntryState = entryState;
        return gameObject;
    }

    /// <summary>
    /// With no clip assigned, a Play call records "(no clip)" in Engine.Sounds.
    /// </summary>
    static GameObject Audio(GameObject gameObject)
    {
        gameObject.AddComponent<AudioSource>();
        return gameObject;
    }

    // The background music: a root object, as DontDestroyOnLoad needs, with its clip.
    static GameObject Music()
    {
        GameObject music = Audio(Obj("BackGroundMusic"));
        music.GetComponent<AudioSource>().clip = Clip("Music");
        return music;
    }

    /// <summary>
    /// An AudioClip is not a GameObject, so it is not added to Engine's objects and scene loads
    /// never destroy it; only its name is used when it is played.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };
}

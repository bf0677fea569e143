/*
 * Central MonoBehaviour for the game. Start looks up the scene's audio sources by name,
 * initializes the store controller, sets platform flags and store addresses, then builds Mat,
 * SaveLoadXml and Lobby, reads the profile and creates a hidden message dialog. Update runs a
 * string state machine on MenuStatus: ShowMovie leads to Loading, Loading to MenuLobby, NewGame to
 * Game, and NextLevel to either NewGame or the lobby. Shared state lives in public static fields,
 * so other classes can read and change it without a reference to this instance. Static helpers at
 * the end build textured quads, pool sound effects, step the music playlist and test points
 * against four-corner rectangles.
 */
using UnityEngine;
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

using com.soomla.unity;
using com.soomla.unity.example;

/// <summary>
/// Nearly all fields are static, so only one instance in the scene is meaningful; a second instance
/// would overwrite the same shared state in its Start.
/// </summary>
public class Main : MonoBehaviour
{
	bool skipVideoPress1 = false;
	bool skipVideoPress2 = false;
	
    /// <summary>
    /// Drawn every frame by OnGUI as a label in the top-left corner of the screen.
    /// </summary>
    static public string szDebug;
    static public int  TypeShackeBlock = 0;
    static public int  wMessState = 0;
    static public int   PrevLevel = 0;
    static public string szLeaderboardID= "TopSniperList";
    /// <summary>
    /// Pos2d0 holds the screen-space mouse position, ray0 the camera ray through it, and enter0 the
    /// distance along that ray to MapPlane.
    /// </summary>
    private Vector2 Pos2d0;
    private Vector2 Pos2d1;
    private float enter0;
    private float enter1;
    private Ray ray0;
    private float frameCount = 0;
    private float nextUpdate=0;
    static public Vector3 vGunRectPos = new Vector3(-3,5.2f, 0);
    static public Vector2 v2GunRectSize = new Vector2(6,3);
    public GameObject GameText;
    public GameObject GameText1;
    public TextMesh GameTextTM;
    public TextMesh GameTextTM1;
    static public int wSniper = 0;
    static public int wGoldman = 0;
    static public int wPunisher = 0;
    /// <summary>
    /// Index of the current level. It is passed to the Game constructor and indexes StatusMap and
    /// rgwByLevelScore. Level 0 starts with GameStatus "StepLesson0" in place of "Game".
    /// </summary>
    static public int CurentLivel = 0;
    /// <summary>
    /// This class only ever sets Fire to true, when the mouse is released while the gun was being
    /// touched.
    /// </summary>
    static public bool Fire = false; 
    /// <summary>
    /// World-space rectangle in the map plane, tested against CursorPos0. Its width scales a
    /// horizontal drag into a gun rotation.
    /// </summary>
    static public Rect  gunRect;
    /// <summary>
    /// Anchor x of the current gun drag. float.MinValue means no drag is in progress.
    /// </summary>
    float touchposX;
    /// <summary>
    /// True while the left button is held with the cursor inside gunRect. It is refreshed in
    /// InputUpdate after Fire is checked.
    /// </summary>
    static public bool touchGun = false;
    
    /// <summary>
    /// These three flags mirror PazzleComlite1 to PazzleComlite3 and are copied in CheckPuzzle.
    /// </summary>
    static public bool fPuzzleComplete = false;
    static public bool fStonesComplete = false;
    static public bool fStatueComplete = false;
    static public int wDestroyer = 0;
    static public int wSuperman = 0;
    static public int wHardcoreGamer = 0;
    static public string szAchievPrefix = "GMHD_";
    /// <summary>
    /// These three flags are set in Start from Application.platform. On any other platform all
    /// three stay false.
    /// </summary>
    static public bool iDeviceBuild = false;
    static public bool AndroidBuild = false;
    static public bool WEBuild = false;
	
	public String ScoreTxt;
	/// <summary>
	/// These three objects are created once in Start. Their order matters, because later steps read
	/// values from the earlier ones.
	/// </summary>
	public static SaveLoadXml mSaveLoadXml;
	public static Mat mMat;
	public static Lobby mLobby;

	/// <summary>
	/// Camera position captured in Start. The message dialog and its buttons are positioned
	/// relative to it.
	/// </summary>
	public static Vector3 GameCenter;
	public GameObject GameCam; 

	/// <summary>
	/// Overwritten with Time.deltaTime every frame in Update.
	/// </summary>
	public static float Timer;
	/// <summary>
	/// Null until the first NewGame. Each later NewGame calls GameDelete on the old instance before
	/// replacing it.
	/// </summary>
	public static Game gGame;
	/// <summary>
	/// The cursor projected onto the z = 0 map plane, in world units; only x and y are kept.
	/// </summary>
	public static Vector2 CursorPos0;
	public static float MapMove;

	public static Vector3 MapPos;
	public static Vector3 GunPos;
	public static Vector3 GunDir;

	public static bool KeyMouse0;
	
	public 	Button[] bButton;
	public int GameButtonCount;

	/// <summary>
	/// MenuStatus selects the Update branch: ShowMovie, Loading, MenuLobby, NewGame, NextLevel or
	/// Game. This class sets GameStatus to Game or StepLesson0, and MenuLobbyStatus to MenuPlay or
	/// MenuTrophy.
	/// </summary>
	static public string MenuStatus;
	static public string GameStatus;
	public static string MenuLobbyStatus;

    public static Vector3 MousePoint0;
    public static Vector2 MousePos2;
    /// <summary>
    /// Plane with a +z normal through (1,0,0), which is the z = 0 plane, used to turn mouse rays
    /// into map coordinates.
    /// </summary>
    private Plane MapPlane;
    /// <summary>
    /// Source plays music. Sound picks the first idle source among Source0 to Source4 and Source6
    /// to Source9, while SoundWeapon uses Source5 alone.
    /// </summary>
    public static AudioSource Source;
    public static AudioSource Source0;
    public static AudioSource Source1;
    public static AudioSource Source2;
    public static AudioSource Source3;
    public static AudioSource Source4;
    public static AudioSource Source5;
    public static AudioSource Source6;
    public static AudioSource Source7;
    public static AudioSource Source8;
    public static AudioSource Source9;
    /// <summary>
    /// Each Clip field holds the clip last loaded for the source with the same digit; Clip holds
    /// the current music track.
    /// </summary>
    public static AudioClip Clip;
    public static AudioClip Clip0;
    public static AudioClip Clip1;
    public static AudioClip Clip2;
    public static AudioClip Clip3;
    public static AudioClip Clip4;
    public static AudioClip Clip5;
    public static AudioClip Clip6;
    public static AudioClip Clip7;
    public static AudioClip Clip8;
    public static AudioClip Clip9;
    public GameObject Music0;
    public GameObject Sound0;
    public GameObject Sound1;
    public GameObject Sound2;
    public GameObject Sound3;
    public GameObject Sound4;
    public GameObject Sound5;
    public GameObject Sound6;
    public GameObject Sound7;
    public GameObject Sound8;
    public GameObject Sound9;
    public static AudioSource BoilerSource;
    public static AudioClip BoilerClip;
    public GameObject BoilerSound;
    public static AudioSource SekundomerSound;
    /// <summary>
    /// SoundUpdate applies these mute and volume values. This class never assigns the two volume
    /// fields.
    /// </summary>
    public static bool MusicMute = false;
    public static bool SoundMute = false;
    public static float MusicVolume;
    public static float SoundVolume;
    /// <summary>
    /// These arrays are not allocated in this class. NextLevel raises a StatusMap entry from 0 to
    /// 1, and CheckPuzzle reads StatusRewards entries 0 to 40.
    /// </summary>
    public static int[] StatusMap;
    public static int[] RewardMap;
    public static int[] StatusRewards;

    public static int[] StatusFigure;
    public static int[] StatusPazle;

    public static int[] StatusGems;
    
    /// <summary>
    /// Each flag is true only when every StatusRewards entry in its group is at least 1;
    /// CheckPuzzle recomputes them.
    /// </summary>
    public static bool PazzleComlite1 = false;
    public static bool PazzleComlite2 = false;
    public static bool PazzleComlite3 = false;

    /// <summary>
    /// Allocated in Start with one slot per StatusMapCount level. It holds each level's score, and
    /// TotalScoreCount is their sum.
    /// </summary>
    public static int[] rgwByLevelScore;
    public static int ScoreCount;
    public static int TotalScoreCount = 0;
    public static int BarrelChemicalsCount;
    public static int BarrelDynamiteCount;
    public static int BowlingCount;
    public static int  LightCount;
    public static int SandTimeCount;

    /// <summary>
    /// Three-track playlist of resource names under Sounds. Music advances MusicCurrent before
    /// loading a track.
    /// </summary>
    public static string[] MusicCollect;
    public static int MusicCollectCount = 0; 
    public static int MusicCurrent = 0;
    public static bool MusicOn;

    
    /// <summary>
    /// Shared dialog holding seven buttons in slots 0 to 6; the Buy, Rate and GameOut dialog
    /// methods each show a different subset.
    /// </summary>
    public Menu MessageMenu;
    public Button ButtonBuyNow;
    public Button ButtonRateNow;
    public Button ButtonYes;
    public Button ButtonNo;
    public Button ButtonOutYes;
    public Button ButtonOutNo;
    public Button ButtonOutNow;
    /// <summary>
    /// While either flag is true, Update calls the matching dialog method every frame until Yes or
    /// No clears it.
    /// </summary>
    public bool ShowMenuBuy = false;
    public bool ShowMenuRate = false;
    /// <summary>
    /// Press and release positions in world units. MouseClick is true for a single InputUpdate pass
    /// when the two are close enough.
    /// </summary>
    public static Vector2 MouseDown;
    public static Vector2 MouseUP;
    public static bool MouseClick = false;
    public static bool MouseOn = false;



    /// <summary>
    /// Start sets this to false. When true, NewGame shows purchase and rating prompts, CheckPuzzle
    /// adds no bonus packs, and NextLevel stops at level 12.
    /// </summary>
    public static bool LiteVersion;
    /// <summary>
    /// NewGame always clears this, so it allows a rating prompt on the first new game only.
    /// </summary>
    public static bool ShowBunnerRate;
    public static bool ShowGameOutMenu;
    public static bool GameOut = false;
    /// <summary>
    /// Assigned only for Android and iPhone builds. Elsewhere both remain null.
    /// </summary>
    public static string RateURL;
    public static string BuyURL;
    
    public static int  Sensiv;

    /// <summary>
    /// Time stamp and flag for the ShowMovie state, which waits two seconds before moving on.
    /// </summary>
    private float movieStartTime;
    private bool moviePlaying;

    void Awake()
	{
		
	}
	void Start() 
    {
        // The store controller is initialized with the asset definition before any scene objects
        // are looked up.
        GoldmanGoldAssets goldmanGoldAssets = new GoldmanGoldAssets();

        Debug.Log(goldmanGoldAssets);

        ExampleEventHandler exampleEventHandler = new ExampleEventHandler();
        StoreController.Initialize(goldmanGoldAssets);



        LiteVersion = false;
        ShowBunnerRate = true;
		CurentLivel=0;
		// Each object is found by its exact scene name. If a name is missing, Find yields null and
		// the GetComponent call on it throws NullReferenceException.
		GameCam =  GameObject.Find("Main Camera");
        Music0 = GameObject.Find("Music0");
        Sound0 = GameObject.Find("Sound0");
        Sound1 = GameObject.Find("Sound1");
        Sound2 = GameObject.Find("Sound2");
        Sound3 = GameObject.Find("Sound3");
        Sound4 = GameObject.Find("Sound4");
        Sound5 = GameObject.Find("Sound5");
        Sound6 = GameObject.Find("Sound6");
        Sound7 = GameObject.Find("Sound7");
        Sound8 = GameObject.Find("Sound8");
        Sound9 = GameObject.Find("Sound9");
        Debug.Log(Sound0);
        Source = Music0.GetComponent<AudioSource>();
        Source0 = Sound0.GetComponent<AudioSource>();
        Source1 = Sound1.GetComponent<AudioSource>();
        Source2 = Sound2.GetComponent<AudioSource>();
        Source3 = Sound3.GetComponent<AudioSource>();
        Source4 = Sound4.GetComponent<AudioSource>();
        Source5 = Sound5.GetComponent<AudioSource>();
        Source6 = Sound6.GetComponent<AudioSource>();
        Source7 = Sound7.GetComponent<AudioSource>();
        Source8 = Sound8.GetComponent<AudioSource>();
        Source9 = Sound9.GetComponent<AudioSource>();

        BoilerSound = GameObject.Find("BoilerSound");
        BoilerSource = BoilerSound.GetComponent<AudioSource>();
        // The boiler clip is assigned once here, so BoilerSoundOn only has to start or stop
        // playback.
        BoilerClip = Resources.Load("Sounds/Boiler") as AudioClip;
        BoilerSource.clip = BoilerClip;



        SekundomerSound = GameObject.Find("sekundomer_sound").GetComponent<AudioSource>();
        
        SoundMute = false;
        MusicMute = false;


        MusicOn = true;

        // MusicCurrent starts at 0, but Music increments before loading, so the first track Music
        // plays is Music1, then Music2, then Music0.
        MusicCollect = new string[3];
        MusicCollect[0] = "Music0";
        MusicCollect[1] = "Music1";
        MusicCollect[2] = "Music2";

        MusicCollectCount = 3; 
        MusicCurrent = 0;
        for (int i = 0; i < MusicCollect.Length; i++)
        {
            Clip = Resources.Load("Sounds/" + MusicCollect[MusicCurrent]) as AudioClip;
        }

        Clip = Resources.Load("Sounds/1") as AudioClip;
        Clip = Resources.Load("Sounds/2") as AudioClip;
        Clip = Resources.Load("Sounds/3") as AudioClip;
        Clip = Resources.Load("Sounds/Allelyia") as AudioClip;
        Clip = Resources.Load("Sounds/Boiler") as AudioClip;
        Clip = Resources.Load("Sounds/Boom_dunam") as AudioClip;
        Clip = Resources.Load("Sounds/Button") as AudioClip;
        Clip = Resources.Load("Sounds/eBlock") as AudioClip;
        Clip = Resources.Load("Sounds/eBomb") as AudioClip;
        Clip = Resources.Load("Sounds/eChemical") as AudioClip;
        Clip = Resources.Load("Sounds/eGold") as AudioClip;
        Clip = Resources.Load("Sounds/eMolotov") as AudioClip;
        Clip = Resources.Load("Sounds/FlorDown") as AudioClip;
        Clip = Resources.Load("Sounds/GameOver") as AudioClip;
        Clip = Resources.Load("Sounds/GameWin") as AudioClip;
        Clip = Resources.Load("Sounds/GameWinSalut") as AudioClip;
        Clip = Resources.Load("Sounds/gPetard") as AudioClip;
        Clip = Resources.Load("Sounds/Gun") as AudioClip;
        Clip = Resources.Load("Sounds/molotov") as AudioClip;
        Clip = Resources.Load("Sounds/quake2") as AudioClip;
        Clip = Resources.Load("Sounds/rolling") as AudioClip;
        Clip = Resources.Load("Sounds/thronebreak2") as AudioClip;
        // The three platform checks are independent; at most one can match the running platform.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            iDeviceBuild = true;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidBuild = true;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            WEBuild = true;
        }

        // Turns off the GUILayout pass for this behaviour; OnGUI only draws a label in a fixed
        // Rect, which needs no layout.
        useGUILayout = false;
        // Store page addresses for rating and buying, chosen per platform and opened by the Yes
        // button of the matching dialog.
        if (AndroidBuild)
        {
            RateURL = "https://market.android.com/details?id=RATE_APP_ID";
            BuyURL = "https://market.android.com/details?id=BUY_APP_ID";
        }

        if (iDeviceBuild)
        {
            RateURL = "http://itunes.apple.com/ru/app/consume-mobile-isp-packages/idRATE_APP_ID";
            BuyURL = "http://itunes.apple.com/ru/app/consume-mobile-isp-packages/idBUY_APP_ID";
        }

        GameCenter = GameCam.transform.position;

        //iPhone 5Rect
        if (Screen.width == 640 && Screen.height == 1136 || Screen.width == 540 && Screen.height == 960)
        {
            // Both listed resolutions share a 9:16 ratio and get a larger orthographic size. Other
            // resolutions keep the camera's own value.
            Camera.main.orthographicSize = 9;
        }
        

		// Mat must exist before MessageMenu, which takes a material from mMat.MatMenuLobby.
		// XmlSettings must run before rgwByLevelScore is sized from StatusMapCount.
		mMat = new Mat();
		mSaveLoadXml = new SaveLoadXml();
		mSaveLoadXml.XmlSettings();

        rgwByLevelScore = new int[mSaveLoadXml.StatusMapCount];

        // Only on Android, a fresh profile is written when none exists under persistentDataPath.
        // Every platform then attempts ProfileTryRead.
        if (System.IO.File.Exists(Application.persistentDataPath + SaveLoadXml.FileNamePrifile) == false && AndroidBuild == true)
        {
            mSaveLoadXml.ProfileNew();
        }
        mSaveLoadXml.ProfileTryRead();

		// The lobby is built after the profile is read; CheckPuzzle, called below, writes its pack
		// counts.
		mLobby = new Lobby();
       
        MapPlane = new Plane(Vector3.forward, new Vector3(1,0,0));
        
        MessageMenu = new Menu("MessageMenu", mMat.MatMenuLobby[12], new Vector2(4, 4), GameCenter + new Vector3(0,0,0), GameCenter + new Vector3(0, 0, 0), -8f, 1.0f,false);

        // BuyNow, RateNow and Exit share the spot 1.56 below centre and are never shown together.
        // Yes and No sit at +0.3 and +1.66 on y.
        ButtonBuyNow = new Button("BuyNow",GameCenter + new Vector3(0, -1.56f, 0), new Vector2(5, 5), -8.1f);
        ButtonRateNow = new Button("RateNow", GameCenter + new Vector3(0, -1.56f, 0), new Vector2(5, 5), -8.1f);
        ButtonYes = new Button("Yes", GameCenter + new Vector3(0, 0.3f, 0), new Vector2(3, 3), -8.1f);
        ButtonNo = new Button("No", GameCenter + new Vector3(0, 1.66f, 0), new Vector2(3, 3), -8.1f);

        ButtonOutNow = new Button("Exit", GameCenter + new Vector3(0, -1.56f, 0), new Vector2(5, 5), -8.1f);

        ButtonOutYes = new Button("Yes", GameCenter + new Vector3(0, 0.3f, 0), new Vector2(3, 3), -8.1f);
        ButtonOutNo = new Button("No", GameCenter + new Vector3(0, 1.66f, 0), new Vector2(3, 3), -8.1f);

        // The hit rectangles have half-extents 1 by 0.5. For ButtonYes at GameCenter+(0,0.3,0)
        // this spans x from -1 to 1 and y from -0.2 to 0.8 relative to GameCenter.
        ButtonOutYes.ButtonVectorRect = RectToVector3(ButtonOutYes.ButtonPos, new Vector2(1, 0.5f));
        ButtonOutNo.ButtonVectorRect = RectToVector3(ButtonOutNo.ButtonPos, new Vector2(1, 0.5f));
        ButtonYes.ButtonVectorRect = RectToVector3(ButtonYes.ButtonPos, new Vector2(1, 0.5f));
        ButtonNo.ButtonVectorRect = RectToVector3(ButtonNo.ButtonPos, new Vector2(1, 0.5f));
        
        // Slot indexes the dialog methods rely on: 0 Buy, 1 Rate, 2 and 3 Yes and No for Buy and
        // Rate, 4 and 5 Yes and No for exit, 6 Exit.
        MessageMenu.MenuButtonSet(ButtonBuyNow, 0);
        MessageMenu.MenuButtonSet(ButtonRateNow, 1);
        MessageMenu.MenuButtonSet(ButtonYes, 2);
        MessageMenu.MenuButtonSet(ButtonNo, 3);

        MessageMenu.MenuButtonSet(ButtonOutYes, 4);
        MessageMenu.MenuButtonSet(ButtonOutNo, 5);
        MessageMenu.MenuButtonSet(ButtonOutNow, 6);


        // Parenting to the menu object makes these buttons follow the menu's transform.
        ButtonBuyNow.ButtonGO.transform.parent = MessageMenu.MenuGO.transform;
        ButtonRateNow.ButtonGO.transform.parent = MessageMenu.MenuGO.transform;
        ButtonYes.ButtonGO.transform.parent = MessageMenu.MenuGO.transform;
        ButtonNo.ButtonGO.transform.parent = MessageMenu.MenuGO.transform;

        ButtonOutYes.ButtonGO.transform.parent = MessageMenu.MenuGO.transform;
        ButtonOutNo.ButtonGO.transform.parent = MessageMenu.MenuGO.transform;

        // The dialog starts hidden; Update reveals it only when one of the Show flags is set.
        MessageMenu.MenuOnHide();

        // Runs after mLobby exists, because CheckPuzzle writes to it.
        CheckPuzzle();

		// Loading waits until the music source is silent before entering the lobby.
		MenuStatus = "Loading";
    }
    /// <summary>
    /// Checks StatusRewards entries 0–11, 12–23 and 24–40, the last group having 17 entries, and
    /// needs at least 41 entries. In the full version each finished group adds 12 level icons and 1
    /// delay position to the lobby; with groups 1 and 3 done that gives 84 and 7.
    /// </summary>
    public void CheckPuzzle()
    {
        PazzleComlite1 = true;
        for (int i = 0; i < 12; i++)
        {
            if (StatusRewards[i] < 1)
                PazzleComlite1 = false;
        }
        PazzleComlite2 = true;
        for (int i = 12; i < 24; i++)
        {
            if (StatusRewards[i] < 1)
                PazzleComlite2 = false;
        }

        PazzleComlite3 = true;
        for (int i = 24; i < 41; i++)
        {
            if (StatusRewards[i] < 1)
                PazzleComlite3 = false;
        }
            
        
        
        fPuzzleComplete = PazzleComlite1;
        fStonesComplete = PazzleComlite2;
        fStatueComplete = PazzleComlite3;

        // Resetting the base values on each call keeps repeated calls, one per NextLevel, from
        // adding the bonus twice.
        mLobby.LobbyIconLevelPackCount = 60;
        mLobby.DelayPosCount = 5;
        if (LiteVersion == false)
        {
            if (PazzleComlite1)
            {
                mLobby.LobbyIconLevelPackCount += 12;
                mLobby.DelayPosCount += 1;
            }
        }

        if (LiteVersion == false)
        {
            if (PazzleComlite2)
            {
                mLobby.LobbyIconLevelPackCount += 12;
                mLobby.DelayPosCount += 1;
            }
        }

        if (LiteVersion == false)
        {
            if (PazzleComlite3)
            {
                mLobby.LobbyIconLevelPackCount += 12;
                mLobby.DelayPosCount += 1;
            }
        }
    }


    /// <summary>
    /// Polled every frame while ShowGameOutMenu is set. It shows slots 6, 4 and 5 and updates 4 and
    /// 5. Yes sets GameOut and No only closes; each choice resets ButtonON so it is not seen again
    /// on the next frame.
    /// </summary>
    public void GameOutMenu()
    {
        MessageMenu.MenuGO.active = true;

        MessageMenu.MenuButton[6].ButtonGO.active = true;
        MessageMenu.MenuButton[4].ButtonGO.active = true;
        MessageMenu.MenuButton[5].ButtonGO.active = true;
        MessageMenu.MenuButton[4].ButtonActive = true;
        MessageMenu.MenuButton[5].ButtonActive = true;
        MessageMenu.MenuButton[4].ButtonUpdate();
        MessageMenu.MenuButton[5].ButtonUpdate();
        if (MessageMenu.MenuButton[4].ButtonON == true)
        {
            MessageMenu.MenuButton[4].ButtonON = false;
            ShowGameOutMenu = false;
            GameOut = true;
            MessageMenuHide();
        }
        if (MessageMenu.MenuButton[5].ButtonON == true)
        {
            MessageMenu.MenuButton[5].ButtonON = false;
            ShowGameOutMenu = false;
            MessageMenuHide();
        }
    }

    /// <summary>
    /// Rating dialog polled each frame while ShowMenuRate is set. It shows the Rate label with Yes
    /// and No. Yes hides the dialog and then opens RateURL; No just hides it.
    /// </summary>
    public void MessageMenuRate()
    {
        MessageMenu.MenuGO.active = true;

        MessageMenu.MenuButton[1].ButtonGO.active = true;
        MessageMenu.MenuButton[2].ButtonGO.active = true;
        MessageMenu.MenuButton[3].ButtonGO.active = true;
        MessageMenu.MenuButton[2].ButtonActive = true;
        MessageMenu.MenuButton[3].ButtonActive = true;
        MessageMenu.MenuButton[2].ButtonUpdate();
        MessageMenu.MenuButton[3].ButtonUpdate();
        if (MessageMenu.MenuButton[2].ButtonON == true)
        {
            MessageMenu.MenuButton[2].ButtonON = false;
            ShowMenuRate = false;
            MessageMenuHide();
            Application.OpenURL(RateURL);
        }
        if (MessageMenu.MenuButton[3].ButtonON == true)
        {
            MessageMenu.MenuButton[3].ButtonON = false;
            ShowMenuRate = false;
            MessageMenuHide();
        }
    }
    /// <summary>
    /// Same flow as the rating dialog, but with the Buy label in slot 0, ShowMenuBuy as the flag
    /// and BuyURL as the target.
    /// </summary>
    public void MessageMenuBuy()
    {
        MessageMenu.MenuGO.active = true;

        MessageMenu.MenuButton[0].ButtonGO.active = true;
        MessageMenu.MenuButton[2].ButtonGO.active = true;
        MessageMenu.MenuButton[3].ButtonGO.active = true;
        MessageMenu.MenuButton[2].ButtonActive = true;
        MessageMenu.MenuButton[3].ButtonActive = true;
        MessageMenu.MenuButton[2].ButtonUpdate();
        MessageMenu.MenuButton[3].ButtonUpdate();
        if (MessageMenu.MenuButton[2].ButtonON == true)
        {
            MessageMenu.MenuButton[2].ButtonON = false;
            ShowMenuBuy = false;
            MessageMenuHide();
            Application.OpenURL(BuyURL);
        }
        if (MessageMenu.MenuButton[3].ButtonON == true)
        {
            MessageMenu.MenuButton[3].ButtonON = false;
            ShowMenuBuy = false;
            MessageMenuHide();
        }
    }
    /// <summary>
    /// Deactivates the menu and all seven slots, so nothing remains visible whichever dialog was
    /// shown.
    /// </summary>
    public void MessageMenuHide()
    {
        MessageMenu.MenuGO.active = false;
        MessageMenu.MenuButton[0].ButtonGO.active = false;
        MessageMenu.MenuButton[1].ButtonGO.active = false;
        MessageMenu.MenuButton[2].ButtonGO.active = false;
        MessageMenu.MenuButton[3].ButtonGO.active = false;
        MessageMenu.MenuButton[4].ButtonGO.active = false;
        MessageMenu.MenuButton[5].ButtonGO.active = false;
        MessageMenu.MenuButton[6].ButtonGO.active = false;
    }

	//-------------------------------------
    private void Update() 
	{

        // Dialogs and the iPhone orientation check run before the state switch, on every frame and
        // in every state.
        if (ShowMenuBuy)
        {
            MessageMenuBuy();
        }

        if (ShowMenuRate)
        {
            MessageMenuRate();
        }

        if (iDeviceBuild == true)
        {
            TurnScreen();
        }
        if (ShowGameOutMenu)
        {
            GameOutMenu();
        }

        // Mute and volume settings reach the audio sources only while the lobby is active; during
        // Game the sources keep the values from the last lobby frame.
        if (MenuStatus == "MenuLobby")
        {
            SoundUpdate();
        }
        {
        	Timer = Time.deltaTime;
		}

        switch (MenuStatus)
	    {
	    	// No video is played here: the first frame records the time, and 2 seconds later the
	    	// state moves to Loading.
	    	case "ShowMovie":
				if (!moviePlaying)
				{
					movieStartTime = Time.time;
	            	moviePlaying = true;
        		}
        		else if (Time.time - movieStartTime >= 2f)
        		{
            		moviePlaying = false;
            		MenuStatus = "Loading";
        		}
				break;
			// Enters the lobby on its Play page once the music source stops playing.
			case "Loading":
			if (Source.audio.isPlaying == false)
	        {
	            MenuStatus = "MenuLobby";
	            MenuLobbyStatus = "MenuPlay";
	        }
				break;
				
	    	// Each lobby frame starts the next track if the music has ended, polls input and
	    	// updates the lobby.
	    	case "MenuLobby":
            if (MusicOn)
            {
                Music();
            }
	    	InputUpdate();
	    	
	    	mLobby.LobbyUpdate();
	    	
	    	break;
	    	
	    	case "NewGame":

            // In the lite version, levels above 3 get a purchase prompt on even levels and a
            // rating prompt on odd ones; level 4 gives Buy and level 5 gives Rate.
            if (LiteVersion)
            {
                if (CurentLivel > 3)
                {
                    if (CurentLivel % 2 == 0)
                    {
                        ShowMenuBuy = true;
                    }
                    if (CurentLivel % 2 == 1)
                    {
                        ShowMenuRate = true;
                    }
                }
            }

            // The one-time rating prompt appears only for odd levels above 3. The flag is cleared
            // even when no prompt was shown.
            if (ShowBunnerRate)
            {
                if (CurentLivel > 3)
                {

                    if (CurentLivel % 2 == 1)
                    {
                        ShowMenuRate = true;
                    }
                }
            }
            ShowBunnerRate = false;









            // MusicOn is forced on. Stopping the source lets Music pass its isPlaying check, so
            // every new game advances to the next playlist track.
            MusicOn = true;
            Source.audio.Stop();
            if (MusicOn)
            {
                Music();
            }
            Source.audio.Play();
            
            // The profile is saved before the new Game is created.
            mSaveLoadXml.ProfileTrySave();

	    	if (gGame == null)
	    	{
	    		gGame = new Game(CurentLivel);
	  			MenuStatus = "Game";
	  			GameStatus = "Game";
	  			if (CurentLivel == 0)
	  				GameStatus = "StepLesson0";
	    	}
			else
			{
				gGame.GameDelete();
				gGame = new Game(CurentLivel);
				MenuStatus = "Game";
				GameStatus = "Game";
				if (CurentLivel == 0)
					GameStatus = "StepLesson0";
			}
			break;
			// CheckPuzzle runs first so the level limit reflects current rewards. With no groups
			// done the limit is 60: level 59 moves to 60 and a new game, while level 60 goes to
			// the trophy page.
			case "NextLevel":
			
			CheckPuzzle();  
			
	    	if (CurentLivel < mLobby.LobbyIconLevelPackCount)
            {
                CurentLivel++;
	    		MenuStatus = "NewGame";
            }
	    	else
	    	{
	    		MenuStatus = "MenuLobby";
	    		MenuLobbyStatus = "MenuTrophy";
	    	}
            
            // In the lite version, reaching level 12 steps back to 11 and goes to the timed
            // ShowMovie state instead of a new game.
            if (LiteVersion == true)
            {
              	if (CurentLivel >= 12)
              	{
              		CurentLivel--;
              		MenuStatus = "ShowMovie";
	    			MenuLobbyStatus = "MenuTrophy";
              	}
            }
            
	    	// A level's status is raised from 0 to 1 only; higher values are kept.
	    	if (StatusMap[CurentLivel] == 0)
	    		StatusMap[CurentLivel] = 1;
             rgwByLevelScore[CurentLivel] = ScoreCount;
                // The total is rebuilt from every slot rather than incremented, so overwriting a
                // level's score never counts it twice; scores 100, 250 and 0 give 350.
                TotalScoreCount = 0;
                for (int iLevel = 0; iLevel < mSaveLoadXml.StatusMapCount; iLevel++)
                    TotalScoreCount = TotalScoreCount + rgwByLevelScore[iLevel];
            mSaveLoadXml.ProfileTrySave();
			break;
	    	
	    	case "Game":
	    	gGame.GameUpdate();
            if (MusicOn)
            {
                Music();
            }
	    	InputUpdate();
	    	// Debug lines appear only in the Scene view; the default one-second duration makes
	    	// each frame's outline overlap the next.
	    	DrawRect(gunRect, Color.green);
	    	break;
	    }
	}
	//-------------------------------------
	
	public void InputUpdate()
	{
		

	    // GetKey fires every frame while a key is held, not once per press. Back is pressed as a
	    // finger presses it, touched and released on it, since its update clears ButtonON first.
	    if (Input.GetKey(KeyCode.Escape)) 
	    {
	    	// MouseUP is overwritten again later in this method only on a mouse release, so the
	    	// back position survives this frame otherwise.
	    	mLobby.ButtonBack.ButtonToch = true;
	    	MouseUP = mLobby.ButtonBack.ButtonPosCurent;
	    }
	    // Key shortcuts that force a result: F1, F2 and F3 win with 100%, 60% and 30% of
	    // MapScoreCount, so 1000 gives 1000, 600 and 300. They dereference gGame, which is null
	    // before the first NewGame.
	    if (Input.GetKey(KeyCode.F1)) 
	    {
	    	gGame.GameWin = true;
	    	ScoreCount = gGame.MapScoreCount;
	    }
        if (Input.GetKey(KeyCode.F2))
        {
            gGame.GameWin = true;
            ScoreCount = (int)Mathf.Round(gGame.MapScoreCount * 0.6f);
        }
        if (Input.GetKey(KeyCode.F3))
        {
            gGame.GameWin = true;
            ScoreCount = (int)Mathf.Round(gGame.MapScoreCount * 0.3f);
        }
        if (Input.GetKey(KeyCode.F4))
	    {
	    	gGame.GameOver = true;	    	
	    }

        // ProfileNew runs on every frame the key is held.
        if (Input.GetKey(KeyCode.F10))
        {
            mSaveLoadXml.ProfileNew();
        }


        Pos2d0 = Input.mousePosition;
        Pos2d1 = Input.mousePosition;//2d0 = screen pos
        // The ray from the camera through the mouse meets the z = 0 plane at distance enter0, and
        // that point becomes MousePoint0.
        ray0 = Camera.main.ScreenPointToRay(Pos2d0);
        MapPlane.Raycast(ray0, out enter0);

        MousePoint0 = ray0.GetPoint(enter0);
        CursorPos0.x = MousePoint0.x;
        CursorPos0.y = MousePoint0.y;

        if (Input.GetKey(KeyCode.Mouse0))
       {
            KeyMouse0 = true;
        }
        else
        {
            KeyMouse0 = false;
        }

        // touchGun still holds last frame's value here, because it is cleared only below once the
        // button is no longer held, so a release inside the gun area fires.
        if (Input.GetKeyUp(KeyCode.Mouse0) && touchGun)
        {
            Fire = true;
        }
        if (MenuStatus == "Game")
        {
            if (Input.GetMouseButton(0)  && touchposX != float.MinValue)
            {
                // Converts a horizontal drag into a gun rotation. With a 90° range, gunRect width
                // 6 and the cursor moved 0.5 right, delta is -0.8 and angle is 12; a hypothetical
                // step of 5 truncates it toward zero to 10.
                float gunAngleRange = gGame.GameGun.gunAngleMax - gGame.GameGun.gunAngleMin;
                float touchDeltaPosition = touchposX - CursorPos0.x;
                touchDeltaPosition *= 1.6f;
                float angle = -((touchDeltaPosition * gunAngleRange) / gunRect.width);
                angle -= angle % Gun.SINGLE_MOVE_ANGLE;
                if (angle != 0.0f)
                {
                    gGame.GameGun.rotateGun(angle);
                    // The anchor moves only when a nonzero step is applied, so small drags add up
                    // until they reach a full step.
                    touchposX = CursorPos0.x;
                }
            }

            // A press inside gunRect sets the anchor once. Leaving the rectangle while still
            // holding keeps the anchor, so the drag can continue outside; releasing the button
            // clears it.
            if (gunRect.Contains(CursorPos0) && Input.GetMouseButton(0))
            {
                if (!touchGun)
                    touchposX = CursorPos0.x;

                touchGun = true;
            }
            else
            {
                if (!Input.GetMouseButton(0))
                    touchposX = float.MinValue;

                touchGun = false;
            }
        }


        // Reset on every call so that a click lasts only for the frame of the release.
        MouseClick = false;
        
        
        MousePos2 = CursorPos0;
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            MouseDown = MousePos2;
            MouseOn = true;
        }


        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            MouseUP = MousePos2;
            MouseOn = false;
            // For example, a press at (1,1) and a release at (1.1,1.1) are about 0.14 apart, under
            // 0.2, so they count as a click.
            if (Vector2.Distance(MouseDown, MouseUP) < 0.2f)
            {
                MouseClick = true;
            }
        }
        
    }

    /// <summary>
    /// Called each frame on iPhone only. It follows the device between portrait and upside-down
    /// portrait; landscape or flat orientations leave the screen setting unchanged.
    /// </summary>
    private void TurnScreen()
    {
        if (Input.deviceOrientation == DeviceOrientation.Portrait 
	    		&& iPhoneSettings.screenOrientation != iPhoneScreenOrientation.Portrait) 
	    {
	    	iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
	    }    
	    if (Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown 
	    		&& iPhoneSettings.screenOrientation != iPhoneScreenOrientation.PortraitUpsideDown) 
	    {
	    	iPhoneSettings.screenOrientation = iPhoneScreenOrientation.PortraitUpsideDown;
	    }
    }

	//-------------------------------------
	
	static public GameObject CreateTile (string Name, float w, 	float h, float s ) 		
	{
		// Builds an XY quad centred on the origin with half-size w+s by h+s, so s pads each side;
		// w=1, h=0.5 and s=0.1 give a 2.2 by 1.2 tile.
		GameObject GO;
		GO = new GameObject(Name);
		GO.AddComponent(typeof(MeshFilter));
		GO.AddComponent(typeof(MeshRenderer));
		Mesh mesh = new Mesh();		
		mesh = GO.GetComponent<MeshFilter>().mesh;

		
		// Vertex order is bottom-left, top-left, bottom-right, top-right, and the UVs and normals
		// follow the same order.
		Vector3[] vertices = new Vector3[]
		  {
		    new Vector3( -w-s, -h-s, 0 ),
		    new Vector3( -w-s, h+s, 0 ),
		    new Vector3( w+s, -h-s, 0 ),
		    new Vector3( w+s, h+s, 0 ),
		  };
		
	 	Vector2[] uv = new Vector2[]
		  {
		    new Vector2( 0, 0 ),
		    new Vector2( 0, 1 ),
		    new Vector2( 1, 0 ),
		    new Vector2( 1, 1 ),
		  };
		  
		// Normals point toward -z, facing a camera placed on the negative z side.
		Vector3[] normales = new Vector3[]
		  {
		    new Vector3( 0, 0, -1 ),
		    new Vector3( 0, 0, -1 ),
		    new Vector3( 0, 0, -1 ),
		    new Vector3( 0, 0, -1 ),
		  };
		  
		
		// Both triangles wind clockwise when seen from -z, which Unity renders as front faces.
		// Vertices are assigned before triangles so that the indices are valid.
		int[] triangles = new int[] { 0, 1, 2, 2, 1, 3 };
		
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.normals = normales;
		
		return GO;
		
	}
	
	/// <summary>
	/// Same quad as CreateTile, but with UVs taken from a sub-rectangle of the texture. RectUV
	/// (0.5, 0, 0.5, 0.25) maps the right half of the bottom quarter.
	/// </summary>
	static public GameObject CreateTileBlock (string Name, float w,	float h, float s, Rect RectUV ) 
	{
		GameObject GO;
		GO = new GameObject(Name);
		GO.AddComponent(typeof(MeshFilter));
		GO.AddComponent(typeof(MeshRenderer));
		Mesh mesh = new Mesh();		
		mesh = GO.GetComponent<MeshFilter>().mesh;

		
		Vector3[] vertices = new Vector3[]
		  {
		    new Vector3( -w-s, -h-s, 0 ),
		    new Vector3( -w-s, h+s, 0 ),
		    new Vector3( w+s, -h-s, 0 ),
		    new Vector3( w+s, h+s, 0 ),
		  };
		
	 	Vector2[] uv = new Vector2[]
		  {
		    new Vector2( RectUV.xMin, RectUV.yMin ),
		    new Vector2( RectUV.xMin, RectUV.yMax ),
		    new Vector2( RectUV.xMax, RectUV.yMin ),
		    new Vector2( RectUV.xMax, RectUV.yMax ),
		  };
		  
		Vector3[] normales = new Vector3[]
		  {
		    new Vector3( 0, 0, -1 ),
		    new Vector3( 0, 0, -1 ),
		    new Vector3( 0, 0, -1 ),
		    new Vector3( 0, 0, -1 ),
		  };
		  
		
		int[] triangles = new int[] { 0, 1, 2, 2, 1, 3 };
		
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.normals = normales;

		
		return GO;
		
	}	
	/// <summary>
	/// Replaces only the UVs of an existing tile such as one from CreateTile, leaving its size
	/// unchanged. GO must have a MeshFilter.
	/// </summary>
	static public void SetTileTex(GameObject GO, Rect RectUV)
	{
		Mesh mesh = GO.GetComponent<MeshFilter>().mesh;
		Vector2[] uv = new Vector2[]
		  {
		    new Vector2( RectUV.xMin, RectUV.yMin ),
		    new Vector2( RectUV.xMin, RectUV.yMax ),
		    new Vector2( RectUV.xMax, RectUV.yMin ),
		    new Vector2( RectUV.xMax, RectUV.yMax ),
		  };
		
		mesh.uv = uv;
	}
	//-------------------------------------
	

	static public void SoundUpdate()
	{
		// Pushes the shared mute and volume onto all ten effect sources, the music source and the
		// boiler source. This overrides the per-call volume that Sound set.
		Source0.mute = SoundMute;
        Source0.volume = SoundVolume;
		Source1.mute = SoundMute;
		Source1.volume = SoundVolume;
		Source2.mute = SoundMute;
		Source2.volume = SoundVolume;
		Source3.mute = SoundMute;
		Source3.volume = SoundVolume;
		Source4.mute = SoundMute;
		Source4.volume = SoundVolume;
		Source5.mute = SoundMute;
		Source5.volume = SoundVolume;
		Source6.mute = SoundMute;
		Source6.volume = SoundVolume;
		Source7.mute = SoundMute;
		Source7.volume = SoundVolume;
		Source8.mute = SoundMute;
		Source8.volume = SoundVolume;
		Source9.mute = SoundMute;
		Source9.volume = SoundVolume;

        Source.mute = MusicMute;
        Source.volume = MusicVolume;
        BoilerSource.mute = SoundMute;
        BoilerSource.volume = SoundVolume;
	}
    /// <summary>
    /// Uses only Source5, which Sound never touches. A request made while it is playing is dropped,
    /// not queued. Type names a clip under Resources/Sounds.
    /// </summary>
    static public void SoundWeapon(String Type )
    {
        
            if (Source5.audio.isPlaying == false)
            {
                Clip5 = Resources.Load("Sounds/" + Type) as AudioClip;
                Source5.clip = Clip5;
                Source5.Play();
            }
            else
                return;
        
    }
    /// <summary>
    /// Play is skipped while the clip is already playing, so calling this with true every frame
    /// does not restart the sound.
    /// </summary>
    static public void BoilerSoundOn(bool on)
    {
        if (on == false)
            BoilerSource.audio.Stop();
        if (on == true)
        {
            if (BoilerSource.audio.isPlaying == false)
                BoilerSource.Play();
        }
    }
     
	/// <summary>
	/// Chooses the first idle source in the order 0–4 then 6–9. If all nine are busy the sound is
	/// dropped without notice. The volume set here lasts until the next SoundUpdate.
	/// </summary>
	static public void Sound(String Type, float volume = 1)
	{
		
		if (Source0.audio.isPlaying == false)
		{
            Source0.volume = volume;
			Clip0 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source0.clip = Clip0;
		
			Source0.Play();
		}
		else if (Source1.audio.isPlaying == false)
		{
            Source1.volume = volume;
			Clip1 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source1.clip = Clip1;
			Source1.Play();
		}
		else if (Source2.audio.isPlaying == false)
		{
            Source2.volume = volume;
			Clip2 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source2.clip = Clip2;
			Source2.Play();
		}
		else if (Source3.audio.isPlaying == false)
		{
            Source3.volume = volume;
			Clip3 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source3.clip = Clip3;
			Source3.Play();
		}
		else if (Source4.audio.isPlaying == false)
		{
            Source4.volume = volume;
			Clip4 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source4.clip = Clip4;
			Source4.Play();
		}
		else if (Source6.audio.isPlaying == false)
		{
            Source6.volume = volume;
			Clip6 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source6.clip = Clip6;
			Source6.Play();
		}
		else if (Source7.audio.isPlaying == false) 
		{
            Source7.volume = volume;
			Clip7 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source7.clip = Clip7;
			Source7.Play();
		}
		else if (Source8.audio.isPlaying == false) 
		{
            Source8.volume = volume;
			Clip8 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source8.clip = Clip8;
			Source8.Play();
		}
		else if (Source9.audio.isPlaying == false) 
		{
            Source9.volume = volume;
			Clip9 = Resources.Load("Sounds/" + Type) as AudioClip;
			Source9.clip = Clip9;
			Source9.Play();
		}
	}
 
	/// <summary>
	/// Does nothing while a track is playing, and otherwise advances and wraps the index: 0 goes to
	/// 1, 1 to 2, and 2 back to 0. Because it is called every frame, the next track starts on the
	/// frame after the previous one ends.
	/// </summary>
	public static void Music ()
	{
        if (Source.audio.isPlaying) return;
        if (MusicCurrent < MusicCollectCount - 1)
        {
            MusicCurrent += 1;
        }
        else
            MusicCurrent = 0;


		Clip = Resources.Load("Sounds/"+MusicCollect[MusicCurrent]) as AudioClip;
		Source.clip = Clip;
		Source.Play();
      }
	
	/// <summary>
	/// Replaces the music clip at once, cutting off the current track. When this clip ends, the
	/// next Music call resumes the playlist.
	/// </summary>
	public static void MusicGameOver ()
	{
		Clip = Resources.Load("Sounds/GameOver") as AudioClip;
		Source.clip = Clip;
		Source.Play();
	}
	
	public static void MusicGameWin ()
	{
		Clip = Resources.Load("Sounds/GameWin") as AudioClip;
		Source.clip = Clip;
		Source.Play();
	}
	
	
	//-------------------------------------
	
	static public void DrawRect (Vector3[] VectorRect, Color color)
	{
			// Draws a closed outline through the four corners in order, matching the corner order
			// produced by RectToVector3.
			Debug.DrawLine(VectorRect[0], VectorRect[1], color);
			Debug.DrawLine(VectorRect[1], VectorRect[2], color);
			Debug.DrawLine(VectorRect[2], VectorRect[3], color);
			Debug.DrawLine(VectorRect[3], VectorRect[0], color);
	}

	static public void DrawRect(Rect rect, Color color, float duration = 1.0f)
	{
		// Traces the bottom, right, top and left edges at z = 0 for the given duration in seconds.
		Debug.DrawLine(new Vector3(rect.x, rect.y), new Vector3(rect.x + rect.width, rect.y), color, duration);
		Debug.DrawLine(new Vector3(rect.x + rect.width, rect.y), new Vector3(rect.x + rect.width, rect.y + rect.height), color, duration);
		Debug.DrawLine(new Vector3(rect.x + rect.width, rect.y + rect.height), new Vector3(rect.x, rect.y + rect.height), color, duration);
		Debug.DrawLine(new Vector3(rect.x, rect.y + rect.height), new Vector3(rect.x, rect.y), color, duration);
	}	
	
	/// <summary>
	/// Corner 0 is treated as the minimum and corner 2 as the maximum, matching RectToVector3. The
	/// bounds are strict, so points on an edge are outside, and z is ignored.
	/// </summary>
	static public bool RectContains (Vector3[] VectorRect, Vector3 vVector)
	{
		bool CheckPos = false;
	   
	    if(vVector.x > VectorRect[0].x && vVector.x < VectorRect[2].x && 
           vVector.y > VectorRect[0].y && vVector.y < VectorRect[2].y)
        {
            CheckPos=true;

        }
		return CheckPos;
	}
	/// <summary>
	/// The same test as RectContains, for a Vector2 point such as CursorPos0.
	/// </summary>
	static public bool RectContains2(Vector3[] VectorRect, Vector2 vVector)
    {
        bool CheckPos = false;

        if (vVector.x > VectorRect[0].x && vVector.x < VectorRect[2].x &&
           vVector.y > VectorRect[0].y && vVector.y < VectorRect[2].y)
        {
            CheckPos = true;

        }
        return CheckPos;
    }
	
	/// <summary>
	/// rRect is a half-extent, not a full size. Corners run counterclockwise from bottom-left, and
	/// z is always 0 whatever RectPos.z is.
	/// </summary>
	static public Vector3[] RectToVector3 (Vector3 RectPos, Vector2 rRect)
	{
		Vector3[] ReturnVector = new Vector3[4];	
		ReturnVector[0] = new Vector3(RectPos.x-rRect.x,RectPos.y-rRect.y,0);
		ReturnVector[1] = new Vector3(RectPos.x+rRect.x,RectPos.y-rRect.y,0);
		ReturnVector[2] = new Vector3(RectPos.x+rRect.x,RectPos.y+rRect.y,0);
		ReturnVector[3] = new Vector3(RectPos.x-rRect.x,RectPos.y+rRect.y,0);
		return ReturnVector;
	}
	
	static public string ReverseString(string s)
	   {
	      // Reverses UTF-16 code units, so "abc" becomes "cba". A null argument throws
	      // NullReferenceException at ToCharArray.
	      char[] charArray = s.ToCharArray();
	      Array.Reverse( charArray );
	      return new string( charArray );
	   }

    void OnGUI()
    {
        // Shows szDebug in a 100 by 100 pixel box at the top-left of the screen.
        GUI.Label(new Rect(0, 0, 100, 100), szDebug);
    }
}

/*
 * Builds and runs the game's front-end screens: a main menu, credits, option sliders, a scrolling
 * picker for 120 levels, a paged trophy panel, an item basket bought with gold, and a store of
 * gold packs. The constructor creates every menu, button, text and icon once, parents them under
 * one root object and attaches buttons to numbered menu slots; after that, screens appear and
 * disappear only by toggling active flags. LobbyUpdate is a state machine keyed on the string
 * Main.MenuLobbyStatus: each call picks LobbyCurentMenu, polls the ButtonON flags of the buttons,
 * and writes the next status back to Main, usually followed by MenuCloseAll. The nested Icon and
 * IconLevel classes each wrap one textured tile and refresh from Main's StatusMap, RewardMap and
 * StatusRewards arrays. Gold, item counts, volumes and the selected level live in fields on Main,
 * which this class both reads and changes.
 */
using UnityEngine;

public class Lobby
{
    /// <summary>
    /// Index into LobbyMenu of the one menu that MenuHide unhides. LobbyUpdate sets it to 0
    /// (loading), 1 (main), 2 (credits), 3 (level select), 4 (options), 5 (trophy), 11 (buy) or 12
    /// (shop). The values 8 and 9 also move ButtonShop in MenuHide.
    /// </summary>
    public int LobbyCurentMenu = 0;
    /// <summary>
    /// Has 20 slots, of which the constructor fills 0 to 12. Every loop over it runs to
    /// LobbyMenuCount and skips null slots, so slots 13 to 19 stay harmless.
    /// </summary>
    public Menu[] LobbyMenu = null;
    public int LobbyMenuCount = 0;
    public Button ButtonPlay = null;
    public Button ButtonBack = null;
    public Button ButtonCredits = null;
    public Button ButtonOptions = null;
    public Button ButtonTrophy = null;
    public Button ButtonForward = null;
    public Button ButtonRegame = null;
    public Button ButtonSelectLevel = null;
    public Button ButtonNextLevel = null;
    public Button ButtonShop;

    public Button ButtonBaks;
    public Button ButtonOK;
    public Button[] ButtonPositive;
    public Button[] ButtonNegative;
    /// <summary>
    /// Gold price of one unit of each basket item. Index i matches wCountSuperGun[i], row i of the
    /// buy menu, and the Main counter credited on OK: 0 BarrelChemicals, 1 Bowling, 2 SandTime, 3
    /// BarrelDynamite, 4 Light.
    /// </summary>
    public int[] wSuperGunPrice = new int[5] { 5000, 3000, 2000, 1000, 500 };
    /// <summary>
    /// Basket count per item. Plus and minus buttons keep each count between 0 and 99, and the
    /// count goes back to 0 when the buy menu is left with OK or Back.
    /// </summary>
    public int[] wCountSuperGun = new int[5];
    public Button[] ButtonBuyNow;
    public Text w_textAllGold;
    public Text[] w_textPayGold;
    public Text[] text_CountByPrice;
    public Text[] w_textCountSupergun;
    /// <summary>
    /// Labels shown on the five store rows. Row i shows wCountByPrice[i] and its ButtonBuyNow buys
    /// the matching pack, so row 0 reads 15000 and buys GOLD_15K_PACK.
    /// </summary>
    public int[] wCountByPrice = new int[5] { 15000, 30000, 50000, 75000, 95000 };
    /// <summary>
    /// Working balance on the buy screen. It is reloaded from Main.ScoreCount on every MenuBuy and
    /// MenuShop call and lowered as items enter the basket.
    /// </summary>
    public int wAllGold;
    /// <summary>
    /// Balance saved on entry to the buy screen, copied back into wAllGold when the basket is
    /// dropped or confirmed.
    /// </summary>
    public int wAllGold_keep;

    public Button ButtonSound;
    public Button ButtonSensiv;
    public Button ButtonMusic;

    //Key
    public Button KeyCoper;
    public Button KeySilver;
    public Button KeyGold;

    //Chest
    public Button ChestCoper;
    public Button ChestSilver;
    public Button ChestGold;

    //IconLevel
    public IconLevel[] LobbyIconLevelPack;
    public int LobbyIconLevelPackCount = 0;

    //IconRewards
    public Icon[] IconRewards;
    public int IconRewardsCount = 0;
    public Vector3[] IconRewardsPos;

    //IconChest
    public Icon IconCoper;
    public Icon IconSilver;
    public Icon IconGold;
    public Icon IconGlow;

    public GameObject IconLevelNumGO;

    //Levels
    public GameObject IconsLevelPackGO;
    /// <summary>
    /// Drawn x of the level pack while it is dragged or eases into place.
    /// </summary>
    public Vector3 IconsLevelPackPosCurent;
    /// <summary>
    /// Anchor for a drag: the pack's x at the end of the last snap. The drag offset is applied to
    /// it, not to the current x.
    /// </summary>
    public Vector3 IconsLevelPackPos;
    /// <summary>
    /// Snap target chosen from DelayPos; once the pointer is released, the pack eases toward it.
    /// </summary>
    public Vector3 IconsLevelPackPosStop;
    /// <summary>
    /// Number of valid entries in DelayPos. The snap loop in MenuSelectLevel reads only this many.
    /// </summary>
    public int DelayPosCount = 0;
    /// <summary>
    /// Pack x positions the level picker snaps to, one per page of four columns.
    /// </summary>
    public float[] DelayPos;
    //Frame
    public GameObject LobbyMenuGO;
    //Background
    public Menu mFrame1;
    public Menu mFrame3;
    public Menu mFrame0;
    public Menu mFrame2;
    public Menu BackGround;
    /// <summary>
    /// Grows with Main.Timer. It drives both the scroll of the background texture and the
    /// cogwheel's spin.
    /// </summary>
    public float ProgressAnim = 0f;
    public GameObject LobbyCogwheelGO;
    /// <summary>
    /// Grid size of the level picker: LevelMaxY rows and LevelMaxX = 120 / 3 = 40 columns.
    /// </summary>
    public int LevelMaxX = 0;
    public int LevelMaxY = 0;

    /// <summary>
    /// The three x positions the trophy panel snaps to, one per page: 12, 0 and -12.
    /// </summary>
    public float[] TrophyMenuPosX;
    public Vector3 TrophyMenuPosStop;
    public Vector3 TrophyMenuPosCurrent;

    public Icon IconPazzleComlite1;
    public Icon IconPazzleComlite2;
    public Icon IconPazzleComlite3;



    //--LobbyIcon-----------------------
    public class Icon
    {
        /// <summary>
        /// One textured quad. It is visible only while IconActive is true and IconStatus is above
        /// 0, and both update methods reapply IconTex, so a new IconTex takes effect on the next
        /// update.
        /// </summary>
        public string IconName;
        public GameObject IconGO;
        public bool IconActive;
        public int IconStatus;
        public Vector3 IconPos;
        public float IconLayer;
        public Vector2 IconRect;


        public Material IconMat;
        public Texture IconTex;

        /// <summary>
        /// Loads the texture "Icon/&lt;IconName&gt;" from Resources into a new Unlit/Transparent
        /// material owned by this icon alone, and turns the tile 180 degrees about the view axis.
        /// IconStatus starts at 0, so the icon stays hidden until a caller raises it.
        /// </summary>
        public Icon(string IconName, Vector3 IconPos, Vector2 IconRect, float IconLayer)
        {
            this.IconName = IconName;
            this.IconPos = IconPos;
            this.IconRect = IconRect;
            this.IconLayer = IconLayer;
            this.IconStatus = 0;

            IconGO = Main.CreateTile("Icon_" + IconName, IconRect.x, IconRect.y, 0);

            IconMat = new Material(Shader.Find("Unlit/Transparent"));
            IconMat.mainTextureScale = new Vector2(1, 1);
            IconTex = (Texture)Resources.Load("Icon/" + IconName);
            IconMat.mainTexture = IconTex;
            IconActive = false;
            IconGO.renderer.material = IconMat;

            IconGO.transform.rotation = Quaternion.AngleAxis(180, -Vector3.forward);

            // Only the stored field gets IconLayer as its depth. The next line reads the
            // parameter, which shadows the field, so the object starts at the caller's z; the
            // first IconUpdate then moves it to the layered position.
            this.IconPos.z = IconLayer;
            IconGO.transform.position = IconPos;
        }
        /// <summary>
        /// Sets visibility and material but leaves the position alone. That suits icons parented to
        /// a moving panel, whose transform must not be reset.
        /// </summary>
        public void IconActiveUpdate()
        {
            if (IconActive && IconStatus > 0)
            {
                IconGO.active = true;
            }
            else
            {
                IconGO.active = false;
            }

            IconMat.mainTexture = IconTex;
            IconGO.renderer.material = IconMat;
        }
        /// <summary>
        /// Like IconActiveUpdate, but also writes the stored IconPos as the world position. That is
        /// why callers run it once after placing or retexturing an icon.
        /// </summary>
        public void IconUpdate()
        {
            if (IconActive && IconStatus > 0)
            {
                IconGO.active = true;
            }
            else
            {
                IconGO.active = false;
            }

            IconMat.mainTexture = IconTex;
            IconGO.renderer.material = IconMat;
            IconGO.transform.position = IconPos;
        }
    }
    //----IconLevel------------
    public class IconLevel
    {
        /// <summary>
        /// A clickable level tile with a number label and a reward star as children.
        /// IconLevelStatus selects one of five textures, and a click records the level in
        /// Main.CurentLivel and raises IconLevelON for the caller to consume.
        /// </summary>
        public GameObject IconLevelGO;
        public int IconLevelIndx;
        public int IconLevelStatus;
        public bool IconLevelActive;
        public Vector3 IconLevelPos;
        public float IconLevelLayer;


        public string IconLevelName;
        public Vector2 IconLevelRect;
        /// <summary>
        /// Holds textures for statuses 0 to 4. A value from Main.StatusMap outside that range would
        /// make the texture lookup throw IndexOutOfRangeException.
        /// </summary>
        public Texture[] IconLevelTex;
        public Material IconLevelMaterial;
        public bool IconLevelON;

        /// <summary>
        /// Corner points from Main.RectToVector3, used for the cursor hit test. They are recomputed
        /// from the live transform on every active update, so the hit area follows scrolling.
        /// </summary>
        public Vector3[] IconLevelVectorRect;

        /// <summary>
        /// Shake state: its length, an on flag, the time elapsed and the jittered position last
        /// applied.
        /// </summary>
        public float IconLevelShakeTime;
        public bool IconLevelShake;
        public float IconLevelShakeTimer;
        public Vector3 IconLevelShakePos;

        public Text IconLevelNum;

        public Icon IconStar;

        /// <summary>
        /// The only field to set for a level is IconLevelIndx, the index into Main.StatusMap and
        /// RewardMap. Shader and texture paths are fixed, and every tile loads the same five
        /// textures.
        /// </summary>
        public IconLevel(int IconLevelIndx, int IconLevelStatus, string IconLevelName, Vector3 IconLevelPos, Vector2 IconLevelRect, float IconLevelLayer)
        {//создание
            this.IconLevelIndx = IconLevelIndx;
            this.IconLevelStatus = IconLevelStatus;
            this.IconLevelName = IconLevelName;
            this.IconLevelPos = IconLevelPos;
            this.IconLevelRect = IconLevelRect;
            this.IconLevelLayer = IconLevelLayer;

            IconLevelVectorRect = new Vector3[4];
            IconLevelVectorRect = Main.RectToVector3(IconLevelPos, IconLevelRect);

            IconLevelGO = Main.CreateTile("IconLevel_" + IconLevelName, IconLevelRect.x, IconLevelRect.y, 0);
            IconLevelTex = new Texture[5];
            IconLevelTex[0] = (Texture)Resources.Load("IconLevel/IconLevel_0");
            IconLevelTex[1] = (Texture)Resources.Load("IconLevel/IconLevel_1");
            IconLevelTex[2] = (Texture)Resources.Load("IconLevel/IconLevel_2");
            IconLevelTex[3] = (Texture)Resources.Load("IconLevel/IconLevel_3");
            IconLevelTex[4] = (Texture)Resources.Load("IconLevel/IconLevel_4");
            IconLevelMaterial = new Material(Shader.Find("Custom/Transparent Cutout"));
            IconLevelMaterial.mainTexture = IconLevelTex[this.IconLevelStatus];
            IconLevelMaterial.mainTextureScale = new Vector2(1, 1);
            IconLevelGO.renderer.material = IconLevelMaterial;
            // This assigns the parameter, which shadows the field. The GameObject gets
            // IconLevelLayer as its depth while the field keeps the caller's z until
            // IconLevelUpdate sets it.
            IconLevelPos.z = this.IconLevelLayer;
            IconLevelGO.transform.position = IconLevelPos;
            IconLevelActive = false;

            IconLevelGO.transform.rotation = Quaternion.AngleAxis(180, -Vector3.forward);

            // The label is the index plus 1, passed through Main.ReverseString, so index 11 starts
            // from the string "12". It is parented to the tile so it scrolls with it, and it stays
            // hidden until an update finds the level active and unlocked.
            IconLevelNum = new Text("IconLevelNum", Main.ReverseString((IconLevelIndx + 1).ToString()), "Font1", new Vector2(0.4f, 0.4f), IconLevelPos, -7f);
            IconLevelNum.TextText = Main.ReverseString((IconLevelIndx + 1).ToString());
            IconLevelNum.TextCountUpdate();
            IconLevelNum.TextGO.transform.parent = IconLevelGO.transform;
            IconLevelNum.TextShow(false);

            // The star is placed from the first corner point and parented to the tile. Its status
            // comes from RewardMap on each active update, so it shows only for levels with a
            // reward above 0.
            IconStar = new Icon("IconStar", Main.GameCenter + IconLevelVectorRect[0], new Vector2(0.3f, 0.3f), -7f);
            IconStar.IconUpdate();
            IconStar.IconGO.transform.parent = IconLevelGO.transform;
        }
        /// <summary>
        /// When the level is inactive, the method hides the tile, label and star and returns early,
        /// so no hit test runs. Otherwise it refreshes the star, hit rectangle, texture and status
        /// from Main, then tests the cursor.
        /// </summary>
        public void IconLevelUpdate()
        {

            if (!IconLevelActive)
            {
                //спрятать - стереть
                IconLevelGO.active = false;
                IconLevelNum.TextShow(false);

                IconStar.IconActive = false;
                IconStar.IconActiveUpdate();

                return;
            }

            IconStar.IconActive = true;
            IconStar.IconStatus = Main.RewardMap[IconLevelIndx];
            IconStar.IconActiveUpdate();

            // Uses the transform's world position, which includes the parent pack's scroll offset
            // and any shake jitter, not the stored IconLevelPos.
            IconLevelVectorRect = Main.RectToVector3(IconLevelGO.transform.position, IconLevelRect);

            if (IconLevelStatus > 0)
            {
                IconLevelNum.TextShow(true);
            }
            IconLevelGO.active = true;


            // The status is pulled fresh from Main.StatusMap on every update, so a level unlocked
            // elsewhere changes texture here without a rebuild.
            IconLevelStatus = Main.StatusMap[IconLevelIndx];
            IconLevelMaterial.mainTexture = IconLevelTex[IconLevelStatus];
            IconLevelGO.renderer.material = IconLevelMaterial;
            IconLevelPos.z = IconLevelLayer;


            // Hovering restarts a 0.1 second shake. A click while hovering writes the level into
            // Main.CurentLivel and raises IconLevelON, and the loop in LobbyUpdate clears that
            // flag once it acts on it.
            if (Main.RectContains(IconLevelVectorRect, Main.CursorPos0))
            {
                IconLevelShakeSet(0.1f);
                if (Main.MouseClick)
                {
                    Main.CurentLivel = IconLevelIndx;
                    IconLevelON = true;
                }
            }
            else
            {
                IconLevelShake = false;
            }

            Main.DrawRect(IconLevelVectorRect, Color.white);
        }
        /// <summary>
        /// Resets only the length and the flag, not IconLevelShakeTimer. A shake that keeps being
        /// restarted still ends once its accumulated time passes the length.
        /// </summary>
        public void IconLevelShakeSet(float time)
        {
            IconLevelShakeTime = time;
            IconLevelShake = true;
        }
        /// <summary>
        /// Locked tiles (status 0) never shake. If this runs every frame while the cursor stays on
        /// a tile, the tile jitters for about 0.1 s, rests for one frame while the timer resets,
        /// and then starts again because the hover sets the flag anew.
        /// </summary>
        public void IconLevelShakeAnim()
        {
            if(IconLevelStatus < 1)return;

            IconLevelShakeTimer += Main.Timer;

            if (IconLevelShakeTimer > IconLevelShakeTime || !IconLevelShake)
            {
                IconLevelShake = false;
                IconLevelGO.transform.position = IconLevelPos;
                IconLevelShakeTimer = 0;
            }
            else
            {
                // Jitter of up to 0.02 units on x and y around the stored position, with the depth
                // unchanged.
                IconLevelShakePos = IconLevelPos + new Vector3(UnityEngine.Random.Range(-0.02f, 0.02f), UnityEngine.Random.Range(-0.02f, 0.02f), 0);
                IconLevelGO.transform.position = IconLevelShakePos;
            }
        }
    }
    //----Lobby----------------
    public Lobby()
    {
        // Two roots: LobbyMenuGO holds every lobby object, and IconsLevelPackGO holds the level
        // tiles, so that moving it scrolls them all at once.
        LobbyMenuGO = new GameObject("LobbyMenu");
        IconsLevelPackGO = new GameObject("IconsLevelPack");

        // Menus at slots 11 and 12 take materials 15 and 16, because materials 11, 13 and 14 go to
        // the background and the side frames below.
        LobbyMenu = new Menu[20];
        LobbyMenu[0] = new Menu("Loading", Main.mMat.MatMenuLobby[1], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[1] = new Menu("Play", Main.mMat.MatMenuLobby[1], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[2] = new Menu("Credits", Main.mMat.MatMenuLobby[2], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[3] = new Menu("SelectLevel", Main.mMat.MatMenuLobby[3], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[4] = new Menu("Options", Main.mMat.MatMenuLobby[4], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);


        LobbyMenu[5] = new Menu("TrophyMenu", Main.mMat.MatMenuLobby[5], new Vector2(18, 18), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(-12, 0, 0), -5, 1, false);
        LobbyMenu[6] = new Menu("Trophy1", Main.mMat.MatMenuLobby[6], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[7] = new Menu("Trophy2", Main.mMat.MatMenuLobby[7], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);


        LobbyMenu[8] = new Menu("end", Main.mMat.MatMenuLobby[8], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[9] = new Menu("win", Main.mMat.MatMenuLobby[9], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);

        LobbyMenu[10] = new Menu("chest", Main.mMat.MatMenuLobby[10], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[11] = new Menu("buy", Main.mMat.MatMenuLobby[15], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);
        LobbyMenu[12] = new Menu("shop", Main.mMat.MatMenuLobby[16], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -5, 1, false);

        BackGround = new Menu("BackGround", Main.mMat.MatMenuLobby[11], new Vector2(16, 16), Main.GameCenter + new Vector3(0, 0, 0), Main.GameCenter + new Vector3(0, 0, 0), -4, 1, false);

        // The four frame pieces sit off-centre on the four sides and are always switched together
        // by MenuFrameActive.
        mFrame1 = new Menu("Frame1", Main.mMat.MatMenuLobby[13], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, -1), Main.GameCenter + new Vector3(13.27f, 0, -1), -8, 1, false);
        mFrame3 = new Menu("Frame3", Main.mMat.MatMenuLobby[14], new Vector2(8, 8), Main.GameCenter + new Vector3(0, 0, -1), Main.GameCenter + new Vector3(-13.27f, 0, -1), -8, 1, false);
        mFrame0 = new Menu("Frame0", Main.mMat.MatGui[0], new Vector2(11.6f / 2, 11.6f / 2), Main.GameCenter + new Vector3(0, 0, -1), Main.GameCenter + new Vector3(0, 10.86f, -1), -5.1f, 1, false);
        mFrame2 = new Menu("Frame2", Main.mMat.MatGui[2], new Vector2(11.6f / 2, 11.6f / 2), Main.GameCenter + new Vector3(0, 0, -1), Main.GameCenter + new Vector3(0, -11.73f, -1), -5.1f, 1, false);

        // Only the main menu (slot 1) starts visible. Slot 12 is not toggled here, and MenuHide
        // sets its visibility on the first update.
        LobbyMenu[0].MenuGO.active = false;
        LobbyMenu[1].MenuGO.active = true;
        LobbyMenu[2].MenuGO.active = false;
        LobbyMenu[3].MenuGO.active = false;
        LobbyMenu[4].MenuGO.active = false;
        LobbyMenu[5].MenuGO.active = false;
        LobbyMenu[6].MenuGO.active = false;
        LobbyMenu[7].MenuGO.active = false;
        LobbyMenu[8].MenuGO.active = false;
        LobbyMenu[9].MenuGO.active = false;
        LobbyMenu[10].MenuGO.active = false;
        LobbyMenu[11].MenuGO.active = false;


        // Covers all 20 slots, including the empty ones, which is why every loop over LobbyMenu
        // checks for null.
        LobbyMenuCount = 20;
        // Several buttons share a screen spot, such as Forward, Trophy, NextLevel and Shop at (-3,
        // 7). They belong to different menus, so only one of them is shown at a time.
        ButtonForward = new Button("MenuLobbyForward", Main.GameCenter + new Vector3(-3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);
        ButtonBack = new Button("MenuLobbyBack", Main.GameCenter + new Vector3(3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);
        ButtonCredits = new Button("MenuLobbyCredits", Main.GameCenter + new Vector3(3.0f, -7.4f, 0), new Vector2(1.2f, 1.2f), -5.5f);
        ButtonPlay = new Button("MenuLobbyPlay", Main.GameCenter + new Vector3(0, 7f, 0), new Vector2(2.5f, 2.5f), -5.5f);
        ButtonOptions = new Button("MenuLobbyOptions", Main.GameCenter + new Vector3(3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);
        ButtonTrophy = new Button("MenuLobbyTrophy", Main.GameCenter + new Vector3(-3.0f, 7f, 0), new Vector2(1.7f, 1.7f), -5.5f);

        // The three sliders share the "Scroll" art. Only their x changes: Sound and Music get it
        // from the stored volumes below, and Sensiv from dragging.
        ButtonMusic = new Button("Scroll", Main.GameCenter + new Vector3(-1.9f, 0f, 0), new Vector2(2, 2), -5.5f);
        ButtonSound = new Button("Scroll", Main.GameCenter + new Vector3(-1.9f, 3.9f, 0), new Vector2(2, 2), -5.5f);
        ButtonSensiv = new Button("Scroll", Main.GameCenter + new Vector3(-1.9f, -4.3f, 0), new Vector2(2, 2), -5.5f);

        ButtonNextLevel = new Button("MenuLobbyForward", Main.GameCenter + new Vector3(-3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);

        ButtonRegame = new Button("Regame", Main.GameCenter + new Vector3(3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);
        ButtonSelectLevel = new Button("LevelMenu", Main.GameCenter + new Vector3(-3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);

        ButtonShop = new Button("MenuLobbyShop", Main.GameCenter + new Vector3(-3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);

        ButtonBaks = new Button("buttonbaks", Main.GameCenter + new Vector3(0, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);
        ButtonOK = new Button("buttonok", Main.GameCenter + new Vector3(-3.0f, 7f, 0), new Vector2(1.5f, 1.5f), -5.5f);

        // Holds the score as it is at construction. MenuBuy and MenuShop reload it on every call,
        // so this value matters only until one of those screens opens.
        wAllGold = Main.ScoreCount;
        ButtonPositive = new Button[5];
        ButtonNegative = new Button[5];
        ButtonBuyNow = new Button[5];
        w_textPayGold = new Text[5];
        w_textCountSupergun = new Text[5];
        text_CountByPrice = new Text[5];
        // Row spacing grows for the last rows. Buttons land at y -1.7, -0.3, 1.1, 2.6 and 4.2;
        // text rows lose an extra 0.1 each step and land at -1.6, -0.3, 1.0, 2.4 and 3.9 relative
        // to GameCenter.
        float buttonY = -3.1f;
        float y = -2.9f;
        float cc = 1.4f;
        for (int i = 0; i < 5; i++)
        {
            if (i == 3)
            {
                cc = 1.5f;
            }
            else if (i == 4)
            {
                cc = 1.6f;
            }
            buttonY = buttonY + cc;
            ButtonPositive[i] = new Button("Positive", Main.GameCenter + new Vector3(-4.2f, buttonY, 0), new Vector2(1f, 1f), -5.5f);
            ButtonNegative[i] = new Button("Negative", Main.GameCenter + new Vector3(3.7f, buttonY, 0), new Vector2(1f, 1f), -5.5f);
            y = (y + cc) - 0.1f;
            w_textPayGold[i] = new Text("w_textPayGold" + i, "######", "Font2", new Vector2(0.2f, 0.2f), Main.GameCenter + new Vector3(-1.4f, y, 0), -7f);
            w_textPayGold[i].TextShow(false);
            w_textCountSupergun[i] = new Text("w_textCountSupergun" + i, "##", "Font2", new Vector2(0.2f, 0.2f), Main.GameCenter + new Vector3(0.7f, y, 0), -7f);
            w_textCountSupergun[i].TextShow(false);
            text_CountByPrice[i] = new Text("text_CountByPrice" + i, wCountByPrice[i].ToString(), "Font1", new Vector2(0.2f, 0.2f), Main.GameCenter + new Vector3(0.2f, y, 0), -7f);
            text_CountByPrice[i].TextShow(false);
            // A wide transparent strip, 11 units across, that makes the whole store row clickable.
            ButtonBuyNow[i] = new Button("Transparent", Main.GameCenter + new Vector3(0, y, 0), new Vector2(11, 1f), -5.5f);

            w_textCountSupergun[i] = new Text("w_textCountSupergun" + i, "##", "Font2", new Vector2(0.2f, 0.2f), Main.GameCenter + new Vector3(0.7f, y, 0), -7f);
            w_textCountSupergun[i].TextShow(false);
        }
        w_textAllGold = new Text("w_textAllGold", "########", "Font2", new Vector2(0.2f, 0.2f), Main.GameCenter + new Vector3(-.3f, -4.4f, 0), -7f);
        w_textAllGold.CountUpdate(wAllGold);
        w_textAllGold.TextShow(false);


        // The three chests and their buttons start inactive and are hidden straight away through
        // ButtonUpdate further down.
        ChestCoper = new Button("ChestCoper", Main.GameCenter + new Vector3(-3.31f, -2.06f, 0), new Vector2(4.6f, 4.6f), -5.5f);
        ChestSilver = new Button("ChestSilver", Main.GameCenter + new Vector3(2.93f, -2.06f, 0), new Vector2(4.6f, 4.6f), -5.5f);
        ChestGold = new Button("ChestGold", Main.GameCenter + new Vector3(-.28f, -4.92f, 0), new Vector2(4.6f, 4.6f), -5.5f);


        IconCoper = new Icon("IconCoper", Main.GameCenter + new Vector3(0, 0, 0), new Vector2(1, 1), -5.6f);
        IconSilver = new Icon("IconSilver", Main.GameCenter + new Vector3(0, 0, 0), new Vector2(1, 1), -5.6f);
        IconGold = new Icon("IconGold", Main.GameCenter + new Vector3(0, 0, 0), new Vector2(1, 1), -5.6f);
        IconGlow = new Icon("IconGlow", Main.GameCenter + new Vector3(0, 0, 0), new Vector2(5, 5), -5.1f);


        // Status 1 meets the "status above 0" half of the Icon visibility rule, so these icons
        // show as soon as IconActive is set.
        IconCoper.IconStatus = 1;
        IconSilver.IconStatus = 1;
        IconGold.IconStatus = 1;
        IconGlow.IconStatus = 1;

        // Key buttons start hidden, and MenuCloseAll hides them again.
        KeyCoper = new Button("KeyCoper", Main.GameCenter + new Vector3(-2.56f, 3.31f, 0), new Vector2(2.3f, 2.3f), -5.5f);
        KeySilver = new Button("KeySilver", Main.GameCenter + new Vector3(2.25f, 3.31f, 0), new Vector2(2.3f, 2.3f), -5.5f);
        KeyGold = new Button("KeyGold", Main.GameCenter + new Vector3(0.01f, 3.3f, 0), new Vector2(2.3f, 2.3f), -5.5f);
        KeyCoper.ButtonGO.active = false;
        KeySilver.ButtonGO.active = false;
        KeyGold.ButtonGO.active = false;

        // Parenting under LobbyMenuGO lets the whole lobby be moved or disabled through one
        // object.
        LobbyMenu[0].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[1].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[2].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[3].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[4].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[5].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[6].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[7].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[8].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[9].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[10].MenuGO.transform.parent = LobbyMenuGO.transform;
        LobbyMenu[11].MenuGO.transform.parent = LobbyMenuGO.transform;

        w_textAllGold.TextGO.transform.parent = LobbyMenuGO.transform;


        BackGround.MenuGO.transform.parent = LobbyMenuGO.transform;

        ButtonForward.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ButtonBack.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ButtonCredits.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ButtonPlay.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ButtonOptions.ButtonGO.transform.parent = LobbyMenuGO.transform;        
        ButtonTrophy.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ButtonNextLevel.ButtonGO.transform.parent = LobbyMenuGO.transform;
        IconsLevelPackGO.transform.parent = LobbyMenuGO.transform;
        KeyCoper.ButtonGO.transform.parent = LobbyMenuGO.transform;
        KeySilver.ButtonGO.transform.parent = LobbyMenuGO.transform;
        KeyGold.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ChestCoper.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ChestSilver.ButtonGO.transform.parent = LobbyMenuGO.transform;
        ChestGold.ButtonGO.transform.parent = LobbyMenuGO.transform;
        IconCoper.IconGO.transform.parent = LobbyMenuGO.transform;
        IconSilver.IconGO.transform.parent = LobbyMenuGO.transform;
        IconGold.IconGO.transform.parent = LobbyMenuGO.transform;
        IconGlow.IconGO.transform.parent = LobbyMenuGO.transform;

        // Buttons are attached to menus by slot number. The same object, such as ButtonBack or
        // ButtonShop, can sit in several menus, and only the LobbyUpdate case that is active reads
        // its ButtonON.
        LobbyMenu[1].MenuButtonSet(ButtonCredits, 0);
        LobbyMenu[1].MenuButtonSet(ButtonPlay, 1);
        LobbyMenu[1].MenuButtonSet(ButtonTrophy, 2);
        LobbyMenu[1].MenuButtonSet(ButtonOptions, 3);

        LobbyMenu[3].MenuButtonSet(ButtonBack, 0);
        
        LobbyMenu[3].MenuButtonSet(ButtonTrophy, 1);

        LobbyMenu[4].MenuButtonSet(ButtonBack, 0);
        LobbyMenu[4].MenuButtonSet(ButtonMusic, 1);
        LobbyMenu[4].MenuButtonSet(ButtonSound, 2);
        LobbyMenu[4].MenuButtonSet(ButtonSensiv, 3);

        LobbyMenu[5].MenuButtonSet(ButtonBack, 0);
        LobbyMenu[5].MenuButtonSet(ButtonShop, 1);

        LobbyMenu[6].MenuButtonSet(ButtonBack, 0);
        LobbyMenu[6].MenuButtonSet(ButtonForward, 1);

        LobbyMenu[7].MenuButtonSet(ButtonBack, 0);

        LobbyMenu[8].MenuButtonSet(ButtonRegame, 0);
        LobbyMenu[8].MenuButtonSet(ButtonSelectLevel, 1);
        LobbyMenu[8].MenuButtonSet(ButtonShop, 2);

        LobbyMenu[9].MenuButtonSet(ButtonRegame, 0);
        LobbyMenu[9].MenuButtonSet(ButtonNextLevel, 1);
        LobbyMenu[9].MenuButtonSet(ButtonShop, 2);

        // Buy menu slots: 0 Back, 1 to 5 plus buttons for rows 0 to 4, 6 to 10 minus buttons, 11
        // Baks (go to the store), 12 OK.
        LobbyMenu[11].MenuButtonSet(ButtonBack, 0);
        for (int i = 0; i < 5; i++)
        {
            LobbyMenu[11].MenuButtonSet(ButtonPositive[i], i + 1);
        }
        for (int i = 0; i < 5; i++)
        {
            LobbyMenu[11].MenuButtonSet(ButtonNegative[i], i + 6);
        }
        LobbyMenu[11].MenuButtonSet(ButtonBaks, 11);
        LobbyMenu[11].MenuButtonSet(ButtonOK, 12);
        // Store slots: 0 Back, then 1 to 5 for the five pack rows.
        LobbyMenu[12].MenuButtonSet(ButtonBack, 0);
        for (int i = 0; i < 5; i++)
        {
            LobbyMenu[12].MenuButtonSet(ButtonBuyNow[i], i + 1);
        }
        ChestCoper.ButtonActive = false;
        ChestSilver.ButtonActive = false;
        ChestGold.ButtonActive = false;

        ChestCoper.ButtonUpdate();
        ChestSilver.ButtonUpdate();
        ChestGold.ButtonUpdate();

        // The picker assumes 120 levels. Main.StatusMap and RewardMap must hold at least 120
        // entries, because both are indexed with every level index.
        LobbyIconLevelPackCount = 120;

        LobbyIconLevelPack = new IconLevel[LobbyIconLevelPackCount];

        // 120 / 3 gives 40 columns, each filled bottom to top before moving on, so level n sits in
        // column n / 3 and row n % 3.
        LevelMaxY = 3;
        LevelMaxX = LobbyIconLevelPackCount / LevelMaxY;

        int IndxLevel = 0, IndxMap = 0;
        int UnlockedCount = 0;
        int iWidth = 0;
        float poscc = 0;

        // The array is sized for 10 snap points, but the count stays 0 until they are written
        // below, so no loop reads them half-filled.
        DelayPosCount = 10;
        DelayPos = new float[DelayPosCount];
        DelayPosCount = 0;

        for (int i = 0; i < LevelMaxX; i++)
        {
            // After every fourth column, columns shift one extra unit left. Columns 0 to 3 get 0,
            // columns 4 to 7 get -1, and so on.
            if (iWidth >= 4)
            {
                iWidth = 0;
                poscc += -1;
            }
            for (int ii = 0; ii < LevelMaxY; ii++)
            {
                // Column x is 3.5 - 2.3 * column + the group offset, and row y is -3.2 + 2.3 *
                // row. Level 13 is column 4, row 1: x = 3.5 - 9.2 - 1 = -6.7 and y = -0.9 relative
                // to GameCenter. The index in the pack array equals the level index.
                LobbyIconLevelPack[IndxMap] = new IconLevel(IndxLevel, Main.StatusMap[IndxLevel], IndxLevel.ToString(), Main.GameCenter + new Vector3(3.5f, -3.2f, 0) + new Vector3(-i * 2.3f + poscc, ii * 2.3f, 0), new Vector2(1, 1), -5.5f);

                // UnlockedCount counts the unlocked levels. It becomes the starting CurentLivel,
                // so the level picker opens positioned on the level after the last unlocked one,
                // provided unlocking is contiguous, or on the last level when all are unlocked.
                if (Main.StatusMap[IndxLevel] > 0) UnlockedCount++;

                LobbyIconLevelPack[IndxMap].IconLevelActive = false;
                LobbyIconLevelPack[IndxMap].IconLevelGO.transform.parent = IconsLevelPackGO.transform;
                IndxLevel++;
                IndxMap++;
                
            }
            iWidth++;
        }
        // The snap points are about 10.2 apart, close to the width of one group of four columns (4
        // * 2.3 + 1).
        DelayPos[0] = 0;
        DelayPos[1] = 10.1f;
        DelayPos[2] = 20.35f;
        DelayPos[3] = 30.5f;
        DelayPos[4] = 40.66f;
        DelayPos[5] = 50.91f;
        DelayPos[6] = 61.11f;
        DelayPos[7] = 71.44f;
        DelayPos[8] = 81.61f;
        DelayPos[9] = 91.86f;
        DelayPosCount = 10;
        // Hides all 120 tiles, which also runs their first status refresh.
        IconLevelActive(false);
        Main.CurentLivel = Mathf.Min(UnlockedCount, LobbyIconLevelPackCount - 1);

        //---IconRewards----
        IconRewardsCount = 41;
        // Reward icons are stored in the same order as Main.StatusRewards and
        // Main.mMat.MatRewards, which must hold at least 41 entries.
        IconRewards = new Icon[IconRewardsCount];
        IconRewardsPos = new Vector3[IconRewardsCount];


        // Rewards 0 to 11 all share one spot at the +12 page, so they stack and what shows there
        // depends on which of their statuses are above 0.
        IconRewardsPos[0] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[1] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[2] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[3] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[4] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[5] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[6] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[7] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[8] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[9] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[10] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);
        IconRewardsPos[11] = LobbyMenu[5].MenuPosCurent + new Vector3(12, -2.0f, 0);

        // Rewards 12 to 23 form a ring on the centre page. The offsets are subtracted, so a
        // negative component moves the icon the positive way.
        IconRewardsPos[12] = LobbyMenu[5].MenuPosCurent - new Vector3(0.13f, 4.41f, 0);
        IconRewardsPos[13] = LobbyMenu[5].MenuPosCurent - new Vector3(1.73f, 4.27f, 0);
        IconRewardsPos[14] = LobbyMenu[5].MenuPosCurent - new Vector3(3.11f, 3.55f, 0);
        IconRewardsPos[15] = LobbyMenu[5].MenuPosCurent - new Vector3(3.5f, 0.77f, 0);
        IconRewardsPos[16] = LobbyMenu[5].MenuPosCurent - new Vector3(2.81f, -1.87f, 0);
        IconRewardsPos[17] = LobbyMenu[5].MenuPosCurent - new Vector3(0.07f, -2.76f, 0);
        IconRewardsPos[18] = LobbyMenu[5].MenuPosCurent - new Vector3(-1.3f, -2.47f, 0);
        IconRewardsPos[19] = LobbyMenu[5].MenuPosCurent - new Vector3(-2.78f, -2.01f, 0);
        IconRewardsPos[20] = LobbyMenu[5].MenuPosCurent - new Vector3(1.44f, -2.42f, 0);
        IconRewardsPos[21] = LobbyMenu[5].MenuPosCurent - new Vector3(-3.24f, 0.77f, 0);
        IconRewardsPos[22] = LobbyMenu[5].MenuPosCurent - new Vector3(-2.8f, 3.37f, 0);
        IconRewardsPos[23] = LobbyMenu[5].MenuPosCurent - new Vector3(-1.53f, 4.28f, 0);

        // Rewards 24 to 40 lie about 8 to 16 units left of the panel, on its -12 page.
        IconRewardsPos[24] = LobbyMenu[5].MenuPosCurent - new Vector3(12, 5.05f, 0);
        IconRewardsPos[25] = LobbyMenu[5].MenuPosCurent - new Vector3(9.79f, 4.61f, 0);
        IconRewardsPos[26] = LobbyMenu[5].MenuPosCurent - new Vector3(8.82f, 4.82f, 0);
        IconRewardsPos[27] = LobbyMenu[5].MenuPosCurent - new Vector3(14.08f, 4.62f, 0);
        IconRewardsPos[28] = LobbyMenu[5].MenuPosCurent - new Vector3(15.09f, 4.71f, 0);
        IconRewardsPos[29] = LobbyMenu[5].MenuPosCurent - new Vector3(8.06f, 3.51f, 0);
        IconRewardsPos[30] = LobbyMenu[5].MenuPosCurent - new Vector3(8.96f, 2.74f, 0);
        IconRewardsPos[31] = LobbyMenu[5].MenuPosCurent - new Vector3(9.66f, 1.34f, 0);
        IconRewardsPos[32] = LobbyMenu[5].MenuPosCurent - new Vector3(9.2f, 0f, 0);
        IconRewardsPos[33] = LobbyMenu[5].MenuPosCurent - new Vector3(10.19f, -1.08f, 0);
        IconRewardsPos[34] = LobbyMenu[5].MenuPosCurent - new Vector3(8.73f, -2.55f, 0);
        IconRewardsPos[35] = LobbyMenu[5].MenuPosCurent - new Vector3(15.96f, 3.51f, 0);
        IconRewardsPos[36] = LobbyMenu[5].MenuPosCurent - new Vector3(15.01f, 2.67f, 0);
        IconRewardsPos[37] = LobbyMenu[5].MenuPosCurent - new Vector3(14.28f, 1.29f, 0);
        IconRewardsPos[38] = LobbyMenu[5].MenuPosCurent - new Vector3(14.74f, -0.07f, 0);
        IconRewardsPos[39] = LobbyMenu[5].MenuPosCurent - new Vector3(13.81f, -1.06f, 0);
        IconRewardsPos[40] = LobbyMenu[5].MenuPosCurent - new Vector3(15.31f, -2.46f, 0);

        Vector2 vv = new Vector2(0, 0);
        for (int i = 0; i < IconRewardsCount; i++)
        {
            // Sizes run 2.3 for indexes 0 to 10, 1.2 for 12 to 22 and 0.8 for 24 to 40. Indexes 11
            // and 23 match no branch and keep the size from the step before: 2.3 and 1.2.
            if (i < 11)
            {
                vv = new Vector2(2.3f, 2.3f);
            }
            if (i > 11 && i < 23)
            {
                vv = new Vector2(1.2f, 1.2f);
            }
            if (i > 23)
            {
                vv = new Vector2(0.8f, 0.8f);
            }
            // Every icon is built with the same placeholder art. Its texture is then swapped for
            // the reward's own material texture, and IconUpdate applies it and the position.
            IconRewards[i] = new Icon("Pazzle_0", IconRewardsPos[i], vv, -6f);
            IconRewards[i].IconTex = Main.mMat.MatRewards[i].mainTexture;
            IconRewards[i].IconGO.name = "Rewards_" + i;
            // Parented to the trophy panel so the rewards slide with it when it is paged.
            IconRewards[i].IconGO.transform.parent = LobbyMenu[5].MenuGO.transform;
            IconRewards[i].IconUpdate();
        }
        //--------Chest-Pazzle---
        IconPazzleComlite1 = new Icon("IconGlow", LobbyMenu[5].MenuPosCurent - new Vector3(-12, 2f, 0), new Vector2(5, 5), -7f);
        IconPazzleComlite2 = new Icon("IconGlow", LobbyMenu[5].MenuPosCurent - new Vector3(0, 1f, 0), new Vector2(5, 5), -7f);
        IconPazzleComlite3 = new Icon("IconGlow", LobbyMenu[5].MenuPosCurent - new Vector3(12, 1f, 0), new Vector2(5, 5), -7f);        
        // The three glows sit at the panel's three page offsets. With status fixed at 1, their
        // visibility follows IconActive alone, which the trophy case copies from
        // Main.PazzleComlite1 to 3 on every call.
        IconPazzleComlite1.IconStatus = 1;
        IconPazzleComlite2.IconStatus = 1;
        IconPazzleComlite3.IconStatus = 1;
        IconPazzleComlite1.IconUpdate();
        IconPazzleComlite2.IconUpdate();
        IconPazzleComlite3.IconUpdate();

        IconPazzleComlite1.IconGO.transform.parent = LobbyMenu[5].MenuGO.transform;
        IconPazzleComlite2.IconGO.transform.parent = LobbyMenu[5].MenuGO.transform;
        IconPazzleComlite3.IconGO.transform.parent = LobbyMenu[5].MenuGO.transform;


        // The cogwheel has its own material and texture, loaded from Resources at
        // "Gun/GunCogwheel". It is spun and shown only in the main-menu case.
        LobbyCogwheelGO = Main.CreateTile("LobbyCogwheel", 0.6f, 0.6f, 0);
        LobbyCogwheelGO.renderer.material = new Material(Shader.Find("Unlit/Transparent"));
        LobbyCogwheelGO.renderer.material.mainTexture = (Texture)Resources.Load("Gun/GunCogwheel");
        LobbyCogwheelGO.transform.position = Main.GameCenter + new Vector3(1.41f, -5.34f, 4.1f);
        LobbyCogwheelGO.transform.parent = LobbyMenuGO.transform;

        // Maps a stored volume to slider x with x = 1.5 - volume * 3: volume 0.5 gives 0 and
        // volume 1 gives -1.5. A negative stored volume puts the knob at 1.47, close to the quiet
        // end.
        if (Main.SoundVolume >= 0)
        {
            ButtonSound.ButtonPosCurent.x = 1.5f - Main.SoundVolume * 3;
        }
        else
        {
            ButtonSound.ButtonPosCurent.x = 1.47f;
        }
        if (Main.MusicVolume >= 0)
        {
            ButtonMusic.ButtonPosCurent.x = 1.5f - Main.MusicVolume * 3;
        }
        else
        {
            ButtonMusic.ButtonPosCurent.x = 1.47f;
        }
        // Converts back with volume = 0.5 - 0.333 * x. The slider then decides the volume: a
        // stored 1 becomes 0.9995, and a negative one becomes about 0.0105.
        Main.SoundVolume = 1.5f - ButtonSound.ButtonPosCurent.x * 0.333f - 1;
        Main.MusicVolume = 1.5f - ButtonMusic.ButtonPosCurent.x * 0.333f - 1;

        // Page stops for the trophy panel. The drag clamp in LobbyUpdate uses the same limits, 12
        // and -12.
        TrophyMenuPosX = new float[3];
        TrophyMenuPosX[0] = 12;
        TrophyMenuPosX[1] = 0;
        TrophyMenuPosX[2] = -12;
    }
    /// <summary>
    /// Hides every menu and then unhides only LobbyCurentMenu. Callers therefore never need to
    /// track which menu was open before.
    /// </summary>
    public void MenuHide()
    {
        for (int i = 0; i < LobbyMenuCount; i++)
        {
            if (LobbyMenu[i] != null)
            {
                LobbyMenu[i].MenuOnHide();
            }
        }

        // On the end and win menus, ButtonShop is moved to the spot ButtonBaks uses; on any other
        // menu it goes back to its own home.
        if (LobbyCurentMenu == 9 || LobbyCurentMenu == 8)
        {
            ButtonShop.ButtonPosCurent = ButtonBaks.ButtonPos;
        }
        else
        {
            ButtonShop.ButtonPosCurent = ButtonShop.ButtonPos;
        }
        LobbyMenu[LobbyCurentMenu].MenuUnHide();
    }
    /// <summary>
    /// Each call hides all menus, then runs the case for Main.MenuLobbyStatus. A case reads
    /// ButtonON flags, clears the one it acts on so the press is handled once, and may set a new
    /// status for the next call.
    /// </summary>
    public void LobbyUpdate()
    {
        // MenuHide runs before the switch updates LobbyCurentMenu, so the menu it unhides is the
        // one chosen on the previous call. A status change shows one call later.
        MenuHide();

        switch (Main.MenuLobbyStatus)
        {
            // Shows slot 0 and nothing else; this case never changes the status.
            case "Loading":
                {
                    LobbyCurentMenu = 0;                    
                }break;

            case "MenuPlay":
                {
                    MenuFrameActive(true);
                    LobbyCogwheelGO.active = true;
                    // Per unit of Main.Timer, ProgressAnim grows by 0.01. The background texture
                    // then scrolls 0.01 of its width and the cogwheel turns 0.01 * 10000 = 100
                    // degrees.
                    LobbyCogwheelGO.transform.rotation = (Quaternion.AngleAxis((ProgressAnim * 10000), -Vector3.forward));
                    LobbyCurentMenu = 1;
                    BackGround.MenuGO.active = true;
                    ProgressAnim += Main.Timer * 0.01f;
                    BackGround.MenuGO.renderer.material.SetTextureOffset("_MainTex", new Vector2(ProgressAnim, 0));
                    // Each button case clears the flag, sets the next status and calls
                    // MenuCloseAll, so the next screen opens on a clean slate.
                    if (ButtonCredits.ButtonON)
                    {
                        ButtonCredits.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuCredits";
                        MenuCloseAll();
                    }
                    if (ButtonOptions.ButtonON)
                    {
                        ButtonOptions.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuOptions";
                        MenuCloseAll();
                    }
                    if (ButtonPlay.ButtonON)
                    {
                        ButtonPlay.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuSelectLevel";
                        MenuCloseAll();

                        // Places the pack so it cancels the current level's x. With GameCenter.x
                        // at 0, level 30 (column 10, behind two group gaps) sits at -21.5, so the
                        // pack moves to 21.5. The drag anchor and the drawn position are both
                        // reset to match.
                        IconsLevelPackPos.x = -LobbyIconLevelPack[Main.CurentLivel].IconLevelPos.x;
                        IconsLevelPackPosCurent = IconsLevelPackPos;
                        IconsLevelPackGO.transform.position = IconsLevelPackPosCurent;
                    }
                    if (ButtonTrophy.ButtonON)
                    {
                        ButtonTrophy.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuTrophy";
                        MenuCloseAll();
                    }
                }
                break;
            case "MenuCredits":
                {
                    MenuFrameActive(false);
                    LobbyCurentMenu = 2;
                    // Any click anywhere leaves the credits. ButtonBack is cleared as well, so a
                    // click on its spot is not handled again.
                    if (Main.MouseClick)
                    {
                        ButtonBack.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuPlay";
                    }
                    
                }
                break;
            case "MenuSelectLevel":
                {
                    MenuFrameActive(true);
                    LobbyCurentMenu = 3;

                    BackGround.MenuGO.active = true;
                    ProgressAnim += Main.Timer * 0.01f;
                    BackGround.MenuGO.renderer.material.SetTextureOffset("_MainTex", new Vector2(ProgressAnim, 0));

                    // Shows all tiles and refreshes each from StatusMap and RewardMap, so the
                    // unlocked check below sees current statuses.
                    IconLevelActive(true);

                    // Windows of ±5 around points about 10.2 apart never overlap, so at most one
                    // matches. If the pack sits in one of the thin gaps between windows, the
                    // previous stop is kept.
                    for (int i = 0; i < DelayPosCount; i++)
                    {
                        if (Mathf.Abs(IconsLevelPackPosCurent.x - DelayPos[i]) < 5)
                        {
                            IconsLevelPackPosStop = IconsLevelPackPosCurent;
                            IconsLevelPackPosStop.x = DelayPos[i];
                        }
                    }
                    // While the pointer is held, the pack follows twice the drag distance from the
                    // anchor, so it moves 2 units for each unit of pointer travel.
                    if (Main.MouseOn)
                    {
                        IconsLevelPackPosCurent.x = IconsLevelPackPos.x - (Main.MouseDown.x - Main.MousePoint0.x) * 2f;
                        // The pack never goes below x = 0. The tiles extend to negative x, so this
                        // stops the view from scrolling past the first page.
                        if (0 > IconsLevelPackPosCurent.x)
                        {
                            IconsLevelPackPosCurent.x = 0;
                        }
                        IconsLevelPackGO.transform.position = IconsLevelPackPosCurent;
                    }
                    else
                    {
                        // Eases a fraction of Main.Timer * 5 toward the stop on each call. The
                        // anchor jumps to the stop at once, so the next drag starts from the
                        // snapped page.
                        IconsLevelPackPosCurent = Vector3.Lerp(IconsLevelPackPosCurent, IconsLevelPackPosStop, Main.Timer * 5);
                        IconsLevelPackPos = IconsLevelPackPosStop;
                        IconsLevelPackGO.transform.position = IconsLevelPackPosCurent;
                    }
                    // Only unlocked tiles (status above 0) get this second update and have their
                    // click acted on, so a locked tile cannot start a game.
                    for (int i = 0; i < LobbyIconLevelPackCount; i++)
                    {
                        LobbyIconLevelPack[i].IconLevelActive = true;
                        if (LobbyIconLevelPack[i].IconLevelStatus > 0)
                        {
                            LobbyIconLevelPack[i].IconLevelUpdate();
                            if (LobbyIconLevelPack[i].IconLevelON)
                            {
                                LobbyIconLevelPack[i].IconLevelON = false;
                                Main.CurentLivel = LobbyIconLevelPack[i].IconLevelIndx;
                                Main.MenuStatus = "NewGame";

                                // Leaves the lobby for a new game. The MenuCloseAll status keeps
                                // everything hidden on later calls until another status is set.
                                Main.MenuLobbyStatus = "MenuCloseAll";
                            }
                        }
                    }
                    if (ButtonTrophy.ButtonON)
                    {
                        ButtonTrophy.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuTrophy";
                        MenuCloseAll();
                        
                    }

                    if (ButtonBack.ButtonON)
                    {
                        ButtonBack.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuPlay";
                        // Hides the tiles at once, because the main-menu case never calls
                        // IconLevelActive.
                        IconLevelActive(false);
                    }
                }
                break;


            case "MenuOptions":
                {
                    MenuFrameActive(true);
                    LobbyCurentMenu = 4;
                    if (ButtonBack.ButtonON)
                    {
                        ButtonBack.ButtonON = false;
                        Main.MenuLobbyStatus = "MenuPlay";
                    }
                    // Moves the knob only while the cursor x is within ±1.5. The volume 0.5 -
                    // 0.333x then runs from about 0.0005 to 0.9995, and sound is muted at 0.1 or
                    // less, which is x ≥ about 1.2.
                    if (ButtonSound.ButtonToch)
                    {
                        if (1.5f > Main.CursorPos0.x && Main.CursorPos0.x > -1.5f)
                        {
                            ButtonSound.ButtonPosCurent.x = Main.CursorPos0.x;
                            Main.SoundVolume = 1.5f - ButtonSound.ButtonPosCurent.x * 0.333f - 1;
                            if (Main.SoundVolume <= 0.1f)
                            {
                                Main.SoundMute = true;
                            }
                            else
                            {
                                Main.SoundMute = false;
                            }
                        }
                    }
                    // The music range is wider, ±1.68, so the volume runs from about -0.059 to
                    // 1.059. The same mute rule applies, so anything up to 0.1, negatives
                    // included, mutes the music.
                    if (ButtonMusic.ButtonToch)
                    {
                        if (1.68f > Main.CursorPos0.x && Main.CursorPos0.x > -1.68f)
                        {
                            ButtonMusic.ButtonPosCurent.x = Main.CursorPos0.x;
                            Main.MusicVolume = 1.5f - ButtonMusic.ButtonPosCurent.x * 0.333f - 1;
                            if (Main.MusicVolume <= 0.1f)
                            {
                                Main.MusicMute = true;
                            }
                            else
                            {
                                Main.MusicMute = false;
                            }
                        }
                    }
                    // Truncates 1.5 - 0.333x to an int and subtracts 1. That gives 1 for x below
                    // about -1.5, -1 for x above about 1.5 and 0 in between; at x = 0, (int)1.5 -
                    // 1 = 0.
                    if (ButtonSensiv.ButtonToch)
                    {
                        if (1.68f > Main.CursorPos0.x && Main.CursorPos0.x > -1.68f)
                        {
                            ButtonSensiv.ButtonPosCurent.x = Main.CursorPos0.x;
                            Main.Sensiv = (int)(1.5f - ButtonSensiv.ButtonPosCurent.x * 0.333f)-1;
                        }
                    }
                }
                break;
            case "MenuTrophy":
                {
                    MenuFrameActive(true);
                    LobbyCurentMenu = 5;

                    MenuTrophyActive(true);

                    for (int i = 0; i < TrophyMenuPosX.Length; i++)
                    {
                        // Without Abs, every page above the current x minus 6 qualifies, and the
                        // last matching index wins. With x at 3, pages 12 and 0 qualify and the
                        // target becomes 0.
                        if (LobbyMenu[5].MenuPosCurent.x - TrophyMenuPosX[i] < 6)
                        {
                            TrophyMenuPosStop = LobbyMenu[5].MenuPosCurent;
                            TrophyMenuPosStop.x = TrophyMenuPosX[i];
                        }
                    }

                    // Same drag rule as the level picker, but the panel itself moves, and it is
                    // clamped to the outer pages at -12 and 12.
                    if (Main.MouseOn)
                    {
                        LobbyMenu[5].MenuPosCurent.x = LobbyMenu[5].MenuPos.x - (Main.MouseDown.x - Main.MousePoint0.x) * 2f;
                        if (-12 > LobbyMenu[5].MenuPosCurent.x) { LobbyMenu[5].MenuPosCurent.x = -12; }
                        if (12 < LobbyMenu[5].MenuPosCurent.x) { LobbyMenu[5].MenuPosCurent.x = 12; }
                        LobbyMenu[5].MenuGO.transform.position = LobbyMenu[5].MenuPosCurent;
                    }
                    else
                    {
                        // Eases toward the snapped page, and MenuPos takes the stop so the next
                        // drag is measured from it.
                        LobbyMenu[5].MenuPosCurent = Vector3.Lerp(LobbyMenu[5].MenuPosCurent, TrophyMenuPosStop, Main.Timer * 5);
                        LobbyMenu[5].MenuPos = TrophyMenuPosStop;
                        LobbyMenu[5].MenuGO.transform.position = LobbyMenu[5].MenuPosCurent;
                    }


                    // The glows track the Main.PazzleComlite flags on every call, so completing a
                    // puzzle elsewhere lights its glow without a rebuild.
                    IconPazzleComlite1.IconActive = Main.PazzleComlite1;
                    IconPazzleComlite1.IconActiveUpdate();

                    IconPazzleComlite2.IconActive = Main.PazzleComlite2;
                    IconPazzleComlite2.IconActiveUpdate();

                    IconPazzleComlite3.IconActive = Main.PazzleComlite3;
                    IconPazzleComlite3.IconActiveUpdate();

                    if (ButtonBack.ButtonON)
                    {
                        ButtonBack.ButtonON = false;
                        MenuTrophyActive(false);
                        Main.MenuLobbyStatus = "MenuPlay";
                        MenuCloseAll();
                    }

                    // Saves the balance and opens the buy menu. The reward icons are hidden on the
                    // next call by the MenuBuy case.
                    if (ButtonShop.ButtonON)
                    {
                        ButtonShop.ButtonON = false;
                        wAllGold_keep = wAllGold;
                        Main.MenuLobbyStatus = "MenuBuy";
                        MenuCloseAll();
                    }
                }
                break;

            case "MenuBuy":
                {
                    MenuTrophyActive(false);
                    // Reloads the balance from Main.ScoreCount on every call, so the affordability
                    // check always starts from the real score.
                    wAllGold = wAllGold_keep=Main.ScoreCount;
                    w_textAllGold.CountUpdate(wAllGold);
                    MenuFrameActive(true);
                    LobbyCurentMenu = 11;
                    MenuBuyActive(true);
                    // Moves to the gold store with the total still showing; the basket is left as
                    // it is.
                    if (ButtonBaks.ButtonON)
                    {
                        ButtonBaks.ButtonON = false;                        
                        MenuBuyActive(false);
                        w_textAllGold.TextShow(true);
                        Main.MenuLobbyStatus = "MenuShop";
                        MenuCloseAll();
                    }
                    // Leaves without charging anything. The basket is emptied, and the screen
                    // returns to the win menu if the game was won, otherwise to the trophy panel.
                    if (ButtonBack.ButtonON)
                    {
                        if (Main.GameStatus == "GameWin")
                        {
                            Main.MenuLobbyStatus = "MenuGameWin";
                        }
                        else
                        {
                            Main.MenuLobbyStatus = "MenuTrophy";
                        }
                        for (int i = 0; i < 5; i++)
                        {
                            wCountSuperGun[i] = 0;
                            w_textPayGold[i].TextText = "######";
                            w_textCountSupergun[i].CountUpdate(wCountSuperGun[i]);
                        }
                        wAllGold = wAllGold_keep;
                        MenuBuyActive(false);
                        
                    }
                    // Confirms the basket: items are credited to Main before the counts are
                    // zeroed, and gold is taken per row at count * price.
                    if (ButtonOK.ButtonON)
                    {
                        
                        Main.MenuLobbyStatus = "MenuTrophy";
                        
                        // Index order here must match wSuperGunPrice and the rows, so row 0 buys
                        // BarrelChemicals and row 4 buys Light.
                        Main.BarrelChemicalsCount += wCountSuperGun[0];
                        Main.BowlingCount += wCountSuperGun[1];
                        Main.SandTimeCount += wCountSuperGun[2];
                        Main.BarrelDynamiteCount += wCountSuperGun[3];
                        Main.LightCount += wCountSuperGun[4];
                        for (int i = 0; i < 5; i++)
                        {
                            // With a basket of 1 of row 0 and 2 of row 4, the score drops by 5000
                            // + 2 * 500 = 6000. The texts then show 0, since the counts were just
                            // reset.
                            Main.ScoreCount -= wCountSuperGun[i] * wSuperGunPrice[i];
                            wCountSuperGun[i] = 0;
                            w_textPayGold[i].CountUpdate(wCountSuperGun[i] * wSuperGunPrice[i]);
                            w_textCountSupergun[i].CountUpdate(wCountSuperGun[i]);
                        }
                        wAllGold = wAllGold_keep;
                        MenuBuyActive(false);

                    }
                    for (int i = 0; i < 5; i++)
                    {
                        if (ButtonPositive[i].ButtonON)
                        {
                            int basketCost = 0;
                            for (int ii = 0; ii < 5; ii++)
                            {
                                // basketCost is the cost of everything already in the basket plus
                                // one more of item i. It is checked against wAllGold, which is
                                // reloaded from ScoreCount every frame, so the basket is counted
                                // once.
                                basketCost = basketCost + wSuperGunPrice[ii] * wCountSuperGun[ii];
                            }
                            basketCost = basketCost + wSuperGunPrice[i];
                            // Worked case with a score of 6000 and an empty basket: row 0 costs
                            // 5000, which is allowed. Row 3 then needs 5000 + 1000 = 6000, still
                            // allowed. Row 4 then needs 6500 and is refused. No row can pass 99.
                            if (wAllGold - basketCost >= 0 && wCountSuperGun[i]<99)
                            {
                                wCountSuperGun[i]++;
                                wAllGold -= wSuperGunPrice[i];
                                w_textPayGold[i].CountUpdate(wCountSuperGun[i] * wSuperGunPrice[i]);
                                w_textCountSupergun[i].CountUpdate(wCountSuperGun[i]);
                                w_textAllGold.CountUpdate(wAllGold);
                            }
                        }
                        // Only acts when the row has something to remove, so no count goes
                        // negative.
                        if (ButtonNegative[i].ButtonON && wCountSuperGun[i]>0)
                        {
                            wCountSuperGun[i]--;
                            wAllGold += wSuperGunPrice[i];
                            w_textPayGold[i].CountUpdate(wCountSuperGun[i] * wSuperGunPrice[i]);
                            w_textCountSupergun[i].CountUpdate(wCountSuperGun[i]);
                            w_textAllGold.CountUpdate(wAllGold);
                        }
                    }
                }
                break;
            case "MenuShop":
                {
                    MenuFrameActive(true);
                    LobbyCurentMenu=12;
                    wAllGold = wAllGold_keep = Main.ScoreCount;
                    w_textAllGold.CountUpdate(wAllGold);
                    for (int i = 0; i < 5; i++)
                    {
                        text_CountByPrice[i].TextShow(true);
                    }
                    // The else-if chain buys at most one pack per call, and if several rows are
                    // pressed at once the lowest row wins. Each purchase opens the store
                    // controller and then requests the pack's product id.
                    if (ButtonBuyNow[0].ButtonON)
                    {
                        com.soomla.unity.StoreController.StoreOpening();
                        com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_15K_PACK.MarketItem.ProductId);
                    }
                    else if (ButtonBuyNow[1].ButtonON)
                    {
                        com.soomla.unity.StoreController.StoreOpening();
                        com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_30K_PACK.MarketItem.ProductId);
                    }
                    else if (ButtonBuyNow[2].ButtonON)
                    {
                        com.soomla.unity.StoreController.StoreOpening();
                        com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_50K_PACK.MarketItem.ProductId);
                    }
                    else if (ButtonBuyNow[3].ButtonON)
                    {
                        com.soomla.unity.StoreController.StoreOpening();
                        com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_75K_PACK.MarketItem.ProductId);
                    }
                    else if (ButtonBuyNow[4].ButtonON)
                    {
                        com.soomla.unity.StoreController.StoreOpening();
                        com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_95K_PACK.MarketItem.ProductId);
                    }
                    // Hides the pack labels and returns to the buy menu, which reloads the balance
                    // from Main.ScoreCount and so shows any gold bought here.
                    if (ButtonBack.ButtonON)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            text_CountByPrice[i].TextShow(false);
                        }
                        Main.MenuLobbyStatus = "MenuBuy";
                    }
                }
                break;
            case "MenuCloseAll":
                {
                    // Re-hides everything on every call while the status stays "MenuCloseAll".
                    // Nothing in this switch leaves that status.
                    MenuCloseAll();
                }
                break;
        }
    }


    /// <summary>
    /// Sets every tile's active flag and refreshes it. With false, the tiles hide without a hit
    /// test; with true, each shows and may record a click.
    /// </summary>
    public void IconLevelActive(bool Active)
    {
        for (int i = 0; i < LobbyIconLevelPackCount; i++)
        {
            LobbyIconLevelPack[i].IconLevelActive = Active;
            LobbyIconLevelPack[i].IconLevelUpdate();
        }
    }
    /// <summary>
    /// Copies each reward's status from Main.StatusRewards. A reward shows only when Active is true
    /// and its status is above 0.
    /// </summary>
    public void MenuTrophyActive(bool Active)
    {
        for (int i = 0; i < IconRewardsCount; i++)
        {
            IconRewards[i].IconActive = Active;
            IconRewards[i].IconStatus = Main.StatusRewards[i];
            IconRewards[i].IconActiveUpdate();
        }
    }
    /// <summary>
    /// Toggles the balance text and the price and count texts of the five rows; the pack labels are
    /// handled by the store case.
    /// </summary>
    public void MenuBuyActive(bool Active)
    {
        w_textAllGold.TextShow(Active);
        for (int i = 0; i < 5; i++)
        {
            w_textPayGold[i].TextShow(Active);
            w_textCountSupergun[i].TextShow(Active);
        }
    }
    
    /// <summary>
    /// The reset that runs before a screen change: it hides every menu, level tile, key, the
    /// background, cogwheel, volume sliders, frames and puzzle glows. LobbyUpdate's next call turns
    /// back on only what the new screen needs.
    /// </summary>
    public void MenuCloseAll()
    {
        for (int i = 0; i < LobbyMenuCount; i++)
        {
            if (LobbyMenu[i] != null)
            {
                LobbyMenu[i].MenuOnHide();
            }
        }
        IconLevelActive(false);
        // Reaches the keys through Main.mLobby rather than this instance, so it acts on whatever
        // lobby Main holds.
        Main.mLobby.KeyCoper.ButtonGO.active = false;
        Main.mLobby.KeySilver.ButtonGO.active = false;
        Main.mLobby.KeyGold.ButtonGO.active = false;
        BackGround.MenuGO.active = false;
        LobbyCogwheelGO.active = false;
        ButtonSound.ButtonActive = false;
        ButtonMusic.ButtonActive = false;
        ButtonSound.ButtonUpdate();
        ButtonMusic.ButtonUpdate();
        MenuFrameActive(false);
        IconPazzleComlite1.IconActive = false;
        IconPazzleComlite1.IconActiveUpdate();

        IconPazzleComlite2.IconActive = false;
        IconPazzleComlite2.IconActiveUpdate();

        IconPazzleComlite3.IconActive = false;
        IconPazzleComlite3.IconActiveUpdate();
    }
    /// <summary>
    /// The four frame pieces always share one state, so screens use them all or none.
    /// </summary>
    public void MenuFrameActive(bool Active)
    {
        mFrame0.MenuGO.active = Active;
        mFrame1.MenuGO.active = Active;
        mFrame2.MenuGO.active = Active;
        mFrame3.MenuGO.active = Active;
    }
}

/*
 * Runs one level: the constructor builds the scene, the block grid and the gun, and GameUpdate is
 * called each frame to run whichever mode the shared string Main.GameStatus names. During play the
 * gun fires from a three-slot missile type queue, and hits mark blocks as falling. A flood from
 * the top row and the type 9 ring blocks decides which blocks stay, and the grid steps on a timer.
 * The level is lost when the lowest standing block leaves the play rectangle, and won when no
 * top-row or ring block is alive. GameMenuUpdate drives the overlay menus through
 * Main.MenuLobbyStatus, and GameDelete destroys the GameGO root.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game
{
	
	/// <summary>
	/// Seconds between automatic grid steps. GameMapUpdate starts a step once Time.fixedTime minus
	/// lastMoveTime reaches this plus GameTimeStepDelta, and starts the fires 1 and 2 seconds
	/// before it.
	/// </summary>
	public const float 		MOVE_FREQUENCY = 8;
	/// <summary>
	/// Set when the win menu is left for the buy menu, so that returning to the win menu does not
	/// raise KeyCount a second time. MenuOpenChest clears it.
	/// </summary>
	private bool winPlayed = false;
	public bool 		ButtonSuperWeapon = false;
	public int 			CountGroupBlock = 0;
	public GameObject 	GameGO;
	public bool 		GameWin = false;
	public bool 		GameOver = false;
	public float 		GameTimeStep		= 20;
	/// <summary>
	/// Extra seconds added to the next grid step. SandTime sets it to 8, so that step comes 16
	/// seconds after the reset instead of 8, and GameMapUpdate puts it back to 0 when the step
	/// starts.
	/// </summary>
	public float 		GameTimeStepDelta	= 0;
	/// <summary>
	/// GunLight and GunLightCount hold the Light super weapon. SetSuperWeapon sets the count to 5,
	/// and each shot lowers it by one. The light turns off when the count drops below zero, so it
	/// covers six shots.
	/// </summary>
	public bool 		GunLight = false;
	public int 			GunLightCount = 0;
	/// <summary>
	/// GameMapMoveY is true while a grid step is running. GameMapMove counts that step's progress
	/// up to 1, GameMapY sums all steps so far, and GameMapMoveProgressY is the shift for the
	/// current frame, which MapUpdate and MapDowned apply to every block.
	/// </summary>
	public bool		GameMapMoveY = false;	
	public float 	GameMapMove = 0;		
	public float 	GameMapY = 0;	
	public float 	GameMapMoveProgressY = 0;
	public Vector3 	GameCamPos;
	/// <summary>
	/// Time.fixedTime of the last grid step. The lesson states and SandTime reset it, which pushes
	/// the next step back.
	/// </summary>
	public float 	lastMoveTime = 0;
	public Gun 		GameGun = null;
	public Vector3[] GameScenePos = null;
	public Missile 	GameMissile = null;
	/// <summary>
	/// The missile queue: slot 0 is the loaded type, slot 1 is next and can be swapped with slot 0,
	/// and slot 2 comes after. The three icon buttons show them through Main.mMat.MatIcon, so that
	/// table needs an entry for every type that can enter the queue.
	/// </summary>
	public int 		GameMissileType0 = 0; 
	public int 		GameMissileType1 = 0;
	public int 		GameMissileType2 = 0;
	public bool 	GameShot = true;
	public Button 	GameMissleIcon0 = null;
	public Button 	GameMissleIcon1 = null;
	public Button 	GameMissleIcon2 = null;
	/// <summary>
	/// Holds explosion animations as a ring buffer of 100 slots, written by ExplosionSet and
	/// cleared by ExplosionUpdate when an animation ends.
	/// </summary>
	public Missile[] 	GameExplosion = null;
	public int 			GameExplosionCount = 0;
	public Missile 		Boiler;
	public Vector2 		MapBlockPos;
	/// <summary>
	/// Indexed [x, y] and sized by LoadMap from the map file. Both branches of LoadMap create a
	/// Block, so every cell holds one after loading, and several loops here index cells without a
	/// null check.
	/// </summary>
	public Block[,] 	MapBlock = null;
	public int 			MapBlockCount = 0;
	public int 			MapSizeX = 0;
	public int 			MapSizeY = 0;
	public float 		h = 1;
	public float 		h2 = 0; 
	public float 		s = 0;
	public float 		s2 = 0;
	private bool		SoundDown = false;
	/// <summary>
	/// Pairs a grid column and row index. It is the element type of ChemGroup.
	/// </summary>
	public class sBlockIndx
	{
		public int BlockIndxX = 0;
		public int BlockIndxY = 0;
	}
	/// <summary>
	/// Allocated with 1000 slots in the constructor. DrawRectMap draws the first GameGroupCount of
	/// them, and GameInputControll indexes it with a block's BlockGroup.
	/// </summary>
	public Group[] 		GameGroup;
	public int 			GameGroupCount = 0;
	public bool 		MapBlockFreeReset = false; 
	public Vector3 		GameRectPos;
	public Vector2 		GameRect;
	/// <summary>
	/// The play rectangle that every visibility, collection and game-over test compares against. It
	/// is static, so all instances share one value, and each SetGameScenePos call replaces it.
	/// </summary>
	public static Rect 	GameVectorRect = new Rect();
	
	public Button[] 	GameButton = null;
	public int 			GameButtonCount = 0;
	
	public Button[] 	GameMenuButton = null;
	public int 			GameMenuButtonCount = 0;
	
	public Button[] 	GameSwButton = null;
	public int 			GameSwButtonCount = 0;
	public int 			GameLivel;
	
	public Menu 		mFon;
	public Menu 		mFrame;
	public Menu 		mFrame0;
	public Menu 		mFrame1;
	public Menu 		mFrame2;
	public Menu 		mFrame3;
	public Menu 		bgBot;
	public Menu 		bgTop;
	public Menu 		mFlore;
	public Menu 		mMenu0;
	public Menu 		mMenu1;
	public Menu 		GunSuport;
	public Menu 		FrontAlarm;
	public GameObject 	GmanGO;
	public Animation  	GmanAnim;
	public int 			GameMissileTypeSize = 5;
	public float		TimeLife = 0;
	/// <summary>
	/// Block types of every alive, standing block strictly inside the play rectangle's vertical
	/// range, except type 5. MapUp and MapUpdate rebuild it, and MissileTypeCollectCount is the
	/// number of valid entries, with room for 100.
	/// </summary>
	public int[] 		MissileTypeCollect = null;
	public int 			MissileTypeCollectCount = 0;
	public GameObject 	BlocksGO;
	public GameObject 	ButtonsGO;
	public GameObject 	MenuGO;
	public GameObject	ScoreCountGO;
	
	/// <summary>
	/// Keys earned on the win screen, one for each score threshold passed. Each chest opened in
	/// MenuOpenChest spends one.
	/// </summary>
	public	int 		KeyCount		= 0;
	private GameObject 	Gman		= null;
	
	/// <summary>
	/// Each ...Open flag asks MenuOpenChest to reveal that chest's content on the next pass and is
	/// cleared once done. Each ...Opened flag stops the same chest from being opened twice.
	/// </summary>
	bool ChestCoperOpen		= false;
	bool ChestSilverOpen	= false;
	bool ChestGoldOpen		= false;
	bool CoperOpened 		= false;
	bool SilverOpened		= false;
	bool GoldOpened			= false;
	
	
	public Missile		Stim;
	
	
	
	public Text 		LevelNum;
	public Text 		MenuWinScore;
	public Text 		GameScoreCount;
	/// <summary>
	/// The running score for this level. It starts from Main.ScoreCount and is written back to it
	/// only when the win sequence ends.
	/// </summary>
	private int			gameScore;
	public GameObject 	GunCogwheelGO = null;
	public GameObject 	GunCogwheelGO1 = null;
	public float WheelProgress = 0;
	
	public GameObject EffectStar 	= null;
	public GameObject EffectStar1 	= null;
	public GameObject EffectStar2 	= null;
	public GameObject EffectStar3 	= null;
	public GameObject EffectStar4 	= null;
	public GameObject EffectStar5 	= null;
	
	public GameObject eReward = null;
	
	/// <summary>
	/// MapDownOnRect and MapDownAlarm are set by MapUpdate from the lowest standing block.
	/// GameMapUpdate clears the alarm on frames where Trigger is on, which makes FrontAlarm blink.
	/// </summary>
	public bool 		MapDownOnRect	= false;
	public bool 		MapDownAlarm	= false;
	/// <summary>
	/// Flips every 0.2 units of Main.Timer in TriggerUpdate. It drives blinking and the alternating
	/// star spawns.
	/// </summary>
	public bool 		Trigger			= false;
	public float 		TriggerDelay	= 0;
	public float 		TriggerTimer	= 0;
	public int 			CountEffect		= 0;
	
	/// <summary>
	/// Sum of block values set by LoadMap. MapScore0, MapScore1 and MapScore2 are 30%, 60% and 100%
	/// of it, and the win counter compares against them to hand out keys.
	/// </summary>
	public int 			MapScoreCount 	= 0;
	public float 		MapScore0 		= 0;
	public float 		MapScore1 		= 0;
	public float 		MapScore2 		= 0;
	
	public Button[]		StepLessonMessage;
	
	public bool StepLessonTrugger0	= false;
	public bool StepLessonTrugger1	= false;
	/// <summary>
	/// Indexed by StepLesson in the StepLesson1 and StepLesson2 states, so the entry for the
	/// current step has to be set before those states run.
	/// </summary>
	public Block[]		TargetBlock;
	public int			StepLesson	= 0;
	public bool			TargetBlockDown = false;
	
	public int BonusCount = 0;
	
	/// <summary>
	/// A y line half a unit below block [5,0]. It moves up with each grid step, and a missile below
	/// it ends its shot.
	/// </summary>
	public float 	FlorY = 0;
	
	public sBlockIndx[] ChemGroup;
	public int ChemGroupCount = 0;
	/// <summary>
	/// Starting row height of the chemical sweep. At -100 it sits below the play rectangle, so
	/// ChemExplosion does nothing until it is raised.
	/// </summary>
	public float ChemStartY = -100;
	public int ChemType = 0;
	
	/// <summary>
	/// Animated score counter on the win screen. It counts up toward gameScore and is compared with
	/// the key thresholds.
	/// </summary>
	public float ForKeyCount = 0;
	/// <summary>
	/// Contents of each chest as a code from 0 to 5. Codes 0 to 4 add one Light, SandTime, Bowling,
	/// BarrelChemicals or BarrelDynamite, and 5 grants the reward item rewardType.
	/// </summary>
	public int ChestCoperDrop = 0;
	public int ChestSilverDrop = 0;
	public int ChestGoldDrop = 0;
	public bool ChestDrop = false;
	public float dTimer = 0;
	public int rewardType = 0;
	public int crystal = 0;
	/// <summary>
	/// Every type 9 block in the grid, gathered by MapUp. GameBlockCheckFree treats them as extra
	/// anchors. MapUp writes here without a bound check, so a map may hold at most 100 of them.
	/// </summary>
	public Block[] ring;
	public int ringCount = 0;
	/// <summary>
	/// fire1 and fire2 only exist from level 10 and level 14. Each frame they slide across the play
	/// area while their Move flag is set, and a missile that touches one ends its shot.
	/// </summary>
	private GameObject fire1;
	private bool fire1Move = false;
	private GameObject fire2;
	private bool fire2Move = false;
	/// <summary>
	/// Collision size shared by both fires, measured from fire1's renderer bounds when it is
	/// created.
	/// </summary>
	private float fireWidth = 0;
	private float fireHeight = 0;
	private bool sound = true;
	
	/// <summary>
	/// Builds a level. The order matters. SetGameScenePos creates GameVectorRect, the gun and the
	/// menus before LoadMap. GameMapSetPos needs the loaded grid. GameGoSet parents the objects
	/// built before it under GameGO, and GmanGO is parented after it, so GameDelete can destroy
	/// them in one call.
	/// </summary>
	public Game(int GameLivel)
	{
		KeyCount = 0;
		rewardType = 0;
		// ChemGroupCount first sizes the array and is then reset to 0, to act as the fill count.
		ChemGroupCount = 100;
		ChemGroup = new sBlockIndx[ChemGroupCount];
		ChemGroupCount = 0;
		ChemStartY = -100;
		GameGO = new GameObject("Game"); 
		BlocksGO = new GameObject("Blocks");
		MenuGO = new GameObject("Menu");
		ButtonsGO = new GameObject ("Buttons");
		GameOver = false;
		GameWin = false;
		TriggerDelay = 0.5f;
		// As with ChemGroupCount, the count sizes the array and MapUp then reuses it as the fill
		// count.
		MissileTypeCollectCount = 100;
		MissileTypeCollect = new int[MissileTypeCollectCount];
		
		ringCount = 100;
		ring = new Block[ringCount];
		
		// The z of the shared centre is zeroed before SetGameScenePos places every menu and button
		// relative to it.
		Main.GameCenter.z = 0;
		Main.gunRect = new Rect(Main.vGunRectPos.x, Main.vGunRectPos.y, Main.v2GunRectSize.x, Main.v2GunRectSize.y);
		SetGameScenePos(Main.GameCenter);
		
		this.GameLivel = GameLivel;
		
		GameMapMoveY = false;
		GameShot		= true;
		GameGroup = new Group[1000];
		GameGroupCount = 0;
		h = 1;
		h2 = h/2;
		
		// LoadMap creates the blocks with h and h2, so these two must be set before it.
		LoadMap(GameLivel);
		// The tutorial objects are built only for level 0. This tests Main.CurentLivel, not the
		// GameLivel parameter.
		if(Main.CurentLivel == 0)
		{
			StepLesson = 0;
			StepLessonMessage 	= new Button[2];
			StepLessonMessage[0] = new Button("TapHere", Main.GameCenter + new Vector3(-0f,4.8f,0), new Vector2(6,6), -4.1f);
			StepLessonMessage[1] = new Button("Arrow1", Main.GameCenter + new Vector3(-0,-5.8f,0), new Vector2(1,1), -4.1f);
			
			StepLessonMessage[0].ButtonVectorRect 	= Main.RectToVector3(StepLessonMessage[0].ButtonPos, new Vector2(2,1));
			
			// Both lesson messages start hidden. The StepLesson states turn them on.
			for(int i=0;i<StepLessonMessage.Length;i++)
			{
				if(StepLessonMessage != null)
				{
					StepLessonMessage[i].ButtonActive = false;
					StepLessonMessage[i].ButtonUpdate();
				}
			}
			
			TargetBlock = new Block[10];
			
			if(StepLessonMessage[0] != null && StepLessonMessage[0].ButtonGO != null)
			{
			
				StepLessonMessage[0].ButtonGO.transform.parent = ButtonsGO.transform;
			}
			
			if(StepLessonMessage[1] != null && StepLessonMessage[1].ButtonGO != null)
			{
				
				StepLessonMessage[1].ButtonGO.transform.parent = ButtonsGO.transform;
			}
		}
		// Blocks get their world positions only here, after the grid exists. MapUp below reads
		// those positions.
		GameMapSetPos();
		
		// Play starts in plain "Game" mode. The constructor never sets a StepLesson state itself.
		Main.GameStatus = "Game";
		
		GameExplosion = new Missile[100];
		GameGoSet();
		
		// The prefab is renamed before GameObject.Find looks up its child "GmanPref/gman". With
		// the default clone name the Find would return null and GetComponent would throw.
		GmanGO = (GameObject)Object.Instantiate(Resources.Load("Gman/GmanPref"));
		GmanGO.name = "GmanPref";
		
		// The z given here is overwritten on the next line, so the figure stands at z = -2.
		Vector3 ManPos = Main.GameCenter + new Vector3(3.46f, 5.21f, 3);
		ManPos.z = -2;
		GmanGO.transform.position = ManPos;
		
		Gman = GameObject.Find ("GmanPref/gman");
		GmanAnim = Gman.GetComponent<Animation> ();
		GmanAnim["Take 001"].wrapMode = WrapMode.Loop;
		GmanAnim.Play ("Take 001");
		
		GmanGO.transform.parent = GameGO.transform;
		CountEffect = 0;
		GameMissileTypeSize = 5;
		// Fills all three queue slots at random. SelectWeaponType then shifts the queue once, so
		// slot 2 is redrawn with the weighted odds.
		GameMissileType2 = Random.Range(0, GameMissileTypeSize);
		GameMissileType1 = Random.Range(0, GameMissileTypeSize);
		GameMissileType0 = Random.Range(0, GameMissileTypeSize);
		MapUp();	
		SelectWeaponType();
		BonusCount = 1;
		// Starts the grid timer now, so the first automatic step comes MOVE_FREQUENCY seconds
		// after the level is built.
		lastMoveTime = Time.fixedTime;
		gameScore = Main.ScoreCount;
		if(Main.CurentLivel >= 10)
		{
			fire1 = Main.CreateTileBlock("fire", 0.6f, 0.3f, 0.1f, Main.mMat.TexBlockUV[45]);
			Vector3 pos = fire1.transform.position;
			fire1.renderer.material = Main.mMat.MatBlok;
			pos = fire1.transform.position;
			// fire1 starts just left of the play area, at -5.2 - 0.8 = -6.0 in x, and 3 units
			// below its spawn height.
			pos.x = -GameRect.x-0.8f;
			pos.y = pos.y-3f;
			pos.z = pos.z+1;
			fire1.transform.position = pos;
			// The collision size of both fires is taken from fire1.
			fireWidth = fire1.renderer.bounds.size.x;
			fireHeight = fire1.renderer.bounds.size.y;
		}
		if(Main.CurentLivel >= 14)
		{
			fire2 = Main.CreateTileBlock("fire", 0.6f, 0.3f, 0.1f, Main.mMat.TexBlockUV[45]);
			fire2.renderer.material = Main.mMat.MatBlok;
			Vector3 pos = fire2.transform.position;
			// fire2 starts just right of the play area, at 5.2 + 1 = 6.2 in x. It is mirrored by
			// negating its x scale, so it faces left.
			pos.x = GameRect.x+1f;
			pos.z = pos.z+1;
			fire2.transform.position = pos;
			pos = fire2.transform.localScale;
			pos.x = -pos.x;
			fire2.transform.localScale = pos;
		}
	}
	
	/// <summary>
	/// Rescans the whole grid, resetting both fill counts first. It rebuilds the ring list and the
	/// visible type list, so calling it again gives the same result and never adds to old entries.
	/// </summary>
	public void MapUp()
	{
		MissileTypeCollectCount = 0;
		ringCount = 0;
		
		for(int i=0;i<MissileTypeCollect.Length;i++)
		{
			MissileTypeCollect[i] = 0;
		}
		
		for(int y=0;y<MapSizeY;y++)
		{
			for(int x = 0;x<MapSizeX ; x++)
			{
				if(MapBlock[x,y] != null)
				{
					if(MapBlock[x,y].BlockType == 9)
					{
						ring[ringCount] = MapBlock[x,y];
						ringCount++;
					}
					// Bounds are strict on both sides, so a block exactly on the rectangle's top
					// or bottom edge is left out.
					if
					(
					 	MapBlock[x,y].BlockPos.y > GameVectorRect.y && 
						MapBlock[x,y].BlockPos.y < GameVectorRect.y+GameVectorRect.height && 
						MapBlock[x,y].BlockDown == false && 
						MapBlock[x,y].BlockLive == true &&
						MapBlock[x,y].BlockType != 5
					)
					{
						MissileTypeCollect[MissileTypeCollectCount] = MapBlock[x,y].BlockType;
						MissileTypeCollectCount++;
						
					}
				}
			}
		}
	}
	/// <summary>
	/// Reads the map through Main.mSaveLoadXml and builds every block. MapBlockType is a flat list
	/// read row by row, y outer and x inner, so cell (x, y) takes index y * MapSizeX + x. With
	/// MapSizeX = 10, cell (3, 2) takes index 23.
	/// </summary>
	public void LoadMap(int MapIndx)
	{
		MapBlockCount = 0;
		MapScoreCount = 0;
		
		Main.mSaveLoadXml.MapRead(MapIndx);
		MapSizeX = Main.mSaveLoadXml.MapSizeX;
		MapSizeY = Main.mSaveLoadXml.MapSizeY;
		MapBlock = new Block[MapSizeX,MapSizeY];
		for(int y=0;y<MapSizeY;y++)
		{
			for(int x = 0;x<MapSizeX ; x++)
			{
				int blockType = Main.mSaveLoadXml.MapBlockType[MapBlockCount];
				if(blockType >= 0)
				{
					MapBlock[x,y] = new Block(MapBlockCount, x, y, blockType, x, y, h, h2);
				}
				if(blockType < 0)
				{
					MapBlock[x,y] = new Block(MapBlockCount, x, y, blockType, x, y, h, h2);
				}
				// BlockGO can be null for some types, so only blocks that have an object are
				// parented under BlocksGO.
				if(MapBlock[x,y].BlockGO != null)
				{
					MapBlock[x,y].BlockGO.transform.parent = BlocksGO.transform;
				}
				
				MapBlockCount++;
				
				// Types 0 to 4 add 10 and type 5 adds 1000. With 40 blocks of types 0 to 4 and one
				// of type 5, MapScoreCount is 1400, which makes the key thresholds 420, 840 and
				// 1400.
				if(MapBlock[x,y].BlockType == 0){	MapScoreCount += 10; }	
				if(MapBlock[x,y].BlockType == 1){	MapScoreCount += 10; }	
				if(MapBlock[x,y].BlockType == 2){	MapScoreCount += 10; }	
				if(MapBlock[x,y].BlockType == 3){	MapScoreCount += 10; }	
				if(MapBlock[x,y].BlockType == 4){	MapScoreCount += 10; }	
				if(MapBlock[x,y].BlockType == 5){	MapScoreCount += 1000; }	
			}
		}
		MapScoreCount *= 1;
		MapScore0 = MapScoreCount * 0.3f;
		MapScore1 = MapScoreCount * 0.6f;
		MapScore2 = MapScoreCount * 1.0f;
		
		// Neighbour links need every cell to exist, so they are built in a second pass after the
		// whole grid is filled.
		for(int y=0;y<MapSizeY;y++)
		{
			for(int x = 0;x<MapSizeX ; x++)
			{
				GameBlockRoundCheck(MapBlock[x,y],x,y);	
			}
		}
	}
	
	/// <summary>
	/// Places the play rectangle, scene frames, buttons, gun and texts around Center. With Center
	/// at the origin, GameRectPos is (0, -2.6) and GameVectorRect spans x 0 to 5.2 and y -0.6 to
	/// 2.1, that is a height of 4.7 - 2 = 2.7.
	/// </summary>
	public void SetGameScenePos(Vector3 Center)
	{
		GameRectPos = Center + new Vector3 (0, -2.6f, 0);
		GameRect = new Vector2(5.2f,4.7f * 1);
		GameVectorRect = new Rect(GameRectPos.x, GameRectPos.y + 2f, GameRect.x, GameRect.y-2f);
		
		// The random pick is always replaced, because the first two tests together cover every
		// level. Levels up to 12 use 8, then each band of 12 moves up one index, to 13 for 61 to
		// 72, and levels above 72 use 8 again.
		int backIndx = Random.Range(8,14);
		if(Main.CurentLivel <= 12)
			backIndx = 8;
		if(Main.CurentLivel > 12)
			backIndx = 9;
		if(Main.CurentLivel > 24)
			backIndx = 10;
		if(Main.CurentLivel > 36)
			backIndx = 11;
		if(Main.CurentLivel > 48)
			backIndx = 12;
		if(Main.CurentLivel > 60)
			backIndx = 13;
		if(Main.CurentLivel > 72)
			backIndx = 8;
		if(Main.CurentLivel > 84)
			backIndx = 8;
		mFon		= new Menu("Fon_1",	Main.mMat.MatGui[backIndx],		new Vector2(8.1f, 8.1f),	Center + new Vector3(0,0,10),	Center + new Vector3 (0, 0, 10), 10, 1,false);	
		mFrame 		= new Menu("Frame",	Main.mMat.MatGui[6],				new Vector2(8.0f, 8.0f),	Center + new Vector3(0,0,10),	Center + new Vector3 (0, 0, 0), -1.5f, 1,false);	
		mFrame1 		= new Menu("Frame1",	Main.mMat.MatGui[1],			new Vector2(8.0f, 8.0f),	Center + new Vector3(0,0,-1),	Center + new Vector3 (13.27f, 0, -1),-5, 1,false);
		mFrame3 	= new Menu("Frame3",	Main.mMat.MatGui[3],				new Vector2(8.0f, 8.0f),	Center + new Vector3(0,0,-1),	Center + new Vector3 (-13.27f, 0, -1), -3, 1,false);
		mFlore		= new Menu("potolok",	Main.mMat.MatGui[5],				new Vector2(8,8),	Center + new Vector3( 0, -22.5f, 10),	Center + new Vector3(0, -22.5f, 10), -1, 1,false);
			
		bgBot		= new Menu("Frame0",	Main.mMat.MatGui[0],				new Vector2(5.8f,5.8f),		Main.GameCenter + new Vector3(0,0,-1),	Main.GameCenter + new Vector3(0,12.86f,-1), -1, 1,false);
		bgTop		= new Menu("Frame2",	Main.mMat.MatGui[2],				new Vector2(5.8f,5.8f),		Main.GameCenter + new Vector3(0,0,-1),	Main.GameCenter + new Vector3(0,-13.73f,-1), -1, 1,false);

		GunSuport 	= new Menu("GunSuport",	Main.mMat.MatGui[7],				new Vector2(1.3f,1.3f),		Center + new Vector3(0,0,0),		Center + new Vector3 (0, 4.45f, 0), -2, 1,false);
		FrontAlarm  = new Menu("FrontAlarm", Main.mMat.MatGui[14],				new Vector2(6f,6f),	Center + new Vector3(0,0,0),		Center + new Vector3 (1.09f, 4.51f, 0), 5, 1,false);
		
		GameButtonCount 	= 2;
		GameButton 			= new Button[GameButtonCount];
		GameButton[0] 		= new Button("Pause",			Center + new Vector3 (-4.56f, -7.73f, 0), new Vector2(1.5f, 1.37f),  -3);
		GameButton[1] 		= new Button("Fire",			Center + new Vector3 (3.98f, 7.08f, 0), new Vector2(1.3f, 1.3f),   -4);  
		
		GameMissleIcon0 	= new Button("MissleIcon_0",	Center + new Vector3 (0, 5.95f, -3), new Vector2(1.3f, 1.3f),  -2);
		GameMissleIcon1 	= new Button("MissleIcon_1",		Center + new Vector3 (-3.66f, 6.96f,-3), new Vector2(1.3f, 1.3f),  -2);
		GameMissleIcon2 	= new Button("MissleIcon_2",		Center + new Vector3 (-5.32f, 6.96f, -3), new Vector2(1.3f, 1.3f), -2);  
		
		GameGun 			= new Gun(Center + new Vector3 (0, 4.75f, 0), -2);
		
		// The gun's x range is mirrored about zero from the rectangle's right edge. With Center at
		// the origin that gives -5.2 to 5.2.
		GameGun.GunMaxX			= GameVectorRect.x + GameVectorRect.width;
		GameGun.GunMinX			= -GameGun.GunMaxX;
		
		GunCogwheelGO = Main.CreateTile("GunCogwheel",0.29f,0.29f,0);
		GunCogwheelGO.renderer.material					= new Material(Shader.Find("Unlit/Transparent"));
		GunCogwheelGO.renderer.material.mainTexture = (Texture)(Resources.Load("Gun/GunCogwheel"));
		GunCogwheelGO.transform.position = Center + new Vector3(4.95f, 5.97f, -3);
		
		GunCogwheelGO1 = Main.CreateTile("GunCogwheel",0.29f,0.29f,0);
		GunCogwheelGO1.renderer.material					= new Material(Shader.Find("Unlit/Transparent"));
		GunCogwheelGO1.renderer.material.mainTexture = (Texture)(Resources.Load("Gun/GunCogwheel"));
		GunCogwheelGO1.transform.position = Center + new Vector3(-3.32f, -7.68f, -3);
		
		mMenu0			= new Menu("Ingame", 		Main.mMat.MatMenu[0], new Vector2(6.6f, 6.6f), Center + new Vector3(-9.26f, -0.92f, 0f), Center + new Vector3(-12f, -0.92f, 0), -1, 1, true);
		mMenu1			= new Menu("SuperWeapon", 	Main.mMat.MatMenu[1], new Vector2(6.6f, 6.6f), Center + new Vector3(9.26f, -0.92f, 0f), Center + new Vector3(12f, -0.92f, 0), -4, 1, true); 
		
		GameMenuButton 		= new Button[5];
		GameMenuButtonCount = 5;
		GameMenuButton[0]	= new Button("ExitLevel",Center + new Vector3 (4.98f,	 4.93f,  0), new Vector2(1.7f, 1.7f), -2); 
		GameMenuButton[1]	= new Button("LevelMenu",Center + new Vector3 (4.98f,	-4.91f,  0), new Vector2(1.7f, 1.7f), -2); 
		GameMenuButton[2]	= new Button("Options",	Center + new Vector3 (4.98f,	 2.15f,  0), new Vector2(1.7f, 1.7f), -2); 
		GameMenuButton[3]	= new Button("Sound",	Center + new Vector3 (4.98f,	-0.33f,  0), new Vector2(1.7f, 1.7f), -2); 
		GameMenuButton[4]	= new Button("ReGame",	Center + new Vector3 (4.98f,	-2.83f,  0), new Vector2(1.7f, 1.7f), -2); 
		mMenu0.MenuButtonSet(GameMenuButton[0],0);
		mMenu0.MenuButtonSet(GameMenuButton[1],1);
		mMenu0.MenuButtonSet(GameMenuButton[2],2);
		mMenu0.MenuButtonSet(GameMenuButton[3],3);
		mMenu0.MenuButtonSet(GameMenuButton[4],4);
		
		GameSwButton = new Button[5];
		GameSwButtonCount 	= 5;
		GameSwButton[0] 	= new Button("BarrelChemicals",	Center + new Vector3 (-4.9f,	-5.09f,  0), new Vector2(1.2f, 1.2f), -4.1f); 
		GameSwButton[1] 	= new Button("BarrelDynamite",	Center + new Vector3 (-4.9f,	-2.97f,  0), new Vector2(1.2f, 1.2f), -4.1f); 
		GameSwButton[2] 	= new Button("Bowling",			Center + new Vector3 (-4.9f,	-0.53f,  0), new Vector2(1.2f, 1.2f), -4.1f); 
		GameSwButton[3] 	= new Button("Light",			Center + new Vector3 (-4.9f,	 1.9f,  0), new Vector2(1.2f, 1.2f), -4.1f); 
		GameSwButton[4] 	= new Button("SandTime",		Center + new Vector3 (-4.9f,	 4.62f,  0), new Vector2(1.2f, 1.2f), -4.1f); 
		mMenu1.MenuButtonSet(GameSwButton[0],0);
		mMenu1.MenuButtonSet(GameSwButton[1],1);
		mMenu1.MenuButtonSet(GameSwButton[2],2);
		mMenu1.MenuButtonSet(GameSwButton[3],3);
		mMenu1.MenuButtonSet(GameSwButton[4],4);
		GameSwButton[0].ButtonNum.TextShow(false);
		GameSwButton[1].ButtonNum.TextShow(false);
		GameSwButton[2].ButtonNum.TextShow(false);
		GameSwButton[3].ButtonNum.TextShow(false);
		GameSwButton[4].ButtonNum.TextShow(false);
		
		
		MapBlockPos				= Center + new Vector3(-4.77f, -5.0f, 0);
		
		// Boiler has no initial value, so on a new Game this block always runs. A later call of
		// SetGameScenePos on the same object would skip it and keep the existing Boiler and Stim.
		if(Boiler == null)
		{
			Boiler					= new Missile(30, GameGun.GunGO.transform.rotation);
			Stim		= new Missile(31, GameGun.GunGO.transform.rotation);
			Boiler.MissileGO.name	= "Boiler";
			Stim.MissileGO.name		= "Stim";
			Boiler.MissilePos		= Center + new Vector3 (-3.75f, 4.34f, 0);
			Stim.MissilePos			= Center + new Vector3 (-4.7f, 4.03f, 0);
			Vector3 pos				= Boiler.MissilePos;
			pos.z					= 2;
			Boiler.MissilePos		= pos;
			pos						= Stim.MissilePos;
			pos.z					= 2;
			Stim.MissilePos			= pos;
			Boiler.MissileRot		= Quaternion.Euler(new Vector3(0,0,180));
			Stim.MissileRot			= Quaternion.Euler(new Vector3(0,0,180));
			Boiler.MissileGO.transform.position = Boiler.MissilePos;
			Stim.MissileGO.transform.position = Stim.MissilePos;
			Boiler.MissileGO.transform.rotation = Boiler.MissileRot;
			// Stim takes Boiler's rotation, which is the same 180 degree value it was given on the
			// line above.
			Stim.MissileGO.transform.rotation = Boiler.MissileRot;
		}
		// Gives a template with one character per digit of the shown level number, which is
		// CurentLivel + 1. Level index 9 shows 10 and gets "00".
		string str = "0";
		if(Main.CurentLivel+1>=100)str = "000";
		else if(Main.CurentLivel+1>=10)str = "00";
		LevelNum = new Text("LevelNum", str,"Font1",new Vector2(0.4f, 0.4f),Center + new Vector3(-1f, -4.86f, 0),-7);
		LevelNum.TextShow(false);
		
		MenuWinScore = new Text("MenuWinScore", "########","Font2",new Vector2(0.3f, 0.3f),Center + new Vector3(-0.56f, -0.2f, 0),-7);
		MenuWinScore.TextShow(false);
		
		GameScoreCount = new Text("GameScoreCount", "########","Font2",new Vector2(0.2f, 0.2f),Center + new Vector3(0.58f, -7.80f, 0),-7);
		GameScoreCount.TextShow(false);
	}
	
	/// <summary>
	/// Puts buttons under ButtonsGO, menus under MenuGO, and both, with the blocks and the other
	/// scene objects, under GameGO, so GameDelete removes them in one call. mFrame, mFlore and
	/// GunSuport are not null-checked and must exist.
	/// </summary>
	public void GameGoSet()
	{
		if(GameButton[0]!=null && GameButton[0].ButtonGO != null)
		{
			GameButton[0].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameButton[1]!=null && GameButton[1].ButtonGO != null)
		{
			GameButton[1].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameMenuButton[0]!=null && GameMenuButton[0].ButtonGO != null)
		{	
			GameMenuButton[0].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameMenuButton[1]!=null && GameMenuButton[1].ButtonGO != null)
		{
			GameMenuButton[1].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		
		if(GameMenuButton[2]!=null && GameMenuButton[2].ButtonGO != null)
		{
			GameMenuButton[2].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameMenuButton[3]!=null && GameMenuButton[3].ButtonGO != null)
		{
			GameMenuButton[3].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameMenuButton[4]!=null && GameMenuButton[4].ButtonGO != null)
		{
			GameMenuButton[4].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameMissleIcon0!=null && GameMissleIcon0.ButtonGO != null)
		{
			GameMissleIcon0.ButtonGO.transform.parent	= ButtonsGO.transform;
		}
		if(GameMissleIcon1!=null && GameMissleIcon1.ButtonGO != null)
		{
			GameMissleIcon1.ButtonGO.transform.parent	= ButtonsGO.transform;
		}
		if(GameMissleIcon2!=null && GameMissleIcon2.ButtonGO != null)
		{
			GameMissleIcon2.ButtonGO.transform.parent	= ButtonsGO.transform;
		}
		
		if(GameSwButton[0]!=null && GameSwButton[0].ButtonGO != null)
		{
			GameSwButton[0].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameSwButton[1]!=null && GameSwButton[1].ButtonGO != null)
		{
			GameSwButton[1].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameSwButton[2]!=null && GameSwButton[2].ButtonGO != null)
		{
			GameSwButton[2].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameSwButton[3]!=null && GameSwButton[3].ButtonGO != null)
		{
			GameSwButton[3].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(GameSwButton[4]!=null && GameSwButton[4].ButtonGO != null)
		{
			GameSwButton[4].ButtonGO.transform.parent		= ButtonsGO.transform;
		}
		if(mMenu0!=null && mMenu0.MenuGO != null)	
		{
			mMenu0.MenuGO.transform.parent	= MenuGO.transform;
		}
		if(mMenu1!=null && mMenu1.MenuGO != null)
		{
			mMenu1.MenuGO.transform.parent	= MenuGO.transform;
		}
		mFrame.MenuGO.transform.parent 				= MenuGO.transform;
		mFlore.MenuGO.transform.parent 				= MenuGO.transform;
		GunSuport.MenuGO.transform.parent			= MenuGO.transform;
		if(mFon!=null && mFon.MenuGO != null)
		{
			mFon.MenuGO.transform.parent	= MenuGO.transform;
		}
		if(mFrame0!=null && mFrame0.MenuGO != null)
		{
			mFrame0.MenuGO.transform.parent	= MenuGO.transform;
		}
		if(mFrame1!=null && mFrame1.MenuGO != null)
		{
			mFrame1.MenuGO.transform.parent	= MenuGO.transform;
		}
		if(mFrame2!=null && mFrame2.MenuGO != null)
		{
			mFrame2.MenuGO.transform.parent	= MenuGO.transform;
		}
		if(mFrame3!=null && mFrame3.MenuGO != null)
		{
			mFrame3.MenuGO.transform.parent	= MenuGO.transform;
		}
		
		
		ButtonsGO.transform.parent  = MenuGO.transform;
		BlocksGO.transform.parent	= GameGO.transform;
		MenuGO.transform.parent		= GameGO.transform;
		Boiler.MissileGO.transform.parent			= GameGO.transform;
		GameGun.GunGO.transform.parent				= GameGO.transform;
		
		GameGun.gLine0.LineGO.transform.parent		= GameGO.transform;
		GameGun.gLine.LineGO.transform.parent		= GameGO.transform;
		GameGun.gLine1.LineGO.transform.parent		= GameGO.transform;
		GameGun.gLine2.LineGO.transform.parent		= GameGO.transform;
		FrontAlarm.MenuGO.transform.parent			= GameGO.transform;
		GunCogwheelGO.transform.parent				= GameGO.transform;
		GunCogwheelGO1.transform.parent				= GameGO.transform;
		Stim.MissileGO.transform.parent				= GameGO.transform;
		LevelNum.TextGO.transform.parent			= GameGO.transform;
		MenuWinScore.TextGO.transform.parent		= GameGO.transform;
		GameScoreCount.TextGO.transform.parent		= GameGO.transform;
	}
	
	/// <summary>
	/// Object.Destroy only takes effect at the end of the frame. Callers in GameUpdate and
	/// GameMenuUpdate keep running this frame and still touch the objects, for example the icon
	/// materials at the end of GameUpdate.
	/// </summary>
	public void GameDelete()
	{
		if(GameGO != null)
			Object.Destroy(GameGO);
	}
	
	/// <summary>
	/// Adds Main.Timer each call and flips Trigger once the sum reaches 0.2. The sum is reset to 0
	/// rather than reduced, so any overshoot is dropped. TriggerDelay is set on every call, which
	/// replaces the constructor's 0.5.
	/// </summary>
	public void TriggerUpdate()
	{
		TriggerDelay = 0.2f;
		TriggerTimer += Main.Timer;
		if(TriggerTimer >= TriggerDelay)
		{
			
			if(Trigger == true)
			{
				Trigger = false;
			}
			else
			{
				Trigger = true;
			}
			TriggerTimer = 0;
		}
		
	}
	
	public void GameUpdate()
	{
		
		TriggerUpdate();
		// Each case is one mode. The code after the switch (fires, menus and queue icons) runs
		// every frame in every mode.
		switch (Main.GameStatus)
		{
		// First tutorial step. lastMoveTime is reset every frame, so the grid never steps while a
		// lesson runs, and the loaded type is held at 3 until the player touches the gun and
		// fires.
		case "StepLesson0":
			Main.BoilerSoundOn(true);
			ScoreTextHide(true);
			GameScoreCount.CountUpdate(gameScore);
			GameScoreCount.TextShow(true);
			lastMoveTime = Time.fixedTime;
			GameMapUpdate();
			GameBlockCheckFree();
			MapUpdate();
			GameGun.GunUpdate();
			GameMissileType0 = 3;
			StepLessonMessage[0].ButtonActive = true;
			StepLessonMessage[0].ButtonUpdate();
			StepLessonMessage[0].ButtonGO.active = Trigger;
			// Leaving the lesson fills the whole queue with type 3, so the first real shots are
			// that type.
			if(Main.touchGun == true && Main.Fire == true)
			{
				StepLessonMessage[0].ButtonON = false;
				Main.GameStatus = "Game";
				StepLessonMessage[0].ButtonActive = false;
				StepLessonMessage[0].ButtonUpdate();
				GameMissileType0 = 3;
				GameMissileType1 = 3;
				GameMissileType2 = 3;
				StepLesson = 0;
			}
			Boiler.MissileAnim();
			Stim.MissileAnim();
			GameButtonUpdate();
			GameButton[0].ButtonActive = true;
			GameButton[1].ButtonActive = true;
			if(GameButton[0].ButtonON == true)
			{
				Main.GameStatus = "Pause";
				GameButton[0].ButtonON = false;
			}
			if(GameButton[1].ButtonON == true)
			{
				Main.GameStatus = "SuperWeapon";
				GameButton[1].ButtonON = false;
			}
			break;
		case "StepLesson1":
			Main.BoilerSoundOn(true);
			ScoreTextHide(true);
			GameScoreCount.CountUpdate(gameScore);
			GameScoreCount.TextShow(true);
			lastMoveTime = Time.fixedTime;
			GameMapUpdate();
			GameBlockCheckFree();
			MapUpdate();
			GameMissileControll();
			GameMissileUpdate();
			GameFireControll();
			GameGun.GunUpdate();
			ExplosionUpdate();
			ScoreTextUpdate ();
			// The arrow follows the current target block. StepLesson moves on once that block is
			// falling.
			StepLessonMessage[1].ButtonActive = true;
			StepLessonMessage[1].ButtonPosCurent = TargetBlock[StepLesson].BlockPos;
			StepLessonMessage[1].ButtonUpdate();
			
			if(TargetBlock[StepLesson].BlockDown == true)
			{
				TargetBlockDown = false;
				StepLesson++;
			}
			
			GameMissileType0 = GameMissileType1 = GameMissileType2 = 4;
			
			if(GameMissileType0 >= 5)
			{
				Main.GameStatus = "StepLesson2";
				GameVectorRect.y = -2;
			}
			if(StepLessonMessage[1].ButtonON == true)
			{
				Debug.Log("StepLesson1 if(StepLessonMessage[1].ButtonON) ");
				StepLessonMessage[1].ButtonON = false;
				Main.GameStatus = "StepLesson2";
				StepLessonMessage[0].ButtonActive = false;
			}
			
			Boiler.MissileAnim();
			Stim.MissileAnim();
			GameButtonUpdate();
			GameButton[0].ButtonActive = true;
			GameButton[1].ButtonActive = true;
			
			if(GameButton[0].ButtonON == true)
			{
				Main.GameStatus = "Pause";
				GameButton[0].ButtonON = false;
			}
			
			if(GameButton[1].ButtonON == true)
			{
				Main.GameStatus = "SuperWeapon";
				GameButton[1].ButtonON = false;
			}
			
			break;
		// Third tutorial step. The queue is held at type 5 each frame, and each time a missile
		// lands or hits (TargetBlockDown) StepLesson goes up. After StepLesson passes 6, play goes
		// on in "Game" mode with type 3 loaded.
		case "StepLesson2":
			Debug.Log("StepLesson2 into");
			Main.BoilerSoundOn(true);
			ScoreTextHide(true);
			GameScoreCount.CountUpdate(gameScore);
			GameScoreCount.TextShow(true);
			lastMoveTime = Time.fixedTime;
			GameMapUpdate();
			GameBlockCheckFree();
			MapUpdate();
			GameMissileControll();
			GameMissileUpdate();
			GameFireControll();
			GameGun.GunUpdate();
			ExplosionUpdate();
			ScoreTextUpdate ();
			GameMissileType0 = GameMissileType1 = GameMissileType2 = 5;
			StepLessonMessage[1].ButtonActive = true;
			StepLessonMessage[1].ButtonPosCurent = TargetBlock[StepLesson].BlockPos;
			StepLessonMessage[1].ButtonUpdate();
			
			if(TargetBlockDown == true)
			{
				
				TargetBlockDown = false;
				StepLesson++;
				// This sets the queue to StepLesson for the rest of the frame, and the icons drawn
				// after the switch show it. The next frame resets the queue to 5 at the top of
				// this case.
				GameMissileType0 = GameMissileType1 = GameMissileType2 = StepLesson;
				
			}
			
			Boiler.MissileAnim();
			Stim.MissileAnim();
			GameButtonUpdate();
			GameButton[0].ButtonActive = true;
			GameButton[1].ButtonActive = true;
			
			if(GameButton[0].ButtonON == true)
			{
				Main.GameStatus = "Pause";
				GameButton[0].ButtonON = false;
			}
			
			if(GameButton[1].ButtonON == true)
			{
				Main.GameStatus = "SuperWeapon";
				GameButton[1].ButtonON = false;
			}
			
			if(StepLesson > 6)
			{
				GameMissileType0 = GameMissileType1 = GameMissileType2 = 3;
				Main.GameStatus = "Game";
				StepLessonMessage[0].ButtonActive = false;
				StepLessonMessage[1].ButtonActive = false;
				StepLessonMessage[0].ButtonUpdate();
				StepLessonMessage[1].ButtonUpdate();
			}
			
			
			break;
		// Normal play. Collisions are tested before the missile moves this frame, and a new shot
		// can only start after the previous one has ended. GameCheck runs last, so flags set by
		// this frame's MapUpdate and GameBlockCheckFree change the mode on the next frame.
		case "Game":
			ChemExplosion();
			Main.BoilerSoundOn(true);
			ScoreTextHide(true);
			GameScoreCount.CountUpdate(gameScore);
			GameScoreCount.TextShow(true);
			
			Boiler.MissileAnim();
			Stim.MissileAnim();
			GameGun.GunUpdate();
			GameMissileControll();
			GameMissileUpdate	();
			GameFireControll();
			GameButtonUpdate();
			ExplosionUpdate();
			ScoreTextUpdate ();
			GameButton[0].ButtonActive = true;
			GameButton[1].ButtonActive = true;
			if(GameButton[0].ButtonON == true)
			{
				Main.GameStatus = "Pause";
				GameButton[0].ButtonON = false;
			}
			
			if(GameButton[1].ButtonON == true)
			{
				Main.GameStatus = "SuperWeapon";
				GameButton[1].ButtonON = false;
			}
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			GameMenuButton[0].ButtonActive = false;
			GameMenuButton[1].ButtonActive = false;
			GameMenuButton[2].ButtonActive = false;
			GameMenuButton[3].ButtonActive = false;
			GameMenuButton[4].ButtonActive = false;
			
			// Tapping the second queue icon swaps the loaded type with the next one.
			GameMissleIcon1.ButtonUpdate();
			GameMissleIcon1.ButtonActive = true;
			if(GameMissleIcon1.ButtonON)
			{
				GameMissleIcon1.ButtonON = false;
				ChangeWeapon();
			}
			GameMapUpdate();
			GameBlockCheckFree();
			MapUpdate();
			GameCheck();
			
		break;
		case "Pause":
			ExplosionUpdate();
			Main.BoilerSoundOn(false);
			ScoreTextHide(false);
			GameMenuButton[0].ButtonActive = true;
			GameMenuButton[1].ButtonActive = true;
			GameMenuButton[2].ButtonActive = true;
			GameMenuButton[3].ButtonActive = true;
			GameMenuButton[4].ButtonActive = true;
			if(GameMenuButton[0].ButtonON == true)
			{
				GameMenuButton[0].ButtonON	= false;	
				Main.ShowGameOutMenu		= true;
			}	
			
			if(Main.GameOut == true)
			{
				GameOutinMenu();
				Main.GameOut= false;
			}	
			
			GameButton[0].ButtonUpdate();
			// Keeps the pause button showing its ON texture while the pause menu is open.
			GameButton[0].ButtonGO.renderer.material.mainTexture = GameButton[0].ButtonTexON;
			
			if(GameButton[0].ButtonON == true)
			{	
				Main.GameStatus = "Game";
				GameButton[0].ButtonON = false;
			}
			
			// Jumps to level select. The lobby icon strip is shifted so that the current level's
			// icon sits at the origin, then the game is deleted.
			if(GameMenuButton[1].ButtonON == true)
			{
				GameMenuButton[1].ButtonON			= false;	
				Main.mLobby.IconsLevelPackPos.x			= -Main.mLobby.LobbyIconLevelPack[Main.CurentLivel].IconLevelPos.x;
				Main.mLobby.IconsLevelPackPosCurent 	= Main.mLobby.IconsLevelPackPos;
				Main.mLobby.IconsLevelPackGO.transform.position = Main.mLobby.IconsLevelPackPosCurent;
				Main.MenuStatus						= "MenuLobby";
				Main.MenuLobbyStatus				= "MenuSelectLevel";
				GameDelete();
				Main.GameStatus						= "LevelMenu";
			}
		
			if(GameMenuButton[2].ButtonON == true)
			{
				Main.GameStatus = "MenuOptions";
				GameMenuButton[2].ButtonON = false;
			}
			// Sound and music toggle together, and the state is read only from SoundMute. If music
			// is muted alone, one tap mutes both and the next unmutes both.
			if(GameMenuButton[3].ButtonON == true)
			{
				GameMenuButton[3].ButtonON = false;	
										
				if(Main.SoundMute == true)
				{
					Main.SoundMute = false;
					Main.MusicMute = false;
				}
				else
				{
					Main.SoundMute = true;
					Main.MusicMute = true;	
				}
			}
			if(GameMenuButton[4].ButtonON == true)
			{
				Main.MenuStatus = "NewGame";
				GameMenuButton[4].ButtonON = false;
				GameDelete();
			}
			
			mMenu0.MenuOpen = true;
			mMenu1.MenuOpen = false;
			break;
		// Super weapon menu. Stock counts are refreshed every frame. A pick always returns to
		// "Game", even when SetSuperWeapon finds that weapon's stock at zero and queues nothing.
		case "SuperWeapon":
			
			ExplosionUpdate();
			Main.BoilerSoundOn(false);
			ScoreTextHide(false);
			GameButtonUpdate();
			if(GameButton[1].ButtonON == true)
			{
				Main.GameStatus = "Game";
				GameButton[1].ButtonON = false;
			}
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = true;
			
			// Counts are passed through Main.ReverseString before display, as the other count
			// texts in this file are.
			GameSwButton[0].ButtonNum.TextText = Main.ReverseString(Main.BarrelChemicalsCount.ToString());
			GameSwButton[1].ButtonNum.TextText = Main.ReverseString(Main.BarrelDynamiteCount.ToString());
			GameSwButton[2].ButtonNum.TextText = Main.ReverseString(Main.BowlingCount.ToString());
			GameSwButton[3].ButtonNum.TextText = Main.ReverseString(Main.LightCount.ToString());
			GameSwButton[4].ButtonNum.TextText = Main.ReverseString(Main.SandTimeCount.ToString());
			
			for(int i=0;i<GameSwButton.Length;i++)
			{
				GameSwButton[i].ButtonNum.TextCountUpdate();
				GameSwButton[i].ButtonNum.TextShow(true);
				
				GameSwButton[i].ButtonActive = true;
				GameSwButton[i].ButtonUpdate();
			}
			
			if(GameSwButton[0].ButtonON == true)
			{
				GameSwButton[0].ButtonON	= false;
				Main.GameStatus 			= "Game";
				GameButton[1].ButtonON 		= false;
				SetSuperWeapon("BarrelChemicals");
			}		
			if(GameSwButton[1].ButtonON == true)
			{
				GameSwButton[1].ButtonON	= false;
				Main.GameStatus = "Game";
				GameButton[1].ButtonON 		= false;
				SetSuperWeapon("BarrelDynamite");
			}		
			if(GameSwButton[2].ButtonON == true)
			{
				GameSwButton[2].ButtonON	= false;
				Main.GameStatus = "Game";
				GameButton[1].ButtonON 		= false;
				SetSuperWeapon("Bowling");
			}		
			if(GameSwButton[3].ButtonON == true)
			{
				GameSwButton[3].ButtonON	= false;
				Main.GameStatus = "Game";
				GameButton[1].ButtonON 		= false;
				SetSuperWeapon("Light");
			}		
			if(GameSwButton[4].ButtonON == true)
			{
				GameSwButton[4].ButtonON	= false;
				Main.GameStatus = "Game";
				GameButton[1].ButtonON 		= false;
				SetSuperWeapon("SandTime");
			}		
			break;
		// These four modes only hand control to a lobby menu each frame. GameMenuUpdate, called
		// after the switch, then draws that menu.
		case "ReGame":
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			Main.MenuStatus = "NewGame";
		break;
		case "MenuOptions":
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			Main.MenuLobbyStatus = "MenuOptions";
		break;
		case "LevelMenu":
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			Main.MenuLobbyStatus = "MenuSelectLevel";
		break;
		case "Trophy":
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			Main.MenuLobbyStatus = "MenuTrophy";
		break;
		// Loss sequence. The floor rises by Main.Timer * 4 per frame while mFlore is below y = 0,
		// and MapDowned moves the blocks with it. GameOver then acts as a one-shot: it plays
		// FlorDown once on arrival, and the game over menu opens only after that sound has
		// finished.
		case "GameOver":
			Boiler.MissileAnim();
			Stim.MissileAnim();
			Main.BoilerSoundOn(false);
			ExplosionHide(false);
			ScoreTextHide(false);
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			
			if(GameOver == true)
			{
				Main.Source.audio.Stop();
				Main.MusicOn = false;	
			}
			
			if(mFlore.MenuPosCurent.y < 0)
			{
				GameMapMoveProgressY = Main.Timer * 4;
				MapDowned();
				if(Main.Source5.audio.isPlaying == false)
				{
					Main.SoundWeapon("rolling");	
				}
			}
			else
			{
				if(GameOver == true)
				{
					Main.Source5.audio.Stop();
					Main.SoundWeapon("FlorDown");	
				}
				GameOver = false;
				if(Main.Source5.audio.isPlaying == false)
				{
					Main.MenuLobbyStatus = "MenuGameOver";
					Main.SoundWeapon("GameOver");	
				}
			}
			break;
		// Win sequence, the reverse of the loss: the grid keeps updating for the first 100 effect
		// frames, and the floor sinks by Main.Timer * 4 per frame until it is at or below y = -11.
		case "GameWin":
			Boiler.MissileAnim();
			Stim.MissileAnim();
			Main.BoilerSoundOn(false);
			if(CountEffect < 100)GameMapUpdate();
			if(CountEffect < 100)MapUpdate();
			ExplosionHide(false);
			ScoreTextHide(false);
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			if(GameWin == true)
			{
				Main.Source.audio.Stop();
				Main.MusicOn = false;	
			}
			if(mFlore.MenuPosCurent.y > -11)
			{
				GameMapMoveProgressY = -Main.Timer * 4;
				MapDowned();
				if(Main.Source5.audio.isPlaying == false)
				{
					Main.SoundWeapon("rolling");	
				}
			}
			else
			{
				if(GameWin == true)
				{
					Main.Source5.audio.Stop();
					Main.SoundWeapon("GameWinSalut");	
				}
				GameWin = false;	
				
				// For up to 400 frames, or until a click, six star effects are spawned in two
				// alternating sets by Trigger. Unity's == treats a destroyed object as null, so a
				// star is created again only after its object is destroyed. The integer
				// Random.Range(-5, 5) gives -5 to 4.
				if(CountEffect < 400 && Main.MouseClick == false)
				{
					if (EffectStar == null && Trigger)
					{
						EffectStar = (GameObject)Object.Instantiate(Resources.Load("Effects/eStarsGold"));
						EffectStar.renderer.material	= Main.mMat.MatEffect[6];
						EffectStar.transform.position   = new Vector3(Random.Range(-5,5),Random.Range(-5,5), -5);
					}	
					if (EffectStar1 == null && !Trigger)
					{
						EffectStar1 = (GameObject)Object.Instantiate(Resources.Load("Effects/eStarsSilver"));
						EffectStar1.renderer.material	= Main.mMat.MatEffect[7];
						EffectStar1.transform.position  = new Vector3(Random.Range(-5,5),Random.Range(-5,5), -5);
					}
					if (EffectStar2 == null && Trigger)
					{
						EffectStar2 = (GameObject)Object.Instantiate(Resources.Load("Effects/eStarsSilver1"));
						EffectStar2.renderer.material   = Main.mMat.MatEffect[8];
						EffectStar2.transform.position  = new Vector3(Random.Range(-5,5),Random.Range(-5,5), -5);
					}
					if (EffectStar3 == null  && !Trigger)
					{
						EffectStar3 = (GameObject)Object.Instantiate(Resources.Load("Effects/eStarsSilver1"));
						EffectStar3.renderer.material   = Main.mMat.MatEffect[9];
						EffectStar3.transform.position  = new Vector3(Random.Range(-5,5),Random.Range(-5,5), -5);
					}
					if (EffectStar4 == null && Trigger)
					{
						EffectStar4 		= (GameObject)Object.Instantiate(Resources.Load("Effects/eStarsSilver1"));
						EffectStar4.renderer.material   = Main.mMat.MatEffect[10];
						EffectStar4.transform.position  = new Vector3(Random.Range(-5,5),Random.Range(-5,5), -5);
					}
					if (EffectStar5 == null  && !Trigger)
					{
						EffectStar5 = (GameObject)Object.Instantiate(Resources.Load("Effects/eStarsSilver1"));
						EffectStar5.renderer.material   = Main.mMat.MatEffect[11];
						EffectStar5.transform.position  = new Vector3(Random.Range(-5,5),Random.Range(-5,5), -5);
					}
					CountEffect ++;
				}
				else
				{
					// The sound flag makes this run once. It opens the win menu and writes the
					// level score back to Main.ScoreCount.
					if(sound == true)
					{
						Main.Source5.audio.Stop();
						sound = false;
						Main.SoundWeapon("GameWin");	
						Main.MenuLobbyStatus = "MenuGameWin";
						Main.ScoreCount = gameScore;
					}
				}
			}
			break;
		case "GameChest":
			mMenu0.MenuOpen = false;
			mMenu1.MenuOpen = false;
			
			Main.MenuLobbyStatus = "MenuOpenChest";
			
			break;
		}
		
		// fire1 moves 0.2 per frame from x = -6.0 until it reaches GameRect.x * 2 = 10.4, which
		// takes 82 frames, then goes back to the start. The speed depends on frame rate, not on
		// time.
		if(fire1Move)
		{
			Vector3 pos = fire1.transform.position;
			if(pos.x >= GameRect.x*2)
			{
				fire1Move = false;
				pos.x = -GameRect.x-0.8f;
			}
			else
			{
				pos.x = pos.x+0.2f;
			}
			fire1.transform.position = pos;
		}
		// fire2 moves left 0.2 per frame from x = 6.2 until it is at or below -5.2, which takes 57
		// frames, then goes back to the start.
		if(fire2Move)
		{
			Vector3 pos = fire2.transform.position;
			if(pos.x <= -GameRect.x)
			{
				fire2Move = false;
				pos.x = GameRect.x+1f;
			}
			else
			{
				pos.x = pos.x-0.2f;
			}
			fire2.transform.position = pos;
		}
		GameMenuUpdate();
		mMenu0.MenuUpdate();
		mMenu1.MenuUpdate();
		DrawRectMap();
		// The queue icons are redrawn every frame in every mode, so any change to the queue type
		// fields shows at once.
		GameMissleIcon0.ButtonGO.renderer.material = Main.mMat.MatIcon[GameMissileType0];
		GameMissleIcon1.ButtonGO.renderer.material = Main.mMat.MatIcon[GameMissileType1];
		GameMissleIcon2.ButtonGO.renderer.material = Main.mMat.MatIcon[GameMissileType2];
	}
	
	public void GameOutinMenu()
	{
		Main.MenuStatus						= "MenuLobby";
		Main.MenuLobbyStatus				= "MenuPlay";
		GameDelete();
	}
	
	/// <summary>
	/// Hides the lobby menus first, then builds the single overlay that Main.MenuLobbyStatus names.
	/// It runs every frame after GameUpdate's switch, whatever the game mode.
	/// </summary>
	public void GameMenuUpdate()
	{
		Main.mLobby.MenuHide();
		
		switch (Main.MenuLobbyStatus)
		{
		// Buy screen. wAllGold is reset to Main.ScoreCount every frame, and a purchase is checked
		// against the total cost of every pending count. With ScoreCount 1000 and price 300, a
		// third item is allowed (900) but a fourth is refused (1200). Each count is capped at 99.
		case "MenuBuy":
			Main.mLobby.KeyGold.ButtonGO.SetActive(false);
			Main.mLobby.KeyCoper.ButtonGO.SetActive(false);
			Main.mLobby.KeySilver.ButtonGO.SetActive(false);
			LevelNum.TextShow(false);
			MenuWinScore.TextShow(false);
			Main.mLobby.MenuTrophyActive(false);
			Main.mLobby.wAllGold_keep =  Main.mLobby.wAllGold = Main.ScoreCount;
			Main.mLobby.w_textAllGold.CountUpdate(Main.mLobby.wAllGold);
			Main.mLobby.MenuFrameActive(true);
			Main.mLobby.LobbyCurentMenu = 11;
			Main.mLobby.MenuBuyActive(true);
			
			if(Main.mLobby.ButtonBaks.ButtonON == true)
			{
				Main.mLobby.ButtonBaks.ButtonON = false;
				Main.mLobby.MenuBuyActive(false);
				Main.mLobby.w_textAllGold.TextShow(true);
				Main.MenuLobbyStatus = "MenuShop";
				Main.mLobby.MenuCloseAll();
			}
			
			// Back drops all pending counts and returns to the win, game over or trophy menu,
			// depending on the game mode. The return skips the plus and minus buttons for this
			// frame.
			if(Main.mLobby.ButtonBack.ButtonON == true)
			{
				if(Main.GameStatus == "GameWin")
				{
					Main.MenuLobbyStatus = "MenuGameWin";
				}
				else if(Main.GameStatus == "GameOver")
				{
					
					Main.MenuLobbyStatus = "MenuGameOver";	
				}
				else
				{
					Main.MenuLobbyStatus = "MenuTrophy";
				}
				
				for(int i = 0;i<5;i++)
				{
					Main.mLobby.wCountSuperGun[i] = 0;
					Main.mLobby.w_textPayGold[i].TextText = "######";
					Main.mLobby.w_textCountSupergun[i].CountUpdate(Main.mLobby.wCountSuperGun[i]);
				}
				Main.mLobby.wAllGold = Main.mLobby.wAllGold_keep;	
				Main.mLobby.MenuBuyActive(false);
				return;
			}
			
			// The purchase slots map as 0 BarrelChemicals, 1 Bowling, 2 SandTime, 3 BarrelDynamite
			// and 4 Light. This is not the order of the super weapon menu buttons. The total cost
			// is then taken from Main.ScoreCount.
			if(Main.mLobby.ButtonOK.ButtonON == true)
			{
				if(Main.GameStatus == "GameWin")
				{
					Main.MenuLobbyStatus = "MenuGameWin";
				}
				else if(Main.GameStatus == "GameOver")
				{
					
					Main.MenuLobbyStatus = "MenuGameOver";	
				}
				Main.BarrelChemicalsCount += Main.mLobby.wCountSuperGun[0];
				Main.BowlingCount 			+= Main.mLobby.wCountSuperGun[1];
				Main.SandTimeCount 			+= Main.mLobby.wCountSuperGun[2];
				Main.BarrelDynamiteCount 	+= Main.mLobby.wCountSuperGun[3];
				Main.LightCount 			+= Main.mLobby.wCountSuperGun[4];
				
				for(int i = 0;i<5;i++)
				{
					Main.ScoreCount -= Main.mLobby.wCountSuperGun[i] * Main.mLobby.wSuperGunPrice[i];
					Main.mLobby.wCountSuperGun[i] = 0;
					Main.mLobby.w_textPayGold[i].CountUpdate(Main.mLobby.wCountSuperGun[i] * Main.mLobby.wSuperGunPrice[i]);
					Main.mLobby.w_textCountSupergun[i].CountUpdate(Main.mLobby.wCountSuperGun[i]);
				}	
				Main.mLobby.wAllGold = Main.mLobby.wAllGold_keep;	
				Main.mLobby.MenuBuyActive(false);
			}
			
			for(int i = 0;i<5;i++)
			{
				if(Main.mLobby.ButtonPositive[i].ButtonON == true)
				{
					int sum = 0;
					for(int j = 0;j<5;j++)
					{
						sum += Main.mLobby.wSuperGunPrice[j] * Main.mLobby.wCountSuperGun[j];
					}
					sum += Main.mLobby.wSuperGunPrice[i];
					if((Main.mLobby.wAllGold - sum) >= 0 && Main.mLobby.wCountSuperGun[i] < 99)
					{
						Main.mLobby.wCountSuperGun[i] ++;
						Main.mLobby.wAllGold -= Main.mLobby.wSuperGunPrice[i];
						Main.mLobby.w_textPayGold[i].CountUpdate(Main.mLobby.wCountSuperGun[i] * Main.mLobby.wSuperGunPrice[i]);
						Main.mLobby.w_textCountSupergun[i].CountUpdate(Main.mLobby.wCountSuperGun[i]);
						Main.mLobby.w_textAllGold.CountUpdate(Main.mLobby.wAllGold);
					}
				}
				if(Main.mLobby.ButtonNegative[i].ButtonON == true && Main.mLobby.wCountSuperGun[i] > 0)
				{
					Main.mLobby.wCountSuperGun[i] --;
					Main.mLobby.wAllGold += Main.mLobby.wSuperGunPrice[i];
					Main.mLobby.w_textPayGold[i].CountUpdate(Main.mLobby.wCountSuperGun[i] * Main.mLobby.wSuperGunPrice[i]);
					Main.mLobby.w_textCountSupergun[i].CountUpdate(Main.mLobby.wCountSuperGun[i]);
					Main.mLobby.w_textAllGold.CountUpdate(Main.mLobby.wAllGold);
				}
			}

			break;
		case "MenuShop":
			Main.mLobby.MenuFrameActive(true);
			Main.mLobby.LobbyCurentMenu = 12;
			Main.mLobby.wAllGold_keep = Main.mLobby.wAllGold = Main.ScoreCount;
			Main.mLobby.w_textAllGold.CountUpdate(Main.mLobby.wAllGold);
			for(int i = 0;i<5;i++)
			{
				Main.mLobby.text_CountByPrice[i].TextShow(true);
			}
			// The pack buttons are tested as an else-if chain, so at most one store purchase
			// starts per frame, and the lowest-index pressed button wins.
			if(Main.mLobby.ButtonBuyNow[0].ButtonON)
			{
				com.soomla.unity.StoreController.StoreOpening();
				com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_15K_PACK.MarketItem.ProductId); 	
			}
			else if(Main.mLobby.ButtonBuyNow[1].ButtonON)
			{
				com.soomla.unity.StoreController.StoreOpening();
				com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_30K_PACK.MarketItem.ProductId); 	
			}
			else if(Main.mLobby.ButtonBuyNow[2].ButtonON)
			{
				com.soomla.unity.StoreController.StoreOpening();
				com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_50K_PACK.MarketItem.ProductId); 	
			}
			else if(Main.mLobby.ButtonBuyNow[3].ButtonON)
			{
				com.soomla.unity.StoreController.StoreOpening();
				com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_75K_PACK.MarketItem.ProductId); 	
			}
			else if(Main.mLobby.ButtonBuyNow[4].ButtonON)
			{
				com.soomla.unity.StoreController.StoreOpening();
				com.soomla.unity.StoreController.BuyMarketItem(com.soomla.unity.example.GoldmanGoldAssets.GOLD_95K_PACK.MarketItem.ProductId); 	
			}
			if(Main.mLobby.ButtonBack.ButtonON == true)
			{
				for(int i = 0;i<5;i++)
				{
					Main.mLobby.text_CountByPrice[i].TextShow(false);
				}
				Main.MenuLobbyStatus = "MenuBuy";
			}
			break;
		// Level select. The icon strip follows a drag at twice the pointer's movement. When
		// released it eases toward the stop point, which is the last DelayPos within 5 units, and
		// it is clamped to x 0 to 83.
		case "MenuSelectLevel":
			Main.mLobby.MenuFrameActive(true);
			GameScoreCount.TextShow(false);
			Main.mLobby.LobbyCurentMenu = 3;
			Main.mLobby.BackGround.MenuGO.SetActive(true);
			Main.mLobby.ProgressAnim += Main.Timer * 0.01f;
			// ProgressAnim keeps growing, and the texture offset it drives scrolls the background
			// slowly.
			Main.mLobby.BackGround.MenuGO.renderer.material.SetTextureOffset ("_MainTex", new Vector2(Main.mLobby.ProgressAnim, 0));
			Main.mLobby.IconLevelActive(true);
			for(int i = 0;i<Main.mLobby.DelayPosCount;i++)
			{
				if(Mathf.Abs(Main.mLobby.IconsLevelPackPosCurent.x - Main.mLobby.DelayPos[i]) < 5.0f)
				{
					Main.mLobby.IconsLevelPackPosStop = Main.mLobby.IconsLevelPackPosCurent;
					Main.mLobby.IconsLevelPackPosStop.x = Main.mLobby.DelayPos[i];
				}
			}
			
			if(Main.MouseOn == true)
			{
				Main.mLobby.IconsLevelPackPosCurent.x = Main.mLobby.IconsLevelPackPos.x - (Main.MouseDown.x - Main.MousePoint0.x)*2.0f;
				if(0.0f > Main.mLobby.IconsLevelPackPosCurent.x)
				{
					Main.mLobby.IconsLevelPackPosCurent.x = 0.0f;
				}
				Main.mLobby.IconsLevelPackGO.transform.position 	= Main.mLobby.IconsLevelPackPosCurent;
			}
			else
			{
				Main.mLobby.IconsLevelPackPosCurent = Vector3.Lerp(Main.mLobby.IconsLevelPackPosCurent, Main.mLobby.IconsLevelPackPosStop, Main.Timer * 5);
				Main.mLobby.IconsLevelPackPos 		= Main.mLobby.IconsLevelPackPosStop;
				Main.mLobby.IconsLevelPackGO.transform.position 	= Main.mLobby.IconsLevelPackPosCurent;
			}
			
			if(83.0f < Main.mLobby.IconsLevelPackPosCurent.x)Main.mLobby.IconsLevelPackPosCurent.x = 83.0f;
			if(0.0f > Main.mLobby.IconsLevelPackPosCurent.x)Main.mLobby.IconsLevelPackPosCurent.x = 0.0f;
			
			Main.mLobby.IconsLevelPackGO.transform.position = Main.mLobby.IconsLevelPackPosCurent;
			
			for(int i=0; i<Main.mLobby.LobbyIconLevelPackCount;i++)
			{
				Main.mLobby.LobbyIconLevelPack[i].IconLevelActive = true;
				
				// Only icons with a positive IconLevelStatus take taps. A tap starts a new game at
				// that icon's level.
				if(Main.mLobby.LobbyIconLevelPack[i].IconLevelStatus>0)
				{
					Main.mLobby.LobbyIconLevelPack[i].IconLevelUpdate();
					if(Main.mLobby.LobbyIconLevelPack[i].IconLevelON == true)
					{
						Main.mLobby.LobbyIconLevelPack[i].IconLevelON = false;
						Main.CurentLivel = Main.mLobby.LobbyIconLevelPack[i].IconLevelIndx;
						Main.MenuStatus = "NewGame";
						Main.MenuLobbyStatus = "MenuCloseAll";
						Main.mLobby.MenuFrameActive(false);
						GameDelete();
					}
				}
			}
			
			if(Main.mLobby.ButtonBack.ButtonON == true)
			{
				Main.mLobby.ButtonBack.ButtonON = false;
				Main.mLobby.IconLevelActive(false);
				Main.mLobby.MenuFrameActive(false);
				GameOutinMenu();
			}
			
			if(Main.mLobby.ButtonTrophy.ButtonON == true)
			{
				Main.mLobby.ButtonTrophy.ButtonON = false;
				Main.GameStatus = "Trophy";
				Main.MenuLobbyStatus = "MenuCloseAll";
				Main.mLobby.ButtonBack.ButtonON = false;
				Main.mLobby.IconLevelActive(false);
				Main.mLobby.MenuFrameActive(false);
			}
			
			break;
		case "MenuTrophy":
			Main.mLobby.MenuFrameActive(true);
			Main.mLobby.LobbyCurentMenu = 5;
			Main.mLobby.MenuTrophyActive(true);
			for(int i = 0; i< Main.mLobby.TrophyMenuPosX.Length;i++)
			{
				// The trophy page snaps to the last page above its x minus 6, as in the lobby. The
				// drag is clamped to -12..12.
				if(Main.mLobby.LobbyMenu[5].MenuPosCurent.x - Main.mLobby.TrophyMenuPosX[i] < 6.0f)
				{
					Main.mLobby.TrophyMenuPosStop = Main.mLobby.LobbyMenu[5].MenuPosCurent;
					Main.mLobby.TrophyMenuPosStop.x = Main.mLobby.TrophyMenuPosX[i];
				}
			}
			if(Main.MouseOn == true)
			{
				Main.mLobby.LobbyMenu[5].MenuPosCurent.x = Main.mLobby.LobbyMenu[5].MenuPos.x - (Main.MouseDown.x - Main.MousePoint0.x)*2.0f;
				if(-12.0f > Main.mLobby.LobbyMenu[5].MenuPosCurent.x)
				{
					Main.mLobby.LobbyMenu[5].MenuPosCurent.x = -12.0f;
				}
				if(12.0f < Main.mLobby.LobbyMenu[5].MenuPosCurent.x)
				{
					Main.mLobby.LobbyMenu[5].MenuPosCurent.x = 12.0f;
				}
				Main.mLobby.LobbyMenu[5].MenuGO.transform.position 	= Main.mLobby.LobbyMenu[5].MenuPosCurent;
			}
			else
			{
				Main.mLobby.LobbyMenu[5].MenuPosCurent 	= Vector3.Lerp(Main.mLobby.LobbyMenu[5].MenuPosCurent, Main.mLobby.TrophyMenuPosStop, Main.Timer * 5);
				Main.mLobby.LobbyMenu[5].MenuPos 		= Main.mLobby.TrophyMenuPosStop;
				Main.mLobby.LobbyMenu[5].MenuGO.transform.position 	= Main.mLobby.LobbyMenu[5].MenuPosCurent;
			}
			
			// Each puzzle icon mirrors its Main.PazzleComlite flag every frame.
			Main.mLobby.IconPazzleComlite1.IconActive = Main.PazzleComlite1;
			Main.mLobby.IconPazzleComlite1.IconActiveUpdate();
			
			Main.mLobby.IconPazzleComlite2.IconActive = Main.PazzleComlite2;
			Main.mLobby.IconPazzleComlite2.IconActiveUpdate();
			
			Main.mLobby.IconPazzleComlite3.IconActive = Main.PazzleComlite3;
			Main.mLobby.IconPazzleComlite3.IconActiveUpdate();
			
			if(Main.mLobby.ButtonBack.ButtonON == true)
			{
				Main.mLobby.ButtonBack.ButtonON = false;
				Main.mLobby.MenuTrophyActive(false);
				
				Main.GameStatus = "LevelMenu";
				Main.mLobby.MenuCloseAll();
			}
			
			
			break;
		case "MenuOptions":
			Main.mLobby.MenuFrameActive(true);
			GameScoreCount.TextShow(false);
			Main.mLobby.LobbyCurentMenu = 4;
			
			if(Main.mLobby.ButtonBack.ButtonON == true)
			{
				Main.mLobby.ButtonBack.ButtonON = false;
				Main.GameStatus = "Pause";
				Main.MenuLobbyStatus = "MenuCloseAll";
			}
			
			// The sound slider sets volume to 0.5 - x * 0.333 across x from -1.5 to 1.5, which is
			// about 1.0 at the left and 0 at the right. At x = 1.2 the volume is 0.1, which counts
			// as muted.
			if(Main.mLobby.ButtonSound.ButtonToch == true && Main.CursorPos0.x < 1.5f && Main.CursorPos0.x > -1.5f)
			{
				Main.mLobby.ButtonSound.ButtonPosCurent.x = Main.CursorPos0.x;
				Main.SoundVolume = 1.5f - Main.mLobby.ButtonSound.ButtonPosCurent.x*0.333f -1;
				if(Main.SoundVolume <= 0.1f)
				{
					Main.SoundMute = true;
				}
				else
				{
					Main.SoundMute = false;	
				}
			}
			
			// The music slider uses the same formula over a range of ±1.68, so its volume runs
			// from about -0.06 to 1.06.
			if(Main.mLobby.ButtonMusic.ButtonToch == true && Main.CursorPos0.x < 1.68f && Main.CursorPos0.x > -1.68f)
			{
				Main.mLobby.ButtonMusic.ButtonPosCurent.x = Main.CursorPos0.x;
				Main.MusicVolume = 1.5f - Main.mLobby.ButtonMusic.ButtonPosCurent.x*0.333f -1;
				if(Main.MusicVolume <= 0.1f)
				{
					Main.MusicMute = true;
				}
				else
				{
					Main.MusicMute = false;	
				}
			}
			break;
		case "MenuGameOver":
			if(Main.mLobby.ButtonShop.ButtonON)
			{
			Main.mLobby.ButtonShop.ButtonON = false;
			Main.mLobby.wAllGold_keep = Main.mLobby.wAllGold;
			Main.MenuLobbyStatus = "MenuBuy";
			Main.mLobby.MenuCloseAll();
			}
			else
			{
			
			Main.mLobby.MenuFrameActive(true);
			GameScoreCount.TextShow(false);
			LevelNum.TextText = Main.ReverseString((Main.CurentLivel+1).ToString());
			// Places the level number at its base spot, offset by (-0.5, 0.5) and pulled forward
			// to z -5.
			LevelNum.TextGO.transform.position = LevelNum.TextPos + new Vector3 (-0.5f, 0.5f, -5);
			LevelNum.TextCountUpdate();
			LevelNum.TextShow(true);
			Main.mLobby.LobbyCurentMenu = 8;
			
			// Both exits stop the Source5 clip first. Regame deletes the game and starts a new
			// one, and level select only changes the mode.
			if(Main.mLobby.ButtonRegame.ButtonON == true)
			{
				Main.Source5.audio.Stop();
				Main.mLobby.ButtonRegame.ButtonON = false;
				Main.MenuStatus = "NewGame";
				Main.MenuLobbyStatus = "MenuCloseAll";
				LevelNum.TextShow(false);
				GameDelete();
			}
			if(Main.mLobby.ButtonSelectLevel.ButtonON == true)
			{
				Main.Source5.audio.Stop();
				Main.mLobby.ButtonSelectLevel.ButtonON = false;
				Main.GameStatus = "LevelMenu";
				Main.MenuLobbyStatus = "MenuCloseAll";
				LevelNum.TextShow(false);
			}
			}
			break;
		case "MenuGameWin":
			if(Main.mLobby.ButtonShop.ButtonON)
			{
			Main.mLobby.ButtonShop.ButtonON = false;
			winPlayed = true;
			Main.mLobby.wAllGold_keep = Main.mLobby.wAllGold;
			Main.MenuLobbyStatus = "MenuBuy";
			Main.mLobby.MenuCloseAll();
			}
			else
			{
			Main.mLobby.MenuFrameActive(true);
			// Marks whether the score counter has caught up. Until it has, the buttons below are
			// ignored.
			bool countDone = false;
			GameScoreCount.TextShow(false);
			LevelNum.TextText = Main.ReverseString((Main.CurentLivel+1).ToString());
			LevelNum.TextGO.transform.position = LevelNum.TextPos + new Vector3 (0, 0, -5);
			LevelNum.TextCountUpdate();
			LevelNum.TextShow(true);
			Main.mLobby.LobbyCurentMenu = 9;
			
			// Counts the shown score up by gameScore / 100 per frame: 1234 gives steps of 12.34.
			// The count reaches the score in about 100 frames, and a click jumps straight to it
			// once past 1000.
			if(gameScore >= ForKeyCount)
			{
				ForKeyCount += gameScore/100f;
			}
			MenuWinScore.CountUpdate(gameScore);
			MenuWinScore.TextShow(true);
			
			// Keys are awarded as the counter passes 30%, 60% and 100% of MapScoreCount. The key
			// icon being active stops a second award. KeyCount rises only while winPlayed is
			// false, and leaving for the buy menu, which hides the keys, sets it.
			if(ForKeyCount > MapScore2 && Main.mLobby.KeyGold.ButtonGO.active == false)
			{
				if(winPlayed == false)
				{
					Main.Sound("2", 1);
					KeyCount++;	
				}
				Main.mLobby.KeyGold.ButtonGO.active = true;
				
			}
			
			if(ForKeyCount > MapScore1 && Main.mLobby.KeySilver.ButtonGO.active == false)
			{
				
				if(winPlayed == false)
				{
					Main.Sound("2", 1);
					KeyCount++;	
				}
				Main.mLobby.KeySilver.ButtonGO.active = true;
				
			}
			
			if(ForKeyCount > MapScore0 && Main.mLobby.KeyCoper.ButtonGO.active == false)
			{
				
				if(winPlayed == false)
				{
					Main.Sound("2", 1);
					KeyCount++;	
				}
				Main.mLobby.KeyCoper.ButtonGO.active = true;
			}
			
			if(gameScore <= ForKeyCount)
			{
				countDone = true;
			}
			
			if(Main.MouseClick == true && ForKeyCount > 1000)
			{
				ForKeyCount = gameScore;
			}
			
			// Regame and next-level work only after the count finishes. Presses made before that
			// are cleared below, so an early tap is not kept.
			if(countDone == true)
			{
				if(Main.mLobby.ButtonRegame.ButtonON == true)
				{
					Main.mLobby.ButtonRegame.ButtonON = false;
					Main.MenuStatus = "NewGame";
					Main.MenuLobbyStatus = "MenuCloseAll";
					LevelNum.TextShow(false);
					GameDelete();
				}
				
				if(Main.mLobby.ButtonNextLevel.ButtonON == true)
				{
					Main.mLobby.ChestCoper.ButtonON = false;
					Main.mLobby.ChestSilver.ButtonON = false;
					Main.mLobby.ChestGold.ButtonON = false;
					Main.mLobby.IconCoper.IconActive = false;
					Main.mLobby.IconSilver.IconActive = false;
					Main.mLobby.IconGold.IconActive = false;
					Main.mLobby.IconCoper.IconUpdate();
					Main.mLobby.IconSilver.IconUpdate();
					Main.mLobby.IconGold.IconUpdate();
					Main.mLobby.ButtonNextLevel.ButtonON = false;
					Main.GameStatus = "GameChest";
					Main.MenuLobbyStatus = "MenuCloseAll";
					
					// Each key can only raise the level's StatusMap: 2 for KeyCoper, 3 for
					// KeySilver and 4 for KeyGold. A level already at 3 stays at 3 when only
					// KeyCoper is shown.
					if(Main.mLobby.KeyCoper.ButtonGO.active == true && Main.StatusMap[Main.CurentLivel] <= 2)
					{
						Main.StatusMap[Main.CurentLivel] = 2;
					}
					if(Main.mLobby.KeySilver.ButtonGO.active == true && Main.StatusMap[Main.CurentLivel] <= 3)
					{
						Main.StatusMap[Main.CurentLivel] = 3;
					}
					if(Main.mLobby.KeyGold.ButtonGO.active == true && Main.StatusMap[Main.CurentLivel] <= 4)
					{
						Main.StatusMap[Main.CurentLivel] = 4;
					}
					
					LevelNum.TextShow(false);
					MenuWinScore.TextShow(false);
					
					dTimer= 0;
				}
				
				
			}
			else
			{
				Main.mLobby.ButtonRegame.ButtonON = false;
				Main.mLobby.ButtonNextLevel.ButtonON = false;
			}
			
			// Recounted every frame as the number of levels whose StatusMap is 4.
			Main.wHardcoreGamer = 0;
			for(int i =0;i < Main.StatusMap.Length;i++)
			{
				if(Main.StatusMap[i] == 4)
				{
					Main.wHardcoreGamer ++;
				}
			}
			}
			
			break;
		// Chest screen. Contents are rolled once, while ChestDrop is false. Each chest can be
		// opened once for one key, and after the keys run out the game waits one unit of
		// Main.Timer before moving on to the next level.
		case "MenuOpenChest":
			winPlayed = false;
			Main.mLobby.MenuFrameActive(true);
			if(Main.mLobby.ChestCoper.ButtonActive == false)
			{
				Main.mLobby.ChestCoper.ButtonActive = true;
				Main.mLobby.ChestCoper.ButtonUpdate();
			}
			if(Main.mLobby.ChestSilver.ButtonActive == false)
			{
				Main.mLobby.ChestSilver.ButtonActive = true;
				Main.mLobby.ChestSilver.ButtonUpdate();
			}
			if(Main.mLobby.ChestGold.ButtonActive == false)
			{
				Main.mLobby.ChestGold.ButtonActive = true;
				Main.mLobby.ChestGold.ButtonUpdate();
			}
			
			GameScoreCount.TextShow(false);
			Main.mLobby.LobbyCurentMenu = 10;
			
			
			
			if(KeyCount > 0 && ChestDrop == true)
			{
			
			if(!CoperOpened)Main.mLobby.ChestCoper.ButtonUpdate();
			
			if(!SilverOpened)Main.mLobby.ChestSilver.ButtonUpdate();
			
			if(!GoldOpened)Main.mLobby.ChestGold.ButtonUpdate();
					
				if(Main.mLobby.ChestCoper.ButtonON == true && CoperOpened == false)
				{
					ChestCoperOpen	= true;
					CoperOpened = true;
					Main.mLobby.KeyCoper.ButtonGO.active = false;
					Main.Sound("1", 1);
					KeyCount--;
				}
				
				if(Main.mLobby.ChestSilver.ButtonON == true && SilverOpened == false)
				{
					ChestSilverOpen	= true;
					SilverOpened = true;
					Main.mLobby.KeySilver.ButtonGO.active = false;
					Main.Sound("1", 1);
					KeyCount--;
				}
				
				if(Main.mLobby.ChestGold.ButtonON == true && GoldOpened == false)
				{
					ChestGoldOpen	= true;
					GoldOpened = true;
					Main.mLobby.KeyGold.ButtonGO.active = false;
					Main.Sound("1", 1);
					KeyCount--;
				}
				
			}
			
			if(ChestDrop == false)
			{
				bool NoDrop = true;
				bool RewardExit = false;
				int wReward = 0;
				int rw0 = 0;
				int rw1 = 0;
				int rc = 0;
				
				wReward		= Random.Range(0,100);
				rw0			= Random.Range(0,100);
				
				// Random.Range(0, 100) never reaches 100, so only RewardMap decides this branch: a
				// level that has not yet given its reward item tries to place one.
				if(wReward < 100 && RewardExit == false && Main.RewardMap[Main.CurentLivel] < 1)
				{
						// Redraws rewardType until it finds an item not yet in StatusRewards (rc =
						// 5). After 101 passes, or when all three puzzles are complete, it gives
						// up and uses a weapon code from 0 to 3. rw0 is drawn once before the
						// loop, so every pass uses the same band.
						while(NoDrop == true)
						{
							if(Main.CurentLivel <= 11)
							{
								if(Main.LiteVersion == false)
								{
									if(rw0 <= 20)
									{
										rewardType = Random.Range(24,41);
									}
									// The bands overlap, so the last test that passes wins. rw0
									// above 40 uses the third range, 31 to 40 the second, up to 20
									// the first, and 21 to 30 assigns nothing and keeps
									// rewardType's previous value.
									if(rw0 > 30)
									{
										rewardType = Random.Range(12,24);
									}
									if(rw0 > 40)
									{
										rewardType = Random.Range(0,12);
									}
								}
								else
								{
									rewardType = Random.Range(0,12);
								}
							}	
							if(Main.CurentLivel > 11 && Main.CurentLivel < 24)
							{
								if(rw0 <= 20)
								{
									rewardType = Random.Range(24,41);
								}
								if(rw0 > 30)
								{
									rewardType = Random.Range(0,12);
								}
								if(rw0 > 40)
								{
									rewardType = Random.Range(12,24);
								}
							}
							if(Main.CurentLivel >= 24)
							{
								if(rw0 <= 20)
								{
									rewardType = Random.Range(0,12);
								}
								if(rw0 > 30)
								{
									rewardType = Random.Range(12,24);
								}
								if(rw0 > 40)
								{
									rewardType = Random.Range(24,41);
								}
							}
							
							if(Main.StatusRewards[rewardType] < 1)
							{
								NoDrop = false;
								rc = 5;
							}
							
							if(rw1 > 100)
							{
								NoDrop = false;
								RewardExit = true;
								rc = Random.Range(0,4);
							}
							if(Main.PazzleComlite1 == true && Main.PazzleComlite2 == true && Main.PazzleComlite3 == true)
							{
								NoDrop = false;
								RewardExit = true;
								Debug.Log(rw1);
								rc = Random.Range(0,4);
							}
							rw1 ++;
						}
						// One chest at random gets rc: 0 to 33 for ChestCoper, 34 to 66 for
						// ChestSilver, 67 to 99 for ChestGold. The other two get a weapon code
						// from 0 to 4.
						rw0			= Random.Range(0,100);
						if(rw0 <= 33)
						{
							ChestCoperDrop				= rc;
							ChestSilverDrop				= Random.Range(0,5);
							ChestGoldDrop				= Random.Range(0,5);
						}
						if(rw0 > 33)
						{
							ChestCoperDrop				= Random.Range(0,5);
							ChestSilverDrop				= rc;
							ChestGoldDrop				= Random.Range(0,5);
						}
						if(rw0 > 66)
						{
							ChestCoperDrop				= Random.Range(0,5);
							ChestSilverDrop				= Random.Range(0,5);
							ChestGoldDrop				= rc;
						}
					ChestDrop = true;
				}
				else
				{
					ChestCoperDrop				= Random.Range(0,5);
					ChestSilverDrop				= Random.Range(0,5);
					ChestGoldDrop				= Random.Range(0,5);
					// Each test rerolls one chest, from 0 to 3, when all three codes match. The
					// set of tests runs twice. For example 4, 4, 4 becomes 4, 4 and a gold code
					// below 4.
					if(ChestCoperDrop == ChestGoldDrop && ChestSilverDrop == ChestGoldDrop)
					{
						ChestGoldDrop	= Random.Range(0,4);
					}
					if(ChestGoldDrop == ChestCoperDrop && ChestSilverDrop == ChestCoperDrop)
					{
						ChestCoperDrop	= Random.Range(0,4);
					}
					if(ChestCoperDrop == ChestSilverDrop && ChestGoldDrop == ChestSilverDrop)
					{
						ChestSilverDrop	= Random.Range(0,4);
					}
					if(ChestCoperDrop == ChestGoldDrop && ChestSilverDrop == ChestGoldDrop)
					{
						ChestGoldDrop	= Random.Range(0,4);
					}
					if(ChestGoldDrop == ChestCoperDrop && ChestSilverDrop == ChestCoperDrop)
					{
						ChestCoperDrop	= Random.Range(0,4);
					}
					if(ChestCoperDrop == ChestSilverDrop && ChestGoldDrop == ChestSilverDrop)
					{
						ChestSilverDrop	= Random.Range(0,4);
					}
					ChestDrop		= true;
				}
			}
			
			if(ChestCoperOpen)
			{
				ChestCoperOpen				= false;
				Main.mLobby.ChestCoper.ButtonToch = true;
				Main.mLobby.ChestCoper.ButtonUpdate();
				// A drop of 5 gives the item rewardType and marks this level's reward as given, so
				// later wins roll only weapons.
				if(ChestCoperDrop == 0)
				{
					Main.mLobby.IconCoper.IconTex = (Texture)Resources.Load("SuperWeaponIcon/Light");
					Main.LightCount ++;
				}
				if(ChestCoperDrop == 1)
				{
					Main.mLobby.IconCoper.IconTex = (Texture)Resources.Load("SuperWeaponIcon/SandTime");
					Main.SandTimeCount ++;
				}
				if(ChestCoperDrop == 2)
				{
					Main.mLobby.IconCoper.IconTex = (Texture)Resources.Load("SuperWeaponIcon/Bowling");
					Main.BowlingCount ++;
				}
				if(ChestCoperDrop == 3)
				{
					Main.mLobby.IconCoper.IconTex = (Texture)Resources.Load("SuperWeaponIcon/BarrelChemicals");
					Main.BarrelChemicalsCount ++;
				}
				if(ChestCoperDrop == 4)
				{
					Main.mLobby.IconCoper.IconTex = (Texture)Resources.Load("SuperWeaponIcon/BarrelDynamite");
					Main.BarrelDynamiteCount ++;
				}
				if(ChestCoperDrop == 5)
				{
					Main.mLobby.IconCoper.IconTex = Main.mMat.MatRewards0[rewardType].mainTexture;
					Main.StatusRewards[rewardType] = 1;
					Main.RewardMap[Main.CurentLivel] = 1;
				}
				
				Main.mLobby.IconCoper.IconPos = new Vector3(0,0,-5.5f);
				Main.mLobby.IconCoper.IconActive = true;
				Main.mLobby.IconSilver.IconActive = false;
				Main.mLobby.IconGold.IconActive = false;
				Main.mLobby.IconGlow.IconActive = true;
				Main.mLobby.IconCoper.IconUpdate();
				Main.mLobby.IconSilver.IconUpdate();
				Main.mLobby.IconGold.IconUpdate();
				Main.mLobby.IconGlow.IconUpdate();
			}
			
			if(ChestSilverOpen)
			{
				ChestSilverOpen				= false;
				Main.mLobby.ChestSilver.ButtonToch = true;
				Main.mLobby.ChestSilver.ButtonUpdate();
				if(ChestSilverDrop == 0)
				{
					Main.mLobby.IconSilver.IconTex = (Texture)Resources.Load("SuperWeaponIcon/Light");
					Main.LightCount ++;
				}
				if(ChestSilverDrop == 1)
				{
					Main.mLobby.IconSilver.IconTex = (Texture)Resources.Load("SuperWeaponIcon/SandTime");
					Main.SandTimeCount ++;
				}
				if(ChestSilverDrop == 2)
				{
					Main.mLobby.IconSilver.IconTex = (Texture)Resources.Load("SuperWeaponIcon/Bowling");
					Main.BowlingCount ++;
				}
				if(ChestSilverDrop == 3)
				{
					Main.mLobby.IconSilver.IconTex = (Texture)Resources.Load("SuperWeaponIcon/BarrelChemicals");
					Main.BarrelChemicalsCount ++;
				}
				if(ChestSilverDrop == 4)
				{
					Main.mLobby.IconSilver.IconTex = (Texture)Resources.Load("SuperWeaponIcon/BarrelDynamite");
					Main.BarrelDynamiteCount ++;
				}
				if(ChestSilverDrop == 5)
				{
					Main.mLobby.IconSilver.IconTex = Main.mMat.MatRewards0[rewardType].mainTexture;
					Main.StatusRewards[rewardType] 	= 1;
					Main.RewardMap[Main.CurentLivel] = 1;
				}
				
				Main.mLobby.IconSilver.IconPos = new Vector3(0,0,-5.5f);
				Main.mLobby.IconCoper.IconActive = false;
				Main.mLobby.IconSilver.IconActive = true;
				Main.mLobby.IconGold.IconActive = false;
				Main.mLobby.IconGlow.IconActive = true;
				Main.mLobby.IconCoper.IconUpdate();
				Main.mLobby.IconSilver.IconUpdate();
				Main.mLobby.IconGold.IconUpdate();
				Main.mLobby.IconGlow.IconUpdate();
			}
			
			if(ChestGoldOpen)
			{
				ChestGoldOpen				= false;
				Main.mLobby.ChestGold.ButtonToch = true;
				Main.mLobby.ChestGold.ButtonUpdate();
				if(ChestGoldDrop == 0)
				{
					Main.mLobby.IconGold.IconTex = (Texture)Resources.Load("SuperWeaponIcon/Light");
					Main.LightCount ++;
				}
				if(ChestGoldDrop == 1)
				{
					Main.mLobby.IconGold.IconTex = (Texture)Resources.Load("SuperWeaponIcon/SandTime");
					Main.SandTimeCount ++;
				}
				if(ChestGoldDrop == 2)
				{
					Main.mLobby.IconGold.IconTex = (Texture)Resources.Load("SuperWeaponIcon/Bowling");
					Main.BowlingCount ++;
				}
				if(ChestGoldDrop == 3)
				{
					Main.mLobby.IconGold.IconTex = (Texture)Resources.Load("SuperWeaponIcon/BarrelChemicals");
					Main.BarrelChemicalsCount ++;
				}
				if(ChestGoldDrop == 4)
				{
					Main.mLobby.IconGold.IconTex = (Texture)Resources.Load("SuperWeaponIcon/BarrelDynamite");
					Main.BarrelDynamiteCount ++;
				}
				if(ChestGoldDrop == 5)
				{
					Main.mLobby.IconGold.IconTex = Main.mMat.MatRewards0[rewardType].mainTexture;
					Main.StatusRewards[rewardType] 	= 1;
					Main.RewardMap[Main.CurentLivel] = 1;
				}
				
				Main.mLobby.IconGold.IconPos = new Vector3(0,0,-5.5f);
				Main.mLobby.IconCoper.IconActive = false;
				Main.mLobby.IconSilver.IconActive = false;
				Main.mLobby.IconGold.IconActive = true;
				Main.mLobby.IconGlow.IconActive = true;
				Main.mLobby.IconCoper.IconUpdate();
				Main.mLobby.IconSilver.IconUpdate();
				Main.mLobby.IconGold.IconUpdate();
				Main.mLobby.IconGlow.IconUpdate();
			}
			
			// dTimer only grows once every key is spent. It is reset when next level is pressed on
			// the win menu.
			if(KeyCount <= 0)
			{
				dTimer += Main.Timer;
			}
			
			if(KeyCount <= 0 && dTimer >= 1)
			{
				if(eReward != null)
				{
					Object.Destroy(eReward);
				}
				Main.Source5.audio.Stop();
				Main.mLobby.KeyCoper.ButtonActive = false;
				Main.mLobby.KeySilver.ButtonActive = false;
				Main.mLobby.KeyGold.ButtonActive = false;
				Main.mLobby.ChestCoper.ButtonON = false;
				Main.mLobby.ChestSilver.ButtonON = false;
				Main.mLobby.ChestGold.ButtonON = false;
				Main.mLobby.IconCoper.IconActive = false;
				Main.mLobby.IconSilver.IconActive = false;
				Main.mLobby.IconGold.IconActive = false;
				Main.mLobby.IconGlow.IconActive = false;
				Main.mLobby.IconCoper.IconUpdate();
				Main.mLobby.IconSilver.IconUpdate();
				Main.mLobby.IconGold.IconUpdate();
				Main.mLobby.IconGlow.IconUpdate();
				
				Main.mLobby.ChestCoper.ButtonActive = false;
				Main.mLobby.ChestSilver.ButtonActive = false;
				Main.mLobby.ChestGold.ButtonActive = false;
				Main.mLobby.ChestCoper.ButtonUpdate();
				Main.mLobby.ChestSilver.ButtonUpdate();
				Main.mLobby.ChestGold.ButtonUpdate();
				Main.mLobby.ButtonNextLevel.ButtonON = false;

				Main.MenuStatus = "NextLevel";
				Main.MenuLobbyStatus = "MenuCloseAll";
				GameDelete();
			}
			break;
		case "MenuCloseAll":
			Main.mLobby.MenuCloseAll();
			Main.mLobby.MenuFrameActive(false);
			break;
		}
	}
	
	
	
	
	/// <summary>
	/// GameOver is checked first, so if both flags are set in the same frame the mode ends as
	/// "GameWin".
	/// </summary>
	public void GameCheck()
	{
		if(GameOver == true)
		{
			Main.GameStatus = "GameOver";
			GameMapMoveProgressY = 0;
		}
		
		if(GameWin == true)
		{
			Main.GameStatus = "GameWin";
		}
	}
	
	
	public void GameMapSetPos()
	{
		for(int y=0;y<MapSizeY;y++)
		{
			for(int x = 0;x<MapSizeX ; x++)
			{
				if(MapBlock[x,y] != null) //если это существующий блок
				{
					// Blocks are placed from MapBlockPos with an offset of -MapSizeY rows. The
					// floor is then placed from block [5,0], so the grid needs at least 6 columns.
					MapBlock[x,y].BlockSetPos(MapBlockPos, -MapSizeY);
				}
			}
		}
		mFlore.MenuPosCurent = MapBlock[5,0].BlockPos + new Vector3(0, -8.5f, 0); 
		mFlore.MenuGO.transform.position = mFlore.MenuPosCurent;
		FlorY = MapBlock[5,0].BlockPos.y + -0.5f;
	}
	
	/// <summary>
	/// Moves the whole grid and the floor by GameMapMoveProgressY during the win and loss
	/// sequences. The gun, the support and the grid are pulled forward in z, and the loaded icon
	/// and any missile are hidden.
	/// </summary>
	public void MapDowned()//обвал
	{
		GmanGO.transform.position = Main.GameCenter + new Vector3(3.2f, 4.5f, 0);
		GameGun.GunPos.z = 0;
		GameGun.GunGO.transform.position = GameGun.GunPos;
		GunSuport.MenuPosCurent.z = 0;
		GunSuport.MenuGO.transform.position = GunSuport.MenuPosCurent;
		GameMissleIcon0.ButtonGO.active	= false;
		if(GameMissile != null && GameMissile.MissileGO != null)
		{
			GameMissile.MissileGO.active = false;
		}
		for(int y=0;y<MapSizeY;y++)
		{
			for(int x = 0;x<MapSizeX ; x++)
			{
					MapBlock[x,y].BlockMoveY(GameMapMoveProgressY);
					MapBlock[x,y].BlockPos.z = -1.2f;
					MapBlock[x,y].BlockGO.transform.position = MapBlock[x,y].BlockPos;
			}
		}
		mFlore.MenuPosCurent.y += GameMapMoveProgressY;
		mFlore.MenuGO.transform.position = mFlore.MenuPosCurent;
	}
	
	/// <summary>
	/// Each frame this settles falling blocks, finds the lowest standing block and rebuilds the
	/// visible type list. A block GameWaveCheckFree did not reach still has BlockNoFixed set and
	/// starts falling, and Main.wDestroyer goes up at most once per frame when any block starts to
	/// fall.
	/// </summary>
	public void MapUpdate()
	{
		bool deleteBlock = false;
		bool Dynamite = false;
		Vector3 FlorBlok = new Vector3(0,0,0);
		MissileTypeCollectCount = 0;
		for(int i=0;i<MissileTypeCollect.Length;i++)
		{
			MissileTypeCollect[i] = 0;
		}
		
		for(int y=0;y<MapSizeY;y++)
		{
			for(int x = 0;x<MapSizeX ; x++)
			{
				if(MapBlock[x,y] != null)
				{//если это блок
					if(MapBlock[x,y].BlockNoFixed)
					{
						if(MapBlock[x,y].BlockNoFixed && MapBlock[x,y].BlockDown == false)
						{
							Dynamite = true;
						}
						MapBlock[x,y].BlockDown = true;
					}
					MapBlock[x,y].BlockMoveY(GameMapMoveProgressY);
					MapBlock[x,y].BlockUpdate();
					if
					(
						MapBlock[x,y].BlockPos.y > GameVectorRect.y + GameVectorRect.height && 
						MapBlock[x,y].BlockDown  == true && 
						MapBlock[x,y].BlockLive == true
					)
					{
						// A falling block that has passed above the rectangle's top is removed
						// through BlockDowned. The sound plays once per frame however many blocks
						// are removed.
						MapBlock[x,y].BlockDowned();
						deleteBlock = true;
					}
					
					if
					(
						MapBlock[x,y].BlockDown == false && 
						MapBlock[x,y].BlockLive == true
					)
					{
						// The last alive standing block in scan order, with the largest y index
						// and then the largest x. If no block stands, FlorBlok stays at the
						// origin.
						FlorBlok = MapBlock[x,y].BlockPos;
					}
					
					if
					(
						MapBlock[x,y].BlockPos.y > GameVectorRect.y && 
						MapBlock[x,y].BlockPos.y < GameVectorRect.y+GameVectorRect.height && 
						MapBlock[x,y].BlockDown == false && 
						MapBlock[x,y].BlockLive == true &&
						MapBlock[x,y].BlockType != 5
					)
					{
						MissileTypeCollect[MissileTypeCollectCount] = MapBlock[x,y].BlockType;
						MissileTypeCollectCount++;
					}
				}
			}
		}
		
		if(deleteBlock == true)
		{
			Main.Sound("1", 1);
		}
		
		if(FlorBlok.y <= GameVectorRect.y)
		{
			MapDownOnRect = true;
		}
		
		if(FlorBlok.y >= GameVectorRect.y)
		{
			MapDownAlarm = true;
		}
		
		// The game is lost once that block is above the rectangle's top edge. The alarm is already
		// set from the moment it reaches the bottom edge.
		if(FlorBlok.y > GameVectorRect.y + GameVectorRect.height)
		{
			GameOver = true;
		}
		
		if(Dynamite)
		{
			Main.wDestroyer ++;
		}
	}
	
	/// <summary>
	/// Controls the alarm blink and the timed grid step. Because it runs before MapUpdate, an alarm
	/// set by MapUpdate is read on the next frame.
	/// </summary>
	public void GameMapUpdate()
	{
		if
		(
			MapDownAlarm == true &&
			Trigger == true
		)
		{
			MapDownAlarm = false;
			FrontAlarm.MenuGO.active = false;
		}
		else
		{
			FrontAlarm.MenuGO.active = true;
		}
		
		float timeUp = Time.fixedTime - lastMoveTime;
		// With no SandTime a step starts every 8 seconds. After SandTime the wait is 16 seconds,
		// and the stopwatch sound is stopped when that step starts.
		if(timeUp >= MOVE_FREQUENCY + GameTimeStepDelta)
		{
			if(GameTimeStepDelta != 0)
			{
				Main.SekundomerSound.Stop();	
			}
			lastMoveTime = Time.fixedTime;
			MapDownOnRect = false;
			GameTimeStepDelta = 0;
			GameMapMoveY = true;
		}
		
		// The fires start at 7 and 6 seconds after the last step and do not include
		// GameTimeStepDelta. Their flags are set again every frame while the window lasts, so a
		// fire that ends its pass before the step starts another.
		if(fire1 != null)
		{
			if(timeUp >= MOVE_FREQUENCY - 1)
			{
				fire1Move = true;
			}
		}
		if(fire2 != null)
		{
			if(timeUp >= MOVE_FREQUENCY - 2)
			{
				fire2Move = true;
			}
		}
		if(GameMapMoveY == true)
		{
			// Each frame shifts everything by Main.Timer * 0.5 until the step totals at least 1
			// unit, overshooting by at most one frame's shift. With Main.Timer at 0.02 a step
			// takes 100 frames.
			if(GameMapMove < 1)
			{
				GameMapMoveProgressY = Main.Timer * 0.5f;
				
				GameMapMove += GameMapMoveProgressY;
				GameMapY += GameMapMoveProgressY;
				mFlore.MenuPosCurent.y += GameMapMoveProgressY;
				mFlore.MenuGO.transform.position = mFlore.MenuPosCurent;
				
				FlorY += GameMapMoveProgressY;
			}
			else
			{
				GameMapMoveY 			= false;
				GameMapMoveProgressY 	= 0;
				GameMapMove				= 0;
				SoundDown				= true;
			}
		}
	}
	
	/// <summary>
	/// Runs the support flood from every ring block and every row-0 block, then tests for a win.
	/// The level is won when no row-0 block and no ring block is alive. An alive ring with no alive
	/// neighbour is made to fall.
	/// </summary>
	public void GameBlockCheckFree()
	{
		bool bGameWin = true;
		
		for(int i=0;i<ringCount;i++)
		{
			GameWaveCheckFree(ring[i]);
		}
	
		for(int x = 0;x<MapSizeX ; x++)
		{
			int y = 0;
			
			GameWaveCheckFree(MapBlock[x,y]);
			
			if
				(
					MapBlock[x,y] != null &&
					MapBlock[x,y].BlockLive == true
				)
				{
					bGameWin = false;
				}
		}
		
		for(int i=0;i<ringCount;i++)
		{
			bool held = false;
			if(ring[i].BlockLive == true)
			{
				bGameWin = false;
				
				for(int j=0;j<6;j++)
				{
					if(ring[i].BlockRound[j] != null && ring[i].BlockRound[j].BlockLive == true)
					{
						held = true;
					}
				}
				
				if(held == false)
				{
					ring[i].BlockDown = true;
				}
			}
		}
		
		if(bGameWin == true)
		{
			GameWin = true;
		}
	}
	
	public void GameButtonUpdate()
	{
		for(int i=0;i<GameButtonCount;i++)
		{
			GameButton[i].ButtonUpdate();
		}
	}
	
	/// <summary>
	/// Clears BlockNoFixed on every block reachable through the six neighbour links. BlockCheck
	/// marks a block as visited, and a falling block stops the walk, so support never passes
	/// through a block that is falling.
	/// </summary>
	public void GameWaveCheckFree(Block bBlock)
	{
		if(bBlock == null) return;
		
		if(bBlock.BlockCheck == true) return;
		
		bBlock.BlockCheck = true;
		
		if(bBlock.BlockPos.y < GameVectorRect.y && 
			bBlock.BlockPos.y > GameVectorRect.y+GameVectorRect.height) return;
		
		if(bBlock.BlockDown == true) return;
		
		bBlock.BlockNoFixed = false;
		
		for(int i=0;i<bBlock.BlockRound.Length;i++)
		{
			if(bBlock.BlockRound[i] != null)
			{
				GameWaveCheckFree(bBlock.BlockRound[i]);
			}
		}
	}
	
	public void ChangeWeapon()
	{
		int temp = GameMissileType0;
		GameMissileType0 = GameMissileType1;
		GameMissileType1 = temp;
	}
	
	/// <summary>
	/// Barrels push onto the front of the queue and drop the old slot 2. A queue of 1, 3, 0 plus
	/// dynamite becomes 7, 1, 3. Light and SandTime leave the queue alone. Nothing happens when the
	/// stock is zero.
	/// </summary>
	public void SetSuperWeapon(string Type)
	{
		switch (Type)
		{
		case "BarrelChemicals":
			if(Main.BarrelChemicalsCount > 0)
			{
				GameMissileType2 = GameMissileType1;
				GameMissileType1 = GameMissileType0;
				GameMissileType0 = 6;
				Main.BarrelChemicalsCount --;
			}
			break;	
		case "BarrelDynamite":
			if(Main.BarrelDynamiteCount > 0)
			{
				GameMissileType2 = GameMissileType1;
				GameMissileType1 = GameMissileType0;
				GameMissileType0 = 7;
				Main.BarrelDynamiteCount --;
			}
			break;	
		case "Bowling":
			if(Main.BowlingCount > 0)
			{
				GameMissileType2 = GameMissileType1;
				GameMissileType1 = GameMissileType0;
				GameMissileType0 = 5;
				Main.BowlingCount --;
			}	
			break;	
		case "Light":
			if(Main.LightCount > 0)
			{
				Main.wSuperman ++;
				GameGun.GunLightOn = true;
				GunLight = true;
				GunLightCount = 5;
				Main.LightCount --;
			}	
			break;	
		case "SandTime":
			if(Main.SandTimeCount > 0)
			{
				Main.wSuperman ++;
				Main.SekundomerSound.Play();
				lastMoveTime = Time.fixedTime;
				GameTimeStepDelta = 8;
				Main.SandTimeCount --;
			}
			break;	
		default:
		break;
		}
	}
	
	/// <summary>
	/// GameShot means no missile is in flight. A fire press while one is in flight is dropped, and
	/// a press while ready starts the gun animation. The missile is created only when the gun
	/// reports GunFire, one or more frames later.
	/// </summary>
	public void GameFireControll()
	{
		if(GameShot == false)
		{
			Main.Fire = false; // Добавил чтобы во время анимации за несколько кликов не пршло несколько снарядов было
		}
		
		if(GameShot == true && Main.Fire == true)
		{
			Main.Fire = false;
			GameGun.GunAnimOn = true;
		}
				
				if(GameShot == true && GameGun.GunFire == true)
				{
					GameShot = false;
					GameGun.GunFire = false;
					GameMissileCreate();
					Main.Sound("Gun", 1);
					if(GunLight == true)
					{
						GunLightCount --;
						if(GunLightCount < 0)
						{
							GunLight = false;
							GameGun.GunLightOn = false;
						}
					}
				}
	}
	
	/// <summary>
	/// Builds the missile from the loaded type with the gun's current rotation and limits it to
	/// ±width of the play rectangle. Every type plays the same sound. SelectWeaponType then moves
	/// the queue on.
	/// </summary>
	public void GameMissileCreate()
	{
		Main.wPunisher ++;
		
		GameMissile						= new Missile(GameMissileType0, GameGun.GunGO.transform.rotation);
		GameMissile.MissileGO.transform.parent			= GameGO.transform;
		GameMissile.MissileMinPosX		= -GameVectorRect.width;
		GameMissile.MissileMaxPosX		= GameVectorRect.width;
		GameMissile.MissileOn			= true;
		
		if(GameMissileType0 == 0)
		{
			Main.SoundWeapon("gPetard");
		}	
		if(GameMissileType0 == 1)
		{
			Main.SoundWeapon("gPetard");
		}	
		if(GameMissileType0 == 2)
		{
			Main.SoundWeapon("gPetard");
		}	
		if(GameMissileType0 == 3)
		{
			Main.SoundWeapon("gPetard");
		}
		if(GameMissileType0 == 4)
		{
			Main.SoundWeapon("gPetard");
		}
		if(GameMissileType0 == 5)
		{
			Main.SoundWeapon("gPetard");
		}
		if(GameMissileType0 == 6)
		{
			Main.SoundWeapon("gPetard");
		}
		if(GameMissileType0 == 7)
		{
			Main.SoundWeapon("gPetard");
		}
		
		SelectWeaponType();
	}
	
	/// <summary>
	/// Random.Range(0, 101) gives 101 values. Types 3, 1 and 0 each get 25 of them, type 2 gets 15
	/// and type 4 gets 11, so type 4 comes up about 11% of the time. Types 5 to 7 only enter the
	/// queue through lessons or super weapons.
	/// </summary>
	public void SelectWeaponType()
	{
		int gmt = Random.Range(0,101);
		
		if(gmt < 25)
		{
			gmt = 3;
		}
		else if(gmt < 50)
		{
			gmt = 1;
		}
		else if(gmt < 75)
		{
			gmt = 0;
		}
		else if(gmt < 90)
		{
			gmt = 2;
		}
		else
		{
			gmt = 4;
		}
		GameMissileType0 = GameMissileType1;
		GameMissileType1 = GameMissileType2;
		GameMissileType2 = gmt;
	}
	
	public void GameMissileUpdate()
	{
		if(GameMissile == null)return;
		
		if(GameMissile.MissileOn == true)
		{
			GameMissile.MissileUpdate();
		}
	}
	
	/// <summary>
	/// Ends the shot when the missile touches a fire, passes below the play area, or hits blocks.
	/// Only the topmost row with any hit counts, since the row scan runs from the highest y index
	/// down and stops at the first row with a hit.
	/// </summary>
	public void GameMissileControll()
	{
		if(GameMissile == null)return;
		
		if(GameShot == true)return;
		
		Vector3 MissilePos 		= GameMissile.MissileGO.transform.position;
		Rect MissileRect;					  
		// The missile's box starts 0.3 left of its position and is 0.85 narrower than MissileW.
		MissileRect 				= new Rect(MissilePos.x-0.3f, GameMissile.MissileGO.transform.position.y  , GameMissile.MissileW-0.85f, GameMissile.MissileH);
		if(fire1Move)
		{
			Vector3 pos = fire1.transform.position;
			Rect TestRect;					  
			TestRect = new Rect(pos.x - fireWidth/2, fire1.transform.position.y-fireHeight/2, fireWidth, fireHeight);
			Tools.DrawRect(TestRect, Color.red, 1);
			
			if(Tools.TwoRectanglesCollisionTest2d(TestRect, MissileRect))
			{
				Main.Source5.audio.Stop();
				GameShot				= true;
				GameMissile.MissileOn 	= false;
				GameMissile.MissileUpdate();
				ExplosionSet(GameMissile.MissilePos, 21);
				return;
			}
		}
		if(fire2Move)
		{
			Vector3 pos = fire2.transform.position;
			Rect TestRect;					  
			TestRect = new Rect(pos.x - fireWidth/2, fire2.transform.position.y-fireHeight/2, fireWidth, fireHeight);
			Tools.DrawRect(TestRect, Color.red, 1);
			
			if(Tools.TwoRectanglesCollisionTest2d(TestRect, MissileRect))
			{
				Main.Source5.audio.Stop();
				GameShot				= true;
				GameMissile.MissileOn 	= false;
				GameMissile.MissileUpdate();
				ExplosionSet(GameMissile.MissilePos, 21);
				return;
			}
		}
		
		List<Block> CollisionBlock = new List<Block>();
		
		// With Center at the origin this floor line is at -2.6 - 4.7 = -7.3. A missile below it
		// ends the shot without hitting any block.
		if(MissilePos.y < -GameRect.y + GameRectPos.y)
		{
			Main.Source5.audio.Stop();
			TargetBlockDown = true;
			GameShot				= true;
			GameMissile.MissileOn 	= false;
			GameMissile.MissileUpdate();
			Main.Sound("eBlock", 0.6f);
			ExplosionSet(MissilePos, 21);
		}
		else
		{
			for(int y = MapBlock.GetLength(1) - 1;y >= 0; y--)
			{		
				for(int x = 0; x <MapBlock.GetLength(0); x++)
				{
					Rect TestRect;					  
					// A block's box starts 0.4 left of its position and is twice its size, plus
					// 0.2 in height.
					TestRect = new Rect(MapBlock[x,y].BlockGO.transform.position.x - 0.4f, MapBlock[x,y].BlockGO.transform.position.y, 
										MapBlock[x,y].BlockW*2, MapBlock[x,y].BlockH*2+0.2f);
					if(MapBlock[x,y].BlockLive == true && MapBlock[x,y].BlockDown == false)
					{
						if(Tools.TwoRectanglesCollisionTest2d(TestRect, MissileRect) == true)
						{
							CollisionBlock.Add(MapBlock[x,y]);
						}
					}
				}
				if(CollisionBlock.Count != 0)break;
			}
			Tools.DrawRect(MissileRect, Color.green, 1);
			
			if(CollisionBlock.Count != 0)
			{
				Main.wSniper ++;
				Main.Source5.audio.Stop();
				TargetBlockDown = true;
				GameShot				= true;
				GameMissile.MissileOn 	= false;
				GameMissile.MissileUpdate();
				Main.Sound("eBlock", 0.6f);
				int score = 0;
					
				// Types below 5 take missilePower off each hit block's life. A block at zero or
				// below falls and scores. For type 4 it instead sets off SearchBlockTypeExplosion,
				// which takes the whole connected group of that block's type.
				if(GameMissile.MissileType < 5 )
				{			
					ExplosionSet(GameMissile.MissileGO.transform.position, 21);
					foreach (Block b in CollisionBlock)
					{
						if(b.BlockType == 5)
						{
							Main.wGoldman ++;
						}
						b.life -= GameMissile.missilePower;
						
						if(b.life <= 0)
						{
							if(GameMissile.MissileType == 4)
							{
								score += SearchBlockTypeExplosion(b, b.BlockType, GameVectorRect);
							}
							else
							{
								score += b.score;
							}
							b.BlockDown = true;
						}
						
						if(b.BlockType == 7 || b.BlockType == 8)
						{
							b.UpdateTex();
						}
					}
				}
				else if ( GameMissile.MissileType == 5 )
				{
					// Type 5 drops every standing block in each hit block's column, from its row
					// down to row 0, skipping blocks below the play area's floor line.
					Main.wSuperman ++;
					foreach (Block b in CollisionBlock)
					{
						for(int y=b.BlockIndxY;y>=0;y--)
						{
							if(-MapBlock[b.BlockIndxX,y].BlockPos.y > GameRect.y-GameRectPos.y)continue;
							if(MapBlock[b.BlockIndxX,y] != null && MapBlock[b.BlockIndxX,y].BlockDown == false)
							{
								MapBlock[b.BlockIndxX,y].BlockDown = true;
								score += MapBlock[b.BlockIndxX,y].score;
							}
						}
					}
				}
				else if ( GameMissile.MissileType == 6 )
				{
					// Type 6 drops the standing neighbours of the first hit block only, not the
					// block itself, again skipping blocks below the floor line.
					Main.wSuperman ++;
					for(int i=0;i<CollisionBlock[0].BlockRound.Length;i++)
					{
						if(CollisionBlock[0].BlockRound[i] != null )
						{
							if(-CollisionBlock[0].BlockRound[i].BlockPos.y > GameRect.y-GameRectPos.y)continue;
							if(CollisionBlock[0].BlockRound[i].BlockDown == false)
							{
								CollisionBlock[0].BlockRound[i].BlockDown = true;
								score += CollisionBlock[0].BlockRound[i].score;
							}
						}
					}
				}
				else if ( GameMissile.MissileType == 7 )
				{
					// Type 7 drops every standing block in the row of each hit block.
					Main.wSuperman ++;
					foreach (Block b in CollisionBlock)
					{
						for(int x=0;x<MapBlock.GetLength(0);x++)
						{
							if(MapBlock[x,b.BlockIndxY] != null && MapBlock[x,b.BlockIndxY].BlockDown == false)
							{						
								MapBlock[x,b.BlockIndxY].BlockDown = true;
								score += MapBlock[x,b.BlockIndxY].score;
							}
						}
					}
				}
				
				if(GameMissile.MissilePos.y < GameVectorRect.y || GameMissile.MissilePos.y < FlorY)
				{
					BonusCount = 1;
					GameMissile.MissileOn	= false;
					GameShot				= true;
					GameMissile.MissileUpdate();
					
					ExplosionSet(GameMissile.MissilePos, 21);
					Main.Source5.audio.Stop();
					Main.Sound("thronebreak2", 1);
				}
				
				
				if(GameMissile.MissileOn == true)
				{
					TimeLife += Main.Timer;
				}
				else
				{
					TimeLife = 0;
				}
				
				// This runs only after a hit, when the missile is already off and TimeLife has just
				// been reset, so the 6 s limit is never reached here.
				if(TimeLife >= 6)
				{
					GameMissile.MissileOn	= false;
					GameShot				= true;
					TimeLife = 0;
					GameMissile.MissileUpdate();
					
					ExplosionSet(GameMissile.MissilePos, 21);
					Main.Source5.audio.Stop();
					Main.Sound("thronebreak2", 1);
				}
												
				// The frame's total is added once and shown as one floating text at the first hit
				// block.
				if(score != 0)
				{
					gameScore += score;
					ScoreTextSet(score, "+", "Font1", new Vector2(0.3f, 0.3f), CollisionBlock[0].BlockPos, -5);
				}
			}
		}
	}
	
	/// <summary>
	/// Recursive flood through BlockRound over connected blocks of one type, returning their summed
	/// score. Three linked type 2 blocks worth 10 each return 30, each with its own explosion.
	/// BlockCheck2 stops revisits, and the recursion depth can reach the size of the group.
	/// </summary>
	public int SearchBlockTypeExplosion(Block bBlock, int blockType, Rect GameVectorRect)
	{
		if(bBlock == null) return 0;
		
		if(bBlock.BlockCheck2 == true) return 0;
		
		bBlock.BlockCheck2 = true;
		
		if(-bBlock.BlockPos.y > GameRect.y-GameRectPos.y)return 0;
		
		if(bBlock.BlockType != blockType) return 0;
		
		if(bBlock.BlockDown == true) return 0;
		
		int score = bBlock.score;
		
		bBlock.BlockDown = true;
		CountGroupBlock ++;
		ExplosionSet(bBlock.BlockPos, 21);
		
		for(int i=0;i<bBlock.BlockRound.Length;i++)
		{
			if(bBlock.BlockRound[i] != null)
			{
				score += SearchBlockTypeExplosion(bBlock.BlockRound[i], blockType, GameVectorRect);
			}
		}
		return score;
	}
	
	/// <summary>
	/// Sweeps a row downward at 5 units of Main.Timer per frame, dropping blocks of ChemType for 10
	/// points each. It stops when ChemStartY falls below the play rectangle. With MapBlockPos.y -5,
	/// MapSizeY 8, GameMapY 6 and ChemStartY -0.4, the row is round(6.6) = 7.
	/// </summary>
	public void ChemExplosion()
	{
		
		if(ChemStartY < GameVectorRect.y)return;
		
		bool Boom = false;
		int indY = (int)Mathf.Round (ChemStartY - MapBlockPos.y + MapSizeY - GameMapY);
		if(indY < MapSizeY && indY >= 0)
		{
			for(int i = 0; i < MapSizeX; i ++)
			{
				if(MapBlock[i,indY] != null && MapBlock[i,indY].BlockDown == false && ChemType == MapBlock[i,indY].BlockType)
				{
					MapBlock[i,indY].BlockDown = true;
					ExplosionSet(MapBlock[i,indY].BlockPos, 22);
					
					gameScore += 10;
					ScoreTextSet(10, "+", "Font", new Vector2(0.2f, 0.2f), MapBlock[i,indY].BlockPos, -5);
					Boom = true;
				}
			}
			
			if (Boom == true)
			{
				Main.Source5.audio.Stop();
				Main.SoundWeapon("eBlock");
				Boom = false;
			}
		}
		ChemStartY -= Main.Timer * 5;
	}
	
	public List<Text> scoreText = new List<Text>();
	/// <summary>
	/// Each floating score text is parented under GameGO, so GameDelete removes it. ScoreTextUpdate
	/// skips entries whose object no longer exists.
	/// </summary>
	public void ScoreTextSet(int Score, string bonus, string Style, Vector2 rect, Vector3 pos, float Layer)
	{
		Text scoreUp	= new Text("Score-"+Score, bonus+""+Score, Style, rect, pos, Layer);
		scoreUp.TextGO.transform.parent	= GameGO.transform;
		scoreUp.TextActive = true;
		scoreText.Add(scoreUp);
	}
	
	public void ScoreTextUpdate()
	{
		foreach (Text t in scoreText)
		{
			if(t.TextGO != null)
			{
				t.TextUpdate();
			}
		}
	}
	
	public void ScoreTextHide(bool Active)
	{
		foreach (Text t in scoreText)
		{
			if(t != null)
			{
				t.TextActive = Active;
			}
		}
	}
	
	/// <summary>
	/// A ring buffer. The index wraps to 0 when it reaches Length - 1, so slots 0 to 98 are used. A
	/// reused slot is replaced without destroying its old object, which stays under GameGO.
	/// </summary>
	public void ExplosionSet(Vector3 pos, int type)
	{
		if(GameExplosionCount >= GameExplosion.Length-1)GameExplosionCount = 0;
		GameExplosion[GameExplosionCount] 				= new Missile(type, GameGun.GunGO.transform.rotation);
		GameExplosion[GameExplosionCount].MissileGO.transform.parent = GameGO.transform;
		GameExplosion[GameExplosionCount].MissileAnimSpeed	= 30;
		pos.z = -4;
		GameExplosion[GameExplosionCount].MissileGO.transform.position			= pos;
		GameExplosionCount++;
	}
	
	/// <summary>
	/// Steps each animation until its last frame, then destroys its object and frees the slot.
	/// </summary>
	public void ExplosionUpdate()
	{
		for(int i = 0;i< GameExplosion.Length;i ++)
		{
			if(GameExplosion[i] != null)
			{
				if(GameExplosion[i].MissileAnimProgress < GameExplosion[i].MissileAnimFrame-1)
				{
					GameExplosion[i].MissileAnim();
				}
				else
				{
					if(GameExplosion[i] != null && GameExplosion[i].MissileGO != null)
					{
						Object.Destroy(GameExplosion[i].MissileGO);
					}
					GameExplosion[i] = null;
				}
			}
		}
	}
	
	public void ExplosionHide(bool Active)
	{
		for(int i = 0;i< GameExplosion.Length;i ++)
		{
			if(GameExplosion[i] != null)
			{
				GameExplosion[i].MissileGO.active = Active;
			}
		}
	}
	
	public void GameBlockRoundCheck(Block bBlock ,int x, int y)
	{
		//Тут циклы проверки 6 окрестных клеток смотрим есть ли они на сцене или за краем
		//Если за краем то ставим null и будем избегать попадания в них при проверке
		/*
		     0
		  1	    	2	
		     x
		  3	    	5	
		     4
		*/
		if(x > 0)
		{
			// Links use grid indices: 0 is x-1, 1 is y-1, 3 is x+1 and 4 is y+1. Slots 2 and 5
			// depend on row parity. On even rows they are (x-1, y-1) and (x-1, y+1), and on odd
			// rows (x+1, y+1) and (x+1, y-1). For (3,2) slot 2 is (2,1) and slot 5 is (2,3).
			bBlock.BlockRound[0] = MapBlock[x-1,y];
			if(y > 0 && y % 2 == 0)
			{
				bBlock.BlockRound[2] = MapBlock[x-1,y-1];	
			}
			if(x < MapSizeX-1 && y < MapSizeY-1 && y % 2 == 1)
			{
				bBlock.BlockRound[2] = MapBlock[x+1,y+1];	
			}
		}
		if(y > 0)
		{
			bBlock.BlockRound[1] = MapBlock[x,y-1];
		}
		
		if(y < MapSizeY-1)
		{
			bBlock.BlockRound[4] = MapBlock[x,y+1];	
		}
		
		if(x < MapSizeX-1)
		{
			bBlock.BlockRound[3] = MapBlock[x+1,y];
			if(y < MapSizeY-1 && x > 0 && y % 2 == 0)
			{
				bBlock.BlockRound[5] = MapBlock[x-1,y+1];
			}	
			if(y > 0 && y % 2 == 1)
			{
				bBlock.BlockRound[5] = MapBlock[x+1,y-1];	
			}
		}
		
	}
	
	/// <summary>
	/// Draws the play rectangle outline and the first GameGroupCount groups.
	/// </summary>
	public void DrawRectMap()
	{
		Main.DrawRect(GameVectorRect, Color.white, 1);
		for(int i = 0;i < GameGroupCount;i++)
		{
			GameGroup[i].GroupDraw();
		}
	}
	
	/// <summary>
	/// Maps the cursor to a cell, shifting odd rows half a cell. With cursor (2.7, 4.2) and
	/// GameMapY 1, indY = round(3.2) = 3 and indX = round(2.2) = 2. Mathf.Round rounds halves to
	/// even. A click switches off that block's group.
	/// </summary>
	public void GameInputControll()
	{
		int indY = (int)Mathf.Round(Main.CursorPos0.y - GameMapY);
		int indX = (int)Mathf.Round(Main.CursorPos0.x - (indY%2)*0.5f);
		if(indX < MapSizeX && indX >= 0 && indY < MapSizeY && indY >=0)
		{
			if(Main.KeyMouse0 == true && MapBlock[indX, indY] != null)
			{
				GameGroup[MapBlock[indX, indY].BlockGroup].GroupBlockOff();
			}
			
			Debug.DrawLine(MapBlock[indX, indY].BlockPos, new Vector3(Main.CursorPos0.x, Main.CursorPos0.y, 0), Color.green);
		}
	}
}

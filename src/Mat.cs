/*
 * Builds the materials and textures the game draws with. It loads assets by path through
 * Resources.Load and puts them on Material instances made from named shaders. The constructor
 * calls MatCreate, which builds two glyph atlases and then sizes the block arrays. It then calls
 * MatUpdate to fill TexBlock, and only after that packs TexBlock into one atlas whose rects land
 * in TexBlockUV. The other groups (icons, menus, GUI, lobby, line, effects and two reward sets)
 * are separate material arrays filled by fixed index, and each *Count field holds the length its
 * array was allocated with.
 */
using UnityEngine;

public class Mat
{
	/// <summary>
	/// Single material whose main texture is AtlasBlock, so every block is drawn through it and
	/// picked out by a rect from TexBlockUV.
	/// </summary>
	public Material MatBlok;
	/// <summary>
	/// Allocated with 20 entries in MatCreate, of which indexes 0 to 7 are given a texture there.
	/// </summary>
	public Material[] MatIcon;
	public Material[] MatMenu;
	public Material[] MatGui;
	public Material[] MatMenuLobby;
	public Material[] MatRewards;
	/// <summary>
	/// Same 41-entry layout as MatRewards (0 to 11 puzzle pieces, 12 to 23 figures, 24 to 40 gems);
	/// the two sets load different paths only for indexes 0 to 11.
	/// </summary>
	public Material[] MatRewards0;
	public Material MatLine;
	
	/// <summary>
	/// Each count stays 0 until MatCreate runs; MatBlokCount counts TexBlock entries rather than
	/// materials, since MatBlok is a single material.
	/// </summary>
	public int MatBlokCount = 0;
	public int MatIconCount = 0;
	public int MatMenuCount = 0;
	public int MatGuiCount = 0;
	public int MatMenuLobbyCount = 0;
	public int MatRewardsCount = 0;
	public int MatRewards0Count = 0;
	
	/// <summary>
	/// TexBlockUV[i] is the area of TexBlock[i] inside AtlasBlock, in the normalized 0 to 1 UV
	/// space that Texture2D.PackTextures returns.
	/// </summary>
	public Texture2D[] TexBlock;
	public Texture2D AtlasBlock;
	public Rect[] TexBlockUV;
	
	
	/// <summary>
	/// One font as a set of glyph textures packed into a single atlas with a material that samples
	/// it, so a glyph is drawn by looking up its rect in FontUV.
	/// </summary>
	public class Fonts
	{
		public string FontName;
		public Texture2D[] FontTexture;
		public Texture2D FontAtlas;
		public Rect[] FontUV;
		public int FontCount;
		public Material FontMat;
		/// <summary>
		/// Name and Indx are joined with no separator, so ("Font", 0, 13) gives FontName "Font0"
		/// and loads Font/Font0/Font_0 through Font/Font0/Font_12; FontCount sizes both arrays.
		/// </summary>
		public Fonts(string Name,int Indx , int FontCount)
		{
			FontName = Name+Indx;
			this.FontCount = FontCount;
			FontTexture = new Texture2D[FontCount];
			FontUV = new Rect[FontCount];
			for (int i=0;i<FontCount;i++) {
				// A missing asset makes Resources.Load return null, which the cast keeps as a null
				// entry, while an asset of another type makes the cast throw InvalidCastException.
				FontTexture[i] = (Texture2D)(Resources.Load("Font/"+FontName+"/Font_"+i));
			}
			// The 1024 by 1024 size is only the starting size, because PackTextures resizes the
			// atlas itself and is capped here at 512 pixels a side, scaling glyphs down if they do
			// not fit.
			FontAtlas = new Texture2D(1024, 1024);
			FontMat = new Material(Shader.Find("Unlit/Transparent"));
			FontMat.mainTexture = FontAtlas;
			// Padding is 0, so neighbouring glyphs touch in the atlas; the returned array replaces
			// the one allocated above and is indexed like FontTexture.
			FontUV = FontAtlas.PackTextures(FontTexture,0,512);
		}
	}
	
	/// <summary>
	/// Built from folder Font0 in MatCreate, while MenuFont comes from Font1; both use 13 glyph
	/// textures.
	/// </summary>
	public Fonts GameFont;
	public Fonts MenuFont;
	
	/// <summary>
	/// Allocated with 20 entries, of which MatCreate gives textures to indexes 0 to 13.
	/// </summary>
	public Material[] MatEffect;
	public int MatEffectCount = 0;
	  
	
	/// <summary>
	/// All loading, atlas packing and material creation happens synchronously here, so constructing
	/// a Mat costs the full asset load.
	/// </summary>
	public Mat ()
	{
		MatCreate();
	}
	
	
	public void MatCreate()
	{
		GameFont = new Fonts("Font",0,13); //game font
		MenuFont = new Fonts("Font",1,13);
			
		// Block textures are indexed 0 to 45, and this count sizes both TexBlock and the array
		// that receives the atlas UVs.
		MatBlokCount = 46;
		TexBlock = new Texture2D[MatBlokCount];
		TexBlockUV = new Rect[MatBlokCount];
		
		// Must follow the TexBlock allocation, because MatUpdate writes into that array, and must
		// precede PackTextures so the atlas is built from the loaded textures instead of null
		// entries.
		MatUpdate();
		
		// Starts at 1024 square and is resized by PackTextures, which is capped at 1024 here; if
		// the 46 textures do not fit at that size they are scaled down together.
		AtlasBlock = new Texture2D(1024, 1024);
		MatBlok = new Material(Shader.Find("Unlit/AlphaSelfIllum"));
		MatBlok.mainTexture = AtlasBlock;
		// The returned rects keep TexBlock's order, so TexBlockUV[27] locates Block/ring and
		// TexBlockUV[45] locates fire inside AtlasBlock.
		TexBlockUV = AtlasBlock.PackTextures(TexBlock,0,1024);
		MatIcon = new Material[20];
		MatIconCount = 20;
		// Every slot gets its own Material instance, so setting mainTexture on one icon leaves the
		// others unchanged.
		for (int i=0;i<MatIconCount;i++) {MatIcon[i] = new Material(Shader.Find("Unlit/Transparent"));}

		MatIcon[0].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_dynamite"));
		MatIcon[1].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_petard"));
		MatIcon[2].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_dynamitebundle"));
		MatIcon[3].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_molotov"));
		MatIcon[4].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_bomb"));
		MatIcon[5].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_bowling"));
		MatIcon[6].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_barrelchemicals"));
		MatIcon[7].mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_barreldynamite"));
		
		MatMenu = new Material[20];
		MatMenuCount = 20;
		// Menu materials use a cutout shader, unlike the other groups, which use
		// Unlit/Transparent, Unlit/AlphaSelfIllum or particle shaders.
		for (int i=0;i<MatMenuCount;i++) {MatMenu[i] = new Material(Shader.Find("Custom/Transparent Cutout"));}
		
		MatMenu[0].mainTexture = (Texture) (Resources.Load("Menu/Ingame"));
		MatMenu[1].mainTexture = (Texture) (Resources.Load("Menu/SuperWeapon"));
		
		MatGui = new Material[20];
		MatGuiCount = 20;
		// Twenty GUI materials are made here; indexes 0 to 14 are textured below.
		for (int i=0;i<MatGuiCount;i++) {MatGui[i] = new Material(Shader.Find("Unlit/Transparent"));}
		
		MatGui[0].mainTexture = (Texture) (Resources.Load("Menu/Frame0"));
		MatGui[1].mainTexture = (Texture) (Resources.Load("Menu/Frame1"));
		MatGui[2].mainTexture = (Texture) (Resources.Load("Menu/Frame2"));
		MatGui[3].mainTexture = (Texture) (Resources.Load("Menu/Frame3"));
		// Index 4 loads the same path as index 8, so both materials show BackGround_0; indexes 8
		// to 13 map to BackGround_(i minus 8), for example 11 shows BackGround_3.
		MatGui[4].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_0"));
		MatGui[5].mainTexture = (Texture) (Resources.Load("Menu/potolok"));
		MatGui[6].mainTexture = (Texture) (Resources.Load("Menu/Frame"));
		MatGui[7].mainTexture = (Texture) (Resources.Load("Menu/GunSuport"));
		MatGui[8].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_0"));
		MatGui[9].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_1"));
		MatGui[10].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_2"));
		MatGui[11].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_3"));
		MatGui[12].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_4"));
		MatGui[13].mainTexture = (Texture) (Resources.Load("BackGround/BackGround_5"));
		MatGui[14].mainTexture = (Texture) (Resources.Load("Menu/svet"));
		
		MatMenuLobby = new Material[20];
		MatMenuLobbyCount = 20;
		
		// Seventeen of these twenty lobby materials, indexes 0 to 16, receive a texture below.
		for (int i=0;i<MatMenuLobbyCount;i++) {MatMenuLobby[i] = new Material(Shader.Find("Unlit/AlphaSelfIllum"));}
		
		MatMenuLobby[0].mainTexture = (Texture) (Resources.Load("MenuLobby/Loading"));
		MatMenuLobby[1].mainTexture = (Texture) (Resources.Load("MenuLobby/Play"));
		MatMenuLobby[2].mainTexture = (Texture) (Resources.Load("MenuLobby/Credits"));
		MatMenuLobby[3].mainTexture = (Texture) (Resources.Load("MenuLobby/SelectLevel"));
		MatMenuLobby[4].mainTexture = (Texture) (Resources.Load("MenuLobby/Options"));
		MatMenuLobby[5].mainTexture = (Texture) (Resources.Load("MenuLobby/TrophyMenu"));
		MatMenuLobby[6].mainTexture = (Texture) (Resources.Load("MenuLobby/Trophy1"));
		MatMenuLobby[7].mainTexture = (Texture) (Resources.Load("MenuLobby/Trophy2"));
		MatMenuLobby[8].mainTexture = (Texture) (Resources.Load("MenuLobby/end"));
		MatMenuLobby[9].mainTexture = (Texture) (Resources.Load("MenuLobby/win"));
		MatMenuLobby[10].mainTexture = (Texture) (Resources.Load("MenuLobby/chest"));
		MatMenuLobby[11].mainTexture = (Texture) (Resources.Load("MenuLobby/BackGround"));
		MatMenuLobby[12].mainTexture = (Texture) (Resources.Load("MenuLobby/Message"));
		MatMenuLobby[13].mainTexture = (Texture) (Resources.Load("MenuLobby/menu_ramka_1"));
		MatMenuLobby[14].mainTexture = (Texture) (Resources.Load("MenuLobby/menu_ramka_2"));
		MatMenuLobby[15].mainTexture = (Texture) (Resources.Load("MenuLobby/buy_menu"));
		MatMenuLobby[16].mainTexture = (Texture) (Resources.Load("MenuLobby/shop"));
		
		// A standalone material rather than an array slot, textured from the same
		// WeaponIcon/icon_bowling path as MatIcon[5].
		MatLine = new Material (Shader.Find("Unlit/AlphaSelfIllum"));
		
		MatLine.mainTexture = (Texture) (Resources.Load("WeaponIcon/icon_bowling"));
		
		MatEffect = new Material[20];
		MatEffectCount = 20;
		for (int i=0;i<MatEffectCount;i++) {MatEffect[i] = new Material(Shader.Find("Mobile/Particles/Additive"));}
		
		// Post-increment assigns indexes 0 through 13 in order and leaves ntex at 14, so inserting
		// or removing a line shifts every later effect index; slots 10 to 12 reload star0 to
		// star2, the same paths as slots 6 to 8.
		int ntex = 0;
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/graz"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/pesok"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/rock"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/coal"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/ruda"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/gold"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star0"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star1"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star2"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star3"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star0"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star1"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/star2"));
		MatEffect[ntex++].mainTexture = (Texture) (Resources.Load("Effects/starA"));
		
		// Index bands: Pazzle0_0 to Pazzle0_11 at 0 to 11, Figure_0 to Figure_11 at 12 to 23,
		// Gems_0 to Gems_16 at 24 to 40; the count of 41 must match the last index plus one.
		MatRewards0Count = 41;
		MatRewards0 = new Material [MatRewards0Count];
		for (int i=0;i<MatRewards0Count;i++) {MatRewards0[i] = new Material (Shader.Find("Unlit/AlphaSelfIllum"));}
		
		MatRewards0[0].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_0"));
		MatRewards0[1].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_1"));
		MatRewards0[2].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_2"));
		MatRewards0[3].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_3"));
		MatRewards0[4].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_4"));
		MatRewards0[5].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_5"));
		MatRewards0[6].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_6"));
		MatRewards0[7].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_7"));
		MatRewards0[8].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_8"));
		MatRewards0[9].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_9"));
		MatRewards0[10].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_10"));
		MatRewards0[11].mainTexture = (Texture) (Resources.Load("Icon/Pazzle0_11"));
		MatRewards0[12].mainTexture = (Texture) (Resources.Load("Icon/Figure_0"));
		MatRewards0[13].mainTexture = (Texture) (Resources.Load("Icon/Figure_1"));
		MatRewards0[14].mainTexture = (Texture) (Resources.Load("Icon/Figure_2"));
		MatRewards0[15].mainTexture = (Texture) (Resources.Load("Icon/Figure_3"));
		MatRewards0[16].mainTexture = (Texture) (Resources.Load("Icon/Figure_4"));
		MatRewards0[17].mainTexture = (Texture) (Resources.Load("Icon/Figure_5"));
		MatRewards0[18].mainTexture = (Texture) (Resources.Load("Icon/Figure_6"));
		MatRewards0[19].mainTexture = (Texture) (Resources.Load("Icon/Figure_7"));
		MatRewards0[20].mainTexture = (Texture) (Resources.Load("Icon/Figure_8"));
		MatRewards0[21].mainTexture = (Texture) (Resources.Load("Icon/Figure_9"));
		MatRewards0[22].mainTexture = (Texture) (Resources.Load("Icon/Figure_10"));
		MatRewards0[23].mainTexture = (Texture) (Resources.Load("Icon/Figure_11"));
		MatRewards0[24].mainTexture = (Texture) (Resources.Load("Icon/Gems_0"));
		MatRewards0[25].mainTexture = (Texture) (Resources.Load("Icon/Gems_1"));
		MatRewards0[26].mainTexture = (Texture) (Resources.Load("Icon/Gems_2"));
		MatRewards0[27].mainTexture = (Texture) (Resources.Load("Icon/Gems_3"));
		MatRewards0[28].mainTexture = (Texture) (Resources.Load("Icon/Gems_4"));
		MatRewards0[29].mainTexture = (Texture) (Resources.Load("Icon/Gems_5"));
		MatRewards0[30].mainTexture = (Texture) (Resources.Load("Icon/Gems_6"));
		MatRewards0[31].mainTexture = (Texture) (Resources.Load("Icon/Gems_7"));
		MatRewards0[32].mainTexture = (Texture) (Resources.Load("Icon/Gems_8"));
		MatRewards0[33].mainTexture = (Texture) (Resources.Load("Icon/Gems_9"));
		MatRewards0[34].mainTexture = (Texture) (Resources.Load("Icon/Gems_10"));
		MatRewards0[35].mainTexture = (Texture) (Resources.Load("Icon/Gems_11"));
		MatRewards0[36].mainTexture = (Texture) (Resources.Load("Icon/Gems_12"));
		MatRewards0[37].mainTexture = (Texture) (Resources.Load("Icon/Gems_13"));
		MatRewards0[38].mainTexture = (Texture) (Resources.Load("Icon/Gems_14"));
		MatRewards0[39].mainTexture = (Texture) (Resources.Load("Icon/Gems_15"));
		MatRewards0[40].mainTexture = (Texture) (Resources.Load("Icon/Gems_16"));
		
		// Same count and bands as MatRewards0, except that indexes 0 to 11 load Pazzle_n instead
		// of Pazzle0_n.
		MatRewardsCount = 41;
		MatRewards = new Material [MatRewardsCount];
		for (int i=0;i<MatRewardsCount;i++) {MatRewards[i] = new Material (Shader.Find("Unlit/AlphaSelfIllum"));}
		
		MatRewards[0].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_0"));
		MatRewards[1].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_1"));
		MatRewards[2].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_2"));
		MatRewards[3].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_3"));
		MatRewards[4].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_4"));
		MatRewards[5].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_5"));
		MatRewards[6].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_6"));
		MatRewards[7].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_7"));
		MatRewards[8].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_8"));
		MatRewards[9].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_9"));
		MatRewards[10].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_10"));
		MatRewards[11].mainTexture = (Texture) (Resources.Load("Icon/Pazzle_11"));
		MatRewards[12].mainTexture = (Texture) (Resources.Load("Icon/Figure_0"));
		MatRewards[13].mainTexture = (Texture) (Resources.Load("Icon/Figure_1"));
		MatRewards[14].mainTexture = (Texture) (Resources.Load("Icon/Figure_2"));
		MatRewards[15].mainTexture = (Texture) (Resources.Load("Icon/Figure_3"));
		MatRewards[16].mainTexture = (Texture) (Resources.Load("Icon/Figure_4"));
		MatRewards[17].mainTexture = (Texture) (Resources.Load("Icon/Figure_5"));
		MatRewards[18].mainTexture = (Texture) (Resources.Load("Icon/Figure_6"));
		MatRewards[19].mainTexture = (Texture) (Resources.Load("Icon/Figure_7"));
		MatRewards[20].mainTexture = (Texture) (Resources.Load("Icon/Figure_8"));
		MatRewards[21].mainTexture = (Texture) (Resources.Load("Icon/Figure_9"));
		MatRewards[22].mainTexture = (Texture) (Resources.Load("Icon/Figure_10"));
		MatRewards[23].mainTexture = (Texture) (Resources.Load("Icon/Figure_11"));
		MatRewards[24].mainTexture = (Texture) (Resources.Load("Icon/Gems_0"));
		MatRewards[25].mainTexture = (Texture) (Resources.Load("Icon/Gems_1"));
		MatRewards[26].mainTexture = (Texture) (Resources.Load("Icon/Gems_2"));
		MatRewards[27].mainTexture = (Texture) (Resources.Load("Icon/Gems_3"));
		MatRewards[28].mainTexture = (Texture) (Resources.Load("Icon/Gems_4"));
		MatRewards[29].mainTexture = (Texture) (Resources.Load("Icon/Gems_5"));
		MatRewards[30].mainTexture = (Texture) (Resources.Load("Icon/Gems_6"));
		MatRewards[31].mainTexture = (Texture) (Resources.Load("Icon/Gems_7"));
		MatRewards[32].mainTexture = (Texture) (Resources.Load("Icon/Gems_8"));
		MatRewards[33].mainTexture = (Texture) (Resources.Load("Icon/Gems_9"));
		MatRewards[34].mainTexture = (Texture) (Resources.Load("Icon/Gems_10"));
		MatRewards[35].mainTexture = (Texture) (Resources.Load("Icon/Gems_11"));
		MatRewards[36].mainTexture = (Texture) (Resources.Load("Icon/Gems_12"));
		MatRewards[37].mainTexture = (Texture) (Resources.Load("Icon/Gems_13"));
		MatRewards[38].mainTexture = (Texture) (Resources.Load("Icon/Gems_14"));
		MatRewards[39].mainTexture = (Texture) (Resources.Load("Icon/Gems_15"));
		MatRewards[40].mainTexture = (Texture) (Resources.Load("Icon/Gems_16"));
		
	}
	
	
	/// <summary>
	/// Fills TexBlock by fixed index and builds no atlas. Indexes 0 to 26 hold nine materials with
	/// three variants each, at index 3 times material plus variant minus 1 (rock variants 1 to 3
	/// sit at 6, 7, 8), followed by ring, eight money textures, brick and crystal variants, and
	/// fire. Calling it again after MatCreate only replaces TexBlock entries, because AtlasBlock
	/// and TexBlockUV are built once in MatCreate.
	/// </summary>
	public void MatUpdate()
	{
		// Like the font loads, a missing path leaves a null entry and a non-Texture2D asset makes
		// the cast throw, either of which would reach PackTextures in MatCreate.
		TexBlock[0] = (Texture2D)(Resources.Load("Block/graz1"));
		TexBlock[1] = (Texture2D)(Resources.Load("Block/graz2"));
		TexBlock[2] = (Texture2D)(Resources.Load("Block/graz3"));
		TexBlock[3] = (Texture2D)(Resources.Load("Block/pesok1"));
		TexBlock[4] = (Texture2D)(Resources.Load("Block/pesok2"));
		TexBlock[5] = (Texture2D)(Resources.Load("Block/pesok3"));
		TexBlock[6] = (Texture2D)(Resources.Load("Block/rock1"));
		TexBlock[7] = (Texture2D)(Resources.Load("Block/rock2"));
		TexBlock[8] = (Texture2D)(Resources.Load("Block/rock3"));
		TexBlock[9] = (Texture2D)(Resources.Load("Block/coal1"));
		TexBlock[10] = (Texture2D)(Resources.Load("Block/coal2"));
		TexBlock[11] = (Texture2D)(Resources.Load("Block/coal3"));
		TexBlock[12] = (Texture2D)(Resources.Load("Block/ruda1"));
		TexBlock[13] = (Texture2D)(Resources.Load("Block/ruda2"));
		TexBlock[14] = (Texture2D)(Resources.Load("Block/ruda3"));
		TexBlock[15] = (Texture2D)(Resources.Load("Block/gold1"));
		TexBlock[16] = (Texture2D)(Resources.Load("Block/gold2"));
		TexBlock[17] = (Texture2D)(Resources.Load("Block/gold3"));
		TexBlock[18] = (Texture2D)(Resources.Load("Block/steel1"));
		TexBlock[19] = (Texture2D)(Resources.Load("Block/steel2"));
		TexBlock[20] = (Texture2D)(Resources.Load("Block/steel3"));
		TexBlock[21] = (Texture2D)(Resources.Load("Block/brick1"));
		TexBlock[22] = (Texture2D)(Resources.Load("Block/brick2"));
		TexBlock[23] = (Texture2D)(Resources.Load("Block/brick3"));
		TexBlock[24] = (Texture2D)(Resources.Load("Block/crystal1"));
		TexBlock[25] = (Texture2D)(Resources.Load("Block/crystal2"));
		TexBlock[26] = (Texture2D)(Resources.Load("Block/crystal3"));
		TexBlock[27] = (Texture2D)(Resources.Load("Block/ring"));
		
		// Money textures money_n sit at index 28 plus n, so money_7 is at 35.
		TexBlock[28] = (Texture2D)(Resources.Load("Money/money_0"));
		TexBlock[29] = (Texture2D)(Resources.Load("Money/money_1"));
		TexBlock[30] = (Texture2D)(Resources.Load("Money/money_2"));
		TexBlock[31] = (Texture2D)(Resources.Load("Money/money_3"));
		TexBlock[32] = (Texture2D)(Resources.Load("Money/money_4"));
		TexBlock[33] = (Texture2D)(Resources.Load("Money/money_5"));
		TexBlock[34] = (Texture2D)(Resources.Load("Money/money_6"));
		TexBlock[35] = (Texture2D)(Resources.Load("Money/money_7"));
		
		// Indexes 36 to 38 and 39 to 41 hold two further sets of the three brick variants, after
		// the base bricks at 21 to 23.
		TexBlock[36] = (Texture2D)(Resources.Load("Block/brick1_0"));
		TexBlock[37] = (Texture2D)(Resources.Load("Block/brick2_0"));
		TexBlock[38] = (Texture2D)(Resources.Load("Block/brick3_0"));
		
		TexBlock[39] = (Texture2D)(Resources.Load("Block/brick1_1"));
		TexBlock[40] = (Texture2D)(Resources.Load("Block/brick2_1"));
		TexBlock[41] = (Texture2D)(Resources.Load("Block/brick3_1"));
		
		// Crystal alternates occupy 42 to 44, parallel to the base crystals at 24 to 26.
		TexBlock[42] = (Texture2D)(Resources.Load("Block/crystal1_0"));
		TexBlock[43] = (Texture2D)(Resources.Load("Block/crystal2_0"));
		TexBlock[44] = (Texture2D)(Resources.Load("Block/crystal3_0"));
		// Loaded from the root of Resources, not from the Block folder, and is the last slot, so
		// TexBlock's length of 46 must grow if anything is appended.
		TexBlock[45] = (Texture2D)(Resources.Load("fire"));
	}
	  
	  
}

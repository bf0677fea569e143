/*
 * Builds a row of textured character tiles under one parent GameObject and plays a short
 * grow-and-fall animation on it. The constructor creates one Char tile per character. Each tile is
 * a quad whose UV rect and material come from the static StringToTextureUV and SetMaterial lookups
 * on the style name. While TextActive is set, TextUpdate advances TextAnim by Main.Timer. TextAnim
 * scales the parent, moves it down and finally destroys it. CountUpdate and TextCountUpdate
 * retexture the existing tiles in place.
 */
using UnityEngine;

public class Text
{
public bool TextActive;
public GameObject TextGO;
public string TextNameGO;
public string TextStyle;
public string TextText;
public Vector3 TextPos;
public Vector3 TextScale;
public Vector2 TextRect;
public float TextLayer;
public string[] TextString;
public Char[] TextChar;
public int TextLength;
public Vector3 TextChar0Pos;
private float X;
private float SizeX;
private float SizeMin;
private float SizeMax;
private float SizeSpeed;
private float TextTimeAnim;
private float SizeCurent;
public float Timer;
public float Direct;
public float TextAnimProgress;

public Text(string TextNameGO, string TextText, string TextStyle, Vector2 TextRect, Vector3 TextPos, float TextLayer)
    {
    this.TextNameGO = TextNameGO;
    this.TextText = TextText;
    this.TextScale = new Vector3(TextRect.x, TextRect.y, 1);
    this.TextStyle = TextStyle;
    this.TextRect = TextRect;
    this.TextPos = TextPos;
    this.TextLayer = TextLayer;
    this.TextGO = new GameObject(TextNameGO);


    TextLength = TextText.Length;
    TextChar = new Char[TextLength];
    TextString = new string[TextLength];
    TextChar0Pos = TextPos;

    TextTimeAnim = 1;
    SizeMin = TextRect.x;
    SizeMax = 10;
    // Half of SizeMax per TextTimeAnim: 10 * 0.5 / 1 gives 5 size units per unit of Main.Timer.
    SizeSpeed = SizeMax * 0.5f / TextTimeAnim;

       // An unknown style leaves SizeX and Direct at 0, so every tile lands on the same x.
       switch (TextStyle)
        {
           case "Font":
           SizeX = 1.5f;
           Direct = 1;
           break;
          case "Font1":
           SizeX = 2;
           Direct = 1;
           break;
          case "Font2":
           SizeX = 2;
           Direct = -1;
           break;
        }

        // The field keeps the reversed string, while the tiles below are laid out from the
        // parameter: index 0 holds the first character, which reads first on the screen for
        // Direct 1, as the camera is turned like the row.
        this.TextText = Main.ReverseString(TextText);
        X = TextRect.x * SizeX;

        // Centres the row: with TextRect.x 1, style "Font" (X 1.5) and four characters, the first
        // tile sits at -(4 * 0.5 * 1.5 - 1) = -2 and the others at -0.5, 1 and 2.5; Direct -1
        // mirrors these.
        TextChar0Pos.x = -(TextLength * 0.5f * X - TextRect.x) * Direct;
        for ( int i = 0;i < TextLength; i++)
            {              
            TextString[i] = TextText.Substring(i,1);
            TextChar[i] = new Char(i,  TextString[i] , TextStyle, TextRect, TextChar0Pos + new Vector3(X * i,0,0) * Direct);

            // TextGO still sits unrotated at the origin here, and parenting keeps world position,
            // so these x values become local offsets that follow the later move and turn of
            // TextGO.
            TextChar[i].CharGO.transform.parent = TextGO.transform;

            }

 

        // The layer becomes the parent's z, since the tiles themselves were placed at z 0.
        TextPos.z = TextLayer;      
        TextGO.transform.position = TextPos;      
        TextGO.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));

    }

public void TextUpdate ()
    {

        if(TextActive == false)
            {
               TextShow(false);
               return;
            }
        else
            {
             TextShow(true) ;
            }               


        TextAnimProgress += Main.Timer;
        Timer = Main.Timer;

        TextAnim();                      
    }

/// <summary>
/// Reverses whatever TextText holds and writes character i of the result into tile i, so right
/// after construction the tiles get the parameter's order back; characters past the existing tiles
/// are skipped, but TextLength still takes the full length.
/// </summary>
public void TextCountUpdate()
    {
    TextLength = TextText.Length;   
    TextText = Main.ReverseString(TextText);
	for (int i = 0;i < TextLength ; i++)
        {
		if(i < TextChar.Length)
            {
            TextChar[i].CharGO.name = "Char_" + TextChar[i].CharIndx + "-"  + TextText.Substring(i,1);
            Main.SetTileTex(TextChar[i].CharGO,StringToTextureUV(TextText.Substring(i,1),TextStyle));
            }
        }
    }

/// <summary>
/// For Count 42 on four tiles, all four first become "#". Then tile 0 gets "2" and tile 1 gets "4",
/// because the reversed digits put the least significant one at index 0. The last loop retextures
/// every tile from its CharType.
/// </summary>
public void CountUpdate(int Count)  
    {
    TextText = Main.ReverseString(Count.ToString());

    int Length = Count.ToString().Length;

    for (int i = 0;i < TextLength; i++)
        {              
        TextChar[i].CharGO.name = "Char_" + TextChar[i].CharIndx + "-"  + "#";
        TextChar[i].CharType = "#";
        }

    // Digits beyond TextLength are dropped, as in TextCountUpdate, and a negative count puts
    // "-" into a tile, which the texture lookup treats as "0".
    for (int i = Mathf.Min(Length, TextLength) - 1;i >= 0; i--)
        {              
        TextChar[i].CharGO.name = "Char_" + TextChar[i].CharIndx + "-"  + TextText.Substring(i,1);   
        TextChar[i].CharType = TextText.Substring(i,1);
        }

    for (int i = 0;i < TextLength; i++)
        {              
        Main.SetTileTex(TextChar[i].CharGO, StringToTextureUV(TextChar[i].CharType,TextStyle) );
        }
    }

public void TextAnim()  
    {

        // Grows during the first 30% of TextTimeAnim and shrinks after 60%. From its default of 0
        // at speed 5, SizeCurent reaches about 1.5 by progress 0.3. Each cap is checked before the
        // step, so one step can pass it.
        if (TextAnimProgress < TextTimeAnim * 0.3f && SizeCurent < SizeMax)
            {
             SizeCurent += Timer * SizeSpeed;
            }
        if (TextAnimProgress > TextTimeAnim * 0.6f && SizeCurent > SizeMin)
            {
             SizeCurent -= Timer * SizeSpeed;
            }               
            
            TextSize(SizeCurent);
            // TextAnimProgress keeps accumulating, so each frame's downward step is larger and the
            // fall speeds up.
            TextPos.y -= TextAnimProgress * 0.05f;

            TextGO.transform.position = TextPos;


        // Destroying TextGO takes the child tiles with it; SizeCurent is reset, TextAnimProgress
        // is not.
        if (TextAnimProgress > TextTimeAnim)
            {
                SizeCurent = SizeMin;
                TextActive = false;
                Object.Destroy(TextGO.gameObject);
            }

    }

public void TextSize(float size)
    {

    TextScale.x = size;
    TextScale.y = size;
   
    TextGO.transform.localScale = TextScale;
    }

public void TextShow(bool active)// show mean you can see it on screen
    {
    for ( int i = 0;i < TextLength && i < TextChar.Length; i++)
        {             
        // Tiles destroyed along with TextGO compare equal to null through Unity's overloaded
        // equality, so the hide after the animation ends passes over them.
        if (TextChar[i].CharGO != null)
            {
            TextChar[i].CharGO.active = active;
            }                
        }
    }

/// <summary>
/// Any style other than Font1 or Font2 falls back to the game font's material.
/// </summary>
public static Material SetMaterial(string Style)
    {
        Material Mat = Main.mMat.GameFont.FontMat;
            
        if (Style == "Font")
        {
         Mat = Main.mMat.GameFont.FontMat;
        }
            
        if (Style == "Font1")
        {
         Mat = Main.mMat.MenuFont.FontMat;
        }
            
        if (Style == "Font2")
        {
         Mat = Main.mMat.MenuFont.FontMat;
        }
        return Mat;
    }

/// <summary>
/// Indices 0 to 12 cover the ten digits, "#", "+" and "x"; any other string keeps index 0. The
/// style picks the atlas, and an unknown style returns an empty rect.
/// </summary>
public static Rect StringToTextureUV(string s , string Style)
    {

    Rect StrRect = new Rect(0,0,0,0);
    int StrIndx = 0;
            if (s == "0")
            {
            StrIndx = 0;
            }
            if (s == "1")
            {
            StrIndx = 1;
            }
            if (s == "2")
            {
            StrIndx = 2;
            }
            if (s == "3")
            {
            StrIndx = 3;
            }
            if (s == "4")
            {
            StrIndx = 4;
            }
            if (s == "5")
            { 
            StrIndx = 5;
            }
            if (s == "6")
            {
            StrIndx = 6;
            }        
            if (s == "7")
            {
            StrIndx = 7;
            }
            if (s == "8")
            {
            StrIndx = 8;
            }
            if (s == "9")
            {
            StrIndx = 9;
            }
            if (s == "#")
            {
            StrIndx = 10;
            }
            if (s == "+")
            {
            StrIndx = 11;
            }
            if (s == "x")
            {
            StrIndx = 12;
            }

        switch (Style)
            {
                case "Font":
                StrRect = Main.mMat.GameFont.FontUV[StrIndx];;
                break;
                case "Font1":
                StrRect = Main.mMat.MenuFont.FontUV[StrIndx];;
                break;
                case "Font2":
                StrRect = Main.mMat.MenuFont.FontUV[StrIndx];;
                break;
            }
        return StrRect;

    }

    public class Char  
    {
     public int CharIndx;
     public GameObject CharGO;
     public string CharType;
     public string CharStyle;
     public Vector3 CharPos;
     public float CharLayer;
     public Vector2 CharRect;
     public Rect CharRectUV;
     public Material CharMaterial;
      /// <summary>
      /// The CharPos field keeps the passed position, but the GameObject is placed with y and z
      /// zeroed, leaving height and layer to the parent. CharType is set later, by CountUpdate.
      /// </summary>
      public Char( int CharIndx, string CharType, string CharStyle, Vector2 CharRect, Vector3 CharPos)
        {
        this.CharIndx = CharIndx;    
        this.CharPos = CharPos;   
        this.CharRectUV = StringToTextureUV(CharType,CharStyle);
        this.CharMaterial = SetMaterial(CharStyle);       
        this.CharGO = Main.CreateTileBlock("Char_"+ CharIndx + "-" + CharType,CharRect.x,CharRect.y,0,CharRectUV);

        this.CharGO.GetComponent<Renderer>().material = this.CharMaterial;//get render from characher
        CharPos.y = 0;

        CharPos.z = 0;
        CharGO.transform.position = CharPos;

        }
    }
}

/*
 * Animates a textured menu panel between a closed and an open position and keeps up to 13 attached
 * buttons moving with it. The constructor builds the panel tile at the closed position, and
 * MenuButtonSet then registers buttons with their offsets from the panel. Each frame MenuUpdate
 * runs MenuOpened and MenuClosed, of which only the one matching MenuOpen does anything, then
 * MenuButtonUpdate. Flipping MenuOpen starts the slide, and each direction zeroes the other's
 * progress so the next reversal animates again.
 */
using UnityEngine;

public class Menu
{
	public bool MenuMoved;
	public bool MenuOpen;
	public string MenuName;
	public Vector3 MenuPosCurent;
	public Vector3 MenuPosOpen;
	public Vector3 MenuPos;
	public Vector3 MenuPosClose;
	public Vector3[] MenuButtonPos;
	public Texture MenuTex;
	public float MenuMoveX;
	public float MenuMoveY;
	public float MenuMoveSpeed;
	public GameObject MenuGO;
	public float MenuOpenProgress;
	public float MenuCloseProgress;
	public Vector2 MenuRect;
	public Material MenuMat;
	public float MenuLayer;
	public Button[] MenuButton;
	public int MenuButtonCount;

	public Menu (string MenuName, Material Mat, Vector2 MenuRect, Vector3 MenuPosOpen, Vector3 MenuPosClose, float MenuLayer, float MenuMoveSpeed, bool MenuMoved)
	{
		this.MenuMoved = MenuMoved;
		this.MenuLayer = MenuLayer;
		MenuGO = Main.CreateTile("Menu_" + MenuName, MenuRect.x, MenuRect.y, 0); 
		this.MenuPosOpen = MenuPosOpen;
		this.MenuPosClose = MenuPosClose;
		MenuPosCurent = MenuPosClose;
		this.MenuMoveSpeed = MenuMoveSpeed;
		// Fixed room for 13 buttons; MenuButtonSet with an index above 12 throws
		// IndexOutOfRangeException.
		MenuButton = new Button[13];
		MenuButtonPos = new Vector3[13];
		MenuMat = Mat;
		MenuMat.mainTextureScale = new Vector2(1, 1);
		MenuGO.renderer.material = MenuMat;
		MenuPosClose.z = MenuLayer;
		MenuPosOpen.z = MenuLayer;
		MenuPosCurent.z = MenuLayer;
		MenuGO.transform.position = MenuPosCurent;
		MenuGO.transform.rotation = Quaternion.AngleAxis(180, -Vector3.forward);

	}

	public void MenuOnHide (){
		
		MenuGO.active=false;
		for (int i = 0; i < MenuButtonCount; i++)
		{
			MenuButton[i].ButtonActive = false;
			MenuButton[i].ButtonUpdate();
		}
	}

	
	public void MenuUnHide (){
		MenuGO.active=true;
		for (int i = 0; i < MenuButtonCount; i++)
		{
			MenuButton[i].ButtonActive = true;
			MenuButton[i].ButtonUpdate();


		}
	}




	
	/// <summary>
	/// Stores the button and its current position, which later serves as a fixed offset from the
	/// panel. The count rises on every call and the loops walk indices 0 to count-1, so buttons
	/// must be set at indices 0, 1, 2 and so on in order.
	/// </summary>
	public void MenuButtonSet(Button bButton, int Indx)
	{

		MenuButton[Indx] = bButton;
		MenuButtonPos[Indx] = bButton.ButtonPos;
		MenuButtonCount++;

	}


	
	public void MenuUpdate()
	{
		MenuOpened();
		MenuClosed();
		MenuButtonUpdate();
	}
	
	public void MenuPosUpdate()
	{
		MenuGO.transform.position = MenuPosCurent; 
		
	}

	public void MenuButtonUpdate()
	{
		if(MenuOpen==false){return;}
		
		for (int i = 0; i < MenuButtonCount; i++)
		{
			MenuButton[i].ButtonUpdate();
		}
	}

	
	public void MenuOpened()
	{
		if(MenuOpen==false){return;}
		// Progress grows each frame and is passed to Lerp from the current, already moved
		// position, so each step covers a growing share of the remaining distance. With
		// MenuMoveSpeed 2 and a Main.Timer of 0.02 the first step covers 4%. Once progress reaches
		// 1, Lerp lands exactly on the target and the slide stops.
		if(MenuOpenProgress<1){
			MenuGO.active = true;
			MenuOpenProgress += Main.Timer*MenuMoveSpeed;
			MenuPosCurent = Vector3.Lerp(MenuPosCurent, MenuPosOpen, MenuOpenProgress);
			MenuPosCurent.z = MenuLayer;
			MenuGO.transform.position = MenuPosCurent; 
			for (int i = 0; i < MenuButtonCount; i++)
			{
				MenuButton[i].ButtonGO.active = true;
				// Buttons follow the panel at their stored offset but keep their own z layer.
				MenuButton[i].ButtonPosCurent = MenuPosCurent+MenuButtonPos[i];
				MenuButton[i].ButtonPosCurent.z = MenuButton[i].ButtonLayer;
				MenuButton[i].ButtonUpdate();
			}
			MenuCloseProgress=0;
		}


	}
	
	public void MenuClosed()
	{


		if(MenuOpen==true){return;}
		if(MenuCloseProgress<1){
			MenuGO.active = true;
			MenuCloseProgress += Main.Timer*MenuMoveSpeed;
			MenuPosCurent = Vector3.Lerp(MenuPosCurent, MenuPosClose, MenuCloseProgress);
			MenuPosCurent.z = MenuLayer;
			MenuGO.transform.position = MenuPosCurent; 
			for (int i = 0; i < MenuButtonCount; i++)
			{
				MenuButton[i].ButtonGO.active = true;
				MenuButton[i].ButtonPosCurent = MenuPosCurent+MenuButtonPos[i];
				MenuButton[i].ButtonPosCurent.z = MenuButton[i].ButtonLayer;
				MenuButton[i].ButtonUpdate();


			}
			MenuOpenProgress=0;
		}
		else{
			// Once fully closed, the panel and the object of each button are deactivated again on
			// every call.
			MenuGO.active = false;
			for (int i = 0; i < MenuButtonCount; i++)
			{
				MenuButton[i].ButtonGO.active=false;
				
				
			}

		}
		
		
		
		
	}



}

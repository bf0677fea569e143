/*
 * A clickable sprite button. The constructor loads its ON and OFF textures by name, places a quad
 * at the given layer depth and attaches a hidden number label. ButtonUpdate, called each frame,
 * keeps the quad and its hit rectangle in step with ButtonPosCurent and shows the ON texture while
 * held. It uses Main's mouse state to set ButtonON for one update when a press that began inside
 * is released inside.
 */
using UnityEngine;

public class Button {
	public GameObject ButtonGO;
	public bool ButtonActive;
	public Vector3 ButtonPos;
	public Vector3 ButtonCursorPos;
	public float ButtonLayer;
	public Vector3 ButtonPosCurent;
	public string ButtonName;
	public Vector2 ButtonRect;
	public Texture ButtonTexON;
	public Texture ButtonTexOFF;
	public Material ButtonMaterial;
	public bool ButtonON;
	public bool ButtonDown;
	public Vector3[] ButtonVectorRect;
	public bool ButtonScore;
	public int ButtonScoreCount;
	public Text ButtonNum;
    public bool ButtonToch;

    public Button(string ButtonName, Vector3 ButtonPos, Vector2 bRect, float ButtonLayer) {

		this.ButtonName = ButtonName;
		this.ButtonPos = ButtonPos;
		this.ButtonLayer = ButtonLayer;
		// Stored as half extents; the same halves size the quad and build the hit rectangle.
		ButtonRect = bRect * 0.5f;
		ButtonVectorRect = Main.RectToVector3(ButtonPos, ButtonRect);
		ButtonGO = Main.CreateTile("Button_" + ButtonName, ButtonRect.x, ButtonRect.y, 0f);
		ButtonTexON = (Texture)Resources.Load("Button/" + ButtonName + "_ON");
		ButtonTexOFF = (Texture)Resources.Load("Button/" + ButtonName + "_OFF");
		ButtonPos.z = ButtonLayer;
		ButtonGO.transform.position = ButtonPos;
		ButtonPosCurent = ButtonPos;	
		
		ButtonMaterial = new Material(Shader.Find("Unlit/Transparent"));
		ButtonMaterial.mainTexture = ButtonTexOFF;
		ButtonMaterial.mainTextureScale = new Vector2(1,1);
		ButtonGO.renderer.material = ButtonMaterial;
		ButtonGO.transform.rotation = Quaternion.AngleAxis(180, -Vector3.forward);
        ButtonNum = new Text("ButtonNum", "###", "Font1", new Vector2(0.2f, 0.2f), ButtonVectorRect[0], ButtonLayer);
        ButtonNum.TextText = "0";
        ButtonNum.TextCountUpdate();
        ButtonNum.TextShow(false);
        ButtonNum.TextGO.transform.parent = ButtonGO.transform;
    }

	public void ButtonUpdate() {
		if (!ButtonActive) {
			ButtonGO.active = false;
			return;
		}
		Main.DrawRect(ButtonVectorRect, Color.red);
		if (ButtonToch) {
			ButtonGO.renderer.material.mainTexture = ButtonTexON;
		} else {
			ButtonGO.renderer.material.mainTexture = ButtonTexOFF;
		}
		ButtonGO.active = true;
		// The layer always overrides z, and the hit rectangle is rebuilt only when the position
		// actually changed.
		ButtonPosCurent.z = ButtonLayer;
		if (ButtonGO.transform.position != ButtonPosCurent) {
			ButtonGO.transform.position = ButtonPosCurent;
			ButtonVectorRect = Main.RectToVector3(ButtonPosCurent, ButtonRect);
		}

		if (Main.MouseOn) {
			if (Main.RectContains2(ButtonVectorRect, Main.MouseDown)) {
                // The sound plays only on the change from not held to held.
                if (!ButtonToch)
                {
                    Main.Sound("Button", 1);
                }
				ButtonToch = true;
			}
            // Dragging off cancels the hold and clears MouseDown, so moving back over the button
            // while still pressed does not hold it again, unless the rectangle covers the origin.
            if (!Main.RectContains2(ButtonVectorRect, Main.CursorPos0))
            {
                if (ButtonToch)
                {
                    Main.MouseDown = new Vector2(0, 0);
                }
                ButtonToch = false;
            }

		}
		// ButtonON is cleared on every update with the mouse up. After a release inside it reads
		// true for exactly one update, because ButtonToch is cleared in the same step.
		if (!Main.MouseOn) {
			ButtonON = false;
			if (ButtonToch) {
				if (Main.RectContains2(ButtonVectorRect, Main.MouseUP)) { 	
					ButtonToch = false;
					ButtonON = true;
				}
			}
		}
	}
}

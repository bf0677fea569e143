/*
 * Aims a gun that swings between 120 and 240 degrees and draws its aiming guides. The constructor
 * builds the gun sprite, seven firing frames and the Line quads. Each frame GunUpdate steps the
 * fire animation, redraws the guides and then publishes the aim to Main. GunLight turns GunAngle
 * into either one straight guide or a path bouncing between GunMinX and GunMaxX.
 */
using UnityEngine;

public class Gun
{

	public const float SINGLE_MOVE_ANGLE = 10f;
	public GameObject GunGO;
	public Vector3 GunPos, GunDir;
			public float GunAngle,gunAngleMin,gunAngleMax;
	
			public Vector3 GunMousePos;
			public bool GunAnimOn, GunFire;
			public Texture GunText;
			public Texture[] GunTextAnim;
			public float GunAnimProgress, GunLayer;
	
			public bool GunLightOn;
			public float GunMinX, GunMaxX;
			public Line gLine0, gLine, gLine1, gLine2, gLine3;
			float[] x = new float[3], y = new float[3];
			Vector3[] v = new Vector3[3];
	
			public Gun (Vector3 GunPos, float GunLayer)
			{
				gunAngleMin = 120;
				gunAngleMax = 240;
				GunAngle = 180;
				this.GunLayer = GunLayer;
				this.GunPos=GunPos;
				// Vector3 is a struct, so this sets z only on the parameter: the sprite and
				// Main.GunPos get the layer depth, while the GunPos field keeps the z it was
				// passed.
				GunPos.z = GunLayer;
				GunMousePos.y = 25;
				
				GunGO = Main.CreateTile ("Gun", 4, 4, 0);
				GunGO.transform.position = GunPos;
		Quaternion rotation = Quaternion.AngleAxis (GunAngle, -Vector3.forward);
				GunGO.transform.rotation = rotation;
				GunGO.renderer.material = new Material (Shader.Find ("Unlit/Transparent"));
				
				GunTextAnim = new Texture[7];
				GunText = (Texture)Resources.Load ("Gun/Gun_0");
				GunGO.renderer.material.mainTexture = GunText;
				
				for (int n = 0; n < 7; n++) {
					GunTextAnim [n] = (Texture)Resources.Load ("Gun/Gun_" + n);
				}
				
				gLine = new Line (10);
				gLine1 = new Line (1);
				gLine2 = new Line (2);
				Main.GunPos = GunPos;
				
				gLine0 = new Line (0);
				gLine0.LineGO.renderer.material.mainTexture = (Texture)Resources.Load ("Line1");
				gLine0.lineLarge = 0.3f;
			}
	
			public void GunUpdate ()
			{
				Main.gGame.WheelProgress += Main.Timer;
				GunAnim ();
				GunLight ();
				Main.GunDir = GunGO.transform.up;
				// The guides are drawn along -GunDir. GunLight has already run by this point, so
				// it uses the direction from the previous call.
				GunDir = -GunGO.transform.up;
				gLine0.LineUpdate (GunPos, GunPos - GunDir * 5);
			}
	
			public  void rotateGun (float angle)
			{
				float a = GunAngle + angle;
				if (a >= gunAngleMin && a <= gunAngleMax) {
					GunAngle = a;
		Quaternion rotation = Quaternion.AngleAxis (GunAngle, -Vector3.forward);
					GunGO.transform.rotation = rotation;
				}
			}
	
			public void GunLight ()
			{
				// The short, thicker guide gLine0 shows only while Main.CurentLivel is below 2,
				// whatever GunLightOn is.
				if (Main.CurentLivel >= 2) {
					gLine0.LineGO.active = false;
				} else {
					gLine0.LineGO.active = true;
				}
		
				if (!GunLightOn) {
					gLine.LineGO.active = false;
					gLine1.LineGO.active = false;
					gLine2.LineGO.active = false;
		
					return;
				}
				// Within 150 to 206 degrees one 15-unit guide runs straight along the aim; outside
				// it the guide becomes three segments reflecting between the two x bounds.
				if (GunAngle > 150 && GunAngle < 206) {
					gLine.LineGO.active = true;
					gLine1.LineGO.active = false;
					gLine2.LineGO.active = false;
		
					gLine.LineUpdate (GunPos, GunPos + GunDir * -15);
				} else {
					gLine.LineGO.active = true;
					gLine1.LineGO.active = true;
					gLine2.LineGO.active = true;
		 
					// Offsets are relative to GunPos with slope s = GunDir.y / GunDir.x, and each
					// bounce flips the sign of s. At 225 degrees s = 1, so with GunMinX = -5 and
					// GunMaxX = 5 the points are (-5, -5), (5, -15), (-5, -25); the y[2] formula
					// follows the reflected path when GunMaxX = -GunMinX.
					if (GunAngle > 206 && GunAngle <= gunAngleMax) {
						x [0] = GunMinX;
						y [0] = GunMinX * GunDir.y / GunDir.x;
						v [0] = new Vector3 (x [0], y [0], 0);
		
						x [1] = GunMaxX;
						y [1] = y [0] * 2 + GunMaxX * GunDir.y / -GunDir.x;
						v [1] = new Vector3 (x [1], y [1], 0);
		
						x [2] = GunMinX;
						y [2] = y [0] * 4 + GunMinX * GunDir.y / GunDir.x;
						v [2] = new Vector3 (x [2], y [2], 0);
					}
					// Mirror case: the first hit is at GunMaxX.
					if (GunAngle <= 150 && GunAngle >= gunAngleMin) {
						x [0] = GunMaxX;
						y [0] = GunMaxX * GunDir.y / GunDir.x;
						v [0] = new Vector3 (x [0], y [0], 0);
		
						x [1] = GunMinX;
						y [1] = y [0] * 2 + GunMinX * GunDir.y / -GunDir.x;
						v [1] = new Vector3 (x [1], y [1], 0);
		
						x [2] = GunMaxX;
						y [2] = y [0] * 4 + GunMaxX * GunDir.y / GunDir.x;
						v [2] = new Vector3 (x [2], y [2], 0);
					}
		
					if (GunLightOn) {
		
						gLine.LineUpdate (GunPos, GunPos + v [0]);
						
						gLine1.LineUpdate (GunPos + v [0], GunPos + v [1]);
		
						
						gLine2.LineUpdate (GunPos + v [1], GunPos + v [2]);
					}
				}
			}
		 
			
			
			public void GunAnim ()
			{
				if (!GunAnimOn) {
					return;
				}
				// Checked before indexing so Round(GunAnimProgress) stays within 0..6, the seven
				// frames: 5.6 shows frame 6, while 6.3 resets and shows frame 0.
				if (GunAnimProgress > 6) {
		
					GunFire = true;
					GunAnimOn = false;
					GunAnimProgress = 0;
					GunGO.renderer.material.mainTexture = GunText;
				}
				GunGO.renderer.material.mainTexture =
			GunTextAnim [(int)Mathf.Round (GunAnimProgress)];
				// At 15 per unit of Main.Timer, passing 6 from 0 takes just over 0.4 units.
				GunAnimProgress += Main.Timer * 15;
			}
		
		
		
		}

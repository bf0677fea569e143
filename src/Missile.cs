/*
 * Holds one projectile or effect sprite. Its type sets its name, speed, size, power and frame
 * count, and the frames are loaded from Resources. It starts at Main.GunPos, heading along
 * Main.GunDir with the rotation passed in. Each MissileUpdate moves it along a straight line from
 * a start point, reflects its x direction at the side limits and steps through its animation
 * frames. Once MissileOn is false, the call destroys its GameObject instead.
 */
using UnityEngine;

public class Missile {


public bool MissileOn;
public GameObject MissileGO;
public Vector3 MissileStartPos;
public float MissileMaxPosX;
public float MissileMinPosX;
public Quaternion MissileRot;
public string MissileName;
public int MissileType;
public int missilePower;
public Texture MissileTex;
public Texture[] MissileTexAnim;
public float MissileAnimProgress;
public float MissileAnimSpeed;
public int MissileAnimFrame;
public float MissileW;
public float MissileH;
public float MissileScale = 1.5f;
public float MissileSpeed;
public float MissileMoveProgress;
public Vector3 MissileDir;

	/// <summary>
	/// Types not listed in the switch leave name, size and frame count at their defaults. Types 5
	/// to 7 and all types from 20 up leave missilePower at 0, and types from 20 up have speed 0, so
	/// they stay where they spawn.
	/// </summary>
	public Missile (int MissileType, Quaternion missileRotation)
	{
		MissileOn = true;
		MissileStartPos = Main.GunPos;
		MissileStartPos.z = 0;
		MissileRot = missileRotation;
		MissileDir = Main.GunDir;
		switch (MissileType)
		{
			
		case 0:
			this.MissileType = 0;
			MissileName="dynamite";
			MissileSpeed = 10f;
			MissileW = MissileScale;
			MissileH = MissileScale;
			missilePower=1;
			MissileAnimFrame = 8;
			break;

		case 1:
			this.MissileType = 1;
			MissileName="petard";
			MissileSpeed = 10f;
			MissileW = MissileScale ;
			MissileH = MissileScale;
			missilePower=1;
			MissileAnimFrame = 8;
			break;

		case 2:
			this.MissileType = 2;
			MissileName="dynamitebundle";
			MissileSpeed = 10f;
			MissileW = MissileScale ;
			MissileH = MissileScale;
			missilePower=int.MaxValue;
			MissileAnimFrame = 8;
			break;

		case 3:
			this.MissileType = 3;
			MissileName="molotov";
			MissileSpeed = 10f;
			MissileW = MissileScale;
			MissileH = MissileScale;
			missilePower=1;
			MissileAnimFrame = 8;
			break;
			
		case 4:
			this.MissileType = 4;
			MissileName="bomb";
			MissileSpeed = 10f;
			MissileW = MissileScale;
			MissileH = MissileScale;
			missilePower=int.MaxValue;
			MissileAnimFrame = 8;
			break;


		case 5:
			this.MissileType = 5;
			MissileName="bowling";
			MissileSpeed =5f;
			MissileW = MissileScale;
			MissileH = MissileScale;
			MissileAnimFrame = 8;
			break;

		case 6:
			this.MissileType = 6;
			MissileName="BarrelChemicals";
			MissileSpeed =5f;
			MissileW = MissileScale;
			MissileH = MissileScale;
			MissileAnimFrame = 8;
			break;

		case 7:
			this.MissileType = 7;
			MissileName="BarrelDynamite";
			MissileSpeed =5f;
			MissileW = MissileScale;
			MissileH = MissileScale;
			MissileAnimFrame = 8;
			break;

		case 20:
			this.MissileType = 20;
			MissileName="Explosion";
			MissileSpeed =0f;
			MissileW = 2f;
			MissileH = 2f;
			MissileAnimFrame = 8;
			break;

		case 21:
			this.MissileType = 21;
			MissileName="Explosion1";
			MissileSpeed =0f;
			MissileW = 2f;
			MissileH = 2f;
			MissileAnimFrame = 8;
			break;
		case 22:
			this.MissileType = 22;
			MissileName="Explosion2";
			MissileSpeed =0f;
			MissileW = 2f;
			MissileH = 2f;
			MissileAnimFrame = 38;
			break;
		case 23:
			this.MissileType = 23;
			MissileName="Explosion3";
			MissileSpeed =0f;
			MissileW = 2f;
			MissileH = 2f;
			MissileAnimFrame = 5;
			break;
		case 30:
			this.MissileType = 30;
			MissileName="Boiler";
			MissileSpeed =0f;
			MissileW = 1.9f;
			MissileH = 1.9f;
			MissileAnimFrame = 11;
			break;
		case 31:
			this.MissileType = 31;
			MissileName="Stim";
			MissileSpeed =0f;
			MissileW = 1.9f;
			MissileH = 1.9f;
			MissileAnimFrame = 11;
			break;
		}
		MissileGO = Main.CreateTile("Missile", MissileW, MissileH,-0.5f); 
		// Frames are loaded from the path name/name_index, so type 22 needs frames 0 to 37 under
		// its folder; frame 0 is also the initial texture.
		MissileTex = (Texture)Resources.Load(MissileName+"/"+MissileName+"_"+0);
		MissileTexAnim = new Texture[MissileAnimFrame];
		MissileAnimSpeed = 10;
		for(int i=0; i < MissileAnimFrame; i++)
		{
			
			MissileTexAnim[i]= (Texture)Resources.Load(MissileName+"/"+MissileName+"_"+i);
			
		}
		MissileGO.renderer.material = new Material(Shader.Find("Unlit/Transparent")); 
		MissileGO.renderer.material.mainTexture = MissileTex;
		MissileGO.transform.rotation = MissileRot;
		MissileGO.transform.position = new Vector3(Main.GunPos.x,Main.GunPos.y,0);

	}
	

	public void MissileUpdate()
	{

		if (MissileOn == false) 
		{
			Object.Destroy(MissileGO);
		}
		else
		{
		MissileGO.active = true;
		MissileCheckCollision();
		MissileAnim();
		}
		
		
	}
	

	
	public void MissileCheckCollision()
	{




		// Hitting either side limit restarts the straight path from the current position with
		// progress 0 and the x direction negated, so the missile keeps its vertical component.
		if(MissileGO.transform.position.x<=MissileMinPosX || MissileGO.transform.position.x>=MissileMaxPosX)
		{
			
			MissileStartPos=MissileGO.transform.position; 
			MissileMoveProgress=0;
			MissileDir = new Vector3(-MissileDir.x,MissileDir.y,0);
			// The sprite points along its up axis, as the gun's does. Angle gives only 0..180
			// degrees, so off the left wall, where the path turns toward +x, it is negated.
			float AngleRot = Vector3.Angle(MissileDir, Vector3.up);
			if(MissileGO.transform.position.x<=MissileMinPosX){AngleRot = -AngleRot;}
			MissileRot = Quaternion.AngleAxis(AngleRot,Vector3.forward);
		}

		// Position is recomputed from the start point rather than stepped. With speed 10 and a
		// Main.Timer of 0.02, progress grows by 0.2 per call, and the missile sits progress times
		// MissileDir's length away from the start.
		MissileMoveProgress+=Main.Timer*MissileSpeed;
		MissileGO.transform.position = MissileStartPos + MissileDir*MissileMoveProgress;
		MissileGO.transform.rotation = MissileRot;
		
	}

	public void MissileAnim()
	{


		// The wrap happens before indexing, so the progress used is at most frame count minus 1
		// and its rounding never passes the last frame. With 8 frames, a progress of 7.3 shows
		// frame 7, and anything above 7 restarts at frame 0.
		if(MissileAnimProgress>MissileAnimFrame-1){

			MissileAnimProgress = 0;

		}

		MissileGO.renderer.material.mainTexture = MissileTexAnim[(int)Mathf.Round(MissileAnimProgress)];
		// At speed 10 the animation advances ten frames per unit of Main.Timer.
		MissileAnimProgress+=Main.Timer*MissileAnimSpeed; 
		
		
	}
	

	/// <summary>
	/// Reads and writes the GameObject's position directly. A set value lasts only until the next
	/// MissileCheckCollision call, which rebuilds the position from start point and progress unless
	/// the set value lies at a side limit.
	/// </summary>
	public Vector3 MissilePos{
		get { return MissileGO.transform.position;}
		set { MissileGO.transform.position = value;}
	}
	
}

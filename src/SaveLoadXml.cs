/*
 * Keeps the player's profile and loads level maps as XML, moving data to and from static fields on
 * Main. The profile path depends on which of Main's iDevice, web and Android build flags is set.
 * ProfileTryRead and ProfileTrySave write a default profile first when the file is missing, then
 * read or save it. Arrays are stored as strings of one digit per slot and per-level scores as a
 * semicolon list, and reading matches elements by name. Maps come from packaged Map<n>.xml assets
 * and fill MapBlockType in file order.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;

public class SaveLoadXml
{
	public XmlWriter writer;
	public XmlWriterSettings settings;
	/// <summary>
	/// Static and set by the constructor; it begins with a slash so it can be appended directly to
	/// a directory path.
	/// </summary>
	public static string FileNamePrifile;
	public string FileNameMap;
	public int StatusMapCount;
	public int StatusFigureCount;
	public int StatusPazleCount;
	public int StatusGemsCount;
	public int StatusRewardsCount;
	public int RewardMapCount;
	public int Value1;
	public bool Value2;
	public string Value3;
	
	public int[,] MapBlock;
	public int MapBlockCount;
	public int[] MapBlockType;
	public int MapSizeX;
	public int MapSizeY;
	
	/// <summary>
	/// Allocates the Main status arrays, so it must run before any read or save touches them.
	/// StatusRewards gets StatusMapCount slots, but only the first StatusRewardsCount are read
	/// back.
	/// </summary>
	public  SaveLoadXml()
	{
		FileNamePrifile = "/Profile.xml";
		
		FileNameMap = Application.persistentDataPath+"/Map";	
		
		StatusMapCount = 120;
		Main.StatusMap = new int[StatusMapCount];
		
		RewardMapCount = 120;
		Main.RewardMap = new int[RewardMapCount];
		
		StatusRewardsCount = 41;
		Main.StatusRewards = new int[StatusMapCount];
		
		StatusFigureCount = 12;
		Main.StatusFigure = new int[StatusFigureCount];
		
		StatusPazleCount = 12;
		Main.StatusPazle = new int[StatusPazleCount];
		
		StatusGemsCount = 17;
		Main.StatusGems = new int[StatusGemsCount];
		
	}
	
	
	/// <summary>
	/// Only the web build passes these settings to XmlWriter.Create; the other builds write with
	/// the writer's defaults, so file formatting differs per build.
	/// </summary>
	public void  XmlSettings()
	{
		settings = new XmlWriterSettings();
		settings.Indent = true;
		settings.IndentChars = ("    ");
		settings.NewLineChars = ("\n");
		settings.OmitXmlDeclaration = true;
		
		
	}
	
	
	/// <summary>
	/// Writes a default profile: every digit string is zero except a leading 1 in StatusMap, the
	/// counters are zero and both volumes are 1. The score, achievement counters and completion
	/// flags are not written, so a read right after this leaves those Main fields as they were.
	/// </summary>
	public void ProfileNew()
	{
		
		
		if(Main.iDeviceBuild==true)
		{
			
			writer = XmlWriter.Create(Application.persistentDataPath+FileNamePrifile);
			
		}
		
		if(Main.WEBuild==true)
		{
			writer = XmlWriter.Create(Application.dataPath+"/StreamingAssets"+FileNamePrifile, settings);
		}
		
		if(Main.AndroidBuild==true)
		{
			writer = XmlWriter.Create(Application.persistentDataPath+FileNamePrifile);
		}
		
		
		writer.WriteStartElement("Prifile");
		writer.WriteElementString("StatusMap","100000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		writer.WriteElementString("RewardMap","000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		writer.WriteElementString("StatusRewards","00000000000000000000000000000000000000000000000000000000000000000000000000000000");
		writer.WriteElementString("StatusFigure","0000000000000000000000000");
		writer.WriteElementString("StatusPazle","0000000000000000000000000");
		writer.WriteElementString("StatusGems","000000000000000000000000000000");
		writer.WriteElementString("BarrelChemicalsCount","0");
		writer.WriteElementString("BarrelDynamiteCount","0");
		writer.WriteElementString("BowlingCount","0");
		writer.WriteElementString("LightCount","0");
		writer.WriteElementString("SandTimeCount","0");
		writer.WriteElementString("MusicVolume","1");
		writer.WriteElementString("SoundVolume","1");

		// One "0;" per map, so 120 maps give 120 entries, the same layout ByLevelScoreSerialize
		// writes.
		string Code = string.Empty;
		for ( int i = 0; i < Main.mSaveLoadXml.StatusMapCount; ++i )
		{
			Code += "0;";
		}
		writer.WriteElementString("ByLevelScore",Code);
		writer.WriteEndElement();   
		writer.Flush();
		writer.Close();
	}
	
	
	
	
	/// <summary>
	/// On iDevice and web builds, a missing file is first created with defaults and then
	/// overwritten by ProfileSave, so the file ends up holding the current Main values either way.
	/// </summary>
	public  void   ProfileTrySave()
	{
		
		
		if(Main.iDeviceBuild==true)
			
		{
			
			
			
			if(System.IO.File.Exists(Application.persistentDataPath+FileNamePrifile))
				
			{
				
				ProfileSave();
				
			}
			
			else
				
			{
				
				ProfileNew();
				ProfileSave();
				Debug.Log("ProfileTrySave");
			}
		
		}
		
		if(Main.AndroidBuild==true){
		   
			// On Android the check builds a WWW request for the packaged asset rather than testing
			// the saved file; the save itself goes to persistentDataPath.
			WWW  r = new WWW("jar:file://" + Application.dataPath + "!/assets"+FileNamePrifile);
			
			if(r!=null)
				
			{
				ProfileSave();
			}
			else
			{	
				
				ProfileNew();
				ProfileSave();
					
			}
			
		}
		
		
		if(Main.WEBuild==true)
		{
			
			
			
			if(System.IO.File.Exists(Application.dataPath+"/StreamingAssets"+FileNamePrifile))
				
			{
				
				ProfileSave();
				
			}
			
			else
				
			{
				
				ProfileNew();
				ProfileSave();
				Debug.Log("ProfileTrySave");
			}
			
			
			
			
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Makes sure a readable file exists. When none does, the defaults are written and read back,
	/// which resets Main's status arrays, counters and volumes.
	/// </summary>
	public  void   ProfileTryRead()
	{
		
		if(Main.iDeviceBuild==true)
			
		{
			
			
			
			if(System.IO.File.Exists(Application.persistentDataPath+FileNamePrifile))
				
			{
				
				
				ProfileRead();
				
			}
			
			else
				
			{
				
				ProfileNew();
				ProfileRead();
				
			}
			
		}
		
		
		
		if(Main.AndroidBuild==true){
			
			if(System.IO.File.Exists(Application.persistentDataPath+FileNamePrifile))
				
			{
				ProfileRead();
			}
			else
			{	
				
				ProfileNew();
				ProfileRead();
					
			}
			
		}
		
		if(Main.WEBuild==true)
			
		{
			
			
			
			if(System.IO.File.Exists(Application.dataPath+"/StreamingAssets"+FileNamePrifile))
				
			{
				
				
				ProfileRead();
				
			}
			
			else
				
			{
				
				ProfileNew();
				ProfileRead();
				
			}
			
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// Overwrites the whole profile with the current Main values, including the score, achievement
	/// and completion fields that ProfileNew leaves out.
	/// </summary>
	public void  ProfileSave ()
	{
		
		if(Main.iDeviceBuild==true)
		{
			
			writer = XmlWriter.Create(Application.persistentDataPath+FileNamePrifile);
			
		}
		
		if(Main.WEBuild==true)
		{
			writer = XmlWriter.Create(Application.dataPath+"/StreamingAssets"+FileNamePrifile, settings);
		}
		
		if(Main.AndroidBuild==true)
		{
			writer = XmlWriter.Create(Application.persistentDataPath+FileNamePrifile);
		}
		
		writer.WriteStartElement("Prifile");
		writer.WriteElementString("StatusMap",StatusMapToString(Main.StatusMap));
		writer.WriteElementString("RewardMap",StatusMapToString(Main.RewardMap));
		writer.WriteElementString("StatusRewards",StatusMapToString(Main.StatusRewards));
		writer.WriteElementString("StatusFigure",StatusMapToString(Main.StatusFigure));
		writer.WriteElementString("StatusPazle",StatusMapToString(Main.StatusPazle));
		writer.WriteElementString("StatusGems",StatusMapToString(Main.StatusGems));
		writer.WriteElementString("BarrelChemicalsCount",Main.BarrelChemicalsCount.ToString());
		writer.WriteElementString("BarrelDynamiteCount",Main.BarrelDynamiteCount.ToString());
		writer.WriteElementString("BowlingCount",Main.BowlingCount.ToString());
		writer.WriteElementString("LightCount",Main.LightCount.ToString());
		writer.WriteElementString("SandTimeCount",Main.SandTimeCount.ToString());
		writer.WriteElementString("MusicVolume",Main.MusicVolume.ToString());
		writer.WriteElementString("SoundVolume",Main.SoundVolume.ToString());
		writer.WriteElementString("ByLevelScore",ByLevelScoreSerialize());
		writer.WriteElementString("Score",Main.ScoreCount.ToString());
		writer.WriteElementString("Sniper",Main.wSniper.ToString());
		writer.WriteElementString("Goldman",Main.wGoldman.ToString());
		writer.WriteElementString("Punisher",Main.wPunisher.ToString());
		writer.WriteElementString("Destroyer",Main.wDestroyer.ToString());
		writer.WriteElementString("Superman",Main.wSuperman.ToString());
		writer.WriteElementString("HardcoreGamer",Main.wHardcoreGamer.ToString());
		writer.WriteElementString("PuzzleComplete",Main.fPuzzleComplete.ToString());
		writer.WriteElementString("StonesComplete",Main.fStonesComplete.ToString());
		writer.WriteElementString("StatueComplete",Main.fStatueComplete.ToString());
		writer.WriteEndElement();   
		writer.Flush();
		writer.Close();
		
	}
	
	/// <summary>
	/// Appends each value's decimal text with no separator, so {1,0,2} gives "102". The Read
	/// methods take one character per slot, so values survive a save and read only when each is
	/// from 0 to 9.
	/// </summary>
	public string StatusMapToString(int[] StatusMap)
	{
		string Code = string.Empty;

		for (int m= 0; m < StatusMap.Length;++m)
		{
			Code+=StatusMap[m].ToString();
		}

		return Code;
	}
	
	/// <summary>
	/// Setting XmlResolver to null keeps the document from resolving external resources. Unknown
	/// elements are ignored, and a missing element leaves the matching Main field unchanged. The
	/// volumes are parsed with the current culture, just as ProfileSave formatted them.
	/// </summary>
	public void  ProfileRead ()
	{
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		
		if(Main.iDeviceBuild==true)
		{
			
			xmlDoc.Load(Application.persistentDataPath+FileNamePrifile);
			
		}
		
		if(Main.WEBuild==true)
		{
			xmlDoc.Load(Application.dataPath+"/StreamingAssets"+FileNamePrifile);
		}
		
		if(Main.AndroidBuild==true)
		{
			xmlDoc.Load(Application.persistentDataPath+FileNamePrifile);
		}
		
		foreach (XmlNode xmlOptions in xmlDoc.DocumentElement.ChildNodes) {
			switch (xmlOptions.Name) {
			case "StatusMap":
				ReadMapStatus(xmlOptions.InnerText);
				break;
			case "RewardMap":
				ReadRewardMap(xmlOptions.InnerText);
				break;
			case "StatusRewards":
				ReadStatusRewards(xmlOptions.InnerText);
				break;
			case "StatusFigure":
				ReadFigureStatus(xmlOptions.InnerText);
				break;
			case "StatusPazle":
				ReadPazleStatus(xmlOptions.InnerText);
				break;
			case "StatusGems":
				ReadGemsStatus(xmlOptions.InnerText);
				break;
			case "BarrelChemicalsCount":
				Main.BarrelChemicalsCount = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "BarrelDynamiteCount":
				Main.BarrelDynamiteCount = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "BowlingCount":
				Main.BowlingCount = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "LightCount":
				Main.LightCount = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "SandTimeCount":
				Main.SandTimeCount = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "MusicVolume":
				Main.MusicVolume = (float)Convert.ToDouble(xmlOptions.InnerText);
				break;
			case "SoundVolume":
				Main.SoundVolume = (float)Convert.ToDouble(xmlOptions.InnerText);
				break;
			case "Score":
				Main.ScoreCount = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "Sniper":
				Main.wSniper = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "Goldman":
				Main.wGoldman = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "Punisher":
				Main.wPunisher = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "Destroyer":
				Main.wDestroyer = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "Superman":
				Main.wSuperman = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "HardcoreGamer":
				Main.wHardcoreGamer = Convert.ToInt32(xmlOptions.InnerText);
				break;
			case "PuzzleComplete":
				Main.fPuzzleComplete = Convert.ToBoolean(xmlOptions.InnerText);
				break;
			case "StonesComplete":
				Main.fStonesComplete = Convert.ToBoolean(xmlOptions.InnerText);
				break;
			case "StatueComplete":
				Main.fStatueComplete = Convert.ToBoolean(xmlOptions.InnerText);
				break;
			case "ByLevelScore":
			{
				ByLevelScoreDeserialize(xmlOptions.InnerText);
				break;
			}
			}
		}
		
	}


	/// <summary>
	/// Fills MapBlock, not MapBlockType, with random values from -1 to MaxType-1, since the int
	/// overload of Range excludes its upper bound. The size parameters hide the fields of the same
	/// names, so MapSizeX and MapSizeY stay unchanged. MapBlockCount ends as X times Y, for example
	/// 6 for a 3 by 2 map.
	/// </summary>
	public void GenerateRandomMap(int MapSizeX, int MapSizeY, int MaxType){

		MapBlock = new int[MapSizeX, MapSizeY];
		MapBlockCount = 0;
		for ( int i = 0; i < MapSizeY; i ++)
		{
			int j;
			for ( j = 0; j < MapSizeX; j ++)
			{

				MapBlock[j,i] = UnityEngine.Random.Range(-1,MaxType);
				MapBlockCount++;
			}
		}



	}
	
	public void   MapRead (int FileIndx)
	{
		// Reset first because Block elements fill MapBlockType from slot 0 upward.
		MapBlockCount=0;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		
		
		if(Main.iDeviceBuild==true)
		{
			xmlDoc.Load(Application.dataPath+"/Raw/Map"+FileIndx.ToString()+".xml");
		}
		
		if(Main.WEBuild==true)
		{
			xmlDoc.Load(Application.dataPath+"/StreamingAssets/Map"+FileIndx.ToString()+".xml");
		}
		
		if(Main.AndroidBuild==true)
		{
			WWW  r = new WWW("jar:file://" + Application.dataPath + "!/assets/Map"+FileIndx.ToString()+".xml");

			// Android assets live inside the package and are read through WWW into memory; r.bytes
			// is read once the load is done.
			while(!r.isDone){}
			MemoryStream ms = new MemoryStream(r.bytes);
			XmlTextReader xmlReader = new XmlTextReader(ms);
			xmlReader.XmlResolver = null;
			xmlDoc.Load(xmlReader);
			xmlReader.Close();
			r.Dispose();

		}
		
		// Elements must come in order: MapSizeX before MapSizeY, because reading MapSizeY sizes
		// the block array from both, and every Block after them. A 4 by 3 map gives 12 slots, and
		// a 13th Block throws IndexOutOfRangeException.
		foreach (XmlNode xmlNodeLevel in xmlDoc.DocumentElement.ChildNodes) {
			switch (xmlNodeLevel.Name) {
			case "MapSizeX":
				MapSizeX = Convert.ToInt32(xmlNodeLevel.InnerText);
				break;
			case "MapSizeY":
				MapSizeY = Convert.ToInt32(xmlNodeLevel.InnerText);
				MapBlockType = new int[MapSizeX*MapSizeY];
				break;
			case "Block":
				MapBlockType[MapBlockCount] = Convert.ToInt32(xmlNodeLevel.InnerText);
				MapBlockCount++;
				break;
			case "End":
				break;
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Takes character i as the value of slot i for each of StatusMapCount slots. A shorter string
	/// makes Substring throw and a non-digit makes Convert throw, with the earlier slots already
	/// set.
	/// </summary>
	public void ReadMapStatus(string Code)
	{	for (int i= 0; i < StatusMapCount; i++)
		{if(i<StatusMapCount){
				Main.StatusMap[i] = Convert.ToInt32(Code.Substring(i,1));
				
			}
		}
		
	}
	
	
	public void ReadRewardMap(string Code)
	{
		// Uses StatusMapCount as its length, which equals RewardMapCount at 120.
		for (int i= 0; i < StatusMapCount; i++)
		{
			if(i<StatusMapCount){
				Main.RewardMap[i] = Convert.ToInt32(Code.Substring(i,1));
				
			}
		}
		
	}
	
	
	public void ReadStatusRewards(string Code)
	{
		// Reads only StatusRewardsCount digits; the remaining slots of the larger Main array keep
		// their values.
		for (int i= 0; i < StatusRewardsCount; i++)
		{
			if(i<StatusRewardsCount){
				Main.StatusRewards[i] = Convert.ToInt32(Code.Substring(i,1));
				
			}
		}
		
	}	
	
	
	public void ReadFigureStatus(string Code)
	{
		for (int i= 0; i < StatusFigureCount; i++)
		{
			if(i<StatusFigureCount){
				Main.StatusFigure[i] = Convert.ToInt32(Code.Substring(i,1));
				
			}
		}
		
	}
	
	
	
	public void ReadPazleStatus(string Code)
	{
		for (int i= 0; i < StatusPazleCount; i++)
		{
			if(i<StatusPazleCount){
				Main.StatusPazle[i] = Convert.ToInt32(Code.Substring(i,1));
				
			}
		}
		
	}
	
	
	public void ReadGemsStatus(string Code)
	{
		// Same one-digit-per-slot rule; the string must hold at least StatusGemsCount characters.
		for (int i= 0; i < StatusGemsCount; i++)
		{
			if(i<StatusGemsCount){
				Main.StatusGems[i] = Convert.ToInt32(Code.Substring(i,1));
				
			}
		}
		
	}

	/// <summary>
	/// Collects characters up to each ';' and stores the parsed number in the next slot, so "5;12;"
	/// sets slots 0 and 1 to 5 and 12. Text after the last ';' is dropped, and an empty entry such
	/// as in ";;" throws FormatException. More entries than Main.rgwByLevelScore has slots also
	/// throw.
	/// </summary>
	public void ByLevelScoreDeserialize(string Code)
	{
		int cur = 0;
		string score = string.Empty;
		for(int i=0; i < Code.Length; i++)
		{
			if(Code[i] != ';')
			{
				score = score+Code[i];
			}
			else
			{
				Main.rgwByLevelScore[cur] = Convert.ToInt32(score);
				++cur;
				score = string.Empty;
			}
		}
	}

	/// <summary>
	/// Writes one entry per map, each followed by ';' so that the last one is kept on reading. The
	/// count comes from the instance held in Main.mSaveLoadXml, not from this object.
	/// </summary>
	public string ByLevelScoreSerialize()
	{
		string Code = string.Empty;
		for ( int i = 0; i < Main.mSaveLoadXml.StatusMapCount; ++i )
		{
			Code+= Main.rgwByLevelScore[i] +";";

		}
		return Code;
	}

}

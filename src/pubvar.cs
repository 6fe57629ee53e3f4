/*
 * Holds static state that every screen shares: layout scaling, text lines read from StrTable.txt
 * beside the assembly, the candidate's details and the session's per-paper results. Scenes read
 * and write these fields directly, so values persist from one scene to the next for the life of
 * the process. AdjScale sets the offsets that the drawing helpers use, and deltaW stays 0 until it
 * runs. cal_grphData turns the counts in oxs into the percentages that the graphs draw.
 */
using UnityEngine;
using System;
using System.IO;

public class pubvar
{
	//layout: every screen is drawn in baseW x baseH, scaled to the screen's height and centred
	public static float baseW=1024.0f;
	public static float baseH=768.0f;
	public static Vector2 scale;
	public static Vector2 pivotPoint;
	public static float deltaW;
	public static float myScreenW;
	public static Color myBlue=new Color(0.0f,0.25f,0.75f,1.0f);
	public static Color mycolor6=new Color(0.2f,0.2f,0.2f,1.0f);

	//strings: line N of StrTable.txt is StrTable[N]
	public static string[] StrTable=Array.ConvertAll(File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(pubvar).Assembly.Location),"StrTable.txt")),s=>s.Replace("\\n","\n"));
	public static string[] testTitles={"","Paper 1: Basic Concepts","Paper 2: Reading","Paper 3: Listening","Paper 4: Writing","Paper 5: Reasoning","Paper 6: Practice"};
	public static string myTitle="Sample Learning";
	public static string myTitle2="Skills Evaluation";
	public static string myTitlePath="Sample Learning\nReport ";
	public static string myCmpNm="Sample Learning ";
	public static string VerStr="Version 2016.1.0";

	//the candidate
	public static string stringOfEmail="";
	public static string myUserName="";
	public static string myFamilyName="";
	public static string myGivenName="";
	public static string myPermit_ID="";
	public static string myGrade="";
	public static string atxt1="";	//certificate code
	public static string atxt2="";	//invigilator
	public static string atxt3="";	//last five digits
	public static int LoginSuccessFlag=0;
	public static int xmode=0;	//2: certification mode

	//the session
	public static bool[] toggleTxt=new bool[7];	//1..6: that paper was taken
	public static int[,] oxs=new int[3,7];	//rows: right, wrong, seconds; column 0: totals
	public static int mypicknum=51;	//questions per paper + 1
	public static int anaSelectItem;
	public static bool anaFlag=true;
	/// <summary>
	/// Date and time come from the local clock, read once when the class is first used.
	/// </summary>
	public static string myServerDate=DateTime.Now.ToString("yyyy-MM-dd");
	public static string myServerTime=DateTime.Now.ToString("HH:mm:ss");
	public static string myMsg="";
	public static bool MyYNdiag;
	public static bool MyYesBtn;
	public static bool upLoadFlag=true;
	public static bool ScoreAlreadySent;
	public static string SaveScoreURL="http://localhost:8080/SaveScore";
	public static string getLastScoreURL="http://localhost:8080/GetLastScore";
	public static int LastScrt1,LastScrt2,LastScrt3,LastScrt4,LastScrt5,LastScrt6;
	public static string LastScrSpt="";
	public static int[] grphData=new int[7];	//each paper's score in percent, for the radar and bar graphs

	public void AdjScale ()
	{
		// Only the height sets the scale, so wider screens gain margin rather than stretch; at
		// 1366x768 the scale is 1, myScreenW is 1366 and deltaW is (1366-1024)/2 = 171.
		scale=new Vector2(Screen.height/baseH,Screen.height/baseH);
		pivotPoint=new Vector2(0.0f,0.0f);
		myScreenW=Screen.width/scale.x;
		deltaW=(myScreenW-baseW)/2;
	}

	public void myDrawYNWin ()
	{
		// The message is drawn as a label that uses the button style, so it gets a framed box.
		GUI.Label(new Rect(deltaW+262.0f,300.0f,500.0f,100.0f),myMsg,GUI.skin.button);
		// Yes closes the dialog and leaves MyYesBtn set for the caller to act on; No only closes
		// it.
		if (GUI.Button(new Rect(deltaW+262.0f,420.0f,200,50),StrTable[1],GUI.skin.button))
		{
			MyYesBtn=true;
			MyYNdiag=false;
		}
		if (GUI.Button(new Rect(deltaW+562.0f,420.0f,200,50),StrTable[2],GUI.skin.button))
		{	MyYNdiag=false; }
	}

	public string pathForDocumentsFile (string filename)
	{
		// DoNotVerify returns the path even when the folder does not exist yet.
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments,Environment.SpecialFolderOption.DoNotVerify),filename);
	}

	public static void LowTitle2 (GUIStyle style)
	{
		// Changes the style that is passed in, so its caller sees the new alignment and size
		// afterwards.
		style.alignment=TextAnchor.MiddleCenter;
		style.fontSize=16;
		GUI.Label(new Rect(deltaW,baseH-35.0f,baseW,30.0f),myCmpNm+"(Sample Evaluation Services) Inc.  "+VerStr,style);
	}

	//0: family name first
	public static string FullName (int order)
	{
		return (order==0)? myFamilyName+" "+myGivenName : myGivenName+" "+myFamilyName;
	}

	public static void cal_grphData ()
	{
		for (int i=1;i<=6;i++)
		{
			// A paper gets a percentage only if it was taken and right plus wrong equals
			// mypicknum-1 (50); the division is integer, so 34 of 50 gives 68, and 10 right plus 5
			// wrong gives 0.
			grphData[i]=(toggleTxt[i]&&oxs[0,i]+oxs[1,i]==mypicknum-1)? Mathf.RoundToInt(100*oxs[0,i]/(mypicknum-1)):0;
		}
	}
}

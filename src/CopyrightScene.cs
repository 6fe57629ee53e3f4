using UnityEngine;
using System.Collections;


public class CopyrightScene : MonoBehaviour 
{
	private string myMsg3;
	private int ttflag;
	
	public Texture2D   gladTexture;
	public Texture2D   PVQCTexture;
	public Texture2D   specIcon;
	public Texture2D   p2Texture;
	public Texture2D   QRpub;
	public Texture2D   QRWeChat;
	public GUISkin	   testGUIskin;
	pubvar myPubvar=new pubvar();
	GUIStyle guiStyle=new GUIStyle();
	GUIStyle guiStyle2=new GUIStyle();
	
	// Use this for initialization
	void Start () 
	{
		myPubvar.AdjScale();
		
		myMsg3="";
		// Stored in the shared pubvar.myMsg, which the back button clears before leaving.
		pubvar.myMsg=pubvar.myTitle+pubvar.StrTable[57]+"\n"+pubvar.myTitle2+"\nhttp://www.sample-learning.example\nWeChat ID:SAMPLE-LEARN";
		pubvar.myMsg=pubvar.myMsg+"\nEmail: service@sample-learning.example";
		
		// Takes four characters from index 8 of VerStr, so VerStr must be at least 12 characters
		// long or Substring throws.
		myMsg3  ="Copyright © 2013~"+pubvar.VerStr.Substring(8,4)+" All rights reserved.\n";
		myMsg3 +=pubvar.myCmpNm+"(Sample Evaluation Services) Inc.\n";
		myMsg3 +=pubvar.VerStr; 
		ttflag=1;
		
	}
	

	void OnApplicationQuit(){ 
		// Quit is blocked only after a login; the quit button sets the flag to 0 first, so its own
		// Application.Quit goes through.
		if (pubvar.LoginSuccessFlag==1)
		{	Application.CancelQuit();	}
		
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake ()
	{
	}
	
	void OnGUI()
	{		
		GUIUtility.ScaleAroundPivot(pubvar.scale,pubvar.pivotPoint);
		GUI.skin=testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW,0.0f,pubvar.baseW,pubvar.baseH),p2Texture);	
		GUI.DrawTexture(new Rect(pubvar.deltaW+910.0f,70.0f,60.0f,60.0f),specIcon);
		GUI.DrawTexture(new Rect(pubvar.deltaW+800.0f,170.0f,134f,72f),PVQCTexture,ScaleMode.ScaleToFit,true);	

		GUI.DrawTexture(new Rect(pubvar.deltaW+640,280,130,140),QRpub,ScaleMode.ScaleToFit,true);	
		GUI.DrawTexture(new Rect(pubvar.deltaW+800,280,130,140),QRWeChat,ScaleMode.ScaleToFit,true);
		
 	    guiStyle.alignment=TextAnchor.MiddleLeft;
 		guiStyle.fontSize=28;
		guiStyle.normal.textColor=pubvar.myBlue;
	    guiStyle.wordWrap = false;
		GUI.Label(new Rect(pubvar.deltaW+240.0f,50.0f,600.0f, 100), pubvar.myTitle+pubvar.StrTable[57],guiStyle);
		
		guiStyle.fontSize=30;
		guiStyle.alignment=TextAnchor.UpperLeft;
		guiStyle.normal.textColor=pubvar.mycolor6;
	    guiStyle.wordWrap = true;
		GUI.Label(new Rect(pubvar.deltaW+70,160,pubvar.baseW-80,610), pubvar.myMsg,guiStyle);
		
		guiStyle.fontSize=28;
		// Drawn over the lower part of the same area as myMsg, starting at y 495.
		GUI.Label(new Rect(pubvar.deltaW+70,495,pubvar.baseW-80,610), myMsg3,guiStyle);
	
		
		guiStyle2=GUI.skin.button;
		guiStyle2.fontSize=32;
		
		// ttflag is set to 1 in Start, so both buttons show from the first frame.
		if(ttflag==1 && GUI.Button(new Rect(pubvar.deltaW+208.0f,625.0f,200,50),pubvar.StrTable[0],guiStyle2))
		{
			pubvar.myMsg="";
			if (pubvar.LoginSuccessFlag==1)
			{	Application.LoadLevel("selecttestScene"); }
			else
			{
				Application.LoadLevel("MainScene");
			}
		}
		
		if(ttflag==1 && GUI.Button(new Rect(pubvar.deltaW+616.0f,625.0f,200,50),pubvar.StrTable[33],guiStyle2))//Quit 離開
		{
			pubvar.LoginSuccessFlag=0;
			Application.Quit(); 
		}
		pubvar.LowTitle2(guiStyle);			
	}
	
	private IEnumerator myWait() 
	{
		yield return new WaitForSeconds(5);
		ttflag=1;
	} 
}

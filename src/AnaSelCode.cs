/*
 * Shows a menu of six analysis entries, one per test, plus a back button guarded by a yes/no
 * dialog. Start fills the captions once from pubvar. OnGUI redraws the menu every frame and greys
 * any entry whose pubvar.toggleTxt flag is off. An enabled entry loads its own scene, "anaT1" to
 * "anaT6". Shared state that other scenes read, such as pubvar.anaSelectItem and the dialog flags,
 * lives in pubvar statics.
 */
using UnityEngine;

public class AnaSelCode : MonoBehaviour 
{
	pubvar myPubvar=new pubvar();

	/// <summary>
	/// Slot 0 is never filled or drawn; slots 1 to 6 match the entry indices used by toggleTxt and
	/// testTitles.
	/// </summary>
	private string [] myTxt={"","","","","","",""}; 	

	public Texture2D   specIcon;
	public Texture2D   p2Texture;
	public Texture2D   t1Icon;
	public Texture2D   t2Icon;
	public Texture2D   t3Icon;
	public GUISkin	   testGUIskin;
	GUIStyle guiStyle=new GUIStyle();
	GUIStyle guiStyle2=new GUIStyle();	
	
	// Use this for initialization
	void Start () 
	{
		pubvar.myScreenW=Screen.width;
		myPubvar.AdjScale();
		
		// Both are reset so that a selection or an open dialog left by an earlier scene does not
		// carry over.
		pubvar.anaSelectItem=0;		
		pubvar.MyYNdiag=false;
		
		for (int i=1;i<=6;i++)
		{
				if (pubvar.toggleTxt[i])
				{
					myTxt[i]=pubvar.testTitles[i];
				}
				else
				{
					myTxt[i]=pubvar.StrTable[169];
				}
		}
		
	}
	

	/// <summary>
	/// Quit requests are cancelled for as long as this scene is active.
	/// </summary>
	void OnApplicationQuit(){ 
		Application.CancelQuit();	
	}	
	
	// Update is called once per frame
	void Update () 
	{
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
		
 	    guiStyle.alignment=TextAnchor.MiddleCenter;
 		guiStyle.fontSize=24;
	    guiStyle.wordWrap = false;
	    guiStyle.normal.textColor=pubvar.myBlue;	
		GUI.Label(new Rect(pubvar.deltaW+250.0f,50.0f,600.0f, 100), pubvar.myTitle+pubvar.StrTable[57],guiStyle);
		
		guiStyle.fontSize=36;
		guiStyle.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(pubvar.deltaW, 155.0f, pubvar.baseW, 45.0f),pubvar.StrTable[44],guiStyle);
	
		
		// GUIStyle is a reference type, so this aliases the skin's own button style. The size and
		// alignment set next apply to every skin button drawn afterwards, including the back
		// button.
		guiStyle2=GUI.skin.button;
		guiStyle2.fontSize=32;
		guiStyle2.alignment=TextAnchor.MiddleLeft;
		
		// The skin's normal text color is changed per entry, so the original is kept here and
		// restored after the six buttons.
		Color tmpcolor=GUI.skin.button.normal.textColor;
		if (pubvar.toggleTxt[1])
		{  	GUI.skin.button.normal.textColor=tmpcolor;}
		else{ 	GUI.skin.button.normal.textColor=Color.gray;}

		
		// X is deltaW plus a quarter of baseW, with half of baseW as width, which centres each
		// button; rows step 60 units down from 200. A disabled entry still records its index in
		// anaSelectItem but loads no scene.
		if (GUI.Button(new Rect(pubvar.deltaW+(pubvar.baseW)/4, 200.0f, pubvar.baseW/2,50), new GUIContent(myTxt[1],t1Icon)))
		{
			pubvar.anaSelectItem=1;
			if (pubvar.toggleTxt[1])
			{ 	Application.LoadLevel("anaT1"); }
		}
		
		if (pubvar.toggleTxt[2])
		{  	GUI.skin.button.normal.textColor=tmpcolor;}
		else{ 	GUI.skin.button.normal.textColor=Color.gray;}
		
		if (GUI.Button(new Rect(pubvar.deltaW+(pubvar.baseW)/4, 260.0f, pubvar.baseW/2,50), new GUIContent(myTxt[2],t2Icon)))
		{
			pubvar.anaSelectItem=2;
			if (pubvar.toggleTxt[2]){ 	Application.LoadLevel("anaT2"); }
		}
		
		if (pubvar.toggleTxt[3])
		{  	GUI.skin.button.normal.textColor=tmpcolor;}
		else{ 	GUI.skin.button.normal.textColor=Color.gray;}
				
		if (GUI.Button(new Rect(pubvar.deltaW+(pubvar.baseW)/4, 320.0f, pubvar.baseW/2,50), new GUIContent(myTxt[3],t3Icon)))
		{
			pubvar.anaSelectItem=3;
			if (pubvar.toggleTxt[3]){	Application.LoadLevel("anaT3");	}
		}
		
		if (pubvar.toggleTxt[4])
		{  	GUI.skin.button.normal.textColor=tmpcolor;}
		else{ 	GUI.skin.button.normal.textColor=Color.gray;}
		
		if (GUI.Button(new Rect(pubvar.deltaW+(pubvar.baseW)/4, 380.0f, pubvar.baseW/2,50), new GUIContent(myTxt[4],t3Icon)))
		{
			pubvar.anaSelectItem=4;
			if (pubvar.toggleTxt[4]){	Application.LoadLevel("anaT4");	}
		}
		
		
		if (pubvar.toggleTxt[5])
		{  	GUI.skin.button.normal.textColor=tmpcolor;}
		else{ 	GUI.skin.button.normal.textColor=Color.gray;}
		
		if (GUI.Button(new Rect(pubvar.deltaW+(pubvar.baseW)/4, 440.0f, pubvar.baseW/2,50), new GUIContent(myTxt[5],t3Icon)))
		{
			pubvar.anaSelectItem=5;
			if (pubvar.toggleTxt[5]){	Application.LoadLevel("anaT5");	}
		}	
		
		
		if (pubvar.toggleTxt[6])
		{  	GUI.skin.button.normal.textColor=tmpcolor;}
		else{ 	GUI.skin.button.normal.textColor=Color.gray;}
		
		if (GUI.Button(new Rect(pubvar.deltaW+(pubvar.baseW)/4, 500.0f, pubvar.baseW/2,50), new GUIContent(myTxt[6],t3Icon)))
		{
			pubvar.anaSelectItem=6;
			if (pubvar.toggleTxt[6]){	Application.LoadLevel("anaT6");	}
		}	
		
		GUI.skin.button.normal.textColor=tmpcolor;
		
		
		guiStyle2.alignment=TextAnchor.MiddleCenter;
		if (GUI.Button(new Rect(pubvar.deltaW+412.0f,625.0f,200,50),pubvar.StrTable[0],guiStyle2))
		{pubvar.MyYNdiag=true;}

		// While the flag stays set, the dialog is drawn every frame with message StrTable[168].
		if (pubvar.MyYNdiag)
		  {
		 	pubvar.myMsg = pubvar.StrTable[168];
		 	myPubvar.myDrawYNWin();
		  }  
		  
		  // The flag is cleared before loading so it is no longer set when another scene reads it.
		  if (pubvar.MyYesBtn)
		  {
		  	pubvar.MyYesBtn=false;
		  	Application.LoadLevel("selecttestScene");
		  }
		  
		pubvar.LowTitle2(guiStyle);			
	}
	
}

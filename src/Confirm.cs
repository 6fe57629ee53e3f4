/*
 * Shows the entered details (email, atxt3, full name and title) so the user can check them before
 * going on. Each frame OnGUI draws the labels and a checkbox, and the confirm button appears only
 * once the box is ticked. Confirm loads selecttestScene, while the back button returns to
 * MainScene.
 */
using UnityEngine;

public class Confirm : MonoBehaviour 
{
	public GUISkin	   testGUIskin;
	public Texture2D   specIcon;
	public Texture2D   p2Texture;
	pubvar myPubvar=new pubvar();
	
	private bool mychkbox;
	
	GUIStyle guiStyle=new GUIStyle();
	GUIStyle guiSty2=new GUIStyle();
	GUIStyle guiSty3=new GUIStyle();
	
	// Use this for initialization
	void Start () 
	{
		pubvar.myScreenW=Screen.width;
		myPubvar.AdjScale();
		// The checkbox starts unticked each time the scene opens, so the confirm button stays
		// hidden until the user ticks it again.
		mychkbox=false;
	}
	
	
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
		GUI.Label(new Rect(pubvar.deltaW+250.0f,55.0f,600.0f, 40), pubvar.myTitle+pubvar.StrTable[57],guiStyle);
		
		guiStyle.alignment=TextAnchor.MiddleLeft;
		guiStyle.fontSize=30;		
		GUI.Label(new Rect(pubvar.deltaW+440.0f,105.0f,550.0f, 40), pubvar.StrTable[173],guiStyle); //確 認
		
		GUI.Label(new Rect(pubvar.deltaW+40.0f,200.0f,550.0f, 40), "1:"+pubvar.StrTable[74]+pubvar.stringOfEmail,guiStyle);//email = 
		GUI.Label(new Rect(pubvar.deltaW+40.0f,260.0f,550.0f, 40), "2:"+pubvar.StrTable[5]+pubvar.atxt3,guiStyle);    //;5碼 = 
		GUI.Label(new Rect(pubvar.deltaW+40.0f,320.0f,550.0f, 40), "3:"+pubvar.StrTable[175]+pubvar.FullName(0),guiStyle);//使用者名字 = 
		guiSty2.fontSize=18;
		guiSty2.normal.textColor=Color.red;
		GUI.Label(new Rect(pubvar.deltaW+40.0f,365.0f,550.0f, 40), pubvar.StrTable[177],guiSty2);
		GUI.Label(new Rect(pubvar.deltaW+40.0f,410.0f,550.0f, 80), "4:"+pubvar.StrTable[176]+	pubvar.myTitle,guiStyle);
		
		// This aliases the skin's button style, so the font size change applies to the skin
		// itself.
		guiSty3=GUI.skin.button;
		guiSty3.fontSize=32;
		mychkbox=GUI.Toggle(new Rect(pubvar.deltaW+40,520,40,40),mychkbox, pubvar.StrTable[174],testGUIskin.customStyles[0]);
		
		
		// Because of short-circuit evaluation, GUI.Button is not called at all while the box is
		// unticked, so the button is neither drawn nor clickable.
		if (mychkbox&&GUI.Button(new Rect(pubvar.deltaW+208.0f,625.0f,200,50),pubvar.StrTable[32],guiSty3))
		{Application.LoadLevel("selecttestScene");}
		
		if (GUI.Button(new Rect(pubvar.deltaW+616.0f,625.0f,200,50),pubvar.StrTable[0],guiSty3))
		{ Application.LoadLevel("MainScene"); }
		
		pubvar.LowTitle2(guiStyle);			
	}
}

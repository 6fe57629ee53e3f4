/*
 * Builds and shows the final score report for the six tests and uploads the scores to a server.
 * Awake assembles the report from pubvar.oxs and totals column 0. Start then posts the scores
 * unless pubvar.ScoreAlreadySent is set, and the result decides sendStatus and the red message
 * myMsg2. OnGUI shows either a single ReConfirmScene button, when xmode is 2, sendStatus holds and
 * all five later tests passed, or buttons that reset scores, open analysis or show graphs.
 */
using UnityEngine;
using System.Collections;

public class FinalScoreCode : MonoBehaviour 
{ 
    /// <summary>
    /// Starts true and turns false only when the upload fails or the server answers with a leading
    /// '-'.
    /// </summary>
    private bool sendStatus;
	pubvar myPubvar=new pubvar();
	HHFtimer myTimer=new HHFtimer();
	public string finalstr;

	private bool pass1;
	/// <summary>
	/// Counts how many of tests 2 to 6 reached 70 percent; only the value 5 unlocks the closing
	/// text and the ReConfirmScene button.
	/// </summary>
	private int pass5;

	public   Texture2D   specIcon;
	public   Texture2D   p2Texture;
	public   GUISkin	   testGUIskin;
	public   string 	   stringOfKeyin;
	
	GUIStyle guiStyle=new GUIStyle();
	GUIStyle guiStyle2=new GUIStyle();	
	string myMsg2="";
	
	// Use this for initialization
	void Start () 
	{
		myPubvar.AdjScale();
		sendStatus=true;
		if (!pubvar.ScoreAlreadySent)
		{	StartCoroutine(SaveScoreToDB()); }
	}
	

	void OnApplicationQuit(){ 
			Application.CancelQuit();	
	}	
	
	void Update () {	}
	
	void Awake ()
	{
		pass1=false;
		pass5=0;
		finalstr=pubvar.myServerDate+" "+pubvar.myServerTime+"("+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+") "+pubvar.StrTable[121]+"\n";

		if (pubvar.xmode==2) 
		{
			finalstr=finalstr+pubvar.StrTable[4]+pubvar.atxt2+"\n";
			finalstr=finalstr+pubvar.StrTable[3]+pubvar.atxt1+"\n";
		}
		
		// Column 0 collects totals: row 0 the summed scores of completed tests, row 2 the summed
		// time of every test that was run.
		pubvar.oxs[0,0]=0;
		pubvar.oxs[2,0]=0;
		for (int i=1;i<=6;i++)
		{
			if (pubvar.toggleTxt[i])	//有一份試卷
			{
				// A test counts as completed only when its rows 0 and 1 add up to mypicknum - 1;
				// otherwise its scores are zeroed, but its time is still added.
				if (pubvar.oxs[0,i]+pubvar.oxs[1,i]==pubvar.mypicknum-1)
				{
					// The argument is already a string, so the ### pattern has no effect and the
					// value is only right-aligned to three characters ("7" becomes "  7").
					// Example: with mypicknum 11 and row 0 equal to 7, the rate is 100*7/10 = 70.
					finalstr=finalstr+pubvar.StrTable[58] +i+pubvar.StrTable[59] + "<color=blue>"+ 
								string.Format("{0,3:###}", Mathf.RoundToInt(100*pubvar.oxs[0,i]/(pubvar.mypicknum-1)).ToString())
								+"</color>"	+pubvar.StrTable[166]+pubvar.StrTable[60]+myTimer.timeStr(pubvar.oxs[2,i])+" ";
					if (i==1) 
					{
						// Test 1 passes at 40 percent; the others need 70.
						pass1=(Mathf.RoundToInt(100*pubvar.oxs[0,i]/(pubvar.mypicknum-1))>=40);
						finalstr+= (pass1)? pubvar.StrTable[160]:pubvar.StrTable[161]; 
					}
					else
					{
						finalstr+= (Mathf.RoundToInt(100*pubvar.oxs[0,i]/(pubvar.mypicknum-1))>=70)? pubvar.StrTable[160]:pubvar.StrTable[161];
						pass5+=(Mathf.RoundToInt(100*pubvar.oxs[0,i]/(pubvar.mypicknum-1))>=70)? 1:0;
					}
					
					pubvar.oxs[0,0]+=pubvar.oxs[0,i];
					pubvar.oxs[2,0]+=pubvar.oxs[2,i];
				} 
				else	//有一份試卷,但是沒答對次數不匹配
				{
					finalstr=finalstr+pubvar.StrTable[58]+i+pubvar.StrTable[61]+myTimer.timeStr(pubvar.oxs[2,i]); 
					pubvar.oxs[0,i]=0;					//繳卷沒完成,所以沒得分
					pubvar.oxs[1,i]=0;
					pubvar.oxs[2,0]+=pubvar.oxs[2,i];
				}
			}
			else
			{
				finalstr=finalstr+pubvar.StrTable[58]+i+pubvar.StrTable[62];//試卷i:未執行測驗
			}
		}
		
		// The closing text needs all five later tests passed; StrTable[163] is added only when
		// test 1 also passed.
		if (pass1&&pass5==5)
		{
			finalstr=finalstr+"\n"+pubvar.StrTable[162]+pubvar.StrTable[163]+pubvar.StrTable[164]+pubvar.StrTable[165];
		}
		if (!pass1&&pass5==5)
		{
			finalstr=finalstr+"\n"+pubvar.StrTable[162]+pubvar.StrTable[164]+pubvar.StrTable[165];
		}
		
		finalstr=finalstr+pubvar.StrTable[64]+myTimer.timeStr(pubvar.oxs[2,0]);
		pubvar.cal_grphData();
    }
	
	void OnGUI()
	{		
		GUIUtility.ScaleAroundPivot(pubvar.scale,pubvar.pivotPoint);
		GUI.skin=testGUIskin;
		GUI.DrawTexture(new Rect(pubvar.deltaW,0.0f,pubvar.baseW,pubvar.baseH),p2Texture);	
		GUI.DrawTexture(new Rect(pubvar.deltaW+910.0f,70.0f,60.0f,60.0f),specIcon);
		
 	    guiStyle.alignment=TextAnchor.MiddleCenter;
 		guiStyle.fontSize=24;
		guiStyle.normal.textColor=pubvar.myBlue;
		GUI.Label(new Rect(pubvar.deltaW+250.0f,55.0f,600.0f, 40), pubvar.myTitle+pubvar.StrTable[57],guiStyle);
		
		guiStyle.fontSize=36;
		GUI.Label(new Rect(pubvar.deltaW+330.0f,105.0f,350.0f, 40), pubvar.StrTable[65],guiStyle);
		
		guiStyle.richText=true;
		guiStyle.alignment=TextAnchor.UpperLeft;
		guiStyle.fontSize=22;
	    guiStyle.wordWrap = true;
		GUI.Label(new Rect(pubvar.deltaW+40,160,pubvar.baseW-80,475), finalstr,guiStyle);
		
		
	    guiStyle.wordWrap = true;
	    guiStyle.normal.textColor=Color.red;
		GUI.Label(new Rect(pubvar.deltaW+40,520,pubvar.baseW-60,80), myMsg2,guiStyle);
		guiStyle.normal.textColor=pubvar.mycolor6;
		
		guiStyle2=GUI.skin.button;
		guiStyle2.fontSize=32;
		if (sendStatus&&pubvar.xmode==2&&pass5==5)
		{
				if (GUI.Button(new Rect(pubvar.deltaW+718.0f,625.0f,200,50),pubvar.StrTable[0],guiStyle2))
				{ Application.LoadLevel("ReConfirmScene"); }		
		}
		else
		{
				if (GUI.Button(new Rect(pubvar.myScreenW-(pubvar.myScreenW/6+45), 625.0f, pubvar.myScreenW/6,50),pubvar.StrTable[0],guiStyle2))
				{
					// All three rows of every column, totals included, are reset so the next round
					// starts from zero.
					for (int i=0;i<=6;i++) 
					{
						pubvar.oxs[0,i]=0;
						pubvar.oxs[1,i]=0;
						pubvar.oxs[2,i]=0;
					}
					Application.LoadLevel("selecttestScene");
				}
				if (pubvar.anaFlag&&GUI.Button(new Rect(pubvar.deltaW+106.0f,625.0f,200,50),pubvar.StrTable[66],guiStyle2))
				{Application.LoadLevel("anasel"); }
			if (GUI.Button(new Rect(pubvar.myScreenW-(pubvar.myScreenW/6+45),505.0f,pubvar.myScreenW/6,50),pubvar.StrTable[199],guiStyle2))//"廣角圖"
			{
				// Marking the scores as sent keeps Start from uploading them again when this scene
				// is reopened after the graph.
				pubvar.ScoreAlreadySent=true;
				Application.LoadLevel("radargraph6");
			}
			if (GUI.Button(new Rect(pubvar.myScreenW-(pubvar.myScreenW/6+45),565.0f,pubvar.myScreenW/6,50),pubvar.StrTable[200],guiStyle2))//"長條圖"
			{
				pubvar.ScoreAlreadySent=true;
				Application.LoadLevel("bargraph6");
			}
			
		}
		guiStyle.wordWrap = false;
		pubvar.LowTitle2(guiStyle);			
	}
	
	IEnumerator SaveScoreToDB() 
	{
		// With upLoadFlag off, nothing is sent and sendStatus stays true.
		if (pubvar.upLoadFlag)
		{
			WWWForm form = new WWWForm();
			form.AddField ("permit_ID",pubvar.myPermit_ID);			
			form.AddField ("auth_ID","0");
			form.AddField ("xgrade",pubvar.myGrade);
			form.AddField ("s1",pubvar.oxs[0,1]);
			form.AddField ("s2",pubvar.oxs[0,2]);
			form.AddField ("s3",pubvar.oxs[0,3]);
			form.AddField ("s4",pubvar.oxs[0,4]);
			form.AddField ("s5",pubvar.oxs[0,5]);
			form.AddField ("s6",pubvar.oxs[0,6]);
			// s7 and s8 are always sent as 0; sTotal carries the column 0 total built in Awake.
			form.AddField ("s7",0);
			form.AddField ("s8",0);
			form.AddField ("sTotal",pubvar.oxs[0,0]);
			form.AddField ("xSpent",myTimer.timeStr(pubvar.oxs[2,0]));
			if (pubvar.xmode==2) 
			{
				form.AddField ("xCert",pubvar.atxt1);
				form.AddField ("xinvigi",pubvar.atxt2);
				form.AddField ("xfive",pubvar.atxt3);
			}
			else 
			{
				form.AddField ("xCert","");
				form.AddField ("xinvigi","");
				form.AddField ("xfive","");
			}
			
			WWW www=new WWW(pubvar.SaveScoreURL,form);
			
			yield return www;
			
			// check for errors
			if (!string.IsNullOrEmpty (www.error))
			{
				sendStatus=false;
				if (pubvar.xmode==2) 
				{ 
					string   titlePath   =   pubvar.myTitlePath.Replace("\n"," "); 
					// The file name joins the title path (line breaks replaced), the server date,
					// the user name and the server time without separators, so "14:05:09" gives
					// "140509"; myServerTime needs at least eight characters.
					string xpath=titlePath+pubvar.myServerDate+pubvar.myUserName+pubvar.myServerTime.Substring(0,2)+pubvar.myServerTime.Substring(3,2)+pubvar.myServerTime.Substring(6,2)+".PNG"; 
					Application.CaptureScreenshot(myPubvar.pathForDocumentsFile(xpath));
					myMsg2=myMsg2+ pubvar.StrTable[68]+myPubvar.pathForDocumentsFile("");	//<Report> is stored in documents folder.
				}
				if (pubvar.xmode!=2) { myMsg2+=pubvar.StrTable[170];}

			}
			else
			{
				myMsg2=pubvar.StrTable[67];
				// A response starting with '-' is handled like a transfer error, after
				// StrTable[67] has already been placed in myMsg2.
				if (www.text[0]=='-') 
					{
						sendStatus=false;
						if (pubvar.xmode==2) 
						{ 
							string   titlePath   =   pubvar.myTitlePath.Replace("\n"," "); 
							string xpath=titlePath+pubvar.myServerDate+pubvar.myUserName+pubvar.myServerTime.Substring(0,2)+pubvar.myServerTime.Substring(3,2)+pubvar.myServerTime.Substring(6,2)+".PNG"; 
							Application.CaptureScreenshot(myPubvar.pathForDocumentsFile(xpath));
							myMsg2=myMsg2+ pubvar.StrTable[68]+myPubvar.pathForDocumentsFile("");	//<Report> is stored in documents folder.
						}
						if (pubvar.xmode!=2) { myMsg2+=pubvar.StrTable[170];}

						}
				else 
						{
						sendStatus=true;
						pubvar.ScoreAlreadySent=true;
						myMsg2+=pubvar.StrTable[69];
						}
			}
		}
	}
	
	/// <summary>
	/// Fetches the previous scores into pubvar.LastScrt1 to LastScrt6 and LastScrSpt. LastScrt1
	/// becomes -2 on a transfer error and -1 when the answer has four characters or fewer.
	/// </summary>
	public IEnumerator getLastScore() 
	{
		
		string tmp2="";
		WWWForm form2 = new WWWForm();
		form2.AddField ("permit_ID",pubvar.myPermit_ID);
		form2.AddField ("xgrade",pubvar.myGrade);

		form2.AddField ("certscodeid",pubvar.atxt1);
		form2.AddField ("invigilator",pubvar.atxt2);
		form2.AddField ("LastFive",pubvar.atxt3);
			
		WWW www2=new WWW(pubvar.getLastScoreURL,form2);
		yield return www2;

		// check for errors
		if (www2.error != null)
		{
			pubvar.LastScrt1=-2;	//Transfer error
		}
		else
		{
			tmp2=www2.text;	
			
			if (tmp2.Length>4)
			{
				// Drops two characters from each end, splits on commas, then trims one character
				// from each end of fields 0 to 2 and 9. Fields 3 to 8 must parse as integers, so
				// the answer needs at least ten fields.
				tmp2=tmp2.Substring(2,tmp2.Length-4);
				string[] fields=tmp2.Split(',');
				for (int i=0;i<3;i++) 
				{
					fields[i]=fields[i].Substring(1,fields[i].Length-2);
				}
				fields[9]=fields[9].Substring(1,fields[9].Length-2);

				pubvar.LastScrt1=int.Parse(fields[3]);
				pubvar.LastScrt2=int.Parse(fields[4]);
				pubvar.LastScrt3=int.Parse(fields[5]);
				pubvar.LastScrt4=int.Parse(fields[6]);
				pubvar.LastScrt5=int.Parse(fields[7]);
				pubvar.LastScrt6=int.Parse(fields[8]);				
				pubvar.LastScrSpt=fields[9];
			}
			else
			{
				pubvar.LastScrt1=-1;	//nodata
			}
		}
	}
	
}

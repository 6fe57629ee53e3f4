/*
 * Drives whole scenes through Player and checks both the printed text and the pubvar statics they
 * leave behind. Because pubvar and Console are process-wide, tests run one at a time, and
 * SceneTest resets the shared fields before each test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test starts a new session and reads what the screens print.
public abstract class SceneTest
{
	StringWriter shown=new StringWriter();

	protected SceneTest ()
	{
		// Everything the stub GUI prints goes into this buffer, which Shown reads.
		Console.SetOut(shown);
		pubvar.toggleTxt=new bool[7];
		pubvar.oxs=new int[3,7];
		pubvar.xmode=0;
		pubvar.LoginSuccessFlag=0;
		pubvar.anaFlag=true;
		// Off, so these screens never post to a score server; UploadTests turns it back on.
		pubvar.upLoadFlag=false;
		pubvar.ScoreAlreadySent=false;
		Application.quitRequested=false;
	}

	// paper i taken: right and wrong answers, seconds spent
	protected static void Paper (int i,int right,int wrong,int seconds)
	{
		pubvar.toggleTxt[i]=true;
		pubvar.oxs[0,i]=right;
		pubvar.oxs[1,i]=wrong;
		pubvar.oxs[2,i]=seconds;
	}

	// what was printed since the last call
	protected string Shown ()
	{
		string text=shown.ToString();
		// Clearing the buffer lets the next call report only the newer output.
		shown.GetStringBuilder().Clear();
		return text;
	}
}

public class ScreenTests : SceneTest
{
	[Fact]
	public void FinalScoreReportsEachPaper ()
	{
		// 20 of 50 is 40% and passes; 35 is 70% and 34 is 68%, one passing and one failing; paper
		// 4 answers only 15 of 50, so it counts as not completed.
		Paper(1,20,30,600);
		Paper(2,35,15,60);
		Paper(3,34,16,61);
		Paper(4,10,5,300);
		FinalScoreCode screen=(FinalScoreCode)Player.Load("FinalScore");
		Assert.Contains("\nPaper 1: score <color=blue> 40</color>%, time 00:10:00 pass",screen.finalstr);
		Assert.Contains("\nPaper 2: score <color=blue> 70</color>%, time 00:01:00 pass",screen.finalstr);
		Assert.Contains("\nPaper 3: score <color=blue> 68</color>%, time 00:01:01 fail",screen.finalstr);
		// Total time is 600+60+61+300 = 1021 seconds, which is 00:17:01, so the incomplete paper's
		// time still counts.
		Assert.Contains("\nPaper 4: not completed, time 00:05:00\nPaper 5: not taken\nPaper 6: not taken\nTotal time: 00:17:01",screen.finalstr);
		Assert.DoesNotContain("Congratulations",screen.finalstr);
		Assert.Equal(0,pubvar.oxs[0,4]);
		// The screen clears the incomplete paper's right count, so the total is 20+35+34 = 89.
		Assert.Equal(89,pubvar.oxs[0,0]);
		Assert.Equal(new[]{0,40,70,68,0,0,0},pubvar.grphData);
	}

	[Theory]
	[InlineData(20,"Congratulations! You have passed paper 1 and papers 2 to 6: ")]
	[InlineData(19,"Congratulations! You have passed papers 2 to 6: ")]
	public void FinalScoreCertifiesPapers2To6 (int paper1Right,string message)
	{
		pubvar.xmode=2;
		pubvar.atxt1="C-77";
		pubvar.atxt2="Lin";
		// Paper 1 at 20 of 50 gives 40% and is named in the message; at 19 it gives 38% and is
		// left out.
		Paper(1,paper1Right,50-paper1Right,60);
		for (int i=2;i<=6;i++) Paper(i,35,15,60);
		FinalScoreCode screen=(FinalScoreCode)Player.Load("FinalScore");
		Assert.Contains(" Final score report\nInvigilator: Lin\nCertificate code: C-77\n",screen.finalstr);
		Assert.Contains("\n"+message,screen.finalstr);
	}

	[Fact]
	public void FinalScoreButtonsLeadOn ()
	{
		Paper(2,35,15,60);
		Player.Click(Player.Load("FinalScore"),"Return");
		Assert.Equal("selecttestScene",Application.loadedLevelName);
		// Return resets every result to zero.
		Assert.Equal(new int[3,7],pubvar.oxs);
		Player.Click(Player.Load("FinalScore"),"Analysis");
		Assert.Equal("anasel",Application.loadedLevelName);
		Player.Click(Player.Load("FinalScore"),"Radar graph");
		Assert.Equal("radargraph6",Application.loadedLevelName);
		// In these tests the graph buttons only mark the score as sent, because upLoadFlag is off.
		Assert.True(pubvar.ScoreAlreadySent);
		pubvar.ScoreAlreadySent=false;
		Player.Click(Player.Load("FinalScore"),"Bar graph");
		Assert.Equal("bargraph6",Application.loadedLevelName);
		Assert.True(pubvar.ScoreAlreadySent);
		pubvar.anaFlag=false;
		Shown();
		Player.Load("FinalScore");
		// With anaFlag off the Analysis button is not drawn.
		Assert.DoesNotContain("[Analysis]",Shown());

		pubvar.xmode=2;
		for (int i=2;i<=6;i++) Paper(i,35,15,60);
		Shown();
		MonoBehaviour screen=Player.Load("FinalScore");
		// In certification mode with papers 2 to 6 passed, Return is the last button drawn,
		// followed by the footer from LowTitle2.
		Assert.EndsWith("[Return]\nSample Learning (Sample Evaluation Services) Inc.  Version 2016.1.0\n",Shown());
		Player.Click(screen,"Return");
		Assert.Equal("ReConfirmScene",Application.loadedLevelName);
	}

	[Fact]
	public void AnaselOpensTakenPapers ()
	{
		pubvar.toggleTxt[2]=true;
		MonoBehaviour screen=Player.Load("anasel");
		// Only paper 2 was taken, so the papers on either side show the placeholder text.
		Assert.Contains("[(not taken)]\n[Paper 2: Reading]\n[(not taken)]",Shown());
		// Two buttons share this text, and the stub clears click at the first match, so only item
		// 1 is pressed and the scene stays.
		Player.Click(screen,"(not taken)");
		Assert.Equal(1,pubvar.anaSelectItem);
		Assert.Equal("anasel",Application.loadedLevelName);
		Player.Click(screen,"Paper 2: Reading");
		Assert.Equal("anaT2",Application.loadedLevelName);

		screen=Player.Load("anasel");
		Shown();
		Player.Click(screen,"Return");
		// Return opens a yes/no dialog instead of leaving the scene.
		Assert.Contains("Leave the analysis?\n[Yes]\n[No]",Shown());
		Player.Click(screen,"No");
		Assert.False(pubvar.MyYNdiag);
		Assert.Equal("anasel",Application.loadedLevelName);
		Player.Click(screen,"Return");
		Player.Click(screen,"Yes");
		Assert.Equal("selecttestScene",Application.loadedLevelName);
	}

	[Fact]
	public void ConfirmGoesOnOnceTicked ()
	{
		pubvar.stringOfEmail="mei@example.com";
		pubvar.atxt3="12345";
		pubvar.myFamilyName="Chen";
		pubvar.myGivenName="Mei";
		MonoBehaviour screen=Player.Load("Confirm");
		string text=Shown();
		Assert.Contains("1:Email = mei@example.com\n2:Last five digits = 12345\n3:User name = Chen Mei\n",text);
		Assert.Contains("4:Test: Sample Learning\n",text);
		Assert.DoesNotContain("[Go on to the tests]",text);
		// The button is not drawn yet, so no button takes the click and Click then clears it.
		Player.Click(screen,"Go on to the tests");
		Assert.Equal("Confirm",Application.loadedLevelName);
		Player.Click(screen,"These details are correct");
		Player.Click(screen,"Go on to the tests");
		Assert.Equal("selecttestScene",Application.loadedLevelName);
		Player.Click(Player.Load("Confirm"),"Return");
		Assert.Equal("MainScene",Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1,"selecttestScene")]
	[InlineData(0,"MainScene")]
	public void CopyrightReturnsByLogin (int login,string level)
	{
		pubvar.LoginSuccessFlag=login;
		MonoBehaviour screen=Player.Load("CopyrightScene");
		Assert.Contains("Copyright © 2013~2016 All rights reserved.\nSample Learning (Sample Evaluation Services) Inc.\n",Shown());
		Player.Click(screen,"Return");
		Assert.Equal(level,Application.loadedLevelName);
	}

	[Fact]
	public void CopyrightQuitLogsOutAndStops ()
	{
		pubvar.LoginSuccessFlag=1;
		Player.Click(Player.Load("CopyrightScene"),"Quit");
		// Quit logs out first, so OnApplicationQuit no longer cancels it and quitRequested stays
		// set.
		Assert.Equal(0,pubvar.LoginSuccessFlag);
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData("anasel")]
	[InlineData("Confirm")]
	[InlineData("FinalScore")]
	[InlineData("CopyrightScene")]
	public void QuitIsCancelledWhileLoggedIn (string scene)
	{
		pubvar.LoginSuccessFlag=1;
		MonoBehaviour screen=Player.Load(scene);
		// The quit is requested and its message sent by hand, as Player.Click would do, to check
		// that a logged-in user cancels it.
		Application.Quit();
		screen.SendMessage("OnApplicationQuit");
		Assert.False(Application.quitRequested);
	}
}

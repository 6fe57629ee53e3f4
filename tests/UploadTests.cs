using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The score server stand-in on a port of its own, started as a user starts it before the player.
public class ScoreServerFixture : IDisposable
{
	/// <summary>
	/// Output is redirected so the constructor and the tests can read the server's log lines.
	/// </summary>
	public Process server=Process.Start(new ProcessStartInfo("dotnet",Path.Combine(AppContext.BaseDirectory,"ScoreServer.dll")+" http://localhost:18080/"){RedirectStandardOutput=true});

	public ScoreServerFixture ()
	{	server.StandardOutput.ReadLine(); }

	public void Dispose ()
	{	server.Kill(); }
}

public class UploadTests : SceneTest, IClassFixture<ScoreServerFixture>
{
	Process server;

	public UploadTests (ScoreServerFixture fixture)
	{
		server=fixture.server;
		pubvar.upLoadFlag=true;
		pubvar.SaveScoreURL="http://localhost:18080/SaveScore";
		pubvar.getLastScoreURL="http://localhost:18080/GetLastScore";
		pubvar.myGrade="G7";
	}

	[Fact]
	public void FinalScoreIsUploadedOnce ()
	{
		pubvar.myPermit_ID="P-1";
		for (int i=1;i<=6;i++) Paper(i,30+i,20-i,100*i);
		Player.Load("FinalScore");
		Assert.Contains("The score server replied. The score is saved.",Shown());
		string row;
		// Earlier tests may have logged rows already, so lines are skipped until the one for this
		// permit.
		do { row=server.StandardOutput.ReadLine(); } while (!row.Contains("permit_ID=P-1&"));
		// Scores are 31 to 36 and total 201, and the time is 100+200+...+600 = 2100 seconds, which
		// is 00:35:00, with the colons form-encoded as %3a.
		Assert.Contains("&s1=31&s2=32&s3=33&s4=34&s5=35&s6=36&s7=0&s8=0&sTotal=201&xSpent=00%3a35%3a00&",row);
		Assert.True(pubvar.ScoreAlreadySent);
		Player.Load("FinalScore");
		// ScoreAlreadySent stops a second upload.
		Assert.DoesNotContain("The score server replied.",Shown());
	}

	[Fact]
	public void RefusedUploadKeepsTheReport ()
	{
		// An empty permit_ID makes the server refuse the row.
		pubvar.myPermit_ID="";
		pubvar.xmode=2;
		pubvar.myUserName="mei";
		pubvar.myServerDate="2026-12-11";
		pubvar.myServerTime="10:20:30";
		for (int i=2;i<=6;i++) Paper(i,35,15,60);
		Player.Load("FinalScore");
		string text=Shown();
		pubvar paths=new pubvar();
		Assert.Contains("<Report> is stored in documents folder: "+paths.pathForDocumentsFile(""),text);
		// The report file name is made from the title, date, user name and time set above; it is
		// deleted so repeated runs start clean.
		string report=paths.pathForDocumentsFile("Sample Learning Report 2026-12-11mei102030.PNG");
		Assert.True(File.Exists(report));
		File.Delete(report);
		Assert.Contains("[Radar graph]",text);

		pubvar.xmode=0;
		Player.Load("FinalScore");
		Assert.Contains("The score server replied. The score could not be uploaded.",Shown());
	}

	[Fact]
	public void UnreachableServerFailsTheUpload ()
	{
		pubvar.myPermit_ID="P-1";
		// Nothing listens on 18081, so the post fails and the score stays unsent.
		pubvar.SaveScoreURL="http://localhost:18081/SaveScore";
		Player.Load("FinalScore");
		Assert.Contains("\nThe score could not be uploaded.",Shown());
		Assert.False(pubvar.ScoreAlreadySent);
	}

	[Fact]
	public void LastScoreIsReadBack ()
	{
		pubvar.myPermit_ID="P-2";
		// Loading the scene uploads this row, so getLastScore can read back scores 41 to 46 and
		// 10+20+...+60 = 210 seconds, which is 00:03:30.
		for (int i=1;i<=6;i++) Paper(i,40+i,10-i,10*i);
		FinalScoreCode screen=(FinalScoreCode)Player.Load("FinalScore");
		screen.StartCoroutine(screen.getLastScore());
		Assert.Equal(new[]{41,42,43,44,45,46},new[]{pubvar.LastScrt1,pubvar.LastScrt2,pubvar.LastScrt3,pubvar.LastScrt4,pubvar.LastScrt5,pubvar.LastScrt6});
		Assert.Equal("00:03:30",pubvar.LastScrSpt);

		pubvar.myPermit_ID="nobody";
		screen.StartCoroutine(screen.getLastScore());
		// An unknown permit gets an empty list, read as -1.
		Assert.Equal(-1,pubvar.LastScrt1);

		pubvar.getLastScoreURL="http://localhost:18081/GetLastScore";
		screen.StartCoroutine(screen.getLastScore());
		// An unreachable server gives -2.
		Assert.Equal(-2,pubvar.LastScrt1);
	}
}

/// <summary>
/// Formats seconds as hh:mm:ss, e.g. 3661 gives 01:01:01.
/// </summary>
public class HHFtimer
{
	//seconds as "hh:mm:ss"
	public string timeStr (int seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}",seconds/3600,seconds/60%60,seconds%60);
	}
}

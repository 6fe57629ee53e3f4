// A stand-in for the program's score server, which can't be had: it keeps the uploaded
// scores in memory and answers the last one back. Prefix: http://localhost:8080/ or the first argument.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

class ScoreServer
{
	static void Main (string[] args)
	{
		List<NameValueCollection> rows=new List<NameValueCollection>();
		HttpListener listener=new HttpListener();
		listener.Prefixes.Add(args.Length>0? args[0]:"http://localhost:8080/");
		listener.Start();
		Console.WriteLine("score server stand-in listening on "+string.Join(" ",listener.Prefixes));
		while (true)
		{
			HttpListenerContext context=listener.GetContext();
			NameValueCollection form=HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			string answer;
			switch (context.Request.Url.AbsolutePath)
			{
				case "/SaveScore":
					if (string.IsNullOrEmpty(form["permit_ID"]))
					{	answer="-1 no permit_ID"; }
					else
					{
						rows.Add(form);
						answer=rows.Count.ToString();
					}
					Console.WriteLine("SaveScore "+form+" -> "+answer);
					break;
				case "/GetLastScore":
					NameValueCollection row=rows.FindLast(r=>r["permit_ID"]==form["permit_ID"]&&r["xgrade"]==form["xgrade"]);
					answer=(row==null)? "[]" : string.Format("[[\"{0}\",\"{1}\",\"{2}\",{3},{4},{5},{6},{7},{8},\"{9}\"]]",
						row["permit_ID"],row["xgrade"],row["xCert"],row["s1"],row["s2"],row["s3"],row["s4"],row["s5"],row["s6"],row["xSpent"]);
					break;
				default:
					context.Response.StatusCode=404;
					answer="no such page";
					break;
			}
			byte[] body=Encoding.UTF8.GetBytes(answer);
			context.Response.OutputStream.Write(body,0,body.Length);
			context.Response.Close();
		}
	}
}

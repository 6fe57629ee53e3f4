// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the
// scripts call. It renders nothing; GUI.Label, GUI.Button and GUI.Toggle print the text they show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		// Calls this script's method of that name, private ones too, as Unity does.
		public void SendMessage (string methodName)
		{
			GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(this,null);
		}

		// Runs the coroutine to its end.
		public void StartCoroutine (IEnumerator routine)
		{
			// Runs every step at once, unlike Unity, which resumes a coroutine frame by frame.
			while (routine.MoveNext()) { }
		}
	}

	public class Texture { }
	public class Texture2D : Texture { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public bool wordWrap;
		public bool richText;
		public GUIStyleState normal=new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle button=new GUIStyle();
		public GUIStyle[] customStyles={new GUIStyle()};
	}

	public class GUIContent
	{
		public string text;
		public GUIContent (string text,Texture image) { this.text=text; }
	}

	public struct Rect
	{
		public Rect (float x,float y,float width,float height) { }
	}

	public struct Vector2
	{
		public float x,y;
		public Vector2 (float x,float y) { this.x=x; this.y=y; }
	}

	public struct Color
	{
		public float r,g,b,a;
		public Color (float r,float g,float b,float a) { this.r=r; this.g=g; this.b=b; this.a=a; }
		public static Color gray=new Color(0.5f,0.5f,0.5f,1);
		public static Color red=new Color(1,0,0,1);
	}

	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter }
	public enum ScaleMode { ScaleToFit }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024x768 here; Unity reports the real window.
		/// </summary>
		public static int width=1024, height=768;
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot (Vector2 scale,Vector2 pivotPoint) { }
	}

	public static class GUI
	{
		public static GUISkin skin;
		// The host puts here the text of the button to click in the next frame.
		public static string click;

		public static void DrawTexture (Rect position,Texture image) { }
		public static void DrawTexture (Rect position,Texture image,ScaleMode scaleMode,bool alphaBlend) { }

		public static void Label (Rect position,string text,GUIStyle style)
		{
			Console.WriteLine(text);
		}

		public static bool Button (Rect position,GUIContent content)
		{
			return Button(position,content.text,skin.button);
		}

		public static bool Button (Rect position,string text,GUIStyle style)
		{
			Console.WriteLine("["+text+"]");
			return Clicked(text);
		}

		public static bool Toggle (Rect position,bool value,string text,GUIStyle style)
		{
			Console.WriteLine((value? "[x] ":"[ ] ")+text);
			return Clicked(text)? !value:value;
		}

		static bool Clicked (string text)
		{
			if (text!=click) return false;
			click=null;
			return true;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		// Set by Quit for the host, which then sends OnApplicationQuit; CancelQuit clears it.
		public static bool quitRequested;

		public static void LoadLevel (string name) { loadedLevelName=name; }
		public static void Quit () { quitRequested=true; }
		public static void CancelQuit () { quitRequested=false; }

		// There is no renderer: the screenshot is a blank placeholder file.
		public static void CaptureScreenshot (string filename)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(filename));
			File.WriteAllBytes(filename,new byte[0]);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds) { }
	}

	public class WWWForm
	{
		internal Dictionary<string,string> fields=new Dictionary<string,string>();
		public void AddField (string fieldName,string value) { fields[fieldName]=value; }
		public void AddField (string fieldName,int i) { fields[fieldName]=i.ToString(); }
	}

	// Posts the form and waits for the answer.
	public class WWW
	{
		static HttpClient client=new HttpClient();
		public string text;
		public string error;

		public WWW (string url,WWWForm form)
		{
			try
			{
				// Blocks until the answer arrives, unlike Unity's WWW, which returns at once.
				HttpResponseMessage response=client.PostAsync(url,new FormUrlEncodedContent(form.fields)).Result;
				text=response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error=(int)response.StatusCode+" "+response.ReasonPhrase;
			}
			catch (AggregateException e)
			{
				error=e.GetBaseException().Message;
			}
		}
	}
}

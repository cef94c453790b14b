// Stand-in for the Unity engine (not Unity's code): WWW and WWWForm, and the Android Java bridge,
// which has no Java behind it here and prints each call it gets. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data
		{
			get
			{
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, string> field in fields)
				{
					pairs.Add(WWW.EscapeURL(field.Key) + "=" + WWW.EscapeURL(field.Value));
				}
				return Encoding.UTF8.GetBytes(string.Join("&", pairs.ToArray()));
			}
		}
	}

	/// <summary>file:// and the Android jar:file://dataPath!/assets/ paths read
	/// Assets/StreamingAssets; http and https go out for real on a thread of their own, a form's
	/// fields as a POST.</summary>
	public class WWW : IDisposable
	{
		readonly string requestUrl;
		HttpWebRequest request;
		volatile bool done;
		byte[] result = new byte[0];
		string failure;
		Texture2D downloaded;

		public WWW(string url) : this(url, (byte[])null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data)
		{
		}

		WWW(string url, byte[] postData)
		{
			requestUrl = url;
			string jar = "jar:file://" + Application.dataPath + "!/assets/";
			if (url.StartsWith(jar))
			{
				ReadFile(Path.Combine(Path.Combine(Application.dataPath, "StreamingAssets"), url.Substring(jar.Length)));
			}
			else if (url.StartsWith("file://"))
			{
				ReadFile(url.Substring("file://".Length));
			}
			else
			{
				Thread thread = new Thread(delegate() { Fetch(postData); });
				thread.IsBackground = true;
				thread.Start();
			}
		}

		void ReadFile(string path)
		{
			if (File.Exists(path))
			{
				result = File.ReadAllBytes(path);
			}
			else
			{
				failure = "Couldn't open file " + path;
			}
			done = true;
		}

		void Fetch(byte[] postData)
		{
			try
			{
				request = (HttpWebRequest)WebRequest.Create(requestUrl);
				if (postData != null)
				{
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					using (Stream body = request.GetRequestStream())
					{
						body.Write(postData, 0, postData.Length);
					}
				}
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					result = ReadAll(response.GetResponseStream());
				}
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				if (response != null)
				{
					result = ReadAll(response.GetResponseStream());
					failure = (int)response.StatusCode + " " + response.StatusDescription;
				}
				else
				{
					failure = e.Message;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}

		static byte[] ReadAll(Stream stream)
		{
			MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			return memory.ToArray();
		}

		public string url { get { return requestUrl; } }
		public bool isDone { get { return done; } }
		/// <summary>
		/// progress is only ever 0 or 1 here, unlike Unity, which reports fractions between them
		/// while a download runs.
		/// </summary>
		public float progress { get { return done ? 1.0f : 0.0f; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done ? result : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(result) : ""; } }

		/// <summary>The downloaded PNG as a texture of the size in its header.</summary>
		public Texture2D texture
		{
			get
			{
				// The texture is made once and cached, so each read gives the same object; in
				// Unity each read of texture makes a new Texture2D.
				if (downloaded == null)
				{
					downloaded = new Texture2D(2, 2);
					downloaded.LoadImage(bytes);
					downloaded.name = requestUrl;
				}
				return downloaded;
			}
		}

		/// <summary>Gives up a request still under way.</summary>
		public void Dispose()
		{
			if (request != null && !done)
			{
				request.Abort();
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s ?? "").Replace("%20", "+");
		}
	}

	/// <summary>The Android Java bridge: no Java runs here, so each call is printed and gives an
	/// object that stands for its result.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			EngineHost.Trace("java: new " + className + "(" + Describe(args) + ")");
		}

		protected static string Describe(object[] args)
		{
			List<string> parts = new List<string>();
			foreach (object arg in args ?? new object[0])
			{
				parts.Add(arg is AndroidJavaObject ? ((AndroidJavaObject)arg).className : (arg == null ? "null" : arg.ToString()));
			}
			return string.Join(", ", parts.ToArray());
		}

		public void Call(string methodName, params object[] args)
		{
			EngineHost.Trace("java: " + className + "." + methodName + "(" + Describe(args) + ")");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Result<T>(methodName);
		}

		public T GetStatic<T>(string fieldName)
		{
			EngineHost.Trace("java: " + className + "." + fieldName);
			return Result<T>(fieldName);
		}

		T Result<T>(string what)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(className + "." + what, true);
			}
			return default(T);
		}

		AndroidJavaObject(string className, bool quiet)
		{
			this.className = className;
		}

		public void Dispose()
		{
			EngineHost.Trace("java: " + className + ".Dispose()");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

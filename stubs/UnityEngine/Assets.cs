// Stand-in for Unity's assets and media: Resources.Load (text assets from the output's
// Resources/ folder, registered prefabs, blank art), textures written as real blank PNGs,
// audio that keeps its state, the Animator clock, curves, WWW over real HTTP, and the
// Android Java bridge, which does nothing here.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load<GameObject>(path); }

		public static T Load<T>(string path) where T : Object
		{
			Type t = typeof(T);
			if (t == typeof(GameObject)) return (T)(Object)Engine.Prefab(path);
			if (t == typeof(TextAsset))
			{
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				return file == null ? null : (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			T blank = (T)Activator.CreateInstance(t, true);
			blank.name = Path.GetFileName(path);
			return blank;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		internal Texture2D() : this(256, 256) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>A real PNG, blank (transparent) at the texture's size.</summary>
		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new MemoryStream();
			WriteInt(ihdr, width); WriteInt(ihdr, height);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 });
			Chunk(png, "IHDR", ihdr.ToArray());
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row);
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>Takes the PNG's size.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			width = ReadInt(data, 16);
			height = ReadInt(data, 20);
			return true;
		}

		static int ReadInt(byte[] d, int at) { return d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3]; }
		static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }

		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(body);
			uint crc = 0xffffffff;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, (int)~crc);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; } = new Texture2D();
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder { get; set; }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime { get; internal set; }
	}

	/// <summary>A state's normalizedTime runs from 0 to 1 in one second times speed, from Play or from the object's activation.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] float mStart = Time.time;
		[NonSerialized] float mSpeed = 1f;

		float Elapsed { get { return (Time.time - mStart) * mSpeed; } }
		public float speed
		{
			get { return mSpeed; }
			set { float t = Elapsed; mSpeed = value; mStart = value == 0f ? Time.time - t : Time.time - t / value; }
		}
		public static int StringToHash(string name) { return name.Aggregate(17, (h, c) => h * 31 + c); }
		public void Play(int stateNameHash) { mStart = Time.time; }
		/// <summary>An object made active again plays its state from the start, as in Unity.</summary>
		internal void Rewind() { mStart = Time.time; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { normalizedTime = Elapsed }; }
	}

	public class AnimationCurve
	{
		float mT0, mV0, mT1, mV1;
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { mT0 = timeStart, mV0 = valueStart, mT1 = timeEnd, mV1 = valueEnd };
		}
		public float Evaluate(float time)
		{
			float lo = Math.Min(mT0, mT1), hi = Math.Max(mT0, mT1);
			if (hi == lo) return mV0;
			float t = Math.Clamp(time, lo, hi);
			return mV0 + (mV1 - mV0) * (t - mT0) / (mT1 - mT0);
		}
	}

	/// <summary>A real HTTP request, answered before the constructor returns. GAME_SERVER, where set,
	/// replaces every URL's scheme and host, so the game reaches only the server stand-in.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; } = "";

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (!string.IsNullOrEmpty(server))
			{
				Uri u = new Uri(url);
				url = server.TrimEnd('/') + u.PathAndQuery;
			}
			try
			{
				var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/json");
				}
				if (headers != null)
					foreach (var h in headers)
						if (h.Key != "Content-Type") req.Headers.TryAddWithoutValidation(h.Key, h.Value);
				HttpResponseMessage res = sClient.Send(req);
				text = res.Content.ReadAsStringAsync().Result;
				if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
			isDone = true;
		}

		/// <summary>The request was answered and let go of in the constructor: nothing is left to release.</summary>
		public void Dispose() { }

		public static string EscapeURL(string s, Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}

	/// <summary>The Android Java bridge: there is no phone here, so calls do nothing.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject() { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Make<ReturnType>(); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Make<ReturnType>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public FieldType GetStatic<FieldType>(string fieldName) { return Make<FieldType>(); }
		static T Make<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : typeof(T) == typeof(string) ? (T)(object)"" : default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}

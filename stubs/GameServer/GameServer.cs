// Stand-in for the game's web server (the authentication file and the shared words API that
// WWWManager reaches). A small HTTP server on 127.0.0.1 only, on a free port:
//   GET  .../game_Authentication.json.txt: the file, a version and Authentication_flag true
//   POST .../v1/words, body [{"attr":N,"word":"..."}]: the words are stored
//   GET  .../v1/words?q=N: up to N stored words (the latest), as a bare JSON array of
//        {"id","app_code","attr","word"} (the fields of src/Resource/ChatWord.cs)
// Requests are bounded: bodies up to 64 KB, q up to 100, and the 1000 latest words are kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
	/// <summary>
	/// A stored word.
	/// </summary>
	public class Word
	{
		public int Id { get; set; }
		public int Attr { get; set; }
		public string Text { get; set; }
	}

	private const int MaxBody = 64 * 1024;
	private const int MaxQuery = 100;
	private const int MaxWords = 1000;
	private const int AppCode = 1;
	private const string AuthenticationBody =
		"{\"game_Authentication\":[{\"version\":\"1.0.0\",\"Authentication_flag\":true}]}";

	private readonly List<Word> words = new List<Word>();
	private int lastId;
	private HttpListener listener;
	private Thread thread;

	/// <summary>
	/// The stored words, oldest first (a copy).
	/// </summary>
	public IReadOnlyList<Word> Words
	{
		get { lock( words ) return words.ToArray(); }
	}

	/// <summary>
	/// Starts listening on a free loopback port and returns the base URL, like
	/// "http://127.0.0.1:PORT/".
	/// </summary>
	public string Start()
	{
		for( int attempt = 0; ; attempt++ )
		{
			string prefix = "http://127.0.0.1:" + FreePort() + "/";
			HttpListener l = new HttpListener();
			l.Prefixes.Add( prefix );
			try
			{
				l.Start();
			}
			catch( HttpListenerException )
			{
				l.Close();
				if( attempt >= 10 ) throw;
				continue;
			}
			listener = l;
			thread = new Thread( Serve ) { IsBackground = true, Name = "GameServer" };
			thread.Start();
			return prefix;
		}
	}

	public void Stop()
	{
		if( listener == null ) return;
		listener.Close();
		thread.Join( 5000 );
		listener = null;
		thread = null;
	}

	private static int FreePort()
	{
		TcpListener probe = new TcpListener( IPAddress.Loopback, 0 );
		probe.Start();
		int port = ( (IPEndPoint)probe.LocalEndpoint ).Port;
		probe.Stop();
		return port;
	}

	private void Serve()
	{
		HttpListener l = listener;
		while( true )
		{
			HttpListenerContext context;
			try
			{
				context = l.GetContext();
			}
			catch( Exception )
			{
				return;		// closed by Stop
			}
			try
			{
				Handle( context );
			}
			catch( Exception )
			{
				try { context.Response.Abort(); } catch( Exception ) { }
			}
		}
	}

	private void Handle( HttpListenerContext context )
	{
		HttpListenerRequest req = context.Request;
		string path = req.Url.AbsolutePath;
		int status = 404;
		string body = "{\"error\":\"not found\"}";

		if( req.HttpMethod == "GET" && path.EndsWith( "game_Authentication.json.txt" ) )
		{
			status = 200;
			body = AuthenticationBody;
		}
		else if( path.TrimEnd( '/' ).EndsWith( "/v1/words" ) )
		{
			if( req.HttpMethod == "POST" )
			{
				string text = ReadBody( req );
				if( text == null )
				{
					status = 413;
					body = "{\"error\":\"too large\"}";
				}
				else if( AddWords( text ) )
				{
					status = 200;
					body = "{\"result\":\"ok\"}";
				}
				else
				{
					status = 400;
					body = "{\"error\":\"bad words\"}";
				}
			}
			else if( req.HttpMethod == "GET" )
			{
				int q;
				if( !int.TryParse( req.QueryString[ "q" ], out q ) || q < 0 )
				{
					q = 0;
				}
				status = 200;
				body = LatestWords( Math.Min( q, MaxQuery ) );
			}
		}

		byte[] bytes = Encoding.UTF8.GetBytes( body );
		context.Response.StatusCode = status;
		context.Response.ContentType = "application/json; charset=utf-8";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write( bytes, 0, bytes.Length );
		context.Response.Close();
	}

	// The body as UTF-8 text, or null past MaxBody.
	private static string ReadBody( HttpListenerRequest req )
	{
		if( req.ContentLength64 > MaxBody ) return null;
		MemoryStream buffer = new MemoryStream();
		byte[] chunk = new byte[ 8192 ];
		int n;
		while( ( n = req.InputStream.Read( chunk, 0, chunk.Length ) ) > 0 )
		{
			buffer.Write( chunk, 0, n );
			if( buffer.Length > MaxBody ) return null;
		}
		return Encoding.UTF8.GetString( buffer.ToArray() );
	}

	// Stores each {"attr":N,"word":"..."} of the posted array; false when the body is not one.
	private bool AddWords( string text )
	{
		List<Word> posted = new List<Word>();
		try
		{
			using( JsonDocument doc = JsonDocument.Parse( text ) )
			{
				if( doc.RootElement.ValueKind != JsonValueKind.Array ) return false;
				foreach( JsonElement e in doc.RootElement.EnumerateArray() )
				{
					JsonElement attr, word;
					if( e.ValueKind != JsonValueKind.Object
						|| !e.TryGetProperty( "attr", out attr ) || attr.ValueKind != JsonValueKind.Number
						|| !e.TryGetProperty( "word", out word ) || word.ValueKind != JsonValueKind.String )
					{
						return false;
					}
					int a;
					if( !attr.TryGetInt32( out a ) ) return false;
					posted.Add( new Word { Attr = a, Text = word.GetString() } );
				}
			}
		}
		catch( JsonException )
		{
			return false;
		}
		lock( words )
		{
			foreach( Word w in posted )
			{
				w.Id = ++lastId;
				words.Add( w );
			}
			if( words.Count > MaxWords ) words.RemoveRange( 0, words.Count - MaxWords );
		}
		return true;
	}

	private string LatestWords( int q )
	{
		List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
		lock( words )
		{
			for( int i = Math.Max( 0, words.Count - q ); i < words.Count; i++ )
			{
				Word w = words[ i ];
				list.Add( new Dictionary<string, object> {
					{ "id", w.Id }, { "app_code", AppCode }, { "attr", w.Attr }, { "word", w.Text } } );
			}
		}
		return JsonSerializer.Serialize( list );
	}
}

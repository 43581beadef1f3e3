// Plain stand-in for Unity's services (not the engine): Resources read from the output's Resources
// folder, PlayerPrefs in a file, WWW over HttpClient, Texture2D as real PNG, and a device stand-in
// for the Android bridge that prints the intents it is asked to start.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>An .xml or .txt file is a TextAsset, a .png a Sprite; a folder is a sprite sheet.</summary>
    public static class Resources
    {
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// A .png gives a Sprite holding only its name, with no image read, unlike a Unity sprite,
        /// which carries its texture.
        /// </summary>
        static Object Read(string file) => file.EndsWith(".png")
            ? new Sprite { name = Path.GetFileNameWithoutExtension(file) }
            : new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };

        static string[] Files(string path)
        {
            var full = Path.Combine(Root, path);
            if (Directory.Exists(full))
                return Directory.GetFiles(full).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            var dir = Path.GetDirectoryName(full);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*") : new string[0];
        }

        public static Object Load(string path)
        {
            var f = Files(path).FirstOrDefault();
            return f == null || Directory.Exists(Path.Combine(Root, path)) ? null : Read(f);
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static T[] LoadAll<T>(string path) where T : Object => Files(path).Select(Read).OfType<T>().ToArray();
    }

    /// <summary>Kept as JSON in a file under persistentDataPath, so values last across starts.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                var f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (f != file)
                {
                    file = f;
                    values = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(values));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Every change is written to disk at once here, whereas Unity writes on quit or on
            // PlayerPrefs.Save.
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
                Save();
        }
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    /// <summary>
    /// A real HTTP request, done in the constructor. HTTP_PROXY, read at each request, sends it to the
    /// server stand-in; without it the request goes out directly.
    /// </summary>
    public class WWW
    {
        static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
        public string text = "";
        public string error;

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, Content(postData, headers)) { }

        WWW(string url, HttpContent content)
        {
            var proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? "";
            if (!clients.TryGetValue(proxy, out var http))
                clients[proxy] = http = new HttpClient(new HttpClientHandler { Proxy = proxy == "" ? null : new WebProxy(proxy), UseProxy = proxy != "" })
                    { Timeout = TimeSpan.FromSeconds(5) };
            try
            {
                // The request blocks until done, with a five-second timeout, unlike Unity's WWW,
                // which runs in the background and reports through isDone.
                var r = content == null ? http.GetAsync(url).Result : http.PostAsync(url, content).Result;
                text = r.Content.ReadAsStringAsync().Result;
                if (!r.IsSuccessStatusCode)
                    error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            Console.WriteLine($"[www] {url} -> {error ?? text}");
        }

        static HttpContent Content(byte[] data, Dictionary<string, string> headers)
        {
            var c = new ByteArrayContent(data);
            foreach (var h in headers)
                c.Headers.TryAddWithoutValidation(h.Key, h.Value);
            return c;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 in this stub, where Unity reports the real screen size.
        /// </summary>
        public static int width => 480;
        public static int height => 800;
    }

    public enum TextureFormat { RGB24 }

    /// <summary>RGB pixels; there is no renderer, so what ReadPixels reads from the screen is blank.</summary>
    public class Texture2D : Object
    {
        readonly int w, h;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            w = width;
            h = height;
            pixels = new byte[w * h * 3];
        }

        /// <summary>
        /// Every pixel turns white whatever the source rectangle and destination, unlike Unity,
        /// which copies that part of the screen.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) => Array.Fill(pixels, (byte)255);
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (var y = 0; y < h; y++)
                {
                    z.WriteByte(0);
                    z.Write(pixels, y * w * 3, w * 3);
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var head = new byte[13];
            Int(head, 0, w);
            Int(head, 4, h);
            head[8] = 8;
            head[9] = 2;
            Chunk(png, "IHDR", head);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Int(byte[] b, int at, long v)
        {
            for (var i = 0; i < 4; i++)
                b[at + i] = (byte)(v >> (24 - 8 * i));
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var b = new byte[data.Length + 12];
            Int(b, 0, data.Length);
            Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
            data.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (var i = 4; i < b.Length - 4; i++)
            {
                crc ^= b[i];
                for (var k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            Int(b, b.Length - 4, ~crc);
            s.Write(b);
        }
    }

    /// <summary>
    /// Device stand-in for the Android bridge: it keeps the calls made on it and prints the intent
    /// that startActivity is given, so the code after it runs as on a device.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string className;
        readonly Dictionary<string, object> calls = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string) ? className + "." + fieldName : (object)new AndroidJavaObject(className + "." + fieldName));

        public T CallStatic<T>(string methodName, params object[] args) =>
            (T)(typeof(T) == typeof(string) ? "" : (object)new AndroidJavaObject(string.Join(",", args)));

        public T Call<T>(string methodName, params object[] args)
        {
            calls[methodName] = args.FirstOrDefault();
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)this : default;
        }

        public void Call(string methodName, params object[] args)
        {
            calls[methodName] = args.FirstOrDefault();
            if (methodName == "startActivity" && args[0] is AndroidJavaObject intent)
                Console.WriteLine($"[intent] {intent.calls.GetValueOrDefault("setAction")} {intent.calls.GetValueOrDefault("setData")}");
        }

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

// Stand-in for the PreviewLabs PlayerPrefs script (not its code): values live in memory and
// Flush writes them to PlayerPrefs.txt in the current folder, one "type key value" a line,
// which the next start reads back.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static readonly string path = Path.GetFullPath("PlayerPrefs.txt");
		static readonly Dictionary<string, object> values = Load();

		static Dictionary<string, object> Load()
		{
			var read = new Dictionary<string, object>();
			if (File.Exists(path))
				foreach (string[] entry in File.ReadAllLines(path).Select(l => l.Split(' ', 3)).Where(e => e.Length == 3))
					read[entry[1]] = entry[0] == "int" ? int.Parse(entry[2]) : entry[2];
			return read;
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;

		public static void Flush() =>
			File.WriteAllLines(path, values.Select(e => $"{(e.Value is int ? "int" : "string")} {e.Key} {e.Value}"));
	}
}

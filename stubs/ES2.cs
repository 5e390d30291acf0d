// Stand-in for Easy Save 2 (ES2, ES2Writer, ES2Reader): a file of tagged values under
// Application.persistentDataPath, kept as one JSON object (tag -> value). A writer's tags replace those
// tags on Save and leave the others. Values: numbers, bools, strings, their arrays, and structs by their
// public fields (as Unity serializes them). Floats keep their exact value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public static class ES2
{
	internal static readonly JsonSerializerOptions Options = CreateOptions();

	static JsonSerializerOptions CreateOptions()
	{
		DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
		resolver.Modifiers.Add(ti =>
		{
			if (ti.Kind != JsonTypeInfoKind.Object) return;
			for (int i = ti.Properties.Count - 1; i >= 0; i--)
				if (!(ti.Properties[i].AttributeProvider is FieldInfo)) ti.Properties.RemoveAt(i);
		});
		return new JsonSerializerOptions
		{
			Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
			IncludeFields = true,
			NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
			TypeInfoResolver = resolver,
			WriteIndented = true
		};
	}

	/// <summary>"file" or "file?tag=name": the file's full path and the tag (null when none is given).</summary>
	internal static string PathOf(string identifier, out string tag)
	{
		tag = null;
		int q = identifier.IndexOf('?');
		string file = q < 0 ? identifier : identifier.Substring(0, q);
		if (q >= 0)
			foreach (string part in identifier.Substring(q + 1).Split('&'))
				if (part.StartsWith("tag=", StringComparison.Ordinal)) tag = part.Substring(4);
		return Path.Combine(UnityEngine.Application.persistentDataPath, file);
	}

	internal static JsonObject Load(string path)
	{
		return (JsonObject)JsonNode.Parse(File.ReadAllText(path));
	}

	internal static void Store(string path, JsonObject data)
	{
		string dir = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
		string tmp = path + ".tmp";
		File.WriteAllText(tmp, data.ToJsonString(Options));
		File.Move(tmp, path, true);
	}

	/// <summary>Whether the file exists, or with "?tag=name" whether the file holds that tag.</summary>
	public static bool Exists(string identifier)
	{
		string tag;
		string path = PathOf(identifier, out tag);
		if (!File.Exists(path)) return false;
		return tag == null || Load(path).ContainsKey(tag);
	}

	/// <summary>Deletes the file.</summary>
	public static void Delete(string identifier)
	{
		string tag;
		string path = PathOf(identifier, out tag);
		if (File.Exists(path)) File.Delete(path);
	}
}

public class ES2Writer : IDisposable
{
	readonly string path;
	readonly Dictionary<string, JsonNode> pending = new Dictionary<string, JsonNode>();
	readonly List<string> order = new List<string>();

	ES2Writer(string path) { this.path = path; }

	public static ES2Writer Create(string identifier)
	{
		string tag;
		return new ES2Writer(ES2.PathOf(identifier, out tag));
	}

	public void Write<T>(T value, string tag) { Put(tag, JsonSerializer.SerializeToNode(value, ES2.Options)); }
	public void Write<T>(T[] value, string tag) { Put(tag, JsonSerializer.SerializeToNode(value, ES2.Options)); }

	void Put(string tag, JsonNode node)
	{
		if (!pending.ContainsKey(tag)) order.Add(tag);
		pending[tag] = node;
	}

	/// <summary>Writes the tags into the file: they replace the same tags there, the file's other tags stay.</summary>
	public void Save()
	{
		JsonObject data = File.Exists(path) ? ES2.Load(path) : new JsonObject();
		foreach (string tag in order) data[tag] = pending[tag]?.DeepClone();
		ES2.Store(path, data);
	}

	public void Dispose()
	{
		pending.Clear();
		order.Clear();
	}
}

public class ES2Reader : IDisposable
{
	readonly string path;
	JsonObject data;

	ES2Reader(string path)
	{
		this.path = path;
		data = ES2.Load(path);
	}

	public static ES2Reader Create(string identifier)
	{
		string tag;
		return new ES2Reader(ES2.PathOf(identifier, out tag));
	}

	JsonNode Get(string tag)
	{
		JsonNode node;
		if (data == null) throw new ObjectDisposedException("ES2Reader");
		if (!data.TryGetPropertyValue(tag, out node)) throw new KeyNotFoundException("ES2: tag '" + tag + "' not found in " + path);
		return node;
	}

	public T Read<T>(string tag) { return Get(tag).Deserialize<T>(ES2.Options); }
	public T[] ReadArray<T>(string tag) { return Get(tag).Deserialize<T[]>(ES2.Options); }

	public void Dispose() { data = null; }
}

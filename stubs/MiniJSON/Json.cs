// Stand-in for MiniJSON (Json.Serialize / Json.Deserialize over Dictionary<string, object> and List<object>);
// hands on to System.Text.Json. Numbers come back as long when integral, else double.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// Returns null when json is null or not valid JSON.
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToObject(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Serialize(object obj)
		{
			var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				Write(w, obj);
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		/// <summary>
		/// A NaN or infinite float or double makes Utf8JsonWriter throw ArgumentException here,
		/// while MiniJSON writes such a number as its text.
		/// </summary>
		private static void Write(Utf8JsonWriter w, object value)
		{
			if (value == null) w.WriteNullValue();
			else if (value is string s) w.WriteStringValue(s);
			else if (value is bool b) w.WriteBooleanValue(b);
			else if (value is IDictionary dict)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry de in dict)
				{
					w.WritePropertyName(de.Key.ToString());
					Write(w, de.Value);
				}
				w.WriteEndObject();
			}
			else if (value is IList list)
			{
				w.WriteStartArray();
				foreach (object item in list) Write(w, item);
				w.WriteEndArray();
			}
			else if (value is char c) w.WriteStringValue(c.ToString());
			else if (value is float f) w.WriteNumberValue(f);
			else if (value is double d) w.WriteNumberValue(d);
			else if (value is decimal m) w.WriteNumberValue(m);
			else if (value is ulong ul) w.WriteNumberValue(ul);
			else if (value is int || value is uint || value is long || value is short || value is ushort || value is sbyte || value is byte)
				w.WriteNumberValue(System.Convert.ToInt64(value));
			else w.WriteStringValue(value.ToString());
		}
	}
}

// Stands in for SimpleJSON (JSONNode, JSONClass, JSONArray, JSONData), parsing over System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON) => JSONNode.Parse(aJSON);
	}

	// Every value is kept as text (numbers and booleans too) and read through the As* accessors. A key that is
	// missing gives a placeholder node: empty Value, 0 from As*, null from AsObject/AsArray, equal to null,
	// and setting its value adds the key to the object it came from.
	public abstract class JSONNode
	{
		public virtual JSONNode this[string aKey] { get => new JSONLazyCreator(null, aKey); set { } }
		public virtual string Value { get => ""; set { } }
		public virtual int Count => 0;

		public int AsInt
		{
			get
			{
				if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
				return (int)AsDouble;
			}
			set => Value = value.ToString(CultureInfo.InvariantCulture);
		}

		public float AsFloat => (float)AsDouble;

		public double AsDouble =>
			double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0.0;

		public bool AsBool => bool.TryParse(Value, out bool b) ? b : AsDouble != 0.0;

		public JSONArray AsArray => this as JSONArray;
		public JSONClass AsObject => this as JSONClass;

		// Blank text gives null; text that is not JSON throws.
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON)) return null;
			var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (JsonDocument doc = JsonDocument.Parse(aJSON, options))
				return From(doc.RootElement);
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var obj = new JSONClass();
					foreach (JsonProperty p in e.EnumerateObject()) obj.Add(p.Name, From(p.Value));
					return obj;
				case JsonValueKind.Array:
					var arr = new JSONArray();
					foreach (JsonElement item in e.EnumerateArray()) arr.Add(null, From(item));
					return arr;
				case JsonValueKind.String: return new JSONData(e.GetString());
				case JsonValueKind.Null: return new JSONData("");
				default: return new JSONData(e.GetRawText()); // numbers, true, false
			}
		}

		public static implicit operator JSONNode(string s) => new JSONData(s);
		public static implicit operator string(JSONNode d) => d?.Value;

		public static bool operator ==(JSONNode a, object b) =>
			b is null ? a is null || a is JSONLazyCreator : ReferenceEquals(a, b);
		public static bool operator !=(JSONNode a, object b) => !(a == b);

		internal static string Quote(string s)
		{
			var sb = new StringBuilder(s.Length + 2).Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.Append('"').ToString();
		}
	}

	// A string, number or boolean, held as text; as JSON it is always written quoted.
	public class JSONData : JSONNode
	{
		string m_Data;

		public JSONData(string aData) => m_Data = aData ?? "";

		public override string Value { get => m_Data; set => m_Data = value ?? ""; }
		public override string ToString() => Quote(m_Data);
	}

	// An object; enumerates KeyValuePair<string, JSONNode> in insertion order.
	public class JSONClass : JSONNode, IEnumerable
	{
		readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get => m_Dict.TryGetValue(aKey, out JSONNode n) ? n : new JSONLazyCreator(this, aKey);
			set => m_Dict[aKey] = value;
		}

		public override int Count => m_Dict.Count;

		// Adds the key, or replaces its value.
		public void Add(string aKey, JSONNode aItem) => m_Dict[aKey] = aItem;
		public bool ContainsKey(string aKey) => m_Dict.ContainsKey(aKey);

		public IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<string, JSONNode> pair in m_Dict) yield return pair;
		}

		public override string ToString()
		{
			var sb = new StringBuilder("{");
			foreach (KeyValuePair<string, JSONNode> pair in m_Dict)
			{
				if (sb.Length > 1) sb.Append(',');
				sb.Append(Quote(pair.Key)).Append(':').Append(pair.Value is null ? "null" : pair.Value.ToString());
			}
			return sb.Append('}').ToString();
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> m_List = new List<JSONNode>();

		public JSONNode this[int aIndex] => aIndex >= 0 && aIndex < m_List.Count ? m_List[aIndex] : new JSONLazyCreator(null, null);
		public override int Count => m_List.Count;

		// The key is ignored: an array only appends.
		public void Add(string aKey, JSONNode aItem) => m_List.Add(aItem);

		public override string ToString()
		{
			var sb = new StringBuilder("[");
			foreach (JSONNode n in m_List)
			{
				if (sb.Length > 1) sb.Append(',');
				sb.Append(n is null ? "null" : n.ToString());
			}
			return sb.Append(']').ToString();
		}
	}

	// The placeholder for a missing key or index.
	sealed class JSONLazyCreator : JSONNode
	{
		readonly JSONClass m_Parent;
		readonly string m_Key;

		internal JSONLazyCreator(JSONClass parent, string key) { m_Parent = parent; m_Key = key; }

		public override string Value
		{
			get => "";
			set { if (m_Parent != null) m_Parent.Add(m_Key, new JSONData(value)); }
		}

		public override string ToString() => "";
	}
}

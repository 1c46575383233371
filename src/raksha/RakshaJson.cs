/*
 * Turns records to and from JSON text by two separate paths. Deserialize hands the text to
 * System.Text.Json, where AddSubtypes adds "$type" handling for base types that declare
 * ReadAndCreate. Adopt then walks the result and links every RakshaItem that has no root yet to
 * the returned root. Serialize goes the other way with its own writer: Append recurses through
 * values, collections and public members, and Quote escapes the strings and names it writes.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using JsonIgnoreAttribute = JsonFx.Json.JsonIgnoreAttribute;
namespace raksha {
	/// <summary>
	/// Writes an object's public fields and properties as JSON text, leaving out [JsonIgnore] members,
	/// and reads a root with its records from JSON.
	/// </summary>
	public static class RakshaJson {
		/// <summary>
		/// Reads a root from JSON. A record of a type with subtypes (one declaring ReadAndCreate)
		/// names its subtype class in "$type"; every record read belongs to the root.
		/// </summary>
		public static T Deserialize<T>(string json) where T : RakshaRoot {
			// IncludeFields lets public fields be read as well as properties. The out-of-order
			// setting accepts "$type" anywhere in an object rather than only first, and enums are
			// read from their names.
			JsonSerializerOptions options = new JsonSerializerOptions {
				IncludeFields = true,
				AllowOutOfOrderMetadataProperties = true,
				Converters = { new JsonStringEnumConverter() },
				TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { AddSubtypes } }
			};
			T root = JsonSerializer.Deserialize<T>(json, options);
			// The seen set stops cycles and shared objects from being walked again.
			Adopt(root, root, new HashSet<object>());
			return root;
		}
		private static void AddSubtypes(JsonTypeInfo info) {
			// DeclaredOnly means only the type that declares ReadAndCreate itself gets a
			// discriminator; its subtypes are read as their own types.
			if (info.Type.GetMethod("ReadAndCreate", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly) == null) { return; }
			info.PolymorphismOptions = new JsonPolymorphismOptions { TypeDiscriminatorPropertyName = "$type" };
			foreach (Type t in info.Type.Assembly.GetTypes()) {
				// Every type in the base type's assembly that can stand for it is registered, with
				// its plain class name as the "$type" value.
				if (t != info.Type && info.Type.IsAssignableFrom(t)) { info.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(t, t.Name)); }
			}
		}
		private static void Adopt(object v, RakshaRoot root, HashSet<object> seen) {
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || !seen.Add(v)) { return; }
			if (v is RakshaItem && ((RakshaItem) v)._db == null) { ((RakshaItem) v)._db = root; }
			// A collection passes only its elements on; its own fields are not walked.
			if (v is IEnumerable) {
				foreach (object e in (IEnumerable) v) { Adopt(e, root, seen); }
				return;
			}
			// Only public instance fields are walked, so records held only in properties keep no
			// root.
			foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) { Adopt(f.GetValue(v), root, seen); }
		}
		public static string Serialize(object item) {
			StringBuilder sb = new StringBuilder();
			Append(sb, item);
			return sb.ToString();
		}
		private static void Append(StringBuilder sb, object v) {
			if (v == null) { sb.Append("null"); }
			else if (v is string || v is Enum) { Quote(sb, v.ToString()); }
			else if (v is bool) { sb.Append((bool) v ? "true" : "false"); }
			else if (v is IFormattable) { sb.Append(((IFormattable) v).ToString(null, CultureInfo.InvariantCulture)); }
			else if (v is IEnumerable) {
				string sep = "[";
				foreach (object e in (IEnumerable) v) { sb.Append(sep); Append(sb, e); sep = ","; }
				// If sep is still "[", no element was written, and the output is "[]".
				sb.Append(sep == "[" ? "[]" : "]");
			} else {
				string sep = "{";
				foreach (MemberInfo m in v.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)) {
					FieldInfo f = m as FieldInfo;
					PropertyInfo p = m as PropertyInfo;
					// Properties with index parameters are skipped because they cannot be read
					// without arguments.
					bool readable = f != null || p != null && p.CanRead && p.GetIndexParameters().Length == 0;
					if (!readable || m.IsDefined(typeof(JsonIgnoreAttribute), true)) { continue; }
					sb.Append(sep); Quote(sb, m.Name); sb.Append(':');
					Append(sb, f != null ? f.GetValue(v) : p.GetValue(v));
					sep = ",";
				}
				sb.Append(sep == "{" ? "{}" : "}");
			}
		}
		private static void Quote(StringBuilder sb, string s) {
			sb.Append('"');
			foreach (char c in s) {
				if (c == '"' || c == '\\') { sb.Append('\\').Append(c); }
				else if (c < ' ') { sb.Append("\\u").Append(((int) c).ToString("x4")); }
				else { sb.Append(c); }
			}
			sb.Append('"');
		}
	}
}

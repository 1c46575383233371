// Stand-in for the JsonFx library (JsonFx.Json): only the attribute that keeps a member out of JSON.
namespace JsonFx.Json {
	public class JsonIgnoreAttribute : System.Attribute {
	}
}

// Replacement of the JSON parser bundled with the Tapsell plug-in, handing on to System.Text.Json.
// A missing name gives an empty node: AsInt 0, AsBool false, "" as text.
using System.Text.Json;

namespace TapsellSimpleJSON
{
    public class JSONNode
    {
        readonly JsonElement value;
        internal JSONNode(JsonElement value) => this.value = value;

        public JSONNode this[string name] =>
            new JSONNode(value.ValueKind == JsonValueKind.Object && value.TryGetProperty(name, out var v) ? v : default);

        string Text => value.ValueKind == JsonValueKind.String ? value.GetString() : value.ValueKind == JsonValueKind.Undefined ? "" : value.GetRawText();
        public int AsInt => int.TryParse(Text, out var i) ? i : 0;
        public bool AsBool => bool.TryParse(Text, out var b) ? b : AsInt != 0;
        public static implicit operator string(JSONNode node) => node.Text;
        public override string ToString() => Text;
    }

    public static class JSON
    {
        public static JSONNode Parse(string json) => new JSONNode(JsonDocument.Parse(json).RootElement);
    }
}

// Stand-in for the Unity engine (UnityEngine): a data file under Resources/, as Resources.Load returns it.
using System.Text;

namespace UnityEngine {
	public class TextAsset : Object {
		internal TextAsset(byte[] bytes) {
			this.bytes = bytes;
		}

		public byte[] bytes { get; }

		public string text {
			get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); }
		}
	}
}

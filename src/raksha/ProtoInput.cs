using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
namespace raksha {
	/// <summary>
	/// Reads what ProtoOutput writes. The fields of the record being read end at its limit, where
	/// ReadFieldHeader gives 0.
	/// </summary>
	public class ProtoInput {
		public class CheckpointItem {
			internal int pos, limit;
		}
		private readonly byte[] data;
		private readonly RakshaRoot root;
		private int pos, limit, wireType;
		public ProtoInput(byte[] data, RakshaRoot root = null) {
			this.data = data; this.root = root; limit = data.Length;
		}
		public int ReadFieldHeader() {
			if (pos >= limit) { return 0; }
			uint h = ReadUint();
			wireType = (int) (h & 7);
			return (int) (h >> 3);
		}
		// Skips the value of the field whose header was read last.
		public void Skip() {
			switch (wireType) {
			case 0: Varint(); break;
			case 1: pos += 8; break;
			case 2: pos = End(); break;
			case 5: pos += 4; break;
			default: throw new FormatException("raksha: unsupported wire type " + wireType);
			}
		}
		public uint ReadUint() { return (uint) Varint(); }
		public int ReadIntZ() { uint v = ReadUint(); return (int) (v >> 1) ^ -(int) (v & 1); }
		public bool ReadBool() { return Varint() != 0; }
		public float ReadFloat() {
			float f = BinaryPrimitives.ReadSingleLittleEndian(new ReadOnlySpan<byte>(data, pos, 4));
			pos += 4;
			return f;
		}
		public string ReadString() {
			int end = End();
			string s = Encoding.UTF8.GetString(data, pos, end - pos);
			pos = end;
			return s;
		}
		public string[] ReadStrings() {
			int end = End();
			List<string> res = new List<string>();
			while (pos < end) { res.Add(ReadString()); }
			return res.ToArray();
		}
		// Enters the record at the cursor; RestoreCheckpoint goes back to before it.
		public CheckpointItem StartCheckPoint() {
			CheckpointItem c = new CheckpointItem { pos = pos, limit = limit };
			limit = End();
			return c;
		}
		public void RestoreCheckpoint(CheckpointItem checkpoint) {
			pos = checkpoint.pos; limit = checkpoint.limit;
		}
		// Reads a length-delimited record into item; keys it leaves unread are skipped.
		public void ReadObject(ProtoItem item) {
			RakshaItem r = item as RakshaItem;
			if (r != null && r._db == null) { r._db = root; }
			int outer = limit;
			limit = End();
			for (int key = ReadFieldHeader(); key != 0; key = ReadFieldHeader()) {
				int at = pos;
				item.ReadKeyFrom(key, this);
				if (pos == at) { Skip(); }
			}
			pos = limit; limit = outer;
		}
		public object ReadObject(Type type) { return FactoryOf(type)(this); }
		public object ReadObjects(Type type) { return ReadObjects(type, FactoryOf(type)); }
		public object ReadObjects(Type type, ProtoItemFactory factory) {
			int end = End();
			List<object> items = new List<object>();
			while (pos < end) { items.Add(factory(this)); }
			Array res = Array.CreateInstance(type, items.Count);
			Array.Copy(items.ToArray(), res, items.Count);
			return res;
		}
		// A type's own static ReadAndCreate picks the subtype; other types are read as they are.
		private static ProtoItemFactory FactoryOf(Type type) {
			MethodInfo create = type.GetMethod("ReadAndCreate", new[] { typeof(ProtoInput) });
			if (create != null) { return (ProtoItemFactory) create.CreateDelegate(typeof(ProtoItemFactory)); }
			return _input => {
				ProtoItem item = (ProtoItem) Activator.CreateInstance(type);
				_input.ReadObject(item);
				return item;
			};
		}
		// Reads a length prefix and gives the position where that value ends.
		private int End() {
			int n = (int) ReadUint();
			return pos + n;
		}
		private ulong Varint() {
			ulong v = 0;
			for (int shift = 0; ; shift += 7) {
				byte b = data[pos++];
				v |= (ulong) (b & 0x7f) << shift;
				if (b < 0x80) { return v; }
			}
		}
	}
}

/*
 * Writes records in the protocol-buffers wire format into an in-memory buffer that ToArray hands
 * back, and ProtoInput reads the result. Each Write puts a header for its key and then the value.
 * A nested record is written into its own fresh ProtoOutput by Body, and Bytes then copies those
 * bytes in after a length prefix. A list builds its length-prefixed elements in a fresh
 * ProtoOutput the same way.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;
namespace raksha {
	/// <summary>
	/// Writes records in the protocol-buffers wire format. Nested records, string lists and record
	/// lists are each one length-delimited field; list elements are length-prefixed inside it.
	/// </summary>
	public class ProtoOutput {
		private readonly MemoryStream buf = new MemoryStream();
		public byte[] ToArray() { return buf.ToArray(); }
		public void Write(int key, uint value) { Header(key, 0); Varint(value); }
		public void Write(int key, bool value) { Header(key, 0); Varint(value ? 1u : 0u); }
		/// <summary>
		/// Zigzag coding keeps small negative numbers short, for example -1 becomes 1, 1 becomes 2
		/// and -2 becomes 3; ProtoInput.ReadIntZ undoes it.
		/// </summary>
		public void WriteZ(int key, int value) { Header(key, 0); Varint((uint) (value << 1 ^ value >> 31)); }
		public void Write(int key, float value) {
			Header(key, 5);
			Span<byte> b = stackalloc byte[4];
			BinaryPrimitives.WriteSingleLittleEndian(b, value);
			buf.Write(b);
		}
		// A null string is written as empty.
		public void Write(int key, string value) { Header(key, 2); Bytes(Encoding.UTF8.GetBytes(value ?? "")); }
		public void Write(int key, string[] values) {
			ProtoOutput list = new ProtoOutput();
			foreach (string s in values) { list.Bytes(Encoding.UTF8.GetBytes(s ?? "")); }
			Header(key, 2); Bytes(list.ToArray());
		}
		public void Write(int key, ProtoItem item) { Header(key, 2); Bytes(Body(item)); }
		public void Write(int key, ProtoItem[] items) {
			ProtoOutput list = new ProtoOutput();
			foreach (ProtoItem item in items) { list.Bytes(Body(item)); }
			Header(key, 2); Bytes(list.ToArray());
		}
		private static byte[] Body(ProtoItem item) {
			ProtoOutput o = new ProtoOutput();
			item.Write(o);
			return o.ToArray();
		}
		/// <summary>
		/// The low three bits carry the wire type, for example key 3 with wire type 2 gives 3
		/// &lt;&lt; 3 | 2 = 26.
		/// </summary>
		private void Header(int key, int wireType) { Varint((uint) (key << 3 | wireType)); }
		private void Varint(uint v) {
			// Seven bits per byte, low bits first, with the top bit set on every byte but the
			// last, for example 300 becomes 0xAC 0x02.
			for (; v >= 0x80; v >>= 7) { buf.WriteByte((byte) (v | 0x80)); }
			buf.WriteByte((byte) v);
		}
		private void Bytes(byte[] b) { Varint((uint) b.Length); buf.Write(b, 0, b.Length); }
	}
}

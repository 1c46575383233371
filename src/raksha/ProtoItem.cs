namespace raksha {
	/// <summary>
	/// A record in the raksha format: it reads its fields key by key and writes them back.
	/// </summary>
	public abstract class ProtoItem {
		protected abstract void ReadKey(int _key, ProtoInput _input);
		public abstract void Write(ProtoOutput _output);
		// Lets ProtoInput reach the protected reader.
		internal void ReadKeyFrom(int _key, ProtoInput _input) { ReadKey(_key, _input); }
	}
}

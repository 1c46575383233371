namespace raksha {
	// Reads one length-delimited record from the input and returns it.
	public delegate ProtoItem ProtoItemFactory(ProtoInput _input);
}

/*
 * Holds four unsigned 32-bit words; field-never-used warnings are suppressed around it.
 */
#pragma warning disable 169
internal struct ABCDStruct {
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
#pragma warning restore 169

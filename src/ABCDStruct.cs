/// <summary>
/// Holds four unsigned 32-bit values, A to D, in one value.
/// </summary>
internal struct ABCDStruct
{
	public uint A;

	public uint B;

	public uint C;

	public uint D;
}

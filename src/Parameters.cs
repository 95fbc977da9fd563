/// <summary>
/// Shopで使う配列の添字
/// </summary>
public class Parameters {
	/// <summary>
	/// Each constant equals its own value, so it only names an index.
	/// </summary>
	public const int iZERO	= 0;
	public const int iONE	= 1;
	public const int iTWO	= 2;
	public const int iTHREE	= 3;
	public const int iFOUR	= 4;
}

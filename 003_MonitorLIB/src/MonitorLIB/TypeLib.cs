/*
 * Declares small enumerations for key, media and certificate kinds; SlotSW stores a MidiaType.
 */
namespace MonitorLIB
{
	public enum KeyType
	{
		PUBLIC,
		PRIVATE,
	}

	public enum MidiaType
	{
		CARTAO,
		TOKEN,
	}

	/// <summary>
	/// Backed by ulong with values starting at 1, so a default zero matches no member.
	/// </summary>
	public enum X509Type : ulong
	{
		CLIENTE = 1,
		CADEIA = 2,
	}
}

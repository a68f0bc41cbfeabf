/*
 * Selects the signature standard; each value is named for its standard.
 */
namespace sDocsSIG
{
	public enum PadraoAssinatura
	{
		XAdES,
		CAdES,
		PAdES
	}
}

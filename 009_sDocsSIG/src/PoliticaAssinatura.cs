/*
 * Signature policy choices; CadesCore passes one into the policy identifier attribute.
 */
namespace sDocsSIG
{
	public enum PoliticaAssinatura
	{
		AD_RB,
		AD_RT,
		AD_RV,
		AD_RC,
		AD_RA
	}
}

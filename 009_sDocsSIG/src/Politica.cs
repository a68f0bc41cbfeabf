/*
 * Maps a signature standard and policy to a policy OID and hex-encoded policy hash. Only PAdES
 * sets these values; CAdES and XAdES return an instance with both left null.
 */
using System;

namespace sDocsSIG
{
	public class Politica
	{
		/// <summary>
		/// Setters are private, so values come only from GetInstance.
		/// </summary>
		public string Oid { get; private set; }

		public string HexHashPolitica { get; private set; }

		/// <summary>
		/// An unknown standard throws. For PAdES, AD-RV and any unrecognized policy throw. For
		/// CAdES and XAdES, the policy argument is ignored.
		/// </summary>
		public static Politica GetInstance(PadraoAssinatura padrao, PoliticaAssinatura politica)
		{
			var policyDetail = new Politica();

			switch (padrao)
			{
				case PadraoAssinatura.CAdES:
					//CADeS NÃO TEM POLITICA
					break;

				case PadraoAssinatura.PAdES:
					switch (politica)
					{
						case PoliticaAssinatura.AD_RB:
							policyDetail.Oid = "2.16.76.1.7.1.11.1";
							policyDetail.HexHashPolitica =
								"501D69B4B71FC6E57323C2C74131A9C8C62409BE378BA788DC288555611B9E58";
							break;

						case PoliticaAssinatura.AD_RT:
							policyDetail.Oid = "2.16.76.1.7.1.12.1";
							policyDetail.HexHashPolitica =
								"CEFBBA0147077BD216EB04D2B25C56C3D4AC60DBBE08CDD697D2DCD0029B56E8";
							break;

						// AD-RV gets no values under PAdES and throws instead, so callers passing
						// it must handle the exception.
						case PoliticaAssinatura.AD_RV:
							throw new Exception("A política de assinatura AD-RV não é aplicável no padrão PAdES.");

						case PoliticaAssinatura.AD_RC:
							policyDetail.Oid = "2.16.76.1.7.1.13.1.1";
							policyDetail.HexHashPolitica =
								"3FE5E1EEEA9F6723568DC9E2C313C0E19C817FAA923AB29B52EA76D1FB53027C";
							break;
						case PoliticaAssinatura.AD_RA:
							policyDetail.Oid = "2.16.76.1.7.1.14.1.1";
							policyDetail.HexHashPolitica =
								"2AC50C5BE4CCDDE5C240A4A304F7021642841642AA0ED8B403E6C518DD9D81B6";
							break;
						default:
							throw new Exception("A política de assinatura informada é inválida.");
					}
					break;
				case PadraoAssinatura.XAdES:
					break;

				default:
					throw new Exception("O padrão de assinatura informada é inválida.");
			}

			return policyDetail;
		}
	}
}

/*
 * Routes a signing request to the CAdES, PAdES or XAdES signer and defines the parameter types
 * those signers take. The abstract base holds what every standard needs: the document bytes, the
 * certificate and the policy. Each subclass adds its own options and sets Padrao in its
 * constructor. Assinar then switches on Padrao and casts the object to the matching subclass, so
 * the value on the object and its runtime type always agree for the three classes shown.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace sDocsSIG
{
	public static class AssinaturaDigital
	{
		/// <summary>
		/// Metodo que permite a assinatura digital de arquivos (pdf, xml, documentos, imagens, e qualquer outro arquivo em formato binario)
		/// </summary>
		/// <param name="parameters">Possui os parametros necessarios para a assinatura dos documentos, como: 
		/// data(arquivos em array de bytes), política de assinatura, certificado digital, entre outros.</param>
		/// <returns>Retorna o o arquivo também no formato binario para gravação.</returns>
		public static byte[] Assinar(SignParameters parameters,byte[] certAttr = null)
		{
			try
			{
				// A null argument is turned into an explicit exception here, before the switch
				// dereferences Padrao.
				if (parameters == null)
					throw new Exception("Você deve informar os parâmetros da assinatura.");

				// Each cast below succeeds only because the subclass constructor stored the
				// matching Padrao. For example, a PadesSignParameters always reaches the PAdES
				// case and is cast back to its own type.
				switch (parameters.Padrao)
				{
					case PadraoAssinatura.CAdES:
						return CADES.CadesSigner.Sign((CadesSignParameters)parameters);

					case PadraoAssinatura.PAdES:
						return PADES.PadesSigner.Sign((PadesSignParameters)parameters);

					case PadraoAssinatura.XAdES:
						return XADES.XadesSigner.Sign((XadesSignParameters)parameters);

					// Reached for any Padrao value outside the three cases above, so no signer is
					// ever called with parameters of a type it cannot read.
					default:
						throw new Exception("Padrão de assinatura desconhecido.");
				}
			}
			catch (Exception)
			{
				// Rethrows with the original stack trace, so failures from the signers reach the
				// caller unchanged.
				throw;
			}
		}
	}

	/// <summary>
	/// Classe utilizada para informar os parâmetros de assinaturas digitais.
	/// </summary>
	public abstract class SignParameters
	{
		/// <summary>
		/// Array de bytes do documento a ser assinado.
		/// </summary>
		public byte[] Data { get; set; }

		/// <summary>
		/// Certificado que será utilizado na assinatura.
		/// </summary>
		public X509Certificate2 Certificado { get; set; }

		/// <summary>
		/// Politica de assinatura que será utilizada na assinatura.
		/// </summary>
		public PoliticaAssinatura Politica { get; set; }

		/// <summary>
		/// Padrao de assinatura.
		/// </summary>
		public PadraoAssinatura Padrao { get; protected set; }

		/// <summary>
		/// Being protected, this constructor lets only subclasses create instances. Padrao has a
		/// protected setter, so the standard is fixed by the subclass that is created.
		/// </summary>
		protected SignParameters()
		{
		}
	}

	/// <summary>
	/// Classe utilizada para informar os parâmetros da assinatura PAdES.
	/// </summary>
	public class PadesSignParameters : SignParameters
	{
		public PadesSignParameters()
		{
			// Fixing the standard here, instead of leaving it to the caller, is what keeps the
			// cast in Assinar valid for this type.
			Padrao = PadraoAssinatura.PAdES;
		}
		/// <summary>
		/// Retangulo com as posições X1,Y1,X2,Y2, onde será disposta a assinatura e imagem.
		/// </summary>
		public iTextSharp.text.Rectangle Rectangle { get; set; }
		/// <summary>
		/// Numero da página do documento onde será gravada a assinatura.
		/// </summary>
		public Nullable<int> Page { get; set; }
		/// <summary>
		/// Largura px da div utilizada para visualização da assinatura.
		/// </summary>
		public Nullable<float> divWidth { get; set; }
		/// <summary>
		/// Altura px da div utilizada para visualização da assinatura.
		/// </summary>
		public Nullable<float> divHeight { get; set; }
		/// <summary>
		/// Razão utilizada na assinatura.
		/// </summary>
		public string Reason { get; set; }
		/// <summary>
		/// Imagem utilizada na assinatura em formato base64.
		/// </summary>
		public string Base64Image { get; set; }
		/// <summary>
		/// Certificado da P5 de acordo com as normas da ITi para colocar na assinatura.
		/// </summary>
		public byte[] CertificadoAtributo { get; set; }
		/// <summary>
		/// Com o que assina o carimbo de tempo
		/// </summary>
		public string TextCertAttr { get; set; }
	}

	/// <summary>
	/// Classe utilizada para informar os parâmetros da assinatura CAdES.
	/// </summary>
	public class CadesSignParameters : SignParameters
	{
		public CadesSignParameters()
		{
			// Fixing the standard here lets Assinar's CAdES case cast safely to this type.
			Padrao = PadraoAssinatura.CAdES;
		}
		/// <summary>
		/// Certificado da P5 de acordo com as normas da ITi para colocar na assinatura.
		/// </summary>
		public byte[] CertificadoAtributo { get; set; }
		/// <summary>
		/// Indica se é hash ou se é dado
		/// </summary>
		public bool isHash { get; set; }
	}

	/// <summary>
	/// Classe utilizada para informar os parâmetros da assinatura XAdES.
	/// </summary>
	public class XadesSignParameters : SignParameters
	{
		public XadesSignParameters()
		{
			// Fixing the standard here lets Assinar's XAdES case cast safely to this type.
			Padrao = PadraoAssinatura.XAdES;
		}

		/// <summary>
		/// Tag a ser assinada no Xml.
		/// </summary>
		public string Tag { get; set; }
	}
}

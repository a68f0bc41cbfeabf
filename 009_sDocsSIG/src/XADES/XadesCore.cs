/*
 * Builds an enveloped XML-DSig signature for the first element with the given tag name and appends
 * it to the document's root element. It hashes the canonical form of that element with SHA-1 and
 * builds a SignedInfo with a single reference to it. It then canonicalizes the SignedInfo and
 * signs its UTF-8 bytes with the certificate's RSA key, using SHA-1 and PKCS#1 v1.5 padding.
 * Finally it assembles the Signature element as text. The two private helpers share the same C14N
 * transform setup: one returns the canonical text and the other its SHA-1 digest.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;                     /// OBLIGATORIO

namespace sDocsSIG.XADES
{
	public static class XadesCore
	{
		/// <summary>
		/// Método para assinar o XML
		/// </summary>
		/// <param name="xml">XML onde sera gravada a assinatura</param>
		/// <param name="tag">Tag do XML onde será gravada a assinatura</param>
		/// <param name="certificado">Certificado A3 que será utilizado para gravar a assinatura</param>
		public static void Assinar (ref XmlDocument xml, string tag, System.Security.Cryptography.X509Certificates.X509Certificate2 certificado)
		{
			try
			{
				XmlDocument docTransform = new XmlDocument();   
				// Only the first element with that tag is used. If none exists, the list indexer
				// returns null and OuterXml throws.
				docTransform.LoadXml(xml.GetElementsByTagName(tag)[0].OuterXml);   // Caso XML seja INFNFE

				// This digest is assigned directly as DigestValue further down. The transforms
				// added to the reference are only declared in the output; they are not run here.
				byte[] hash = Sha1CanonizaXml(docTransform);

				string base64Hash = System.Convert.ToBase64String(hash);

				Reference reference = new Reference();
				reference.DigestMethod = SignedXml.XmlDsigSHA1Url;   

				// The element must have an Id attribute, otherwise Value is read from null and
				// throws. The "#id" URI points the reference at that same element.
				string id = xml.GetElementsByTagName(tag)[0].Attributes["Id"].Value;
				reference.Uri = "#" + id;

				XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
				env.Algorithm = SignedXml.XmlDsigEnvelopedSignatureTransformUrl;   

				reference.AddTransform(env);            

				XmlDsigC14NTransform c14 = new XmlDsigC14NTransform();
				c14.Algorithm = SignedXml.XmlDsigC14NTransformUrl;   // Disponibiliza variável para execução

				reference.AddTransform(c14);

				reference.DigestValue = hash;

				SignedInfo signedInfo = new SignedInfo();
				signedInfo.AddReference(reference);   
				signedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;   
				signedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;   

				// Calcula a hash do elemento
				XmlDocument docCanonical = new XmlDocument();   
				// The SignedInfo is reloaded as a standalone document so CanonizaXml can read it.
				// Its canonical text is what gets signed.
				docCanonical.LoadXml(signedInfo.GetXml().OuterXml);   
				string canonicalizedSignedInfo = CanonizaXml(docCanonical);   

				// Assina o elemento SignedInfo
				string signature = null;   
				RSA key = certificado.GetRSAPrivateKey();   
				byte[] signed = System.Text.Encoding.UTF8.GetBytes(canonicalizedSignedInfo);   
				// SignData hashes internally with SHA-1, which matches the rsa-sha1
				// SignatureMethod declared above. GetRSAPrivateKey gives null for a certificate
				// without an RSA private key, and this call would then fail.
				signature = System.Convert.ToBase64String(key.SignData(signed, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));

				// monta xml de assinatura
				XmlDocument docSignature = new XmlDocument();
				// The xmldsig namespace is removed from SignedInfo's own markup and declared once
				// on Signature. KeyInfo carries the certificate's DER bytes in base64 so a
				// verifier can recover the public key.
				docSignature.LoadXml(
					"<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\">"
					+ signedInfo.GetXml().OuterXml.Replace("xmlns=\"http://www.w3.org/2000/09/xmldsig#\"", "")
					+ "<SignatureValue>" + signature + "</SignatureValue><KeyInfo >" +
					"<X509Data><X509Certificate>"
					+ Convert.ToBase64String(certificado.RawData) +
					"</X509Certificate></X509Data></KeyInfo></Signature>");

				// Anexa assinatura ao xml
				xml.DocumentElement.AppendChild(xml.ImportNode(docSignature.DocumentElement, true));
			}
			catch (Exception)
			{
				throw;
			}

		}

		/// <summary>
		/// Método para caninizar o objeto do XML
		/// </summary>
		/// <param name="xmlDoc">Objeto XML que será caninicalizado</param>
		/// <returns></returns>
		private static string CanonizaXml(XmlDocument xmlDoc)
		{
			System.IO.MemoryStream stream = null;
			System.IO.StreamReader reader = null;
			try
			{
				XmlDsigC14NTransform c14 = new XmlDsigC14NTransform();
				c14.Algorithm = SignedXml.XmlDsigC14NTransformUrl;   
				c14.LoadInput(xmlDoc);
				// The C14N output comes out as UTF-8 octets, which is why the reader below decodes
				// it as UTF-8.
				stream = (System.IO.MemoryStream)c14.GetOutput(typeof(System.IO.Stream));
				reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);

				string c14nResult = reader.ReadToEnd();

				return c14nResult;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (stream != null)
					stream.Close();

				if (reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Calcula hash SHA-1 de um objeto XML canonizado
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <returns></returns>
		private static byte[] Sha1CanonizaXml(XmlDocument xmlDoc)
		{
			System.IO.MemoryStream stream = null;
			try
			{
				XmlDsigC14NTransform c14 = new XmlDsigC14NTransform();
				c14.Algorithm = SignedXml.XmlDsigC14NTransformUrl;   
				c14.LoadInput(xmlDoc);

				stream = (System.IO.MemoryStream)c14.GetOutput(typeof(System.IO.Stream));

				SHA1 sha = SHA1.Create();

				// ComputeHash reads the canonical stream from its current position to the end.
				byte[] hash = sha.ComputeHash(stream);

				return hash;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}
	}
}

/*
 * Decodes the XML bytes as UTF-8 and hands the document to XadesCore.Assinar with the tag and
 * certificate. It then returns the document's OuterXml as UTF-8 bytes.
 */
using System;
using System.Text;
using System.Xml;
// OBRIGATORIO:
using System.Security.Permissions; 
using System.Security.Cryptography; 
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace sDocsSIG.XADES
{
	public class XadesSigner
	{
		/// <summary>
		/// Assina o xml informado com o xades.
		/// </summary>
		/// <param name="parameters">Tag a ser assinada do xml</param>
		/// <returns>Xml assinado</returns>
		public static byte[] Sign(XadesSignParameters parameters)
		{
			try
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

				// Parse failures are rewrapped with an invalid-XML message. The outer catch wraps
				// that again, so the final message carries both prefixes.
				try
				{
					string xml = Encoding.UTF8.GetString(parameters.Data);
					xmlDoc.LoadXml(xml);
				}
				catch (Exception error)
				{
					throw new Exception("O xml informado é inválido. " + error.Message, error);
				}

				// Passed by ref, so OuterXml is read from whatever xmlDoc holds afterward.
				XadesCore.Assinar(ref xmlDoc, parameters.Tag, parameters.Certificado);

				string xmlAssinado = xmlDoc.OuterXml;

				return Encoding.UTF8.GetBytes(xmlAssinado);
			}
			catch (Exception error)
			{
				throw new Exception("Ocorreu um erro ao gerar a assinatura. " + error.Message, error);
			}
		}
	}
}

/*
 * Checks the signing library through its public entry points: an enveloped XML signature made with
 * a named signing policy verifies and then fails after the signed content is edited, bad input
 * raises messages pinned word for word, policy lookups return fixed identifiers or errors per
 * standard, and the hex, hash and DER helpers produce known bytes.
 */
using System;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using sDocsSIG;
using Xunit;

namespace Backend.Tests.SDocsSig
{
    public class XadesPoliticaTests
    {
        [Fact]
        public void Xades_SignsTheTagById()
        {
            string xml = "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe Id=\"NFe35190000000000000000550010000000011000000010\" versao=\"4.00\"><ide><cUF>35</cUF></ide></infNFe></NFe>";
            byte[] assinado = AssinaturaDigital.Assinar(new XadesSignParameters { Data = Encoding.UTF8.GetBytes(xml), Certificado = Pki.Mine("fulano"), Politica = PoliticaAssinatura.AD_RA, Tag = "infNFe" });
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(assinado));
            SignedXml signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature")[0]);
            // The reference URI is "#" plus the infNFe Id, so only that element is signed by Id,
            // not the whole document.
            Assert.Equal("#NFe35190000000000000000550010000000011000000010", ((Reference)signed.SignedInfo.References[0]).Uri);
            // Passing true checks the signature value alone and skips certificate chain
            // validation.
            Assert.True(signed.CheckSignature(Pki.Cert("fulano"), true));

            // Editing text inside the signed element changes its digest, so the reloaded signature
            // must fail.
            doc.GetElementsByTagName("cUF")[0].InnerText = "33";
            signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature")[0]);
            Assert.False(signed.CheckSignature(Pki.Cert("fulano"), true));
        }

        [Fact]
        public void Xades_BadXml()
        {
            // Assert.Throws needs exactly System.Exception, not a subclass; only the message
            // prefix is pinned.
            Exception erro = Assert.Throws<Exception>(() => AssinaturaDigital.Assinar(new XadesSignParameters { Data = Encoding.UTF8.GetBytes("<NFe><infNFe>"), Certificado = Pki.Mine("fulano"), Tag = "infNFe" }));
            Assert.StartsWith("Ocorreu um erro ao gerar a assinatura. O xml informado é inválido.", erro.Message);
            Assert.Equal("Você deve informar os parâmetros da assinatura.", Assert.Throws<Exception>(() => AssinaturaDigital.Assinar(null)).Message);
        }

        [Fact]
        public void Politica_EachPolicyAndItsErrors()
        {
            Assert.Equal("2.16.76.1.7.1.11.1", Politica.GetInstance(PadraoAssinatura.PAdES, PoliticaAssinatura.AD_RB).Oid);
            Assert.Equal("2.16.76.1.7.1.12.1", Politica.GetInstance(PadraoAssinatura.PAdES, PoliticaAssinatura.AD_RT).Oid);
            Assert.Equal("2.16.76.1.7.1.13.1.1", Politica.GetInstance(PadraoAssinatura.PAdES, PoliticaAssinatura.AD_RC).Oid);
            Politica ra = Politica.GetInstance(PadraoAssinatura.PAdES, PoliticaAssinatura.AD_RA);
            Assert.Equal("2.16.76.1.7.1.14.1.1", ra.Oid);
            Assert.Equal("2AC50C5BE4CCDDE5C240A4A304F7021642841642AA0ED8B403E6C518DD9D81B6", ra.HexHashPolitica);
            // These combinations return an instance with a null Oid instead of throwing.
            Assert.Null(Politica.GetInstance(PadraoAssinatura.CAdES, PoliticaAssinatura.AD_RT).Oid);
            Assert.Null(Politica.GetInstance(PadraoAssinatura.XAdES, PoliticaAssinatura.AD_RA).Oid);

            Assert.Equal("A política de assinatura AD-RV não é aplicável no padrão PAdES.", Assert.Throws<Exception>(() => Politica.GetInstance(PadraoAssinatura.PAdES, PoliticaAssinatura.AD_RV)).Message);
            // Casting 9 gives an out-of-range enum value, which hits the invalid-policy branch.
            Assert.Equal("A política de assinatura informada é inválida.", Assert.Throws<Exception>(() => Politica.GetInstance(PadraoAssinatura.PAdES, (PoliticaAssinatura)9)).Message);
            Assert.Equal("O padrão de assinatura informada é inválida.", Assert.Throws<Exception>(() => Politica.GetInstance((PadraoAssinatura)9, PoliticaAssinatura.AD_RB)).Message);
        }

        [Fact]
        public void Methods_HexHashesAndDer()
        {
            // The two hex parsers are fed upper and lower case digits and must agree.
            Assert.Equal(new byte[] { 0x0A, 0xFF }, Methods.StringToByteArray("0AFF"));
            Assert.Equal(new byte[] { 0x0A, 0xFF }, sDocsSIG.CADES.CadesUtil.HexStringToByteArray("0aff"));
            // "abc" is the standard SHA-1 test vector; the SHA-256 check compares only its first
            // four bytes.
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", BitConverter.ToString(Methods.GetHashSHA1(Encoding.ASCII.GetBytes("abc"))).Replace("-", ""));
            Assert.Equal("BA7816BF", BitConverter.ToString(Methods.GetHashSHA256(Encoding.ASCII.GetBytes("abc")), 0, 4).Replace("-", ""));
            // Expected bytes: tag 12 (UTF8String), length 2, then the raw characters.
            Assert.Equal(new byte[] { 12, 2, (byte)'o', (byte)'i' }, Methods.derEncode(Encoding.ASCII.GetBytes("oi")));
            // From 128 bytes on, the length takes the long form.
            string longo = new string('x', 300);
            // Parsing the 300-byte result back as a DerUtf8String proves the length bytes are read
            // correctly.
            Assert.Equal(longo, ((Org.BouncyCastle.Asn1.DerUtf8String)Org.BouncyCastle.Asn1.Asn1Object.FromByteArray(Methods.derEncode(Encoding.ASCII.GetBytes(longo)))).GetString());
        }
    }
}

/*
 * Signs generated PDFs as PAdES with fulano's store certificate and checks the results from
 * outside the library. Documentos counts valid signatures and returns pdfsig output, PdfPig reads
 * the signature widget's rectangle, and PadesUtil reports on timestamp tokens. The cases cover
 * invisible and visible signatures, a second signature, an unreachable timestamp endpoint, a
 * signature built by hand on a StampPDF appearance, and the LTV steps. Vri and Faixas read the DSS
 * and hash the last signature's byte range.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using iTextSharp.text;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using sDocsSIG;
using sDocsSIG.PADES;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Tokens;
using Xunit;

namespace Backend.Tests.SDocsSig
{
    public class PadesTests
    {
        public PadesTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test, but
            // Garantir starts the server only the first time.
            StandIn.Garantir();
        }

        private static byte[] Assinar(byte[] pdf, PoliticaAssinatura politica, Rectangle rect = null, string reason = null, string imagem = null, byte[] certificadoAtributo = null, string texto = null)
        {
            return AssinaturaDigital.Assinar(new PadesSignParameters
            {
                Data = pdf,
                Certificado = Pki.Mine("fulano"),
                Politica = politica,
                Rectangle = rect,
                Page = rect == null ? (int?)null : 1,
                divWidth = rect == null ? (float?)null : rect.Width,
                divHeight = rect == null ? (float?)null : rect.Height,
                Reason = reason,
                Base64Image = imagem,
                CertificadoAtributo = certificadoAtributo,
                TextCertAttr = texto,
            });
        }

        private static UglyToad.PdfPig.Core.PdfRectangle Widget(byte[] pdf, int pagina)
        {
            using (PdfDocument doc = PdfDocument.Open(pdf))
                return doc.GetPage(pagina).ExperimentalAccess.GetAnnotations().Last().Rectangle;
        }

        [Fact]
        public void Invisible_AdRb_NoTimestamp()
        {
            byte[] assinado = Assinar(Documentos.Pdf(), PoliticaAssinatura.AD_RB);
            Assert.Equal(1, Documentos.AssinaturasValidas(assinado));
            Assert.Contains("Signature Field Name: Signature1", Documentos.Pdfsig(assinado));
            // An invisible signature still has a widget, but with zero width.
            Assert.Equal(0, Widget(assinado, 1).Width);
            Assert.False(PadesUtil.VerifyTimestampToken(assinado));
        }

        [Fact]
        public void Visible_TextStampWithReason_AdRaTimestamped()
        {
            byte[] assinado = Assinar(Documentos.Pdf(), PoliticaAssinatura.AD_RA, new Rectangle(100, 100, 300, 160), "Aprovado linebreak;pela diretoria");
            Assert.Equal(1, Documentos.AssinaturasValidas(assinado));
            Assert.Contains("Signature Field Name: 12345678909/001", Documentos.Pdfsig(assinado));
            // A rectangle from x 100 to x 300 gives a widget 200 wide, compared to one decimal
            // place.
            Assert.Equal(200, Widget(assinado, 1).Width, 1);
            Assert.True(PadesUtil.VerifyTimestampToken(assinado));
        }

        [Fact]
        public void Visible_ImageAndAttributeCertificate_AdRt()
        {
            string imagem = Convert.ToBase64String(Documentos.Png(200, 80));
            byte[] assinado = Assinar(Documentos.Pdf(), PoliticaAssinatura.AD_RT, new Rectangle(50, 50, 250, 130), null, imagem, StandIn.CertificadoAtributo(), "Advogado, EEA AC PCA Teste");
            Assert.Equal(1, Documentos.AssinaturasValidas(assinado));
            Assert.True(PadesUtil.VerifyTimestampToken(assinado));
            string[] atributos = Documentos.OidsAssinados(assinado);
            Assert.Contains("1.2.840.113549.1.9.16.2.18", atributos);
            // Passing an attribute certificate adds the same signed attribute the CAdES tests
            // check for, and the second OID must be absent.
            Assert.DoesNotContain("1.2.840.113549.1.9.5", atributos);
        }

        [Fact]
        public void SecondSignature_KeepsTheFirstValid()
        {
            byte[] primeira = Assinar(Documentos.Pdf(), PoliticaAssinatura.AD_RB, new Rectangle(100, 100, 300, 160));
            byte[] segunda = Assinar(primeira, PoliticaAssinatura.AD_RB, new Rectangle(100, 200, 300, 260));
            Assert.Equal(2, Documentos.AssinaturasValidas(segunda));
            Assert.Contains("Signature Field Name: 12345678909/002", Documentos.Pdfsig(segunda));
            // The second signature is appended as an incremental update, with the first signed
            // file kept byte for byte as its prefix. The first signature's byte range therefore
            // still matches.
            Assert.Equal(primeira, segunda.Take(primeira.Length).ToArray());
        }

        [Fact]
        public void TimestampEndpointDown_SignsWithoutTimestamp()
        {
            // The library's settings object is reached by reflection, and the timestamp endpoint
            // is pointed at port 1, where nothing is expected to listen.
            SettingsBase settings = (SettingsBase)typeof(AssinaturaDigital).Assembly.GetType("sDocsSIG.Properties.Settings").GetProperty("Default").GetValue(null);
            object endpoint = settings["Endpoint_ACT_Nivel_3"];
            settings["Endpoint_ACT_Nivel_3"] = "http://127.0.0.1:1/";
            try
            {
                // With the endpoint unreachable, an AD_RA signature is still produced, but without
                // a timestamp token.
                byte[] assinado = Assinar(Documentos.Pdf(), PoliticaAssinatura.AD_RA);
                Assert.False(PadesUtil.VerifyTimestampToken(assinado));
                Assert.Equal(1, Documentos.AssinaturasValidas(assinado));
            }
            finally
            {
                // The settings are static and shared with every later test, so the original
                // endpoint is restored even when an assertion fails.
                settings["Endpoint_ACT_Nivel_3"] = endpoint;
            }
        }

        [Fact]
        public void StampPDF_DescriptionStampOnTheLastPage()
        {
            byte[] pdf = Documentos.Pdf(2);
            Org.BouncyCastle.X509.X509Certificate bc = DotNetUtilities.FromX509Certificate(Pki.Cert("fulano"));
            MemoryStream saida = new MemoryStream();
            iTextSharp.text.pdf.PdfSignatureAppearance aparencia = PadesUtil.StampPDF(new iTextSharp.text.pdf.PdfReader(pdf), saida, bc);
            // PreClose reserves 16386 characters for /Contents: 8192 bytes written as hex take
            // 16384, plus the two angle brackets.
            aparencia.PreClose(new System.Collections.Generic.Dictionary<iTextSharp.text.pdf.PdfName, int> { { iTextSharp.text.pdf.PdfName.CONTENTS, 16386 } });
            byte[] hash = iTextSharp.text.pdf.security.DigestAlgorithms.Digest(aparencia.GetRangeStream(), "SHA256");
            Politica politica = Politica.GetInstance(PadraoAssinatura.PAdES, PoliticaAssinatura.AD_RB);
            // The authenticated attributes over the range hash carry the AD_RB policy hash and
            // OID, and their encoding is what the RSA key signs.
            byte[] atributos = iTextSharp.text.pdf.security.PdfPKCS7.GetAuthenticatedAttributes(hash, bc, politica.HexHashPolitica, politica.Oid, null).GetEncoded();
            byte[] rsa = ((System.Security.Cryptography.RSACryptoServiceProvider)Pki.Mine("fulano").PrivateKey).SignData(atributos, "SHA256");
            iTextSharp.text.pdf.security.PdfPKCS7 pk = new iTextSharp.text.pdf.security.PdfPKCS7(null, new[] { bc }, "SHA256", false);
            pk.SetExternalDigest(rsa, null, "RSA");
            byte[] cms = pk.GetEncodedPKCS7TimeStamp(hash, DateTime.Now, null, null, null, iTextSharp.text.pdf.security.CryptoStandard.CADES, politica.HexHashPolitica, politica.Oid, null);
            // Zero-filling the CMS to exactly 8192 bytes makes its hex form fill the reserved
            // space.
            Array.Resize(ref cms, 8192);
            iTextSharp.text.pdf.PdfDictionary contents = new iTextSharp.text.pdf.PdfDictionary();
            contents.Put(iTextSharp.text.pdf.PdfName.CONTENTS, new iTextSharp.text.pdf.PdfString(cms).SetHexWriting(true));
            aparencia.Close(contents);

            byte[] assinado = saida.ToArray();
            Assert.Equal(1, Documentos.AssinaturasValidas(assinado));
            Assert.Contains("Signature Field Name: 12345678909/001", Documentos.Pdfsig(assinado));
            UglyToad.PdfPig.Core.PdfRectangle r = Widget(assinado, 2);
            Assert.Equal(new[] { 35d, 721, 535, 757 }, new[] { r.Left, r.Bottom, r.Right, r.Top });
        }

        [Fact]
        public void EnableLtv_DssThenDocumentTimestamp_ThenLtvOfTheTimestamp()
        {
            byte[] assinado = Assinar(Documentos.Pdf(), PoliticaAssinatura.AD_RA);
            byte[] ltv = PadesCore.EnableLTV(assinado);
            // EnableLTV appends to the signed file rather than rewriting it, so the original bytes
            // are its prefix.
            Assert.Equal(assinado, ltv.Take(assinado.Length).ToArray());
            Assert.Equal(1, Documentos.AssinaturasValidas(ltv));
            Assert.Equal(1, Vri(ltv));
            Assert.True(PadesUtil.VerifyTimestampToken(ltv));
            TimeStampToken token = new iTextSharp.text.pdf.PdfReader(ltv).AcroFields.VerifySignature("Timestamp-Documento/001").TimeStampToken;
            token.Validate(DotNetUtilities.FromX509Certificate(Pki.Cert("tsa")));
            // The token's message imprint must equal the SHA-256 of the last byte range, so the
            // document timestamp covers the file up to its own signature gap.
            Assert.Equal(Faixas(ltv), token.TimeStampInfo.GetMessageImprintDigest());

            // On Mono, X509Chain rejects the TSA certificate (its extended key usage is critical, as
            // RFC 3161 asks, and Mono marks any critical extension but two as invalid): the
            // timestamp gets no revocation data, and the document comes back with an empty update.
            byte[] carimbo = PadesCore.EnableLTVCarimbo(ltv);
            // Even with no revocation data for the timestamp, the result still starts with the
            // previous file and keeps one VRI entry.
            Assert.Equal(ltv, carimbo.Take(ltv.Length).ToArray());
            Assert.Equal(1, Vri(carimbo));
            Assert.Equal(1, Documentos.AssinaturasValidas(carimbo));
        }

        /// <summary>The entries of the DSS's VRI, each with the CRL of the signer's CA.</summary>
        private static int Vri(byte[] pdf)
        {
            using (PdfDocument doc = PdfDocument.Open(pdf))
            {
                // The DSS is reached through the catalog's indirect reference, and a document
                // without a DSS fails at this lookup.
                DictionaryToken dss = (DictionaryToken)doc.Structure.GetObject(((IndirectReferenceToken)doc.Structure.Catalog.CatalogDictionary.Data["DSS"]).Data).Data;
                Assert.NotEmpty(((ArrayToken)dss.Data["CRLs"]).Data);
                return ((DictionaryToken)dss.Data["VRI"]).Data.Count;
            }
        }

        /// <summary>The SHA-256 of the last signature's byte range.</summary>
        private static byte[] Faixas(byte[] pdf)
        {
            string texto = new string(pdf.Select(b => (char)b).ToArray());
            // LastIndexOf picks the most recent signature, which after EnableLTV is the document
            // timestamp. The parsing needs the exact text "/ByteRange [" and single spaces between
            // the four numbers.
            int i = texto.LastIndexOf("/ByteRange [", StringComparison.Ordinal) + "/ByteRange [".Length;
            long[] r = texto.Substring(i, texto.IndexOf(']', i) - i).Split(' ').Select(long.Parse).ToArray();
            // The hash covers the first r[1] bytes, then r[3] bytes from offset r[2], leaving out
            // the signature gap. For [0 100 200 50] that is bytes 0–99 and 200–249.
            return System.Security.Cryptography.SHA256.Create().ComputeHash(pdf.Take((int)r[1]).Concat(pdf.Skip((int)r[2]).Take((int)r[3])).ToArray());
        }
    }
}

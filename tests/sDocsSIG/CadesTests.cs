/*
 * Signs a fixed UTF-8 text as CAdES with fulano's store certificate under different policies, then
 * checks the result with CadesVerifier and CadesUtil.GetSignatureInfo. AtributosAssinados decodes
 * a signature with SignedCms and lists the OIDs of its first signer's signed attributes; that is
 * how the tests see what a policy or an attribute certificate added. The last test pulls a CMS
 * signature out of a signed PDF to read its timestamp.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Text.RegularExpressions;
using sDocsMDL;
using sDocsSIG;
using sDocsSIG.CADES;
using Xunit;

namespace Backend.Tests.SDocsSig
{
    public class CadesTests
    {
        private static readonly byte[] Conteudo = Encoding.UTF8.GetBytes("Contrato de prestação de serviços");

        private static byte[] Assinar(byte[] dados, bool isHash, PoliticaAssinatura politica, byte[] certificadoAtributo = null)
        {
            // Cloning hands the signer its own copy, so signing cannot change Conteudo or the hash
            // that a test later alters. Pki.Mine supplies the private key.
            return AssinaturaDigital.Assinar(new CadesSignParameters { Data = (byte[])dados.Clone(), Certificado = Pki.Mine("fulano"), Politica = politica, isHash = isHash, CertificadoAtributo = certificadoAtributo });
        }

        private static string[] AtributosAssinados(byte[] assinatura)
        {
            SignedCms cms = new SignedCms();
            cms.Decode(assinatura);
            return cms.SignerInfos[0].SignedAttributes.Cast<CryptographicAttributeObject>().Select(a => a.Oid.Value).ToArray();
        }

        [Fact]
        public void Data_VerifiesAgainstTheContentOnly()
        {
            byte[] assinatura = Assinar(Conteudo, false, PoliticaAssinatura.AD_RB);
            Assert.True(CadesVerifier.Verify(Conteudo, assinatura));
            byte[] alterado = Encoding.UTF8.GetBytes("Contrato de prestação de serviços!");
            Assert.False(CadesVerifier.Verify(alterado, assinatura));
            // Verify returns false on mismatched content, but when the third argument is set the
            // same mismatch throws a CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => CadesVerifier.Verify(alterado, assinatura, true));
            Assert.Contains("1.2.840.113549.1.9.16.2.15", AtributosAssinados(assinatura));
        }

        [Fact]
        public void Hash_IsSignedAsTheContentDigest()
        {
            byte[] hash = SHA256.Create().ComputeHash(Conteudo);
            byte[] assinatura = Assinar(hash, true, PoliticaAssinatura.AD_RT);
            // With isHash set, the value is signed as the SHA-256 digest of the content, so the
            // signature verifies against the original text.
            Assert.True(CadesVerifier.Verify(Conteudo, assinatura));

            // VerifyHash takes the hash itself as the signed content.
            byte[] sobreOHash = Assinar(hash, false, PoliticaAssinatura.AD_RT);
            Assert.True(CadesVerifier.VerifyHash(hash, sobreOHash));
            // Flipping one bit of the hash must make the same signature fail.
            hash[0] ^= 1;
            Assert.False(CadesVerifier.VerifyHash(hash, sobreOHash));
        }

        [Fact]
        public void AttributeCertificate_IsASignedAttribute()
        {
            byte[] assinatura = Assinar(Conteudo, false, PoliticaAssinatura.AD_RT, StandIn.CertificadoAtributo());
            Assert.Contains("1.2.840.113549.1.9.16.2.18", AtributosAssinados(assinatura));
            Assert.True(CadesVerifier.Verify(Conteudo, assinatura));
            Assert.DoesNotContain("1.2.840.113549.1.9.16.2.18", AtributosAssinados(Assinar(Conteudo, false, PoliticaAssinatura.AD_RT)));
        }

        [Fact]
        public void GetSignatureInfo_CertificatesAndValidity()
        {
            byte[] assinatura = Assinar(Conteudo, false, PoliticaAssinatura.AD_RB);
            SignatureSW info = CadesUtil.GetSignatureInfo(new SignatureSW { Signature = assinatura }, Conteudo);
            Assert.True(info.isValidSignature);
            Assert.Equal(Pki.Cert("fulano").Thumbprint, Assert.Single(info.Certificates).Thumbprint);
            // An AD_RB signature carries no timestamp, and only the signer's certificate is
            // reported.
            Assert.Null(info.TimeStamp);
            Assert.False(CadesUtil.GetSignatureInfo(new SignatureSW { Signature = assinatura }, Encoding.UTF8.GetBytes("outro")).isValidSignature);
        }

        [Fact]
        public void GetSignatureInfo_ReadsTheSignatureTimestamp()
        {
            // A PAdES AD_RA signature carries its timestamp token as an unsigned attribute.
            StandIn.Garantir();
            byte[] pdf = AssinaturaDigital.Assinar(new PadesSignParameters { Data = Documentos.Pdf(), Certificado = Pki.Mine("fulano"), Politica = PoliticaAssinatura.AD_RA });
            // Mapping one char to each byte keeps string offsets equal to byte offsets, so the
            // ByteRange numbers index both.
            string texto = new string(pdf.Select(b => (char)b).ToArray());
            int[] faixa = Regex.Match(texto, @"/ByteRange\s*\[\s*(\d+)\s+(\d+)\s+(\d+)\s+(\d+)").Groups.Cast<Group>().Skip(1).Select(g => int.Parse(g.Value)).ToArray();
            byte[] conteudo = pdf.Skip(faixa[0]).Take(faixa[1]).Concat(pdf.Skip(faixa[2]).Take(faixa[3])).ToArray();
            // For ByteRange [a b c d], the gap from b to c holds "<hex>", so the hex starts at b+1
            // and is c-b-2 characters long. For [0 100 200 50] it spans offsets 101 to 198. The
            // parsed CMS structure is then re-encoded on its own.
            byte[] cms = new Org.BouncyCastle.Cms.CmsSignedData(Org.BouncyCastle.Utilities.Encoders.Hex.Decode(texto.Substring(faixa[1] + 1, faixa[2] - faixa[1] - 2))).GetEncoded();
            SignatureSW info = CadesUtil.GetSignatureInfo(new SignatureSW { Signature = cms }, conteudo);
            Assert.True(info.isValidSignature);
            // The timestamp must be recent, between five minutes before now and one minute after.
            Assert.InRange(info.TimeStamp.Time, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
        }
    }
}

/*
 * Tests CspSW's certificate lookups in the current user's personal store, its hash helpers and its
 * readers of ICP-Brasil certificate entries, using certificates that Pki loads. Each lookup comes
 * in two forms. One returns raw bytes and fails with a plain Exception whose message is checked.
 * The other returns an X509Certificate2 and fails with an EvbeRen that carries a code in
 * InformacaoSuporte. The tests need the store to already hold the Pki certificates, including two
 * that share one subject.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EvdeMex;
using QuaneVia;
using Xunit;

namespace Backend.Tests.EvdeMex
{
    public class CspSWTests
    {
        [Fact]
        public void GetCertificate_FindsBySubjectInCurrentUserMy()
        {
            // The byte form is compared byte for byte with the Pki certificate, and the
            // X509Certificate2 form is compared by thumbprint.
            byte[] raw = CspSW.GetCertificate(StoreName.My, StoreLocation.CurrentUser, Pki.CnEmpresa);
            Assert.Equal(Pki.Cert("empresa").RawData, raw);

            X509Certificate2 cert = CspSW.GetCertificate2(StoreName.My, StoreLocation.CurrentUser, Pki.CnEmpresa);
            Assert.Equal(Pki.Cert("empresa").Thumbprint, cert.Thumbprint);
        }

        [Fact]
        public void GetCertificate_NoneOrSeveralBySubject_Fail()
        {
            // Finding no certificate and finding several certificates for a subject are separate
            // failures. Only the start of each message is checked, so the text after it can change
            // without breaking the test.
            Exception none = Assert.Throws<Exception>(() => CspSW.GetCertificate(StoreName.My, StoreLocation.CurrentUser, "NINGUEM"));
            Assert.StartsWith("Nao foi encontrado", none.Message);
            // fulano and fulano2 share the same subject: both are found and both match exactly.
            Exception several = Assert.Throws<Exception>(() => CspSW.GetCertificate(StoreName.My, StoreLocation.CurrentUser, Pki.CnFulano));
            Assert.StartsWith("Foi encontrado mais de um", several.Message);

            // The X509Certificate2 variants report the same two cases through EvbeRen codes: CR301
            // when none is found and CR302 when several are.
            Assert.Equal("CR301", Assert.Throws<EvbeRen>(() => CspSW.GetCertificate2(StoreName.My, StoreLocation.CurrentUser, "NINGUEM")).InformacaoSuporte);
            Assert.Equal("CR302", Assert.Throws<EvbeRen>(() => CspSW.GetCertificate2(StoreName.My, StoreLocation.CurrentUser, Pki.CnFulano)).InformacaoSuporte);
        }

        [Fact]
        public void GetCertificateByThumprint_FoundAndNotFound()
        {
            string thumbprint = Pki.Cert("fulano").Thumbprint;
            Assert.Equal(Pki.Cert("fulano").RawData, CspSW.GetCertificateByThumprint(StoreName.My, StoreLocation.CurrentUser, thumbprint));
            Assert.Equal(thumbprint, CspSW.GetCertificateByThumprint2(StoreName.My, StoreLocation.CurrentUser, thumbprint).Thumbprint);

            // Forty hex characters is the length of a SHA-1 thumbprint, so the lookup runs on a
            // well-formed value that no stored certificate has.
            string unknown = new string('A', 40);
            Assert.StartsWith("Não foi encontrado", Assert.Throws<Exception>(() => CspSW.GetCertificateByThumprint(StoreName.My, StoreLocation.CurrentUser, unknown)).Message);
            // An unknown thumbprint gives the same CR301 code as an unknown subject.
            Assert.Equal("CR301", Assert.Throws<EvbeRen>(() => CspSW.GetCertificateByThumprint2(StoreName.My, StoreLocation.CurrentUser, unknown)).InformacaoSuporte);
        }

        [Fact]
        public void GerarHash_UppercaseHex()
        {
            byte[] abc = Encoding.ASCII.GetBytes("abc");
            // Digests come back as uppercase hex with no separators. For the three bytes of "abc",
            // MD5 gives 32 characters and SHA-1 gives 40.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", CspSW.GerarHashMD5(abc));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", CspSW.GerarHashSHA1(abc));
        }

        [Fact]
        public void IcpBrasilEntries_AreReadFromTheCertificate()
        {
            // The CPF/CNPJ is read from the certificate's entries: 14 digits for the company
            // certificate and 11 for the person's.
            Assert.Equal("11222333000181", CspSW.GetCpfCnpjByCertificate(Pki.Cert("empresa")));
            Assert.Equal("12345678909", CspSW.GetCpfCnpjByCertificate(Pki.Cert("fulano")));
            // For a company certificate only the responsible person's name is returned.
            Assert.Equal("FULANO DE TAL", CspSW.GetResponsavelByCertificate(Pki.Cert("empresa")));
            // e-CPF: the whole 2.16.76.1.3.1 value (birth date, CPF, NIS, RG, issuer).
            Assert.StartsWith("1503198012345678909", CspSW.GetResponsavelByCertificate(Pki.Cert("fulano")));
            Assert.Equal("fulano@example.com", CspSW.GetEmailByCertificate(Pki.Cert("fulano")));
            // Labelled in English (and on Mono), and followed by no other entry.
            Assert.Equal("ana@example.com", CspSW.GetEmailByCertificate(Pki.SoEmail("ana@example.com")));
        }

        [Fact]
        public void CertificateWithoutIcpBrasilEntries_EndsInEvbeRen()
        {
            X509Certificate2 tsa = Pki.Cert("tsa");
            // Each of the three readers is run on the tsa certificate, which lacks the ICP-Brasil
            // entries. Each one must wrap its failure in an EvbeRen with the same user action.
            foreach (Func<X509Certificate2, string> read in new Func<X509Certificate2, string>[] { CspSW.GetCpfCnpjByCertificate, CspSW.GetResponsavelByCertificate, CspSW.GetEmailByCertificate })
            {
                EvbeRen erro = Assert.Throws<EvbeRen>(() => read(tsa));
                Assert.Equal("Verifique se é um certificado ICP-Brasil", erro.AcaoUsuario);
            }

            // A null certificate is not checked up front. The NullReferenceException raised while
            // reading is kept as InnerException under a fixed message.
            EvbeRen nulo = Assert.Throws<EvbeRen>(() => CspSW.GetCpfCnpjByCertificate(null));
            Assert.Equal("Erro ao buscar o CPF/CNPJ do certificado.", nulo.Message);
            Assert.IsType<NullReferenceException>(nulo.InnerException);
        }
    }
}

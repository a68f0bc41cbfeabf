/*
 * Pins the behaviour of sDocsLIB helpers against the test PKI certificates: page counts,
 * certificate name parsing, thumbprint formatting, chain checks, marker-file logging and a binary
 * serialization round trip.
 */
using System;
using System.IO;
using sDocsLIB;
using Xunit;

namespace Backend.Tests.SDocsLib
{
    public class SDocsLibTests
    {
        [Fact]
        public void CalculatePagesNumber()
        {
            // 25 items at 10 per page round up to 3 pages, and an empty list still counts as one
            // page.
            Assert.Equal(3, Util.CalculatePagesNumber(25, 10));
            Assert.Equal(1, Util.CalculatePagesNumber(0, 10));
            Assert.Throws<OverflowException>(() => Util.CalculatePagesNumber(5, 0));
        }

        [Fact]
        public void CertificateNames()
        {
            Assert.Equal(Pki.CnFulano, Util.GetCommonName(Pki.Cert("fulano")));
            Assert.Equal("AC Raiz", Util.GetCommonName("CN=AC Raiz, O=ICP-Brasil"));
            // The holder name is the common name without the ":" and the digits that follow it in
            // CnFulano. The CPF/CNPJ is those digits, here taken from the company certificate,
            // which also has no birth date.
            Assert.Equal("FULANO DE TAL", Util.GetHolderName(Pki.Cert("fulano")));
            Assert.Equal("11222333000181", Util.GetCpfCnpjByCertificate(Pki.Cert("empresa")));
            Assert.Equal("15031980", Util.GetDataNascimento(Pki.Cert("fulano")));
            Assert.Null(Util.GetDataNascimento(Pki.Cert("empresa")));
            Assert.Equal("O certificado deve ser informado.", Assert.Throws<Exception>(() => Util.GetCpfCnpjByCertificate(null)).Message);
            Assert.Equal("O certificado deve ser informado.", Assert.Throws<Exception>(() => Util.GetCommonName((System.Security.Cryptography.X509Certificates.X509Certificate2)null)).Message);
        }

        [Fact]
        public void FormatarThumbprint()
        {
            // Spaces are removed and letters upper-cased, so " ab 12 cd " becomes "AB12CD".
            Assert.Equal("AB12CD", X509.formatarThumbprint(" ab 12 cd "));
            Assert.Null(X509.formatarThumbprint(null));
        }

        [Fact]
        public void X509Validation_GarnetixAndIcp()
        {
            Assert.True(X509Validation.isGarnetix(Pki.Cert("fulano")));
            Assert.False(X509Validation.isGarnetix(Pki.Cert("tsa")));
            // The test chain ends in the test root, not in one of the ICP-Brasil roots.
            Assert.False(X509Validation.isICP(Pki.Cert("fulano")));
        }

        [Fact]
        public void Logger_WritesAnEmptyMarkerFile()
        {
            // On Mono the Windows path is the name of a file in the working folder.
            string caminho = @"c:\out\log rendato\" + 4242 + ".txt";
            // Deleting the file first makes the read below prove that Logar created it.
            // File.Delete does nothing when the file is absent.
            File.Delete(caminho);
            Logger.Logar(4242);
            Assert.Equal("", File.ReadAllText(caminho));
            Logger.Logar("erro-x");
            Assert.True(File.Exists(@"c:\out\log rendato\erro-x.txt"));
        }

        [Fact]
        public void SerializacaoBinario_RoundTrip()
        {
            byte[] b = SerializacaoBinario.Serializa(new[] { "52998224725" });
            Assert.Equal(new[] { "52998224725" }, SerializacaoBinario.Deserializa(b));
        }
    }
}

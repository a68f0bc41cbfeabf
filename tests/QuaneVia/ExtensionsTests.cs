/*
 * Checks extension methods on exceptions and certificates: joining the messages of an
 * inner-exception chain, and reading the holder's name, email, CPF or CNPJ and state from
 * certificates that Pki builds.
 */
using System;
using QuaneVia;
using QuaneVia.ExtensionMethods;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class ExtensionsTests
    {
        [Fact]
        public void GetAllMessages_JoinsTheInnerChainOnly()
        {
            Exception exp = new Exception("externa", new Exception("meio", new Exception("interna")));
            // The outermost message is left out and the rest are joined by Environment.NewLine; an
            // exception with no inner one gives an empty string.
            Assert.Equal("meio" + Environment.NewLine + "interna", exp.GetAllMessages());
            Assert.Equal("", new Exception("sozinha").GetAllMessages());
        }

        [Fact]
        public void IsICP_FalseOutsideTheIcpBrasilRoots()
        {
            Assert.False(Pki.Cert("fulano").isICP());
        }

        [Fact]
        public void CertificateEntries()
        {
            Assert.Equal("FULANO DE TAL", Pki.Cert("empresa").GetResponsavel());
            Assert.Equal("empresa@example.com", Pki.Cert("empresa").GetEmail());
            Assert.Equal("ana@example.com", Pki.SoEmail("ana@example.com").GetEmail());
            // A company certificate yields the 14-digit CNPJ and a personal one the 11-digit CPF;
            // only the company one carries a state.
            Assert.Equal("11222333000181", Pki.Cert("empresa").GetDocumento());
            Assert.Equal("12345678909", Pki.Cert("fulano").GetDocumento());
            Assert.Equal("SP", Pki.Cert("empresa").GetUFCNPJ());
            Assert.Null(Pki.Cert("fulano").GetUFCNPJ());
        }

        [Fact]
        public void CertificateWithoutIcpBrasilEntries_EndsInEvbeRen()
        {
            // Reading the document or the holder from a certificate without these entries throws
            // EvbeRen whose user action points to ICP-Brasil; a null certificate also ends in
            // EvbeRen.
            Assert.Equal("Verifique se é um certificado ICP-Brasil", Assert.Throws<EvbeRen>(() => Pki.Cert("tsa").GetDocumento()).AcaoUsuario);
            Assert.Equal("Verifique se é um certificado ICP-Brasil", Assert.Throws<EvbeRen>(() => Pki.Cert("tsa").GetResponsavel()).AcaoUsuario);
            Assert.Equal("Erro ao buscar o CPF/CNPJ do certificado.", Assert.Throws<EvbeRen>(() => Extensions.GetEmail(null)).Message);
        }
    }
}

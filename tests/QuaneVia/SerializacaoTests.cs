/*
 * Checks binary serialization (round trip, swapping a namespace in the stored type names, errors
 * wrapped in EvbeRen) and XML serialization (round trip, the namespace given to an NFe element,
 * errors).
 */
using System;
using System.Xml.Serialization;
using QuaneVia;
using sDocsMDL;
using Xunit;

namespace Backend.Tests.QuaneVia.V1
{
    /// <summary>
    /// V1 and V2 hold the same shape in two namespaces, so a stream written from V1 can be read
    /// back as V2.
    /// </summary>
    [Serializable]
    public class Documento
    {
        public string Nome;
    }
}

namespace Backend.Tests.QuaneVia.V2
{
    [Serializable]
    public class Documento
    {
        public string Nome;
    }
}

namespace Backend.Tests.QuaneVia
{
    [XmlRoot("enviNFe")]
    public class EnviNFe
    {
        public NFe NFe { get; set; }
    }

    public class NFe
    {
        public string infNFe { get; set; }
    }

    public class SerializacaoTests
    {
        [Fact]
        public void Binario_RoundTrip()
        {
            byte[] b = SerializacaoBinario.Serializa(new V1.Documento { Nome = "contrato.pdf" });
            Assert.Equal("contrato.pdf", ((V1.Documento)SerializacaoBinario.Deserializa(b)).Nome);
            Assert.Equal("contrato.pdf", SerializacaoBinario.Deserializa<V1.Documento>(b).Nome);
            // A null buffer gives null, not an error.
            Assert.Null(SerializacaoBinario.Deserializa(null));
        }

        [Fact]
        public void Binario_SwapsTheNamespace()
        {
            byte[] b = SerializacaoBinario.Serializa(new V1.Documento { Nome = "contrato.pdf" });
            // A part of the namespace is enough: QuaneVia.V1 sits inside
            // Backend.Tests.QuaneVia.V1, and the object comes back as the V2 type.
            object obj = SerializacaoBinario.Deserializa(b, "QuaneVia.V1", "QuaneVia.V2");
            Assert.Equal("contrato.pdf", Assert.IsType<V2.Documento>(obj).Nome);
        }

        [Fact]
        public void Binario_Errors()
        {
            // The method name in the message tells which step failed.
            Assert.Contains("Serializa()", Assert.Throws<EvbeRen>(() => SerializacaoBinario.Serializa(new sDocsLIB.UsuarioAuth())).Message);
            Assert.Contains("Deserializa()", Assert.Throws<EvbeRen>(() => SerializacaoBinario.Deserializa(new byte[] { 1, 2, 3 })).Message);
        }

        [Fact]
        public void Xml_RoundTrip()
        {
            DocumentoTransporte doc = new DocumentoTransporte { Id = 7, Nome = "a.txt", Buffer = new byte[] { 1, 2 }, MimeType = "text/plain" };
            string xml = SerializacaoXml.Serializa(doc);
            // The declaration is followed at once by the bare root element, with no schema
            // namespace declarations on it.
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?><DocumentoTransporte><Id>7</Id>", xml);
            DocumentoTransporte volta = (DocumentoTransporte)SerializacaoXml.Deserializa(xml, new DocumentoTransporte());
            Assert.Equal(new byte[] { 1, 2 }, volta.Buffer);
            Assert.Equal("text/plain", volta.MimeType);
        }

        [Fact]
        public void Xml_NFeGetsItsNamespace()
        {
            string xml = SerializacaoXml.Serializa(new EnviNFe { NFe = new NFe { infNFe = "1" } });
            // Only the NFe element gets the NF-e namespace; enviNFe stays without one.
            Assert.Contains("<enviNFe><NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe>1</infNFe></NFe></enviNFe>", xml);
        }

        [Fact]
        public void Xml_BadInputEndsInEvbeRen()
        {
            EvbeRen erro = Assert.Throws<EvbeRen>(() => SerializacaoXml.Deserializa("<DocumentoTransporte><Id>x", new DocumentoTransporte()));
            // The message of a parse failure starts with the full class and method name in
            // brackets.
            Assert.StartsWith("[QuaneVia.SerializacaoXml.Deserializa]", erro.Message);
            Assert.Equal("Não foi possível serializar o objeto: nulo.", Assert.Throws<EvbeRen>(() => SerializacaoXml.Serializa(null)).OqueAconteceu);
        }
    }
}

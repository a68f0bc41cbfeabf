/*
 * Checks ValidacaoXml.ValidarXml against a small schema written to the temp folder: a valid
 * document passes, an invalid one throws EvbeRen, and the last argument decides whether a missing
 * Signature element counts as an error.
 */
using System.IO;
using System.Xml;
using QuaneVia;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class ValidacaoXmlTests
    {
        /// <summary>
        /// The schema wants valor as a decimal followed by Signature, both in the urn:teste
        /// namespace.
        /// </summary>
        private static readonly string Xsd = Write("nfe-teste.xsd",
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" targetNamespace=\"urn:teste\" xmlns=\"urn:teste\" elementFormDefault=\"qualified\">"
            + "<xs:element name=\"NFe\"><xs:complexType><xs:sequence><xs:element name=\"valor\" type=\"xs:decimal\"/>"
            + "<xs:element name=\"Signature\" type=\"xs:string\"/></xs:sequence></xs:complexType></xs:element></xs:schema>");

        private static string Write(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            return path;
        }

        private static XmlDocument Doc(string corpo)
        {
            XmlDocument doc = new XmlDocument();
            // The default namespace on the root also covers the child elements, which the schema,
            // with elementFormDefault qualified, needs to be in that namespace.
            doc.LoadXml("<NFe xmlns=\"urn:teste\">" + corpo + "</NFe>");
            return doc;
        }

        [Fact]
        public void ValidAndInvalid()
        {
            ValidacaoXml.ValidarXml(Doc("<valor>1.5</valor><Signature>x</Signature>"), Xsd);
            // With true, a valid document returns null.
            Assert.Null(ValidacaoXml.ValidarXml(Doc("<valor>1.5</valor><Signature>x</Signature>"), Xsd, true));

            Assert.StartsWith("Erro em QuaneVia.ValidacaoXml.ValidarXml(): ", Assert.Throws<EvbeRen>(() => ValidacaoXml.ValidarXml(Doc("<valor>abc</valor><Signature>x</Signature>"), Xsd)).Message);
            // With true, the error text after the prefix starts with ERRO.
            Assert.StartsWith("Erro em QuaneVia.ValidacaoXml.ValidarXml(): ERRO: ", Assert.Throws<EvbeRen>(() => ValidacaoXml.ValidarXml(Doc("<valor>abc</valor><Signature>x</Signature>"), Xsd, true)).Message);
        }

        [Fact]
        public void MissingSignature_SkippedOnlyWhenAsked()
        {
            // With false, the missing Signature passes and null comes back.
            Assert.Null(ValidacaoXml.ValidarXml(Doc("<valor>1.5</valor>"), Xsd, false));
            Assert.Contains("Signature", Assert.Throws<EvbeRen>(() => ValidacaoXml.ValidarXml(Doc("<valor>1.5</valor>"), Xsd, true)).Message);
        }
    }
}

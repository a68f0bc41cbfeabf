/*
 * Covers the monitor's other request kinds, each selected by the query parameters the request
 * carries. These are a charge (a, g), an external hash (Hash with AlgoritmoAssinatura and RSA), an
 * ADM document fetched by ObjectId from host ht, a PSe file fetched from serviceUrl, and XML
 * posted as JSON. Every case waits with Monitorado.Esperar for the report of its own id and checks
 * the result with the platform's verifiers: RSA VerifyHash, SignedCms and SignedXml. The last test
 * calls the siteWS client against StandIn directly.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using sDocsMDL;
using Xunit;

namespace Backend.Tests.MonitorCng
{
    /// <summary>Charge, hash, ADM, PSe and XML requests, and the siteWS client.</summary>
    public class OutrosPedidosTests
    {
        /// <summary>
        /// The thumbprint parameter appended to every query; the results are verified against Pki's
        /// fulano certificate.
        /// </summary>
        private static string T { get { return "&t=" + Monitorado.Thumbprint; } }

        [Fact]
        public void Cobranca_SignsTheOperationTheServerIssued()
        {
            Monitorado.Get("?a=3&g=1&i=6001" + T);
            Monitorado.Relato relato = Monitorado.Esperar(6001, "updateProcessamentoCobranca");
            Assert.Equal(StatusProcessamentoAssinatura.Concluido, relato.Retorno.Status);
            // The charge report lists only the signature check, with no CAdES check as documents
            // have.
            Assert.Equal(new[] { "assinatura: ok" }, relato.Verificacoes);
        }

        [Fact]
        public void Hash_Rsa()
        {
            // With RSA=true the monitor signs the given 20-byte SHA-1 digest directly, and the
            // result is a raw signature verified with the certificate's public key and the SHA-1
            // OID. The Base64 text is escaped because it can contain plus, slash and equals signs.
            byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("documento externo"));
            Monitorado.Get("?Hash=" + Uri.EscapeDataString(Convert.ToBase64String(hash)) + "&AlgoritmoAssinatura=SHA1&RSA=true&i=6002" + T);
            Monitorado.Relato relato = Monitorado.Esperar(6002, "updateProcessamentoHash");
            Assert.Equal(StatusProcessamentoAssinatura.Concluido, relato.Retorno.Status);
            RSA chave = (RSA)Pki.Cert("fulano").PublicKey.Key;
            Assert.True(((RSACryptoServiceProvider)chave).VerifyHash(hash, CryptoConfig.MapNameToOID("SHA1"), relato.Resultado));
        }

        [Fact]
        public void Hash_Cms_EndsInItsErrorReportOnMono()
        {
            // Mono's SignedCms refuses the signature OID given as digest (PLAN, host note 4).
            Monitorado.Get("?Hash=" + Uri.EscapeDataString(Convert.ToBase64String(new byte[20])) + "&AlgoritmoAssinatura=SHA1&RSA=false&i=6003" + T);
            // RSA=false asks for a CMS signature instead. That report goes to updateProcessamento
            // rather than updateProcessamentoHash, and it must come back as Erro with a message.
            Monitorado.Relato relato = Monitorado.Esperar(6003, "updateProcessamento");
            Assert.Equal(StatusProcessamentoAssinatura.Erro, relato.Retorno.Status);
            Assert.NotNull(relato.Retorno.Erro);
        }

        [Fact]
        public void Adm_PadesWithAttributeCertificate_AndCades()
        {
            StandIn.Atributos();
            Monitorado.Documento(6004, "oficio.pdf", Documentos.Pdf());
            // PAdES=true with an attribute certificate and a stamp rectangle; the PDF is fetched
            // by ObjectId from host ht.
            Monitorado.Get("?ObjectId=6004&PAdES=true&ht=localhost&oid=" + StandIn.OidAdvogado + "&i=6004" + T + "&llx=50&lly=50&urx=250&ury=110&p=1&w=200&h=60");
            Monitorado.Relato pades = Monitorado.Esperar(6004, "updateProcessamentoHash");
            Assert.Null(pades.Retorno.Erro);
            Assert.Equal(1, Documentos.AssinaturasValidas(pades.Resultado));

            // The same document with PAdES=false gives a detached CMS over the original PDF bytes.
            // It uses a new id because reports are keyed by id.
            Monitorado.Get("?ObjectId=6004&PAdES=false&ht=localhost&i=6005" + T);
            Monitorado.Relato cades = Monitorado.Esperar(6005, "updateProcessamentoHash");
            SignedCms cms = new SignedCms(new ContentInfo(Documentos.Pdf()), true);
            cms.Decode(cades.Resultado);
            cms.CheckSignature(true);
        }

        [Fact]
        public void Adm_WithoutHost_ReportsTheError()
        {
            // Without ht the request fails inside the monitor, and the report's error text
            // contains the exception type name.
            Monitorado.Get("?ObjectId=6004&PAdES=true&i=6006" + T);
            Monitorado.Relato relato = Monitorado.Esperar(6006, "updateProcessamentoHash");
            Assert.Equal(StatusProcessamentoAssinatura.Erro, relato.Retorno.Status);
            Assert.Contains("NullReferenceException", relato.Retorno.Erro);
        }

        [Fact]
        public void AdmTemporario_Cades()
        {
            byte[] rascunho = Encoding.UTF8.GetBytes("rascunho temporário");
            Monitorado.Documento(6007, "rascunho.txt", rascunho);
            // With no PAdES parameter, the text draft gets a detached CAdES signature.
            Monitorado.Get("?ObjectId=6007&ht=localhost&i=6007" + T);
            Monitorado.Relato relato = Monitorado.Esperar(6007, "updateProcessamentoHash");
            SignedCms cms = new SignedCms(new ContentInfo(rascunho), true);
            cms.Decode(relato.Resultado);
            cms.CheckSignature(true);
        }

        [Fact]
        public void Pse_Cades_AndItsPadesErrorReport()
        {
            byte[] arquivo = Encoding.UTF8.GetBytes("assinatura rápida");
            Monitorado.Documento(6008, "rapida.txt", arquivo);
            // The monitor takes serviceUrl as it comes, not URL-decoded.
            string servico = "http://127.0.0.1:" + StandIn.Porta + "/arquivos/6008-rapida.txt";
            // serviceUrl points at StandIn's file server, using a path built from the id and the
            // file name. It is appended unescaped.
            Monitorado.Get("?origemPSe=1&i=6008" + T + "&PAdES=false&serviceUrl=" + servico);
            Monitorado.Relato relato = Monitorado.Esperar(6008, "updateProcessamentoHash");
            SignedCms cms = new SignedCms(new ContentInfo(arquivo), true);
            cms.Decode(relato.Resultado);
            cms.CheckSignature(true);

            // PAdES=true passes a placeholder that is no base64 as the attribute certificate.
            Monitorado.Get("?origemPSe=1&i=6009" + T + "&PAdES=true&serviceUrl=" + servico);
            // The report's error text names the exception type.
            Assert.Contains("FormatException", Monitorado.Esperar(6009, "updateProcessamentoHash").Retorno.Erro);
        }

        [Fact]
        public void Xml_PostedAsJson_FromBase64AndFromUrl()
        {
            string nfe = "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe Id=\"NFe1\"><ide><cUF>35</cUF></ide></infNFe></NFe>";
            // Tag names the element to sign. The result is the XML with a Signature element added,
            // and it must verify against the fulano certificate with only the signature checked,
            // not the chain.
            Monitorado.Post(JsonConvert.SerializeObject(new { idProcessamento = 6010, Thumbprint = Monitorado.Thumbprint, Tag = "infNFe", FileBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(nfe)) }));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(Monitorado.Esperar(6010, "updateProcessamentoHash").Resultado));
            System.Security.Cryptography.Xml.SignedXml assinado = new System.Security.Cryptography.Xml.SignedXml(doc);
            assinado.LoadXml((XmlElement)doc.GetElementsByTagName("Signature")[0]);
            Assert.True(assinado.CheckSignature(Pki.Cert("fulano"), true));

            Monitorado.Documento(6011, "nfe.xml", Encoding.UTF8.GetBytes(nfe));
            // In the FileUrl form, the monitor downloads the XML from StandIn instead of decoding
            // it from Base64.
            Monitorado.Post(JsonConvert.SerializeObject(new { idProcessamento = 6011, Thumbprint = Monitorado.Thumbprint, Tag = "infNFe", FileUrl = "http://127.0.0.1:" + StandIn.Porta + "/arquivos/6011-nfe.xml" }));
            Assert.Null(Monitorado.Esperar(6011, "updateProcessamentoHash").Retorno.Erro);
        }

        [Fact]
        public void Xml_UnknownThumbprint_ReportsTheError()
        {
            // Unlike the GET requests in DocumentoTests, the JSON path reports an unknown
            // thumbprint in its report's error text, not only in the log.
            Monitorado.Post(JsonConvert.SerializeObject(new { idProcessamento = 6012, Thumbprint = new string('0', 40), Tag = "infNFe", FileBase64 = "" }));
            Assert.Contains("O certificado procurado não existe", Monitorado.Esperar(6012, "updateProcessamentoHash").Retorno.Erro);
        }

        [Fact]
        public void SiteWS_TheFiveOperations()
        {
            // The five calls form a round trip. addParceiro returns the Id from the XML, and both
            // getters return the same XML. updateSolicitacaoNFe returns the Numero, and
            // deleteSolicitacaoNFe returns "true" once and then "false" because the entry is gone.
            StandIn.Garantir();
            global::rendaTo.MonitorCNG.SiteWS.siteWS site = new global::rendaTo.MonitorCNG.SiteWS.siteWS();
            string parceiro = "<Parceiro><Id>77</Id><Usuario>ana.souza</Usuario></Parceiro>";
            Assert.Equal("77", site.addParceiro(parceiro));
            Assert.Equal(parceiro, site.getParceiro("77"));
            Assert.Equal(parceiro, site.getParceiroByUser("ana.souza"));
            Assert.Equal("NF-9", site.updateSolicitacaoNFe("<SolicitacaoNFe><Numero>NF-9</Numero></SolicitacaoNFe>"));
            Assert.Equal("true", site.deleteSolicitacaoNFe("NF-9"));
            Assert.Equal("false", site.deleteSolicitacaoNFe("NF-9"));
        }
    }
}

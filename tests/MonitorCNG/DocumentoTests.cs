/*
 * Drives the running monitor through Monitorado. A document is stored under an id, then a GET
 * query names the thumbprint (t), the request id (i) and the document (d), and the test waits for
 * the report the monitor sends to the named method. The report carries the status, any error text,
 * the signed result and the checks that passed; Documentos inspects the result with pdfsig and by
 * counting valid signatures. PDFs get PAdES signatures, visible when the query holds a position;
 * other files get a detached CAdES signature. Each test uses its own ids, so reports from
 * different tests never share a key.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Text;
using sDocsMDL;
using Xunit;

namespace Backend.Tests.MonitorCng
{
    /// <summary>Stored documents (t, i, d, ...), signed by the monitor and reported to Consulta.</summary>
    public class DocumentoTests
    {
        /// <summary>
        /// The stamp rectangle is given by its lower-left (llx, lly) and upper-right (urx, ury)
        /// corners, plus the page p and an image size of w by h. The width matches urx minus llx
        /// (300 − 100 = 200), and the height matches ury minus lly to within half a point (160 −
        /// 100.5 = 59.5 against 60).
        /// </summary>
        private const string Posicao = "&llx=100&lly=100.5&urx=300&ury=160&p=1&w=200&h=60";

        /// <summary>
        /// Stores the document, sends the request with the extra query text appended, and waits for
        /// the updateProcessamento report. It then requires no error and both checks passing, so
        /// callers only test what is particular to their case.
        /// </summary>
        private static Monitorado.Relato Assinar(int id, string nome, byte[] conteudo, string extra)
        {
            Monitorado.Documento(id, nome, conteudo);
            Monitorado.Get("?t=" + Monitorado.Thumbprint + "&i=" + id + "&d=" + id + extra);
            Monitorado.Relato relato = Monitorado.Esperar(id, "updateProcessamento");
            Assert.Null(relato.Retorno.Erro);
            Assert.Equal(new[] { "cades: ok", "assinatura: ok" }, relato.Verificacoes);
            return relato;
        }

        [Fact]
        public void Pdf_VisibleStamp()
        {
            Monitorado.Relato relato = Assinar(5001, "contrato.pdf", Documentos.Pdf(), Posicao);
            Assert.Equal(StatusProcessamentoAssinatura.Concluido, relato.Retorno.Status);
            Assert.Equal(1, Documentos.AssinaturasValidas(relato.Resultado));
            // With a position, the field name is the certificate's CPF followed by a sequence
            // number. Without one, the default name Signature1 is used (see the invisible test).
            Assert.Contains("Signature Field Name: 12345678909/001", Documentos.Pdfsig(relato.Resultado));
            // The PAdES result must also carry a verifiable timestamp token.
            Assert.True(sDocsSIG.PADES.PadesUtil.VerifyTimestampToken(relato.Resultado));
        }

        [Fact]
        public void Pdf_ThreeVisibleStampsSentTogether_AreProcessedInTurn()
        {
            // All three documents are stored and all three requests sent before any report is
            // awaited, so several visible-stamp jobs are pending at once. Each must still end with
            // exactly one valid signature.
            int[] ids = { 5021, 5022, 5023 };
            foreach (int id in ids)
                Monitorado.Documento(id, "contrato.pdf", Documentos.Pdf());
            foreach (int id in ids)
                Monitorado.Get("?t=" + Monitorado.Thumbprint + "&i=" + id + "&d=" + id + Posicao);
            foreach (int id in ids)
            {
                Monitorado.Relato relato = Monitorado.Esperar(id, "updateProcessamento");
                Assert.Equal(StatusProcessamentoAssinatura.Concluido, relato.Retorno.Status);
                Assert.Equal(1, Documentos.AssinaturasValidas(relato.Resultado));
            }
        }

        [Fact]
        public void Pdf_InvisibleWithoutPosition()
        {
            Monitorado.Relato relato = Assinar(5002, "contrato.pdf", Documentos.Pdf(), "");
            Assert.Equal(1, Documentos.AssinaturasValidas(relato.Resultado));
            Assert.Contains("Signature Field Name: Signature1", Documentos.Pdfsig(relato.Resultado));
        }

        [Fact]
        public void Pdf_ReasonAndAttributeCertificate()
        {
            StandIn.Atributos();
            // re sets the reason, and oid selects one of the attribute certificates that
            // StandIn.Atributos prepared.
            Monitorado.Relato relato = Assinar(5003, "contrato.pdf", Documentos.Pdf(), Posicao + "&re=Aprovado&oid=" + StandIn.OidAdvogado);
            Assert.Equal(1, Documentos.AssinaturasValidas(relato.Resultado));
            // The reason goes into the stamp's image; the attribute certificate into the signed attributes.
            Assert.Contains("12345678909/001", Documentos.Pdfsig(relato.Resultado));
            Assert.Contains("1.2.840.113549.1.9.16.2.18", Documentos.OidsAssinados(relato.Resultado));
        }

        [Fact]
        public void Pdf_ExpiredAttributeCertificate_ReportsTheError()
        {
            StandIn.Atributos();
            Monitorado.Documento(5004, "contrato.pdf", Documentos.Pdf());
            // No position is given, so the failure comes only from the expired attribute
            // certificate. The report has status Erro, the CAdES check passes, and the signature
            // is absent because none was produced.
            Monitorado.Get("?t=" + Monitorado.Thumbprint + "&i=5004&d=5004&oid=" + StandIn.OidVencido);
            Monitorado.Relato relato = Monitorado.Esperar(5004, "updateProcessamento");
            Assert.Equal(StatusProcessamentoAssinatura.Erro, relato.Retorno.Status);
            Assert.Contains("O Certificado De Atributo foi revogado ou está fora do prazo de vigência.", relato.Retorno.Erro);
            Assert.Equal(new[] { "cades: ok", "assinatura: ausente" }, relato.Verificacoes);
        }

        [Fact]
        public void Txt_Cades()
        {
            byte[] nota = Encoding.UTF8.GetBytes("Nota de teste");
            Monitorado.Relato relato = Assinar(5005, "nota.txt", nota, "");
            // The text result is a detached CMS, so the original bytes are supplied as content
            // before decoding. CheckSignature(true) verifies only the signature, not the
            // certificate chain.
            SignedCms cms = new SignedCms(new ContentInfo(nota), true);
            cms.Decode(relato.Resultado);
            cms.CheckHash();
            cms.CheckSignature(true);
            Assert.Equal(Monitorado.Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
        }

        [Fact]
        public void LocalDocument_ByArq()
        {
            // arq names a file in the monitor's local documents folder instead of a stored
            // document. The space is escaped so the name reaches the monitor intact.
            File.WriteAllBytes(Path.Combine(StandIn.Documentos, "pasta local.pdf"), Documentos.Pdf());
            Monitorado.Get("?t=" + Monitorado.Thumbprint + "&i=5006&arq=" + Uri.EscapeDataString("pasta local.pdf") + "&d=5006");
            Monitorado.Relato relato = Monitorado.Esperar(5006, "updateProcessamento");
            Assert.Null(relato.Retorno.Erro);
            Assert.Equal(1, Documentos.AssinaturasValidas(relato.Resultado));
        }

        [Fact]
        public void SameRequestTwice_IsProcessedOnce()
        {
            Monitorado.Documento(5007, "nota.txt", Encoding.UTF8.GetBytes("uma vez"));
            // The same query is sent again after the first report. Nada being false only confirms
            // that the first report exists; the missing second report file for the id shows that
            // the repeat produced nothing new.
            string pedido = "?t=" + Monitorado.Thumbprint + "&i=5007&d=5007";
            Monitorado.Get(pedido);
            Monitorado.Esperar(5007, "updateProcessamento");
            Monitorado.Get(pedido);
            Assert.False(Monitorado.Nada(5007));
            Assert.False(File.Exists(Path.Combine(StandIn.Saida, "5007.updateProcessamento.2.xml")));
        }

        [Fact]
        public void MissingParameters_ProcessNothing()
        {
            // Without d, or any other parameter that selects a request kind, the id produces no
            // report.
            Monitorado.Get("?t=" + Monitorado.Thumbprint + "&i=5008");
            Assert.True(Monitorado.Nada(5008));
        }

        [Fact]
        public void UnknownThumbprint_GoesToTheErrorLog()
        {
            // Stored document, charge and hash look the certificate up before their try.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rendaTo Logs", "Genexp-" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt");
            // There is one query for each request kind that looks up the certificate: stored
            // document, charge (a, g) and hash. All of them carry a 40-character thumbprint that
            // matches no stored certificate.
            string[] pedidos = { "&i=5009&d=5009", "&i=5010&a=1&g=0", "&i=5011&Hash=AAAA&AlgoritmoAssinatura=SHA1&RSA=true" };
            foreach (string pedido in pedidos)
            {
                // The log's size and text are read before each request, so only the text appended
                // afterwards is searched. The loop polls up to 100 times at 100 ms, about 10
                // seconds in total, for the file to grow.
                long antes = File.Exists(log) ? new FileInfo(log).Length : 0;
                string texto = File.Exists(log) ? File.ReadAllText(log) : "";
                Monitorado.Get("?t=" + new string('0', 40) + pedido);
                for (int i = 0; i < 100 && (!File.Exists(log) || new FileInfo(log).Length == antes); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Contains("O certificado procurado não existe no repositório do Windows.", File.ReadAllText(log).Substring(texto.Length));
            }
            // Because the lookup fails before any report is made, none of the three ids gets a
            // report.
            Assert.True(Monitorado.Nada(5009) && Monitorado.Nada(5010) && Monitorado.Nada(5011));
        }
    }
}

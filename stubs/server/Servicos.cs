/*
 * Routes each request on its first path segment. SOAP bodies are split into named parameters, and
 * the operation's string is put unescaped into the Result element, so each operation escapes its
 * own text; an exception from the operation becomes a 500 SOAP fault. Texts issued by
 * CalcularValorOperacao* are kept in memory, and a later signature passes if it verifies by
 * RSA-SHA1 over any kept text of that kind; for charges, the text may belong to any certificate.
 * Partners and NFe requests also live only in memory, keyed by their first child element. Reports
 * go to saida, numbered .2, .3 on repeats, and the result's first byte picks its extension.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using QuaneVia;
using sDocsMDL;

namespace StandInServer
{
    /// <summary>
    /// What each URL does. Documents come from DATA_DIR/documentos; what the monitor reports is
    /// written to DATA_DIR/saida as {Id}.{operation}[.n].xml (the RetornoProcessamento as sent),
    /// .resultado.{pdf|p7s|xml|sig} (its Resultado: a PDF, a CMS, an XML or a bare RSA signature)
    /// and .verificacao (one line per check).
    /// </summary>
    public class Servicos
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly Autoridades pki;
        // What CalcularValorOperacao* issued: the certificate and the text, per kind of operation.
        private readonly List<Tuple<string, X509Certificate, byte[]>> emitidos = new List<Tuple<string, X509Certificate, byte[]>>();
        private readonly Dictionary<string, string> parceiros = new Dictionary<string, string>();
        private readonly Dictionary<string, string> solicitacoes = new Dictionary<string, string>();

        public Servicos(Autoridades pki)
        {
            this.pki = pki;
        }

        public Resposta Atender(string metodo, Uri url, byte[] corpo)
        {
            string caminho = url.AbsolutePath.Trim('/');
            string[] partes = caminho.Split('/');
            switch (partes[0].ToLowerInvariant())
            {
                case "consulta.asmx":
                    return Envelope(corpo, Consulta);
                case "sitews.asmx":
                    return Envelope(corpo, SiteWS);
                case "act.asmx":
                    return Envelope(corpo, (op, p) => Convert.ToBase64String(Carimbar(Convert.FromBase64String(p["timeStampHash"])).Value.GetEncoded()));
                case "timestamp":
                    KeyValuePair<TimeStampRequest, TimeStampResponse> ts = Carimbar(Convert.FromBase64String((string)JObject.Parse(Encoding.UTF8.GetString(corpo))["base64Hash"]));
                    return Resposta.Texto(JsonConvert.SerializeObject(new { TimeStampRequestBase64 = Convert.ToBase64String(ts.Key.GetEncoded()), TimeStampResponseBase64 = Convert.ToBase64String(ts.Value.GetEncoded()) }), "application/json");
                case "admp":
                    return Admp(partes, HttpUtility.ParseQueryString(url.Query));
                case "arquivos":
                    string arquivo = Path.Combine(Program.Dados, "documentos", Path.GetFileName(Uri.UnescapeDataString(partes.Last())));
                    return File.Exists(arquivo) ? new Resposta { Tipo = "application/octet-stream", Corpo = File.ReadAllBytes(arquivo) } : Resposta.Texto("", "text/plain", 404);
                case "crl":
                    byte[] crl = pki.Crl(partes.Last());
                    return crl != null ? new Resposta { Tipo = "application/pkix-crl", Corpo = crl } : Resposta.Texto("", "text/plain", 404);
                case "ocsp":
                    return new Resposta { Tipo = "application/ocsp-response", Corpo = pki.Ocsp(corpo) };
            }
            return Resposta.Texto("", "text/plain", 404);
        }

        private KeyValuePair<TimeStampRequest, TimeStampResponse> Carimbar(byte[] hash)
        {
            TimeStampRequest pedido;
            TimeStampResponse resposta = pki.Carimbar(hash, out pedido);
            return new KeyValuePair<TimeStampRequest, TimeStampResponse>(pedido, resposta);
        }

        #region SOAP

        /// <summary>Calls the operation named by the SOAP body with its parameters by name; the
        /// operation returns the inner XML of its Result element, or null for none.</summary>
        private static Resposta Envelope(byte[] corpo, Func<string, Parametros, string> operacao)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(corpo));
            XmlNode op = doc.GetElementsByTagName("Body", Soap)[0].SelectSingleNode("*");
            Parametros p = new Parametros();
            foreach (XmlNode n in op.SelectNodes("*"))
                p[n.LocalName] = n.InnerText;
            string corpoResposta;
            int status = 200;
            try
            {
                string resultado = operacao(op.LocalName, p);
                corpoResposta = "<" + op.LocalName + "Response xmlns=\"http://tempuri.org/\">"
                    + (resultado == null ? "" : "<" + op.LocalName + "Result>" + resultado + "</" + op.LocalName + "Result>")
                    + "</" + op.LocalName + "Response>";
            }
            catch (Exception e)
            {
                Console.WriteLine(op.LocalName + ": " + e);
                status = 500;
                corpoResposta = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
            }
            return Resposta.Texto("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + corpoResposta + "</soap:Body></soap:Envelope>", "text/xml; charset=utf-8", status);
        }

        private string Consulta(string op, Parametros p)
        {
            switch (op)
            {
                case "DownloadDocument":
                    string arquivo = Documento(p["idDocumento"]);
                    return arquivo == null ? null : Transporte(arquivo, int.Parse(p["idDocumento"]));
                case "GetLocalDocument":
                    string local = Path.Combine(Program.Dados, "documentos", p["localPath"]);
                    return File.Exists(local) ? Transporte(local, int.Parse(p["idDocumento"])) : null;
                case "getCertificadoAtributo":
                    string[] atributo = Atributo(p["cpfCnpj"], p["oid"]);
                    if (atributo == null)
                        return null;
                    return "<CodAtributo>1</CodAtributo><Nome>" + SecurityElement.Escape(atributo[2]) + "</Nome><Oid>" + atributo[1] + "</Oid><CodEntidadeEmissora>1</CodEntidadeEmissora><NomeEntidadeEmissora>"
                        + SecurityElement.Escape(pki.Pca.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.CN)[0].ToString())
                        + "</NomeEntidadeEmissora><CertificadoAtributo>" + Convert.ToBase64String(CertificadoAtributo(atributo)) + "</CertificadoAtributo>";
                case "GetImagemAssinatura":
                    return Imagem(Certificado(p["parametroCertificadoAssinado"]));
                case "CalcularValorOperacao":
                    return Emitir("Assinatura", p["parametroCertificadoAssinado"], "Guarda=" + p["indGuarda"] + ";Valor=1,00");
                case "CalcularValorOperacaoCobranca":
                    int assinaturas = int.Parse(p["numeroAssinaturas"]), guardas = int.Parse(p["numeroGuardas"]);
                    return Emitir("Cobranca", p["parametroCertificadoAssinado"], "Assinaturas=" + assinaturas + ";Guardas=" + guardas + ";Valor=" + (assinaturas * 1.00m + guardas * 0.50m).ToString("0.00", new System.Globalization.CultureInfo("pt-BR")));
                case "updateProcessamento":
                    List<string> checks = new List<string> { "cades: " + VerificarParametro(p["parametroCertificadoAssinado"]) };
                    checks.Add("assinatura: " + (string.IsNullOrEmpty(p["assinaturaBase64"]) ? "ausente"
                        : VerificarEmitido("Assinatura", Convert.FromBase64String(p["assinaturaBase64"]), Certificado(p["parametroCertificadoAssinado"]))));
                    Registrar(op, p["retorno"], checks);
                    return null;
                case "updateProcessamentoCobranca":
                    RetornoProcessamento r = Retorno(p["retorno"]);
                    Registrar(op, p["retorno"], new List<string> { "assinatura: " + (r.Resultado == null ? "ausente" : VerificarEmitido("Cobranca", r.Resultado, null)) });
                    return null;
                case "updateProcessamentoHash":
                    Registrar(op, p["retorno"], new List<string>());
                    return null;
            }
            throw new Exception("Operação desconhecida: " + op);
        }

        private string SiteWS(string op, Parametros p)
        {
            string parametro = p["parametro"];
            lock (parceiros)
            {
                switch (op)
                {
                    case "updateSolicitacaoNFe":
                        solicitacoes[Chave(parametro)] = parametro;
                        return SecurityElement.Escape(Chave(parametro));
                    case "deleteSolicitacaoNFe":
                        return solicitacoes.Remove(Chave(parametro)) ? "true" : "false";
                    case "addParceiro":
                        parceiros[Chave(parametro)] = parametro;
                        return SecurityElement.Escape(Chave(parametro));
                    case "getParceiro":
                        return parceiros.ContainsKey(Chave(parametro)) ? SecurityElement.Escape(parceiros[Chave(parametro)]) : null;
                    case "getParceiroByUser":
                        return SecurityElement.Escape(parceiros.Values.FirstOrDefault(x => Valores(x).Contains(parametro)));
                }
            }
            throw new Exception("Operação desconhecida: " + op);
        }

        /// <summary>The parameters of an operation by name; one the client left out is null.</summary>
        private class Parametros : Dictionary<string, string>
        {
            public new string this[string nome]
            {
                get { string v; return TryGetValue(nome, out v) ? v : null; }
                set { base[nome] = value; }
            }
        }

        /// <summary>A record is keyed by the text of its first element (its id), or is its own key.</summary>
        private static string Chave(string parametro)
        {
            List<string> valores = Valores(parametro);
            return valores.Count > 0 ? valores[0] : parametro;
        }

        private static List<string> Valores(string xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                return doc.DocumentElement.SelectNodes("*").Cast<XmlNode>().Select(n => n.InnerText).ToList();
            }
            catch (XmlException)
            {
                return new List<string>();
            }
        }

        #endregion

        #region Documentos, atributos, imagem

        private static string Documento(string id)
        {
            string pasta = Path.Combine(Program.Dados, "documentos");
            return Directory.GetFiles(pasta).FirstOrDefault(f => Path.GetFileName(f).StartsWith(id + "-"));
        }

        private static string Transporte(string arquivo, int id)
        {
            string nome = Path.GetFileName(arquivo);
            if (nome.Contains("-") && nome.StartsWith(id + "-"))
                nome = nome.Substring(nome.IndexOf('-') + 1);
            string ext = Path.GetExtension(nome).ToLowerInvariant();
            string mime = ext == ".pdf" ? "application/pdf" : ext == ".txt" ? "text/plain" : ext == ".xml" ? "application/xml" : "application/octet-stream";
            return SecurityElement.Escape(SerializacaoXml.Serializa(new DocumentoTransporte { Id = id, Nome = nome, Buffer = File.ReadAllBytes(arquivo), MimeType = mime }));
        }

        /// <summary>The line of atributos.txt for the holder and oid, if still in force.</summary>
        private static string[] Atributo(string cpfCnpj, string oid)
        {
            string arquivo = Path.Combine(Program.Dados, "atributos.txt");
            if (!File.Exists(arquivo))
                return null;
            return File.ReadAllLines(arquivo).Select(l => l.Split(';')).FirstOrDefault(a => a.Length == 4 && a[0] == cpfCnpj && a[1] == oid
                && DateTime.ParseExact(a[3], "yyyy-MM-dd", null) >= DateTime.Today);
        }

        private byte[] CertificadoAtributo(string[] atributo)
        {
            return pki.CertificadoAtributo("SERIALNUMBER=" + atributo[0], atributo[1], atributo[2], DateTime.ParseExact(atributo[3], "yyyy-MM-dd", null).AddDays(1));
        }

        private Resposta Admp(string[] partes, System.Collections.Specialized.NameValueCollection query)
        {
            if (partes.Length == 3 && partes[1] == "documentos")
            {
                string arquivo = Documento(partes[2]);
                if (arquivo != null)
                    return Resposta.Texto(JsonConvert.SerializeObject(Convert.ToBase64String(File.ReadAllBytes(arquivo))), "application/json");
            }
            else if (partes.Length >= 3 && partes[1] == "pca" && partes[2] == "ca")
            {
                string[] atributo = Atributo(query["cpf"], query["oid"]);
                if (atributo != null)
                    return Resposta.Texto(JsonConvert.SerializeObject(new { CA = Convert.ToBase64String(CertificadoAtributo(atributo)), Nome = atributo[2] }), "application/json");
            }
            return Resposta.Texto("", "application/json", 404);
        }

        /// <summary>The holder's stamp image; one at a time, as Mono's libgdiplus does not draw text from several threads at once.</summary>
        private static string Imagem(X509Certificate cert)
        {
            lock (typeof(Graphics))
            using (Bitmap imagem = new Bitmap(300, 80))
            using (Graphics g = Graphics.FromImage(imagem))
            using (Font fonte = new Font(FontFamily.GenericSansSerif, 9))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.DarkBlue, 0, 0, 299, 79);
                g.DrawString(cert.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.CN)[0].ToString(), fonte, Brushes.DarkBlue, 6, 6);
                imagem.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        #endregion

        #region Operações emitidas e verificações

        private static ParametroCertificadoAssinado Parametro(string xml)
        {
            return (ParametroCertificadoAssinado)SerializacaoXml.Deserializa(xml, new ParametroCertificadoAssinado());
        }

        private static X509Certificate Certificado(string parametro)
        {
            return new X509CertificateParser().ReadCertificate(Parametro(parametro).Certificado);
        }

        private static RetornoProcessamento Retorno(string xml)
        {
            return (RetornoProcessamento)SerializacaoXml.Deserializa(xml, new RetornoProcessamento());
        }

        /// <summary>Issues the text of an operation for the certificate, and keeps it.</summary>
        private string Emitir(string tipo, string parametro, string detalhe)
        {
            X509Certificate cert = Certificado(parametro);
            byte[] texto = Encoding.UTF8.GetBytes("Operacao=" + tipo + ";" + detalhe + ";Certificado=" + cert.SerialNumber.ToString(16)
                + ";Emissao=" + DateTime.Now.ToString("o") + ";Nonce=" + Guid.NewGuid().ToString("N"));
            lock (emitidos)
                emitidos.Add(Tuple.Create(tipo, cert, texto));
            return Convert.ToBase64String(texto);
        }

        /// <summary>ok when the RSA-SHA1 signature is over a text issued of that kind (for that certificate, when given).</summary>
        private string VerificarEmitido(string tipo, byte[] assinatura, X509Certificate cert)
        {
            lock (emitidos)
            {
                foreach (Tuple<string, X509Certificate, byte[]> e in emitidos.Where(e => e.Item1 == tipo && (cert == null || e.Item2.Equals(cert))))
                {
                    ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
                    signer.Init(false, e.Item2.GetPublicKey());
                    signer.BlockUpdate(e.Item3, 0, e.Item3.Length);
                    if (signer.VerifySignature(assinatura))
                        return "ok";
                }
            }
            return "falhou: não assina um texto emitido";
        }

        /// <summary>ok when the parameter's CAdES is a valid signature of its certificate over the certificate.</summary>
        private static string VerificarParametro(string parametro)
        {
            try
            {
                ParametroCertificadoAssinado p = Parametro(parametro);
                CmsSignedData cms = new CmsSignedData(new CmsProcessableByteArray(p.Certificado), p.Assinatura);
                X509Certificate cert = new X509CertificateParser().ReadCertificate(p.Certificado);
                foreach (SignerInformation si in cms.GetSignerInfos().GetSigners())
                    if (si.Verify(cert))
                        return "ok";
                return "falhou: assinatura inválida";
            }
            catch (Exception e)
            {
                return "falhou: " + e.Message;
            }
        }

        private static void Registrar(string op, string retornoXml, List<string> verificacoes)
        {
            RetornoProcessamento r = Retorno(retornoXml);
            string saida = Path.Combine(Program.Dados, "saida");
            lock (typeof(Servicos))
            {
                string nome = Path.Combine(saida, r.Id + "." + op);
                for (int n = 2; File.Exists(nome + ".xml"); n++)
                    nome = Path.Combine(saida, r.Id + "." + op + "." + n);
                if (r.Resultado != null)
                {
                    string ext = r.Resultado[0] == '%' ? ".pdf" : r.Resultado[0] == '<' ? ".xml" : r.Resultado[0] == 0x30 && op != "updateProcessamentoCobranca" ? ".p7s" : ".sig";
                    File.WriteAllBytes(nome + ".resultado" + ext, r.Resultado);
                }
                File.WriteAllLines(nome + ".verificacao", verificacoes);
                File.WriteAllText(nome + ".xml", retornoXml);
            }
        }

        #endregion
    }
}

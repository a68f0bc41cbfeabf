using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using QuaneVia;
using sDocsMDL;

namespace Backend.Tests
{
    /// <summary>
    /// The monitor as a user starts it: its Form (listening on UrlMonitor) with the stand-in
    /// server behind it. Requests go over HTTP as the web page sends them; what the monitor
    /// reported is read from the server's output folder.
    /// </summary>
    public static class Monitorado
    {
        private const string Url = "http://127.0.0.1:18090/";
        private static global::MonitorCNG.Monitor monitor;

        public static string Thumbprint { get { return Pki.Cert("fulano").Thumbprint; } }

        public static void Garantir()
        {
            StandIn.Garantir();
            lock (typeof(Monitorado))
                if (monitor == null)
                {
                    // One connection to the stand-in: a response the monitor leaves open stops its next request.
                    ServicePointManager.FindServicePoint(new Uri("http://127.0.0.1:" + StandIn.Porta + "/")).ConnectionLimit = 1;
                    monitor = new global::MonitorCNG.Monitor();
                }
        }

        public static void Get(string query)
        {
            Garantir();
            using (WebClient web = new WebClient())
                web.DownloadString(Url + query);
        }

        public static void Post(string json)
        {
            Garantir();
            using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
                web.UploadString(Url, json);
        }

        /// <summary>A document the server hands out, as {id}-{name}.</summary>
        public static void Documento(int id, string nome, byte[] conteudo)
        {
            StandIn.Garantir();
            File.WriteAllBytes(Path.Combine(StandIn.Documentos, id + "-" + nome), conteudo);
        }

        public class Relato
        {
            public RetornoProcessamento Retorno;
            public string[] Verificacoes;
            public byte[] Resultado;
        }

        /// <summary>What the monitor reported for the processing id through the operation.</summary>
        public static Relato Esperar(int id, string operacao)
        {
            string xml = StandIn.Esperar(Path.Combine("saida", id + "." + operacao + ".xml"));
            if (!File.Exists(xml))
                throw new TimeoutException("The monitor reported nothing for " + id + " through " + operacao + ".");
            string resultado = Directory.GetFiles(StandIn.Saida, id + "." + operacao + ".resultado.*").FirstOrDefault();
            return new Relato
            {
                Retorno = (RetornoProcessamento)SerializacaoXml.Deserializa(File.ReadAllText(xml), new RetornoProcessamento()),
                Verificacoes = File.ReadAllLines(Path.Combine(StandIn.Saida, id + "." + operacao + ".verificacao")),
                Resultado = resultado == null ? null : File.ReadAllBytes(resultado),
            };
        }

        /// <summary>True when, after a few seconds, the server got nothing for the processing id.</summary>
        public static bool Nada(int id)
        {
            Thread.Sleep(4000);
            return !Directory.GetFiles(StandIn.Saida, id + ".*").Any();
        }
    }
}

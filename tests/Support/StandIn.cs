using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Backend.Tests
{
    /// <summary>
    /// The stand-in back-end server (stubs/server), started once as a process for the whole test
    /// run, on the test PKI, with its data folder in stubs/out/server.
    /// </summary>
    public static class StandIn
    {
        public const int Porta = 18080;
        private static Process processo;

        public static string Dados { get { return Path.Combine(Pki.Out, "server"); } }
        public static string Documentos { get { return Path.Combine(Dados, "documentos"); } }
        public static string Saida { get { return Path.Combine(Dados, "saida"); } }

        public static void Garantir()
        {
            lock (typeof(StandIn))
            {
                Configuracao.Garantir();
                if (processo != null)
                    return;
                Directory.CreateDirectory(Documentos);
                // The output folder is cleared only on the first start, so files from an earlier
                // run cannot be taken as this run's reports.
                if (Directory.Exists(Saida))
                    Directory.Delete(Saida, true);
                string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(StandIn).Assembly.CodeBase).LocalPath), "StandInServer.exe");
                processo = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Dados + "\" \"" + Pki.Dir + "\" " + Porta)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                });
                StreamWriter log = new StreamWriter(Path.Combine(Dados, "server.log")) { AutoFlush = true };
                // Output and error lines arrive on separate threads, and the lock keeps them from
                // writing to the shared log at the same moment.
                processo.OutputDataReceived += (s, e) => { lock (log) log.WriteLine(e.Data); };
                processo.ErrorDataReceived += (s, e) => { lock (log) log.WriteLine(e.Data); };
                processo.BeginOutputReadLine();
                processo.BeginErrorReadLine();
                // The server is killed when the test process exits or its domain unloads, so it
                // does not outlive the run holding the port.
                AppDomain.CurrentDomain.ProcessExit += (s, e) => processo.Kill();
                AppDomain.CurrentDomain.DomainUnload += (s, e) => processo.Kill();
                // The loop tries up to 300 times, 100 ms apart, which is about 30 seconds. The
                // first connection that succeeds ends the wait and is closed at once.
                for (int i = 0; i < 300; i++)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", Porta))
                            return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
                throw new InvalidOperationException("The stand-in server did not start.");
            }
        }

        public const string OidAdvogado = "2.16.76.1.10.1";
        public const string OidVencido = "2.16.76.1.10.2";

        /// <summary>The attribute certificates the server has in force: one for fulano, one expired.</summary>
        public static void Atributos()
        {
            Garantir();
            // Each line pairs the number the query below sends as cpf with an OID, a label and a
            // date. The second line's date is in the past.
            File.WriteAllLines(Path.Combine(Dados, "atributos.txt"), new[] { "12345678909;" + OidAdvogado + ";Advogado;2099-12-31", "12345678909;" + OidVencido + ";Perito;2000-01-01" });
        }

        /// <summary>The attribute certificate the server issues for fulano (ADMP pca/ca).</summary>
        public static byte[] CertificadoAtributo()
        {
            Atributos();
            using (System.Net.WebClient web = new System.Net.WebClient())
            {
                string json = web.DownloadString("http://127.0.0.1:" + Porta + "/admp/pca/ca/?cpf=12345678909&oid=" + OidAdvogado);
                // The response is JSON whose CA field carries the certificate in Base64.
                return Convert.FromBase64String(Newtonsoft.Json.Linq.JObject.Parse(json)["CA"].ToString());
            }
        }

        /// <summary>Waits for a file the server writes, and returns its path.</summary>
        public static string Esperar(string nome, int segundos = 60)
        {
            string caminho = Path.Combine(Dados, nome);
            // The file is checked ten times a second, so the default 60 seconds means up to 600
            // checks. The path is returned whether or not the file appeared, and callers must test
            // for it.
            for (int i = 0; i < segundos * 10 && !File.Exists(caminho); i++)
                Thread.Sleep(100);
            return caminho;
        }
    }
}

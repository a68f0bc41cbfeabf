// Stand-in for the back-end services the monitor (005) and sDocsSIG (009) call, which cannot be
// had here: one program on 127.0.0.1 that does their work for real.
//  - SOAP (http://tempuri.org/): Consulta.asmx (the monitor's document, charge and result
//    operations), siteWS.asmx, act.asmx (Carimbar).
//  - JSON: timestamp (sDocsSIG.CarimboDoTempo); ADMP REST: admp/documentos/{id},
//    admp/pca/ca/?cpf=&oid=.
//  - Plain files: arquivos/{name}; the test PKI's CRLs (crl/{name}) and its OCSP responder (ocsp).
//  - A UDP syslog listener (QuaneVia.LogSW), one line a datagram into syslog.txt.
// Usage: StandInServer.exe DATA_DIR PKI_DIR [PORT] [SYSLOG_PORT]
//  DATA_DIR/documentos: the documents to sign ("{id}-{name}"); DATA_DIR/atributos.txt: the
//  attribute certificates in force ("cpfCnpj;oid;name;yyyy-MM-dd"); DATA_DIR/saida: what the
//  monitor reported and the outcome of each check.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServer
{
    public static class Program
    {
        public static string Dados;

        public static void Main(string[] args)
        {
            Dados = args[0];
            int porta = args.Length > 2 ? int.Parse(args[2]) : 18080;
            int portaSyslog = args.Length > 3 ? int.Parse(args[3]) : 15514;
            Directory.CreateDirectory(Path.Combine(Dados, "documentos"));
            Directory.CreateDirectory(Path.Combine(Dados, "saida"));

            Autoridades pki = new Autoridades(args[1]);
            Servicos servicos = new Servicos(pki);

            new Thread(() => Syslog(portaSyslog)) { IsBackground = true }.Start();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            Console.WriteLine("Stand-in server on http://127.0.0.1:" + porta + "/, syslog on udp 127.0.0.1:" + portaSyslog);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Atender(servicos, ctx));
            }
        }

        private static void Atender(Servicos servicos, HttpListenerContext ctx)
        {
            try
            {
                byte[] corpo;
                using (MemoryStream ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    corpo = ms.ToArray();
                }
                Resposta r = servicos.Atender(ctx.Request.HttpMethod, ctx.Request.Url, corpo);
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + r.Status);
                ctx.Response.StatusCode = r.Status;
                ctx.Response.ContentType = r.Tipo;
                ctx.Response.ContentLength64 = r.Corpo.Length;
                ctx.Response.OutputStream.Write(r.Corpo, 0, r.Corpo.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(ctx.Request.Url.PathAndQuery + ": " + e);
                ctx.Response.StatusCode = 500;
            }
            finally
            {
                ctx.Response.Close();
            }
        }

        private static void Syslog(int porta)
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, porta)))
            {
                while (true)
                {
                    IPEndPoint origem = null;
                    byte[] dados = udp.Receive(ref origem);
                    lock (udp)
                        File.AppendAllText(Path.Combine(Dados, "syslog.txt"), Encoding.UTF8.GetString(dados) + Environment.NewLine);
                }
            }
        }
    }

    public class Resposta
    {
        public int Status = 200;
        public string Tipo = "text/xml; charset=utf-8";
        public byte[] Corpo = new byte[0];

        public static Resposta Texto(string texto, string tipo, int status = 200)
        {
            return new Resposta { Status = status, Tipo = tipo, Corpo = Encoding.UTF8.GetBytes(texto) };
        }
    }
}

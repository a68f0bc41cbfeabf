using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using rendaTo.MonitorCNG.Properties;

namespace MonitorCNG
{
    /// <summary>
    /// Janela do monitor: recebe as requisições da página por HTTP local (query string ou JSON por
    /// POST) e as entrega ao ProcessamentoNG fora da thread da interface, uma de cada vez e na ordem
    /// em que chegaram (a libgdiplus do Mono não desenha textos em várias threads ao mesmo tempo).
    /// É o monitor cujo Invoke os diálogos de gravação usam.
    /// </summary>
    public class Monitor : Form
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly BlockingCollection<string> requisicoes = new BlockingCollection<string>();

        public Monitor()
        {
            Text = "rendaTo Monitor";
            ClientSize = new Size(420, 90);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "Monitor de assinaturas em execução." + Environment.NewLine + "Aguardando requisições em " + Settings.Default.UrlMonitor,
            });

            listener.Prefixes.Add(Settings.Default.UrlMonitor);
            listener.Start();
            new Thread(Ouvir) { IsBackground = true }.Start();
            new Thread(Processar) { IsBackground = true }.Start();
            FormClosed += (s, e) => listener.Close();
        }

        private void Ouvir()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }

                string data;
                if (ctx.Request.HttpMethod == "POST")
                    using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        data = sr.ReadToEnd();
                else
                    data = ctx.Request.Url.Query;

                ctx.Response.AddHeader("Access-Control-Allow-Origin", "*");
                ctx.Response.Close();

                requisicoes.Add(data);
            }
        }

        private void Processar()
        {
            foreach (string data in requisicoes.GetConsumingEnumerable())
                ProcessamentoNG.ProcessarRequisicao(data, this);
        }
    }
}

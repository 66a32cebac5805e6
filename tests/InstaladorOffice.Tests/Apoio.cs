using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one UI thread's state under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstaladorOffice.Tests
{
    static class Apoio
    {
        /// <summary>
        /// Shows the form (modally, unless executar runs it otherwise), runs acao once it is shown,
        /// and closes every message box that opens (Mono's MessageBox is a modal form) after noting
        /// its text. The form is closed when terminou says so, or after 60 s with a timeout message.
        /// </summary>
        public static List<string> Mostrar(Form form, Action acao, Func<bool> terminou, Action<Form> executar = null)
        {
            var mensagens = new List<string>();
            var limite = DateTime.Now.AddSeconds(60);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form aberta in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo texto = aberta.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (texto != null)
                        {
                            mensagens.Add((string)texto.GetValue(aberta));
                            aberta.Close();
                            return;
                        }
                    }
                    bool esgotado = DateTime.Now > limite;
                    if (esgotado)
                    {
                        mensagens.Add("timeout: the form did not close");
                    }
                    if (terminou() || esgotado)
                    {
                        timer.Stop();
                        form.Close();
                    }
                };
                form.Shown += (s, e) => { timer.Start(); acao(); };
                (executar ?? (f => f.ShowDialog()))(form);
            }
            return mensagens;
        }

        public static T Controle<T>(Form form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true).Single();
        }

        /// <summary>Runs corpo with the thread's UI culture set to nome.</summary>
        public static void ComCultura(string nome, Action corpo)
        {
            CultureInfo anterior = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(nome);
            try { corpo(); }
            finally { Thread.CurrentThread.CurrentUICulture = anterior; }
        }

        public static string PortaLivre()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return $"http://127.0.0.1:{porta}/";
        }
    }

    /// <summary>A loopback HTTP server that answers every request with one status and body, and notes the requests.</summary>
    sealed class ServidorTeste : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly int status;
        private readonly byte[] corpo;
        public readonly List<string> Pedidos = new List<string>();
        public readonly string Endereco = Apoio.PortaLivre();

        public ServidorTeste(int status, byte[] corpo)
        {
            this.status = status;
            this.corpo = corpo;
            listener.Prefixes.Add(Endereco);
            listener.Start();
            listener.BeginGetContext(Atender, null);
        }

        private void Atender(IAsyncResult resultado)
        {
            HttpListenerContext contexto;
            try { contexto = listener.EndGetContext(resultado); }
            catch (Exception) { return; }
            listener.BeginGetContext(Atender, null);
            using (var leitor = new StreamReader(contexto.Request.InputStream))
            {
                lock (Pedidos)
                {
                    Pedidos.Add($"{contexto.Request.HttpMethod} {contexto.Request.Url.AbsolutePath} {leitor.ReadToEnd()}");
                }
            }
            contexto.Response.StatusCode = status;
            contexto.Response.OutputStream.Write(corpo, 0, corpo.Length);
            contexto.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}

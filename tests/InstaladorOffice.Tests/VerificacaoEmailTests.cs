/*
 * Tests the email dialog against a loopback server in three cases: an email the server refuses, an
 * email without "@" and an unreachable server. Each case must leave LicencaValidada null.
 * Verificar shows the dialog modally and takes the button being enabled again as the end of the
 * run.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace InstaladorOffice.Tests
{
    public class VerificacaoEmailTests
    {
        private static (FormVerificacaoEmail form, System.Collections.Generic.List<string> mensagens) Verificar(string email, string urlLicenca)
        {
            // Set before the form exists; the click handler reads it when it runs.
            Environment.SetEnvironmentVariable("URL_LICENCA", urlLicenca);
            var form = new FormVerificacaoEmail();
            var mensagens = Apoio.Mostrar(form,
                () =>
                {
                    Apoio.Controle<TextBox>(form, "txtEmail").Text = email;
                    Apoio.Controle<Button>(form, "btnVerificar").PerformClick();
                },
                () => Apoio.Controle<Button>(form, "btnVerificar").Enabled);
            return (form, mensagens);
        }

        [Fact]
        public void EmailRecusadoPeloServidor_DialogoFicaSemLicenca()
        {
            using (var servidor = new ServidorTeste(403, Encoding.UTF8.GetBytes("{}")))
            {
                var (form, mensagens) = Verificar("comprador@exemplo.com", servidor.Endereco + "licenca");

                // The server records method, path and body; "@" travels encoded as %40.
                Assert.Equal(new[] { "POST /licenca email=comprador%40exemplo.com" }, servidor.Pedidos);
                Assert.Equal(new[] { "Licença não validada" }, mensagens);
                Assert.Null(form.LicencaValidada);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void EmailSemArroba_NaoFazPedido()
        {
            using (var servidor = new ServidorTeste(200, Encoding.UTF8.GetBytes("{}")))
            {
                Apoio.ComCultura("pt-BR", () =>
                {
                    var (form, mensagens) = Verificar("comprador.exemplo.com", servidor.Endereco + "licenca");

                    // The server would answer 200, but the email check stops before any request.
                    Assert.Empty(servidor.Pedidos);
                    Assert.Equal(new[] { "Por favor, digite um email válido." }, mensagens);
                    Assert.Null(form.LicencaValidada);
                });
            }
        }

        [Fact]
        public void ServidorForaDoAr_MostraOErroEDialogoFica()
        {
            // No listener is on that port, so the post throws and the exception message is shown.
            var (form, mensagens) = Verificar("comprador@exemplo.com", Apoio.PortaLivre() + "licenca");

            Assert.StartsWith("Error verifying license:", Assert.Single(mensagens));
            Assert.Null(form.LicencaValidada);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }
    }
}

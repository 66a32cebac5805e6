/*
 * Tests the installer screen end to end. With URL_SETUP aimed at a loopback server, a click on
 * INSTALL must download the setup program, write the configuration XML into a temp folder and
 * start the setup, whose log is then read back. Further tests cover a failing download and the
 * rule that decides when the XML carries the key and automatic activation.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace InstaladorOffice.Tests
{
    public class InstalacaoTests
    {
        private static readonly string PastaTemp = Path.Combine(Path.GetTempPath(), "CyteTec");

        [Fact]
        public void Instalar_BaixaOSetupEscreveAConfiguracaoEIniciaOSetup()
        {
            // Old files are removed first so the existence and content checks below prove that
            // this run wrote them.
            foreach (string arquivo in new[] { "newsetup.exe", "configuracao.xml", "newsetup.log" })
            {
                File.Delete(Path.Combine(PastaTemp, arquivo));
            }
            // The newsetup.exe built next to the tests is the body the server returns for the
            // download.
            string setup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "newsetup.exe");
            using (var servidor = new ServidorTeste(200, File.ReadAllBytes(setup)))
            {
                Environment.SetEnvironmentVariable("URL_SETUP", servidor.Endereco + "install/newsetup.exe");
                var form = new FormInstaladorUnico(new LicenseInfo
                {
                    product_name = "Office Teste",
                    auto_activate = "1",
                    license_key = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE",
                    product_channel = "PerpetualVL2021",
                    product_product_id = "ProPlus2021Volume",
                });
                // The screen waits before closing with the setup started (progress at 50); the UI
                // thread must keep running then, so the test's timer ticks.
                int ticksAposIniciar = 0;
                // Passing Application.Run runs the form as a message loop rather than as a modal
                // dialog.
                var mensagens = Apoio.Mostrar(form, () =>
                {
                    Apoio.Controle<ComboBox>(form, "cboIdioma").SelectedItem = "Deutsch";
                    Apoio.Controle<RadioButton>(form, "rad32Bits").Checked = true;
                    Apoio.Controle<Button>(form, "btnInstalar").PerformClick();
                }, () =>
                {
                    // This never returns true, so the form must close itself; otherwise the 60 s
                    // limit adds a timeout message and Assert.Empty fails. Ticks come every 100
                    // ms, so more than 10 ticks means over a second spent at progress 50.
                    if (Apoio.Controle<ProgressBar>(form, "progressBar").Value == 50) ticksAposIniciar++;
                    return false;
                }, Application.Run);

                Assert.Empty(mensagens);
                Assert.True(ticksAposIniciar > 10, $"{ticksAposIniciar} ticks while the setup started");
                // Exactly one GET is expected; its body is empty, hence the trailing space.
                Assert.Equal(new[] { "GET /install/newsetup.exe " }, servidor.Pedidos);
            }

            Assert.True(File.Exists(Path.Combine(PastaTemp, "newsetup.exe")));
            string xml = File.ReadAllText(Path.Combine(PastaTemp, "configuracao.xml"));
            Assert.Contains(@"<Add OfficeClientEdition=""32"" Channel=""PerpetualVL2021"">", xml);
            Assert.Contains(@"<Product ID=""ProPlus2021Volume"" PIDKEY=""AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"">", xml);
            // Choosing Deutsch in the combo box writes the language code de-DE.
            Assert.Contains(@"<Language ID=""de-DE"" />", xml);

            // The setup stand-in runs on its own: wait for its log.
            string log = Path.Combine(PastaTemp, "newsetup.log");
            // Waits up to 100 × 100 ms = 10 s, since the setup runs on its own after the form
            // closes.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(new[]
            {
                "Product ID: ProPlus2021Volume",
                "Edition: 32 bits",
                "Channel: PerpetualVL2021",
                "Language: de-DE",
                "Product key: given",
                "AUTOACTIVATE: 1",
            }, File.ReadAllLines(log));
        }

        [Fact]
        public void DownloadQueFalha_AvisaEDevolveOBotao()
        {
            // PortaLivre hands back a port whose listener was already stopped, so the download
            // connection fails.
            Environment.SetEnvironmentVariable("URL_SETUP", Apoio.PortaLivre() + "install/newsetup.exe");
            var form = new FormInstaladorUnico(new LicenseInfo());
            Button instalar = Apoio.Controle<Button>(form, "btnInstalar");
            // The form is closed once INSTALL is enabled again; without that, a timeout message is added.
            var mensagens = Apoio.Mostrar(form, instalar.PerformClick, () => instalar.Enabled, Application.Run);

            // A failed download gives two messages in order: the error itself, then the general
            // notice.
            Assert.Equal(2, mensagens.Count);
            Assert.StartsWith("Error downloading newsetup.exe:", mensagens[0]);
            Assert.Equal("Unable to download the necessary components.", mensagens[1]);
        }

        [Theory]
        [InlineData("1", "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", true)]
        [InlineData("1", "", false)]
        [InlineData("true", "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", false)]
        public void CriarXMLConfiguracao_SoAtivaComValor1EChave(string autoActivate, string chave, bool ativa)
        {
            string caminho = Path.Combine(Path.GetTempPath(), "configuracao-teste.xml");
            Utilitarios.CriarXMLConfiguracao(caminho, "64", "pt-BR", autoActivate, chave, "Current", "O365ProPlusRetail");
            string xml = File.ReadAllText(caminho);
            File.Delete(caminho);

            Assert.Contains(@"<Add OfficeClientEdition=""64"" Channel=""Current"">", xml);
            // The key and AUTOACTIVATE appear together only for the value "1" with a non-empty
            // key; "true" does not count.
            Assert.Equal(ativa, xml.Contains(@"PIDKEY=""AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"""));
            Assert.Equal(ativa, xml.Contains(@"<Property Name=""AUTOACTIVATE"" Value=""1"" />"));
        }
    }
}

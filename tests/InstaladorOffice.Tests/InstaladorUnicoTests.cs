/*
 * Tests how FormInstaladorUnico sets itself up from a license and the thread culture: the product
 * label, whether INSTALL is available, the translated texts, and the pre-selected language and
 * bitness. They also cover Localizacao's fallback and the buttons that close the screen.
 * ComCultura sets the UI culture only while each body runs, so the form must be built inside it.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace InstaladorOffice.Tests
{
    public class InstaladorUnicoTests
    {
        [Fact]
        public void ComLicenca_MostraOProdutoTraduzidoEPermiteInstalar()
        {
            Apoio.ComCultura("pt-BR", () =>
            {
                var form = new FormInstaladorUnico(new LicenseInfo { product_name = "Office Teste 2024" });

                Assert.Equal("Office Teste 2024", Apoio.Controle<Label>(form, "lblVersaoOffice").Text);
                Assert.True(Apoio.Controle<Button>(form, "btnInstalar").Enabled);
                Assert.Equal("INSTALAR", Apoio.Controle<Button>(form, "btnInstalar").Text);
                Assert.Equal("Idioma", Apoio.Controle<GroupBox>(form, "grpIdioma").Text);
                Assert.Equal("Português (Brasil)", Apoio.Controle<ComboBox>(form, "cboIdioma").SelectedItem);
                // The bitness default follows the operating system, not the test process.
                Assert.Equal(Environment.Is64BitOperatingSystem, Apoio.Controle<RadioButton>(form, "rad64Bits").Checked);
                Assert.Equal(!Environment.Is64BitOperatingSystem, Apoio.Controle<RadioButton>(form, "rad32Bits").Checked);
            });
        }

        [Fact]
        public void SemLicenca_InstalarDesativado()
        {
            // Without a license the screen still opens but cannot install.
            var form = new FormInstaladorUnico();

            Assert.False(Apoio.Controle<Button>(form, "btnInstalar").Enabled);
            Assert.Equal("Licença não validada", Apoio.Controle<Label>(form, "lblVersaoOffice").Text);
        }

        [Theory]
        [InlineData("pt-PT", "Português (Portugal)")] // exact code, after pt-BR matched by language
        [InlineData("es-MX", "Español")]              // language part only
        [InlineData("sw-KE", "English")]              // language not offered
        public void IdiomaPreSelecionadoPelaCultura(string cultura, string esperado)
        {
            // Pre-selection tries the full culture code first, then its language part, then falls
            // back to English.
            Apoio.ComCultura(cultura, () =>
                Assert.Equal(esperado, Apoio.Controle<ComboBox>(new FormInstaladorUnico(new LicenseInfo()), "cboIdioma").SelectedItem));
        }

        [Fact]
        public void TraduzirTexto_RecorreAoIdiomaEDepoisAoOriginal()
        {
            Assert.Equal("INSTALLER", Localizacao.TraduzirTexto("INSTALL", "fr-FR"));
            // fr-CA gives the same French text as fr-FR; an unmatched culture or an unknown text
            // comes back unchanged.
            Assert.Equal("INSTALLER", Localizacao.TraduzirTexto("INSTALL", "fr-CA"));
            Assert.Equal("INSTALL", Localizacao.TraduzirTexto("INSTALL", "sw-KE"));
            Assert.Equal("Texto sem tradução", Localizacao.TraduzirTexto("Texto sem tradução", "fr-FR"));
        }

        [Theory]
        [InlineData("btnClose")]
        [InlineData("btnSair")]
        public void BotoesX_FechamATela(string botao)
        {
            // Program runs this screen with Application.Run, as here.
            var form = new FormInstaladorUnico(new LicenseInfo());
            bool fechadaPeloTeste = false;
            // terminou runs only on a tick while the form is still open. The button must close the
            // form inside the click, so the loop ends before any tick and the flag stays false.
            Apoio.Mostrar(form, () => Apoio.Controle<Button>(form, botao).PerformClick(), () => fechadaPeloTeste = true, Application.Run);

            Assert.False(fechadaPeloTeste);
        }
    }
}

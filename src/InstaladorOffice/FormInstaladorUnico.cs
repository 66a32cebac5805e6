/*
 * Shows a borderless window where the user picks an install language and a 32- or 64-bit build,
 * and then runs the whole install from one button handler. The constructor builds the controls,
 * reads the UI culture and OS bitness, fills and preselects the language list, translates
 * captions, and then applies the optional license; with no license the install button stays
 * disabled. On click, the handler maps the chosen display name to a culture code and downloads
 * components into a temp folder through Utilitarios. It then writes a configuration XML carrying
 * the license's key, channel and product id, and starts the setup executable from that folder.
 * Each failure path in the handler re-enables the button and hides the progress bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Globalization;

namespace InstaladorOffice
{
    public class FormInstaladorUnico : Form
    {
        /// <summary>
        /// Set once from the OS and used only to preselect the radio buttons; at click time the
        /// architecture comes from rad64Bits.Checked, not from this field.
        /// </summary>
        private bool is64BitOS;
        /// <summary>
        /// Null means no license was supplied, which disables installing; otherwise it supplies the
        /// product caption, the auto-activate flag, the key, the channel and the product id.
        /// </summary>
        private LicenseInfo licencaValidada;
        private System.ComponentModel.IContainer components;
        private PictureBox logoMicrosoft;
        private Button btnClose;
        private Button btnInstalar;
        private ProgressBar progressBar;
        private Label lblStatus;
        private ComboBox cboIdioma;
        private RadioButton rad64Bits;
        private RadioButton rad32Bits;
        private GroupBox grpIdioma;
        private GroupBox grpArquitetura;
        private Label lblVersaoOffice;
        private Button btnSair;
        /// <summary>
        /// The UI culture name, e.g. "pt-BR". It preselects the combo and is the target language of
        /// every Localizacao call, even after the user picks another entry in the combo.
        /// </summary>
        private string idiomaDetectado = string.Empty;
        /// <summary>
        /// String flag, "0" unless the license carries a non-empty auto_activate. Only the exact
        /// value "1" puts the license key into the configuration, and the raw value is passed to
        /// CriarXMLConfiguracao as well.
        /// </summary>
        private string AutoActivate = "0";

        // Idiomas disponíveis no ODT (nome exibido, código)
        private Dictionary<string, string> idiomasDisponiveis = new Dictionary<string, string>()
        {
            { "Português (Brasil)", "pt-BR" },
            { "Português (Portugal)", "pt-PT" },
            { "English", "en-US" },
            { "Español", "es-ES" },
            { "Français", "fr-FR" },
            { "Deutsch", "de-DE" },
            { "Italiano", "it-IT" },
            { "Nederlands", "nl-NL" },
            { "Polski", "pl-PL" },
            { "Svenska", "sv-SE" },
            { "Dansk", "da-DK" },
            { "Norsk", "nb-NO" },
            { "Suomi", "fi-FI" },
            { "Ελληνικά", "el-GR" },
            { "Türkçe", "tr-TR" },
            { "Čeština", "cs-CZ" },
            { "Magyar", "hu-HU" },
            { "Română", "ro-RO" },
            { "Български", "bg-BG" },
            { "Hrvatski", "hr-HR" },
            { "Slovenčina", "sk-SK" },
            { "Slovenščina", "sl-SI" },
            { "Lietuvių", "lt-LT" },
            { "Latviešu", "lv-LV" },
            { "Eesti", "et-EE" },
            { "日本語", "ja-JP" },
            { "한국어", "ko-KR" },
            { "中文", "zh-CN" },
            { "العربية", "ar-SA" },
            { "Русский", "ru-RU" }
        };

        /// <summary>
        /// Order matters: InitializeComponent must run first because detection fills cboIdioma and
        /// translation writes captions, and detection must precede translation because the captions
        /// use idiomaDetectado.
        /// </summary>
        public FormInstaladorUnico(LicenseInfo licenca = null)
        {
            InitializeComponent();  // Inicializar os controles visuais

            // Armazenar a licença validada, se fornecida
            this.licencaValidada = licenca;

            // Detectar configurações do sistema
            DetectarConfiguracoesSistema();

            // Traduz a interface e aplica configurações do sistema
            AplicarConfiguracoesSistema();

            // Se temos uma licença validada, mostrar o produto na interface
            if (licencaValidada != null)
            {
                // Mostrar o nome do produto
                if (!string.IsNullOrEmpty(licencaValidada.product_name))
                {
                    lblVersaoOffice.Text = licencaValidada.product_name;
                }

                // Verificar se deve auto-ativar
                if (!string.IsNullOrEmpty(licencaValidada.auto_activate))
                {
                    AutoActivate = licencaValidada.auto_activate;
                }
            }
            else
            {
                // Se não há licença validada, desativar o botão de instalação
                btnInstalar.Enabled = false;
                // Replaces the designer's default product caption, translated into the detected UI
                // language.
                lblVersaoOffice.Text = Localizacao.TraduzirTexto("Licença não validada", idiomaDetectado);
            }

        }


        private void DetectarConfiguracoesSistema()
        {
            // Detectar idioma do sistema operacional
            idiomaDetectado = CultureInfo.CurrentUICulture.Name;

            // Detectar arquitetura do sistema (32/64 bits)
            is64BitOS = Environment.Is64BitOperatingSystem;

            // Carregar lista de idiomas do ODT
            CarregarIdiomas();
        }

        /// <summary>
        /// Adds every display name and picks a default. An exact code match wins and sets
        /// idiomaExato, which blocks later prefix matches; without one, the last entry whose code
        /// starts with the culture's language part is kept. For "pt-AO", "pt-BR" is selected and
        /// then replaced by "pt-PT". For "pt-PT", the prefix hit on "pt-BR" comes first, then the
        /// exact match on "pt-PT" overrides it. An empty culture name splits to "", which every
        /// code starts with, so the last entry ends up selected.
        /// </summary>
        private void CarregarIdiomas()
        {
            // Limpar a lista existente
            cboIdioma.Items.Clear();

            bool idiomaExato = false;

            // Preencher com os idiomas disponíveis no ODT
            foreach (var idioma in idiomasDisponiveis)
            {
                cboIdioma.Items.Add(idioma.Key);

                // Selecionar o idioma do sistema operacional por padrão, se disponível
                if (idioma.Value.Equals(idiomaDetectado, StringComparison.OrdinalIgnoreCase))
                {
                    cboIdioma.SelectedItem = idioma.Key;
                    idiomaExato = true;
                }
                else if (!idiomaExato &&
                    idioma.Value.StartsWith(idiomaDetectado.Split('-')[0], StringComparison.OrdinalIgnoreCase))
                {
                    cboIdioma.SelectedItem = idioma.Key;
                }
            }

            // Se nenhum idioma do sistema operacional foi encontrado, usar inglês como padrão
            if (cboIdioma.SelectedIndex == -1 && cboIdioma.Items.Count > 0)
            {
                // Tentar encontrar inglês
                int indexEnUS = cboIdioma.Items.IndexOf("English");
                // Reached only when no entry matched at all; the lookup is by display text, so it
                // depends on the "English" key staying in the dictionary.
                if (indexEnUS >= 0)
                {
                    cboIdioma.SelectedIndex = indexEnUS;
                }
                else
                {
                    // Se inglês não estiver disponível, usar o primeiro idioma da lista
                    cboIdioma.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// A failure here is reported in English, because translation itself may be what failed,
        /// and the form stays open and usable.
        /// </summary>
        private void AplicarConfiguracoesSistema()
        {
            try
            {
                // Traduzir a interface
                TraduzirInterface();

                // Aplicar configurações de 32/64 bits
                if (rad64Bits != null && rad32Bits != null)
                {
                    // Both buttons are set explicitly so the designer default of 64 bits does not
                    // remain checked on a 32-bit OS.
                    rad64Bits.Checked = is64BitOS;
                    rad32Bits.Checked = !is64BitOS;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error applying settings: " + ex.Message,
                    "BELSAZO Office Installer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Only these three captions are translated up front; status texts and error messages are
        /// translated when the click handler shows them.
        /// </summary>
        private void TraduzirInterface()
        {
            // Traduzir os elementos da interface para o idioma do sistema operacional
            btnInstalar.Text = Localizacao.TraduzirTexto("INSTALL", idiomaDetectado);
            
            grpIdioma.Text = Localizacao.TraduzirTexto("Language", idiomaDetectado);
            grpArquitetura.Text = Localizacao.TraduzirTexto("Architecture", idiomaDetectado);
        }

        /// <summary>
        /// Async handler: the awaits keep the UI responsive while downloading and waiting. The
        /// button is disabled before the first await so a second click cannot start a parallel run.
        /// The inner try covers only the process launch, and the outer one covers everything else.
        /// </summary>
        private async void btnInstalar_Click(object sender, EventArgs e)
        {
            try
            {
                // Determinar arquitetura e idioma selecionados
                string arquitetura = rad64Bits.Checked ? "64" : "32";
                // Used when nothing is selected or the display name is not a dictionary key. Since
                // the combo is a DropDownList filled from those keys, the lookup normally
                // succeeds.
                string idiomaSelecionado = "en-US"; // Valor padrão

                // Obter o código do idioma selecionado na ComboBox
                if (cboIdioma.SelectedItem != null)
                {
                    string idiomaNome = cboIdioma.SelectedItem.ToString();

                    // Buscar o código do idioma no dicionário
                    if (idiomasDisponiveis.ContainsKey(idiomaNome))
                    {
                        idiomaSelecionado = idiomasDisponiveis[idiomaNome];
                    }
                }

                // Criar pasta temporária para instalação
                string tempDir = Path.Combine(Path.GetTempPath(), "CyteTec");
                // Creating a folder that already exists does nothing, so repeated runs reuse the
                // same folder and the files already in it.
                Directory.CreateDirectory(tempDir);

                // Atualizar interface para mostrar progresso
                lblStatus.Text = Localizacao.TraduzirTexto("Downloading Office...", idiomaDetectado);
                progressBar.Visible = true;
                btnInstalar.Enabled = false;

                // Baixar ODT se necessário
                bool odtBaixado = await Utilitarios.BaixarODT(tempDir);
                if (!odtBaixado)
                {
                    MessageBox.Show(
                        Localizacao.TraduzirTexto("Unable to download the necessary components.", idiomaDetectado),
                        "BELSAZO Office Installer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    btnInstalar.Enabled = true;
                    progressBar.Visible = false;
                    return;
                }

                // Criar XML de configuração
                string configPath = Path.Combine(tempDir, "configuracao.xml");

                // Se temos uma licença validada com chave, usar essa chave para ativação automática
                string productKey = "";
                // The key stays empty unless AutoActivate is exactly "1" and the license has a
                // key. Channel and product id come from any license, with null turned into an
                // empty string.
                string channel = "";
                string productId = "";
                // Se a licença é válida para o produto específico e configurada para auto-ativação
                if (AutoActivate == "1" && licencaValidada != null && !string.IsNullOrEmpty(licencaValidada.license_key))
                {
                    productKey = licencaValidada.license_key;
                }
                if(licencaValidada != null) {
                    channel = licencaValidada.product_channel ?? "";
                    productId = licencaValidada.product_product_id ?? "";
                }
                Utilitarios.CriarXMLConfiguracao(configPath, arquitetura, idiomaSelecionado, AutoActivate, productKey, channel, productId);

                // Verificar se o arquivo foi criado
                if (!File.Exists(configPath))
                {
                    // Guards against CriarXMLConfiguracao returning without producing the file;
                    // the path is appended untranslated so the exact location is visible.
                    MessageBox.Show(
                        Localizacao.TraduzirTexto("File configuration not found.", idiomaDetectado) + $": {configPath}",
                        "BELSAZO Office Installer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    btnInstalar.Enabled = true;
                    progressBar.Visible = false;
                    return;
                }

                // Iniciar instalação
                lblStatus.Text = Localizacao.TraduzirTexto("Starting installation...", idiomaDetectado);
                // Fixed midpoint of the progress bar's default 0–100 range; nothing updates it
                // afterwards.
                progressBar.Value = 50;

                // Executar Office Deployment Tool
                try
                {
                    // The relative "configuracao.xml" in Arguments resolves only because
                    // WorkingDirectory is tempDir, so it must stay in step with the name used for
                    // configPath.
                    var startInfo = new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = Path.Combine(tempDir, "newsetup.exe"),
                        Arguments = "/configure configuracao.xml",
                        WorkingDirectory = tempDir,
                        UseShellExecute = true
                    };

                    // Start returns without waiting for setup to finish. The handler then waits a
                    // fixed seven seconds in total and closes the form, whatever the setup
                    // outcome.
                    System.Diagnostics.Process.Start(startInfo);

                    // Simular progresso da instalação
                    await Task.Delay(5000);

                    // Aguardar mais um pouco antes de fechar
                    await Task.Delay(2000);
                    // Fechar o formulário
                    this.Close();
                }
                catch (Exception ex)
                {
                    // Launch failures, such as a missing executable, land here and leave the form
                    // open so the user can retry.
                    MessageBox.Show(
                        Localizacao.TraduzirTexto("Error executing:", idiomaDetectado) + $" newsetup.exe: {ex.Message}",
                        "BELSAZO Office Installer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    btnInstalar.Enabled = true;
                    progressBar.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Catches failures before the launch, including download, folder and XML errors,
                // and restores the button and progress bar the same way.
                MessageBox.Show(
                    Localizacao.TraduzirTexto("Error executing:", idiomaDetectado) + $" {ex.Message}",
                    "BELSAZO Office Installer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                btnInstalar.Enabled = true;
                progressBar.Visible = false;
            }
        }



        /// <summary>
        /// This closes only this form, whereas btnSair ends the whole application.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Empty, but InitializeComponent subscribes it to the logo's Click event, so deleting it
        /// also requires removing that subscription.
        /// </summary>
        private void logoMicrosoft_Click(object sender, EventArgs e)
        {

        }

        private void lblTitulo_Click(object sender, EventArgs e)
        {

        }

        private void lblDetectado_Click(object sender, EventArgs e)
        {

        }

        private void grpIdioma_Enter(object sender, EventArgs e)
        {
            
        }

        private void lblStatus_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty and wired to Load; all setup runs in the constructor instead, before the form is
        /// shown.
        /// </summary>
        private void FormInstaladorUnico_Load(object sender, EventArgs e)
        {

        }

        private void lblVersaoOffice_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Application.Exit closes every open form and ends the message loop.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            // close the application
            Application.Exit();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstaladorUnico));
            logoMicrosoft = new PictureBox();
            btnClose = new Button();
            btnInstalar = new Button();
            progressBar = new ProgressBar();
            lblStatus = new Label();
            cboIdioma = new ComboBox();
            rad64Bits = new RadioButton();
            rad32Bits = new RadioButton();
            grpIdioma = new GroupBox();
            grpArquitetura = new GroupBox();
            lblVersaoOffice = new Label();
            btnSair = new Button();
            ((System.ComponentModel.ISupportInitialize)logoMicrosoft).BeginInit();
            grpIdioma.SuspendLayout();
            grpArquitetura.SuspendLayout();
            SuspendLayout();
            // 
            // logoMicrosoft
            // 
            logoMicrosoft.Image = CyteTec.Properties.Resources._512px_microsoft_logo_282012_29;
            logoMicrosoft.Location = new Point(32, 32);
            logoMicrosoft.Name = "logoMicrosoft";
            logoMicrosoft.Size = new Size(139, 30);
            logoMicrosoft.SizeMode = PictureBoxSizeMode.Zoom;
            logoMicrosoft.TabIndex = 0;
            logoMicrosoft.TabStop = false;
            logoMicrosoft.Click += logoMicrosoft_Click;
            // 
            // btnClose
            // 
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("Arial", 14F, FontStyle.Bold);
            btnClose.ForeColor = Color.Gray;
            btnClose.Location = new Point(793, 12);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(30, 30);
            btnClose.TabIndex = 1;
            btnClose.Text = "×";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnInstalar
            // 
            btnInstalar.BackColor = Color.FromArgb(235, 66, 8);
            btnInstalar.Cursor = Cursors.Hand;
            btnInstalar.FlatAppearance.BorderSize = 0;
            btnInstalar.FlatStyle = FlatStyle.Flat;
            btnInstalar.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnInstalar.ForeColor = Color.White;
            btnInstalar.Location = new Point(219, 408);
            btnInstalar.Name = "btnInstalar";
            btnInstalar.Size = new Size(350, 38);
            btnInstalar.TabIndex = 7;
            btnInstalar.Text = "INSTALL";
            btnInstalar.UseVisualStyleBackColor = false;
            btnInstalar.Click += btnInstalar_Click;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(219, 559);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(350, 20);
            progressBar.TabIndex = 8;
            progressBar.Visible = false;
            // 
            // lblStatus
            // 
            lblStatus.Font = new Font("Segoe UI", 9F);
            lblStatus.ForeColor = Color.Gray;
            lblStatus.Location = new Point(219, 483);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(350, 20);
            lblStatus.TabIndex = 9;
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cboIdioma
            // 
            cboIdioma.DropDownStyle = ComboBoxStyle.DropDownList;
            cboIdioma.FormattingEnabled = true;
            cboIdioma.Location = new Point(20, 27);
            cboIdioma.Name = "cboIdioma";
            cboIdioma.Size = new Size(311, 23);
            cboIdioma.TabIndex = 0;
            // 
            // rad64Bits
            // 
            rad64Bits.AutoSize = true;
            rad64Bits.Checked = true;
            rad64Bits.Font = new Font("Segoe UI", 9F);
            rad64Bits.Location = new Point(105, 30);
            rad64Bits.Name = "rad64Bits";
            rad64Bits.Size = new Size(59, 19);
            rad64Bits.TabIndex = 1;
            rad64Bits.TabStop = true;
            rad64Bits.Text = "64 bits";
            rad64Bits.UseVisualStyleBackColor = true;
            // 
            // rad32Bits
            // 
            rad32Bits.AutoSize = true;
            rad32Bits.Font = new Font("Segoe UI", 9F);
            rad32Bits.Location = new Point(25, 30);
            rad32Bits.Name = "rad32Bits";
            rad32Bits.Size = new Size(59, 19);
            rad32Bits.TabIndex = 0;
            rad32Bits.Text = "32 bits";
            rad32Bits.UseVisualStyleBackColor = true;
            // 
            // grpIdioma
            // 
            grpIdioma.AutoSize = true;
            grpIdioma.Controls.Add(cboIdioma);
            grpIdioma.Font = new Font("Segoe UI", 9F);
            grpIdioma.ForeColor = Color.FromArgb(235, 66, 8);
            grpIdioma.Location = new Point(219, 212);
            grpIdioma.Name = "grpIdioma";
            grpIdioma.Size = new Size(350, 72);
            grpIdioma.TabIndex = 13;
            grpIdioma.TabStop = false;
            grpIdioma.Text = "Language";
            grpIdioma.Enter += grpIdioma_Enter;
            // 
            // grpArquitetura
            // 
            grpArquitetura.Controls.Add(rad32Bits);
            grpArquitetura.Controls.Add(rad64Bits);
            grpArquitetura.Font = new Font("Segoe UI", 9F);
            grpArquitetura.ForeColor = Color.FromArgb(235, 66, 8);
            grpArquitetura.Location = new Point(219, 285);
            grpArquitetura.Name = "grpArquitetura";
            grpArquitetura.Size = new Size(350, 70);
            grpArquitetura.TabIndex = 6;
            grpArquitetura.TabStop = false;
            grpArquitetura.Text = "Architecture";
            // 
            // lblVersaoOffice
            // 
            lblVersaoOffice.Anchor = AnchorStyles.Top;
            lblVersaoOffice.AutoSize = true;
            lblVersaoOffice.Font = new Font("Segoe UI", 20.25F);
            lblVersaoOffice.ForeColor = Color.Black;
            lblVersaoOffice.Location = new Point(160, 86);
            lblVersaoOffice.Name = "lblVersaoOffice";
            lblVersaoOffice.Size = new Size(477, 37);
            lblVersaoOffice.TabIndex = 14;
            lblVersaoOffice.Text = "Microsoft Office 2021 Professional Plus";
            lblVersaoOffice.TextAlign = ContentAlignment.MiddleCenter;
            lblVersaoOffice.Click += lblVersaoOffice_Click;
            // 
            // btnSair
            // 
            btnSair.Cursor = Cursors.Hand;
            btnSair.FlatAppearance.BorderSize = 0;
            btnSair.FlatStyle = FlatStyle.Flat;
            btnSair.Font = new Font("Arial", 18F, FontStyle.Bold);
            btnSair.ForeColor = Color.Gray;
            btnSair.Location = new Point(757, 12);
            btnSair.Name = "btnSair";
            btnSair.Size = new Size(30, 30);
            btnSair.TabIndex = 15;
            btnSair.Text = "×";
            btnSair.UseVisualStyleBackColor = true;
            btnSair.Click += btnSair_Click;
            // 
            // FormInstaladorUnico
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(800, 600);
            Controls.Add(btnSair);
            Controls.Add(lblVersaoOffice);
            Controls.Add(grpArquitetura);
            Controls.Add(grpIdioma);
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            Controls.Add(btnInstalar);
            Controls.Add(btnClose);
            Controls.Add(logoMicrosoft);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormInstaladorUnico";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "BELSAZO Office Installer";
            Load += FormInstaladorUnico_Load;
            ((System.ComponentModel.ISupportInitialize)logoMicrosoft).EndInit();
            grpIdioma.ResumeLayout(false);
            grpArquitetura.ResumeLayout(false);
            grpArquitetura.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region Métodos de Limpeza
        /// <summary>
        /// Components are released only when disposing is true, meaning an explicit Dispose rather
        /// than finalization; the base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

/*
 * Checks a purchase email against a license server before installation may go on. The form is
 * shown modally, and a click posts the email as a form field. A success status turns the JSON body
 * into LicencaValidada and ends the dialog with OK. Any other status, or an exception, shows a
 * message and keeps the dialog open for another try.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms;

namespace InstaladorOffice
{
    public class FormVerificacaoEmail : Form
    {
        private Label lblEmail;
        private TextBox txtEmail;
        private Button btnVerificar;

        /// <summary>
        /// Licença devolvida pelo servidor; só é definida quando o diálogo termina com OK
        /// </summary>
        public LicenseInfo LicencaValidada { get; private set; }

        /// <summary>
        /// InitializeComponent creates the controls, so it must run first; the designer texts are
        /// then replaced by their translation.
        /// </summary>
        public FormVerificacaoEmail()
        {
            InitializeComponent();

            // Traduzir a interface para o idioma do sistema operacional
            lblEmail.Text = Localizacao.TraduzirTexto("Digite seu email de compra para verificar sua licença:");
            btnVerificar.Text = Localizacao.TraduzirTexto("VERIFICAR");
        }

        private async void btnVerificar_Click(object sender, EventArgs e)
        {
            string email = txtEmail.Text;
            // Empty text or text with no "@" only shows a warning and returns before the button is
            // disabled, so no request is sent.
            if (string.IsNullOrEmpty(email) || !email.Contains("@"))
            {
                MessageBox.Show(
                    Localizacao.TraduzirTexto("Por favor, digite um email válido."),
                    "BELSAZO Office Installer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            // Endereço do servidor de licenças
            string urlLicenca = Environment.GetEnvironmentVariable("URL_LICENCA") ?? "https://downloads.example/licenca";
            // The button is disabled before the first await so a second click cannot post again
            // while this one waits; only the failure paths enable it again.
            btnVerificar.Enabled = false;
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    var resposta = await httpClient.PostAsync(urlLicenca,
                        new FormUrlEncodedContent(new Dictionary<string, string> { { "email", email } }));

                    // Uma resposta de sucesso traz a licença em JSON
                    if (resposta.IsSuccessStatusCode)
                    {
                        // JSON field names must match LicenseInfo's property names exactly.
                        // Returning here leaves the button disabled while the dialog closes.
                        LicencaValidada = JsonSerializer.Deserialize<LicenseInfo>(await resposta.Content.ReadAsStringAsync());
                        DialogResult = DialogResult.OK;
                        return;
                    }
                }

                MessageBox.Show(
                    Localizacao.TraduzirTexto("Licença não validada"),
                    "BELSAZO Office Installer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error verifying license: " + ex.Message + "\nURL: " + urlLicenca,
                    "BELSAZO Office Installer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            btnVerificar.Enabled = true;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblEmail = new Label();
            txtEmail = new TextBox();
            btnVerificar = new Button();
            SuspendLayout();
            // 
            // lblEmail
            // 
            lblEmail.Font = new Font("Segoe UI", 10F);
            lblEmail.Location = new Point(30, 25);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(400, 40);
            lblEmail.TabIndex = 0;
            lblEmail.Text = "Digite seu email de compra para verificar sua licença:";
            // 
            // txtEmail
            // 
            txtEmail.Font = new Font("Segoe UI", 10F);
            txtEmail.Location = new Point(30, 70);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(400, 25);
            txtEmail.TabIndex = 1;
            // 
            // btnVerificar
            // 
            btnVerificar.BackColor = Color.FromArgb(235, 66, 8);
            btnVerificar.Cursor = Cursors.Hand;
            btnVerificar.FlatAppearance.BorderSize = 0;
            btnVerificar.FlatStyle = FlatStyle.Flat;
            btnVerificar.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnVerificar.ForeColor = Color.White;
            btnVerificar.Location = new Point(130, 115);
            btnVerificar.Name = "btnVerificar";
            btnVerificar.Size = new Size(200, 38);
            btnVerificar.TabIndex = 2;
            btnVerificar.Text = "VERIFICAR";
            btnVerificar.UseVisualStyleBackColor = false;
            btnVerificar.Click += btnVerificar_Click;
            // 
            // FormVerificacaoEmail
            // 
            AcceptButton = btnVerificar;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(460, 180);
            Controls.Add(btnVerificar);
            Controls.Add(txtEmail);
            Controls.Add(lblEmail);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormVerificacaoEmail";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "BELSAZO Office Installer";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace InstaladorOffice
{
    /// <summary>
    /// Shows the license dialog first, and opens the installer only if that dialog returns OK.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both visual settings must be applied before any form is created.
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Primeiro, solicitar o email para verificação de licença
            var formVerificacaoEmail = new FormVerificacaoEmail();
            // ShowDialog runs its own modal loop ahead of Application.Run. The form object stays
            // readable after it closes, which is why LicencaValidada is read afterwards.
            var result = formVerificacaoEmail.ShowDialog();

            // Se o email foi validado, continuar com a instalação
            if (result == DialogResult.OK)
            {
                // Passar o email para a próxima tela
                Application.Run(new FormInstaladorUnico(formVerificacaoEmail.LicencaValidada));
            }
            // Se foi cancelado, o programa será encerrado aqui
        }
    }
}

using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace InstaladorOffice
{
    /// <summary>
    /// Helpers for the installer. Every failure is reported to the user with a message box, in
    /// addition to the return value or exception.
    /// </summary>
    static class Utilitarios
    {
        /// <summary>
        /// Baixa o newsetup.exe do servidor de distribuição
        /// </summary>
        public static async Task<bool> BaixarODT(string diretorioDestino)
        {
            // The outer try also covers a null or invalid diretorioDestino, which makes
            // Path.Combine throw before any download starts.
            try
            {
                string caminhoSetup = Path.Combine(diretorioDestino, "newsetup.exe");
                // Only an unset variable falls back to the built-in URL. A value that is set is
                // used exactly as given.
                string urlSetup = Environment.GetEnvironmentVariable("URL_SETUP") ?? "https://downloads.example/install/newsetup.exe";

                // Download newsetup.exe
                try
                {
                    using (HttpClient httpClient = new HttpClient())
                    {
                        // The timeout covers the whole request, including reading the body.
                        // Exceeding it throws TaskCanceledException, which the catch below
                        // handles.
                        httpClient.Timeout = TimeSpan.FromMinutes(5); // Timeout de 5 minutos
                        // The whole file is buffered in memory before the write. A failed download
                        // therefore writes nothing, while a successful one overwrites any existing
                        // newsetup.exe.
                        byte[] setupData = await httpClient.GetByteArrayAsync(urlSetup);
                        File.WriteAllBytes(caminhoSetup, setupData);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error downloading newsetup.exe: {ex.Message}\nURL: {urlSetup}\nDestination: {caminhoSetup}", 
                        "BELSAZO Office Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Check if the file was downloaded correctly
                if (File.Exists(caminhoSetup))
                {
                    return true;
                }
                
                MessageBox.Show("The newsetup.exe file was not downloaded correctly to " + diretorioDestino, 
                    "BELSAZO Office Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error processing Office Deployment Tool: " + ex.Message, 
                    "BELSAZO Office Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Obtém URL para o logo da Microsoft
        /// </summary>
        public static string ObterLogoMicrosoft()
        {
            // A relative file name, not a URL. Whoever loads it resolves it against the current
            // directory.
            return "microsoft-logo.png";
        }

        /// <summary>
        /// Cria um arquivo de configuração XML dinamicamente com base nos parâmetros fornecidos
        /// </summary>
        public static void CriarXMLConfiguracao(string caminhoDestino, 
            string arquitetura = "32", 
            string idioma = "pt-BR", 
            string autoActivate = "0", 
            string licenseKey = "",
            string productChannel = "",
            string productProductId = "")
        {
            // Arguments are inserted into the XML unescaped, so they must not contain quotes, '<'
            // or '&'. caminhoDestino must include a directory part for the directory step below.
            try
            {
                // Criar uma string XML em vez de usar XDocument para evitar problemas com namespaces
                string xmlConfiguracao;

                // PIDKEY and AUTOACTIVATE are written only when autoActivate is exactly "1" and a
                // key is present. Otherwise any licenseKey passed in is left out of the file.
                if (autoActivate == "1" && !string.IsNullOrEmpty(licenseKey))
                {
                    // Configuração com ativação automática
                    xmlConfiguracao = 
$@"<Configuration>
  <Add OfficeClientEdition=""{arquitetura}"" Channel=""{productChannel}"">
    <Product ID=""{productProductId}"" PIDKEY=""{licenseKey}"">
      <Language ID=""{idioma}"" />
    </Product>
  </Add>
  <Display Level=""Full"" AcceptEULA=""TRUE"" />
  <Property Name=""AUTOACTIVATE"" Value=""{autoActivate}"" />";
                }
                else
                {
                    // Configuração padrão sem ativação automática
                    xmlConfiguracao = 
$@"<Configuration>
  <Add OfficeClientEdition=""{arquitetura}"" Channel=""{productChannel}"">
    <Product ID=""{productProductId}"">
      <Language ID=""{idioma}"" />
    </Product>
  </Add>
  <Display Level=""Full"" AcceptEULA=""TRUE"" />";
                }

                // Adicionar a seção de desinstalação de pacotes MSI (comum para ambos os tipos)
                xmlConfiguracao += @"
  <RemoveMSI>
    <IgnoreProduct ID=""PrjPro"" />
    <IgnoreProduct ID=""PrjStd"" />
    <IgnoreProduct ID=""VisPro"" />
    <IgnoreProduct ID=""VisStd"" />
  </RemoveMSI>
</Configuration>";
                
                // Salvar o arquivo XML como string
                try
                {
                    // Criar o diretório se não existir
                    string diretorio = Path.GetDirectoryName(caminhoDestino);
                    if (!Directory.Exists(diretorio))
                    {
                        Directory.CreateDirectory(diretorio);
                    }

                    // Escrever o arquivo XML - usar UTF8Encoding sem BOM (Byte Order Mark) para evitar problemas
                    File.WriteAllText(caminhoDestino, xmlConfiguracao, new UTF8Encoding(false));
                    
                    // Verificar se o arquivo foi criado corretamente
                    if (!File.Exists(caminhoDestino))
                    {
                        throw new Exception("File not created: " + caminhoDestino);
                    }
                }
                catch (Exception ex)
                {
                    // The wrap keeps only the message, so the original exception type and stack
                    // are not passed on.
                    throw new Exception("Error saving XML file: " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                // The message box is shown and then the exception is rethrown. A caller that also
                // shows a message, such as CopiarModeloXML, produces a second box.
                MessageBox.Show("Error creating configuration file: " + ex.Message, 
                    "BELSAZO Office Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Lançar a exceção para que o chamador saiba que o arquivo não foi criado
                throw;
            }
        }

        /// <summary>
        /// Mantido para compatibilidade - cria um XML padrão
        /// </summary>
        public static void CopiarModeloXML(string diretorioDestino, 
            string arquitetura = "32", 
            string idioma = "pt-BR", 
            string autoActivate = "0", 
            string licenseKey = "",
            string productChannel = "",
            string productProductId = "")
        {
            try
            {
                // The file name is fixed, so every call overwrites configuracao.xml in
                // diretorioDestino.
                CriarXMLConfiguracao(
                    Path.Combine(diretorioDestino, "configuracao.xml"), 
                    arquitetura, 
                    idioma, 
                    autoActivate, 
                    licenseKey,
                    productChannel,
                    productProductId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error processing configuration file: " + ex.Message, 
                    "BELSAZO Office Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }
    }
}

namespace InstaladorOffice
{
    /// <summary>
    /// Licença devolvida em JSON pelo servidor de licenças; os nomes são os campos da resposta
    /// </summary>
    public class LicenseInfo
    {
        public string product_name { get; set; }
        public string auto_activate { get; set; }
        public string license_key { get; set; }
        public string product_channel { get; set; }
        public string product_product_id { get; set; }
    }
}

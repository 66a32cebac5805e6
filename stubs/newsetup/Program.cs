// Stand-in for the setup program (Office Deployment Tool) that the installer downloads and starts:
// it installs nothing. It takes "/configure FILE", reads the configuration XML and prints what it
// would install, and writes the same lines to newsetup.log in its working folder.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2 || !args[0].Equals("/configure", StringComparison.OrdinalIgnoreCase))
        {
            Console.Error.WriteLine("usage: newsetup.exe /configure FILE");
            return 1;
        }

        XElement configuracao = XDocument.Load(args[1]).Root;
        XElement add = configuracao.Element("Add");
        XElement produto = add.Element("Product");
        XElement autoActivate = configuracao.Elements("Property").FirstOrDefault(p => (string)p.Attribute("Name") == "AUTOACTIVATE");
        string[] linhas =
        {
            "Product ID: " + (string)produto.Attribute("ID"),
            "Edition: " + (string)add.Attribute("OfficeClientEdition") + " bits",
            "Channel: " + (string)add.Attribute("Channel"),
            "Language: " + (string)produto.Element("Language").Attribute("ID"),
            "Product key: " + (produto.Attribute("PIDKEY") != null ? "given" : "none"),
            "AUTOACTIVATE: " + (autoActivate != null ? (string)autoActivate.Attribute("Value") : "none"),
        };

        foreach (string linha in linhas)
        {
            Console.WriteLine(linha);
        }
        File.WriteAllLines("newsetup.log", linhas);
        return 0;
    }
}

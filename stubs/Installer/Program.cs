// Stands in for the Windows installer (msiexec): records a package's product in the registry as an install would.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Installer
{
    /// <summary>
    /// Run by stubs/bin/msiexec:
    ///   /i PACKAGE.xml [/qn]       installs: records the manifest's product; exit 3010 when it asks for a restart
    ///   /record ID VERSION [NAME]  records one installed product
    ///   /seed CATALOGUE.xml        records each catalogue Product at its Installed version (a demo machine)
    /// Products go to LocalMachine SOFTWARE\TELRAVIK\UpdateService\Products\ID (ProductId, Version,
    /// Name; ProductId because Mono keeps key names in lower case).
    /// </summary>
    internal static class Program
    {
        private const string ProductsKey = @"SOFTWARE\TELRAVIK\UpdateService\Products";

        private static int Main(string[] args)
        {
            try
            {
                if (args.Length >= 2 && args[0].Equals("/i", StringComparison.OrdinalIgnoreCase))
                {
                    XElement package = XDocument.Load(args[1]).Root;
                    Record((string)package.Attribute("ProductId"), (string)package.Attribute("Version"), (string)package.Attribute("Name"));
                    return (bool?)package.Attribute("Restart") == true ? 3010 : 0;
                }
                if (args.Length >= 3 && args[0] == "/record")
                {
                    Record(args[1], args[2], args.Length > 3 ? string.Join(" ", args.Skip(3)) : args[1]);
                    return 0;
                }
                if (args.Length == 2 && args[0] == "/seed")
                {
                    foreach (XElement product in XDocument.Load(args[1]).Root.Elements("Product").Where(p => p.Attribute("Installed") != null))
                    {
                        Record((string)product.Attribute("Id"), (string)product.Attribute("Installed"), (string)product.Attribute("Name"));
                    }
                    return 0;
                }
                Console.Error.WriteLine("usage: msiexec /i PACKAGE [/qn] | /record ID VERSION [NAME] | /seed CATALOGUE");
                return 1639;
            }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine(e.Message);
                return 1619;
            }
        }

        private static void Record(string id, string version, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductsKey + "\\" + id))
            {
                key.SetValue("ProductId", id);
                key.SetValue("Version", version);
                key.SetValue("Name", name ?? id);
            }
            Console.WriteLine("Installed {0} {1}", id, version);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using Microsoft.Win32;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateEngine
{
    /// <summary>
    /// What the engine reads and keeps in the registry: the installed products (LocalMachine
    /// <c>...\Products\&lt;ProductId&gt;</c>, values ProductId, Version, Name, as installers record
    /// them) and the user's state (CurrentUser: dates, and ';'-joined ids of what was shown).
    /// </summary>
    internal static class EngineState
    {
        public const string ProductsKey = UpdateConstants.RegistryKey + @"\Products";
        public const string LastCheckDateName = "LastCheckDate";
        public const string LastInstallDateName = "LastInstallDate";
        public const string DisplayedUpdatesName = "DisplayedUpdates";
        public const string SeenNotificationsName = "SeenNotifications";

        /// <summary>
        /// Product id to installed version; the update service itself is always there. Mono keeps
        /// key names in lower case, so the value ProductId, where there is one, gives the id.
        /// </summary>
        public static Dictionary<string, string> GetInstalledProducts()
        {
            Dictionary<string, string> products = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ProductsKey))
            {
                foreach (string id in key == null ? new string[0] : key.GetSubKeyNames())
                {
                    using (RegistryKey product = key.OpenSubKey(id))
                    {
                        string version = product == null ? null : product.GetValue("Version") as string;
                        if (!string.IsNullOrEmpty(version))
                        {
                            products[product.GetValue("ProductId") as string ?? id] = version;
                        }
                    }
                }
            }
            if (!products.ContainsKey(UpdateEngine.UpdateServiceProductId))
            {
                products[UpdateEngine.UpdateServiceProductId] = typeof(UpdateEngine).Assembly.GetName().Version.ToString();
            }
            return products;
        }

        public static string Read(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UpdateConstants.RegistryKey))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }

        /// <summary>Writes a value; a registry that cannot be written loses the state but stops no work.</summary>
        public static void Write(string name, string value)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UpdateConstants.RegistryKey))
                {
                    key.SetValue(name, value, RegistryValueKind.String);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is SecurityException)
            {
            }
        }

        /// <summary>The stored date, or DateTime.MinValue when there is none.</summary>
        public static DateTime ReadDate(string name)
        {
            DateTime date;
            return DateTime.TryParse(Read(name), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date) ? date : DateTime.MinValue;
        }

        public static void WriteNow(string name)
        {
            Write(name, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
        }

        public static HashSet<string> ReadSet(string name)
        {
            return new HashSet<string>((Read(name) ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void AddToSet(string name, IEnumerable<string> items)
        {
            HashSet<string> set = ReadSet(name);
            int count = set.Count;
            set.UnionWith(items.Where(i => !string.IsNullOrEmpty(i)));
            if (set.Count != count)
            {
                Write(name, string.Join(";", set));
            }
        }
    }
}

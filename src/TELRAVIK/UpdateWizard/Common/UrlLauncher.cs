using System;
using System.Diagnostics;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [Pluggable("Default")]
    public class UrlLauncher : IUrlLauncher
    {
        /// <summary>
        /// Opens the URL in the default browser. Mono's shell execute does not reach the desktop's
        /// opener here, so under Mono xdg-open (found on PATH) is run directly.
        /// </summary>
        public void LaunchUrl(string url)
        {
            ProcessStartInfo start = Type.GetType("Mono.Runtime") == null
                ? new ProcessStartInfo(url) { UseShellExecute = true }
                : new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false };
            using (Process.Start(start))
            {
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [Pluggable("Default")]
    public class LaunchProcess : ILaunchProcess
    {
        /// <summary>
        /// Starts exe (a path, or a name found on PATH). Elevated starts use the "runas" verb on
        /// Windows; Mono has no elevation and starts the process as it is.
        /// </summary>
        public int Launch(string exe, string arguments, bool wait, bool elevated)
        {
            var start = new ProcessStartInfo(exe, arguments ?? string.Empty) { UseShellExecute = false };
            if (elevated && Type.GetType("Mono.Runtime") == null)
            {
                start.UseShellExecute = true;
                start.Verb = "runas";
            }

            try
            {
                using (Process process = Process.Start(start))
                {
                    if (process == null)
                    {
                        return -1;
                    }
                    if (!wait)
                    {
                        return 0;
                    }
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Win32Exception)
            {
                // Not found, not runnable, or the user refused elevation.
                return -1;
            }
            catch (FileNotFoundException)
            {
                return -1;
            }
        }
    }
}

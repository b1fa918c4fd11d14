using System;
using System.Diagnostics;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateEngine;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Carries the engine's install progress from the installing thread to the main window:
    /// every report is posted to the UI thread. The bar shows per mille of the current
    /// download, or the item count while unpacking and installing.
    /// </summary>
    internal class InstallProgress : IInstallProgress
    {
        private const int MinimumReportInterval = 100;

        private readonly IUpdateServiceView view;
        private readonly Action<Action> post;
        private readonly Stopwatch sinceLastReport = Stopwatch.StartNew();

        /// <param name="post">Runs an action on the UI thread.</param>
        public InstallProgress(IUpdateServiceView view, Action<Action> post)
        {
            this.view = view;
            this.post = post;
        }

        /// <summary>
        /// The window has one progress text: a download's start shows the overall count, the
        /// rest of it the name and bytes. Byte reports closer than MinimumReportInterval
        /// milliseconds are dropped so a fast download does not flood the UI thread.
        /// </summary>
        public void Downloading(int current, int overall, string name, ulong sizeDownloaded, ulong sizeTotal,
                                TimeSpan elapsed)
        {
            bool starting = sizeDownloaded == 0;
            if (!starting && sizeDownloaded < sizeTotal && sinceLastReport.ElapsedMilliseconds < MinimumReportInterval)
            {
                return;
            }
            sinceLastReport.Restart();

            int perMille = sizeTotal == 0 ? 0 : (int)Math.Min(1000, sizeDownloaded * 1000.0 / sizeTotal);
            post(() =>
            {
                if (starting)
                {
                    view.SetOverallLabelDownloading(current, overall, elapsed);
                }
                else
                {
                    view.SetCurrentLabelDownloading(name, sizeDownloaded, sizeTotal);
                }
                SetProgress(1000, perMille);
            });
        }

        public void Uncompressing(int current, int total)
        {
            post(() =>
            {
                view.SetCurrentLabelUncompressing(current, total);
                SetProgress(total, current);
            });
        }

        public void Installing(int current, int total, string name)
        {
            post(() =>
            {
                view.UpdateProgressText(ProgressStatus.Installing_Initializing);
                SetProgress(total, current);
            });
        }

        /// <summary>Keeps the value inside the bar's range.</summary>
        private void SetProgress(int max, int value)
        {
            max = Math.Max(1, max);
            view.SetCurrentProgress(max, Math.Max(0, Math.Min(max, value)));
        }
    }
}

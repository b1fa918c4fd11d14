using System;

namespace TELRAVIK.UpdateWizard.UpdateEngine
{
    /// <summary>
    /// What UpdateEngine.Install reports while it works; called on the installing thread.
    /// </summary>
    public interface IInstallProgress
    {
        void Downloading(int current, int overall, string name, ulong sizeDownloaded, ulong sizeTotal, TimeSpan elapsed);
        void Uncompressing(int current, int total);
        void Installing(int current, int total, string name);
    }
}

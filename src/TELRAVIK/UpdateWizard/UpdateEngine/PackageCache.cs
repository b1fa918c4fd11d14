using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateEngine
{
    /// <summary>
    /// An update's package from the update server, kept in UpdateConstants.CacheDirectory/&lt;id&gt;/:
    /// the downloaded &lt;id&gt;.zip and, while it installs, the unpacked files in package/.
    /// </summary>
    internal static class PackageCache
    {
        private const int ChunkSize = 64 * 1024;
        /// <summary>
        /// 30 seconds, both for getting the response and for each read or write on the stream.
        /// </summary>
        private const int TimeoutMilliseconds = 30000;

        /// <summary>A request to the update server at UpdateConfig.ServerUrl.</summary>
        public static HttpWebRequest CreateRequest(string path, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(UpdateConfig.ServerUrl + path);
            request.Method = method;
            request.Timeout = TimeoutMilliseconds;
            request.ReadWriteTimeout = TimeoutMilliseconds;
            return request;
        }

        public static string GetFolder(UpdateBase update)
        {
            return Path.Combine(UpdateConstants.CacheDirectory, update.Id);
        }

        public static string GetPackagePath(UpdateBase update)
        {
            return Path.Combine(GetFolder(update), update.Id + ".zip");
        }

        public static string GetUnpackFolder(UpdateBase update)
        {
            return Path.Combine(GetFolder(update), "package");
        }

        public static bool IsDownloaded(UpdateBase update)
        {
            FileInfo package = new FileInfo(GetPackagePath(update));
            // A file of the wrong length counts as not downloaded, so a cut-off package is fetched
            // again.
            return package.Exists && (ulong)package.Length == update.Size;
        }

        /// <summary>Fetches packages/&lt;id&gt;.zip from the server unless the cache holds it.</summary>
        public static void Download(UpdateBase update, int current, int overall, IInstallProgress progress, Stopwatch elapsed, CancellationToken token)
        {
            string name = update.GetDisplayName();
            if (IsDownloaded(update))
            {
                update.Downloaded = true;
                // Reports 0 and then the full size, so the progress display sees a complete
                // download.
                progress.Downloading(current, overall, name, 0, update.Size, elapsed.Elapsed);
                progress.Downloading(current, overall, name, update.Size, update.Size, elapsed.Elapsed);
                return;
            }
            string path = GetPackagePath(update);
            // The bytes go to a .part file, and the .zip name only appears once the whole stream
            // has arrived.
            string partial = path + ".part";
            Directory.CreateDirectory(GetFolder(update));
            HttpWebRequest request = CreateRequest("packages/" + Uri.EscapeDataString(update.Id) + ".zip", "GET");
            try
            {
                // Cancelling aborts the request, which ends a blocked GetResponse or Read with a
                // WebException.
                using (token.Register(request.Abort))
                using (WebResponse response = request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = File.Create(partial))
                {
                    // Without a Content-Length, the update's expected size is shown as the total.
                    ulong total = response.ContentLength > 0 ? (ulong)response.ContentLength : update.Size;
                    ulong done = 0;
                    byte[] buffer = new byte[ChunkSize];
                    progress.Downloading(current, overall, name, done, total, elapsed.Elapsed);
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        token.ThrowIfCancellationRequested();
                        output.Write(buffer, 0, read);
                        done += (ulong)read;
                        progress.Downloading(current, overall, name, done, total, elapsed.Elapsed);
                    }
                }
                // A cancel after the last read still keeps the package from being stored.
                token.ThrowIfCancellationRequested();
                // File.Move fails when the target exists, so any older copy is removed first.
                File.Delete(path);
                File.Move(partial, path);
                update.Downloaded = true;
            }
            catch (Exception e)
            {
                File.Delete(partial);
                // Cancellation wins: an aborted request ends as OperationCanceledException, not as
                // a server error.
                token.ThrowIfCancellationRequested();
                if (e is WebException || e is IOException)
                {
                    throw new UpdateServerException(string.Format("The package of {0} could not be downloaded: {1}", name, e.Message), e);
                }
                throw;
            }
        }

        /// <summary>Unpacks the package afresh; a damaged one leaves the cache.</summary>
        public static void Unpack(UpdateBase update)
        {
            string folder = GetUnpackFolder(update);
            try
            {
                // The old files go first, because ExtractToDirectory fails on a file that already
                // exists.
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                ZipFile.ExtractToDirectory(GetPackagePath(update), folder);
            }
            catch (InvalidDataException e)
            {
                // The damaged zip is deleted so that the next run downloads it again.
                File.Delete(GetPackagePath(update));
                update.Downloaded = false;
                throw new InvalidOperationException(string.Format("The package of {0} is damaged: {1}", update.GetDisplayName(), e.Message), e);
            }
        }

        /// <summary>
        /// Removes the unpacked files, and the package too unless downloads are kept. A folder
        /// that cannot be removed stays; the cache state switch lists it later.
        /// </summary>
        public static void Clean(UpdateBase update)
        {
            string folder = GetFolder(update);
            try
            {
                // With caching off, the package and the unpacked files both go with the folder
                // below.
                if (!UpdateConstants.CacheDownloads)
                {
                    update.Downloaded = false;
                }
                else if (Directory.Exists(GetUnpackFolder(update)))
                {
                    Directory.Delete(GetUnpackFolder(update), true);
                }
                // With caching on, the folder is removed only once it is empty.
                if (Directory.Exists(folder) && (!UpdateConstants.CacheDownloads || !Directory.EnumerateFileSystemEntries(folder).Any()))
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }
    }
}

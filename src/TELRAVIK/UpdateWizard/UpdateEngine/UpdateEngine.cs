using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateEngine
{
    /// <summary>
    /// The program's own logic: asks the update server which updates apply to the installed
    /// products, downloads, unpacks and installs them, and keeps the dates and what the user has
    /// seen. One instance serves the whole run.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    [Pluggable("Default")]
    public class UpdateEngine
    {
        internal const string UpdateServiceProductId = "UpdateService";

        /// <summary>The file of an unpacked package that the installer is given.</summary>
        private const string ManifestFile = "package.xml";

        /// <summary>"Installed, restart needed"; Unix exit codes are 8 bits, so it arrives as 194.</summary>
        private const int RestartExitCode = 3010;

        /// <summary>
        /// Asks the server for the updates that apply to the installed products (hidden ones
        /// included, with Hidden set; the update service's own update kept apart in
        /// UpdateServiceUpdate), reporting each step. Throws UpdateServerException when the
        /// server cannot be reached or answers with an error.
        /// </summary>
        public List<UpdateBase> CheckForUpdates(Action<ProgressStatus> progress)
        {
            progress = progress ?? (s => { });
            progress(ProgressStatus.Downloading_CheckingWeb);
            XElement inventory = new XElement("Inventory",
                EngineState.GetInstalledProducts().Select(p => new XElement("Product",
                    new XAttribute("Id", p.Key), new XAttribute("Version", p.Value))));

            XElement answer;
            XElement contract;
            try
            {
                answer = Post("updates", inventory);
                progress(ProgressStatus.Downloading_CollectingInformation);
                contract = Post("servicecontract", inventory);
            }
            catch (Exception e) when (e is WebException || e is IOException || e is XmlException)
            {
                throw new UpdateServerException(string.Format("The update server at {0} could not be asked for updates: {1}", UpdateConfig.ServerUrl, e.Message), e);
            }

            progress(ProgressStatus.Downloading_ProcessingResults);
            try
            {
                ReadAnswer(answer, contract);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                throw new UpdateServerException("The update server sent an answer that cannot be read: " + e.Message, e);
            }
            EngineState.WriteNow(EngineState.LastCheckDateName);
            return Updates;
        }

        /// <summary>The updates of the last check, hidden ones included.</summary>
        public List<UpdateBase> Updates { get; private set; }

        /// <summary>A newer update service offered by the last check, or null.</summary>
        public UpdateBase UpdateServiceUpdate { get; private set; }

        /// <summary>Whether that newer update service must be installed before any other update.</summary>
        public bool UpdateServiceUpdateRequired { get; private set; }

        /// <summary>
        /// The service contract answer of the last check: null when the server found none,
        /// else its expiry date (a past date means expired).
        /// </summary>
        public DateTime? ServiceContractExpiration { get; private set; }

        /// <summary>Whether the user may install the update (no contract needed, or a valid one).</summary>
        public bool IsEntitled(UpdateBase update)
        {
            return !update.RequiresServiceContract
                || (ServiceContractExpiration.HasValue && ServiceContractExpiration.Value >= DateTime.Today);
        }

        /// <summary>The notifications of these updates that the user has not been shown yet.</summary>
        public List<Notification> GetNewNotifications(IEnumerable<UpdateBase> updates)
        {
            HashSet<string> seen = EngineState.ReadSet(EngineState.SeenNotificationsName);
            return updates.SelectMany(u => u.Notifications).Where(n => seen.Add(NotificationKey(n))).ToList();
        }

        /// <summary>Remembers that the user has seen these notifications.</summary>
        public void MarkNotificationsSeen(IEnumerable<Notification> notifications)
        {
            EngineState.AddToSet(EngineState.SeenNotificationsName, notifications.Select(NotificationKey));
        }

        /// <summary>Remembers that these updates were listed; the next check sets their Displayed.</summary>
        public void MarkDisplayed(IEnumerable<UpdateBase> updates)
        {
            EngineState.AddToSet(EngineState.DisplayedUpdatesName, updates.Select(u => u.Id));
        }

        /// <summary>
        /// Downloads, unpacks and installs the updates in order, reporting through progress;
        /// stops with OperationCanceledException when the token is cancelled. Records the last
        /// install date. Returns true when an installer asked for a restart.
        /// </summary>
        public bool Install(IList<UpdateBase> updates, IInstallProgress progress, CancellationToken token)
        {
            List<UpdateBase> ordered = RequiredFirst(updates);
            Stopwatch elapsed = Stopwatch.StartNew();
            bool restart = false;
            int total = ordered.Count;
            try
            {
                for (int i = 0; i < total; i++)
                {
                    token.ThrowIfCancellationRequested();
                    PackageCache.Download(ordered[i], i + 1, total, progress, elapsed, token);
                }
                for (int i = 0; i < total; i++)
                {
                    token.ThrowIfCancellationRequested();
                    progress.Uncompressing(i + 1, total);
                    PackageCache.Unpack(ordered[i]);
                }

                ILaunchProcess launcher = ObjectFactory.GetInstance<ILaunchProcess>();
                for (int i = 0; i < total; i++)
                {
                    token.ThrowIfCancellationRequested();
                    UpdateBase update = ordered[i];
                    progress.Installing(i + 1, total, update.GetDisplayName());
                    string manifest = Path.Combine(PackageCache.GetUnpackFolder(update), ManifestFile);
                    int exitCode = launcher.Launch("msiexec", string.Format("/i \"{0}\" /qn", manifest), true, true);
                    if (exitCode == RestartExitCode || exitCode == (RestartExitCode & 0xFF))
                    {
                        restart = true;
                    }
                    else if (exitCode != 0)
                    {
                        throw new InvalidOperationException(exitCode == -1
                            ? string.Format("The installer of {0} could not be started.", update.GetDisplayName())
                            : string.Format("The installer of {0} failed with exit code {1}.", update.GetDisplayName(), exitCode));
                    }
                    EngineState.WriteNow(EngineState.LastInstallDateName);
                }
            }
            finally
            {
                ordered.ForEach(PackageCache.Clean);
            }
            return restart;
        }

        /// <summary>Asks the system to restart.</summary>
        public void Reboot()
        {
            ObjectFactory.GetInstance<ILaunchProcess>().Launch("shutdown", "/r /t 0", false, true);
        }

        public DateTime LastCheckDate
        {
            get { return EngineState.ReadDate(EngineState.LastCheckDateName); }
        }

        public DateTime LastInstallDate
        {
            get { return EngineState.ReadDate(EngineState.LastInstallDateName); }
        }

        /// <summary>Posts the document to the server and returns the root of its XML answer.</summary>
        private static XElement Post(string path, XElement body)
        {
            HttpWebRequest request = PackageCache.CreateRequest(path, "POST");
            request.ContentType = "text/xml; charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(SaveOptions.DisableFormatting));
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                return XDocument.Load(stream).Root;
            }
        }

        private static string NotificationKey(Notification notification)
        {
            return notification.Id ?? notification.Url ?? notification.Title;
        }

        private void ReadAnswer(XElement answer, XElement contract)
        {
            HashSet<string> displayed = EngineState.ReadSet(EngineState.DisplayedUpdatesName);
            List<UpdateBase> updates = new List<UpdateBase>();
            UpdateBase serviceUpdate = null;
            bool serviceUpdateRequired = false;
            foreach (XElement element in answer.Elements("Update"))
            {
                UpdateBase update = ReadUpdate(element);
                update.Displayed = displayed.Contains(update.Id);
                if (update.ProductId == UpdateServiceProductId)
                {
                    serviceUpdate = update;
                    serviceUpdateRequired = (bool?)element.Attribute("Required") == true;
                }
                else
                {
                    updates.Add(update);
                }
            }

            Dictionary<string, UpdateBase> byId = updates.GroupBy(u => u.Id).ToDictionary(g => g.Key, g => g.First());
            foreach (XElement element in answer.Elements("Update"))
            {
                UpdateBase update;
                if (byId.TryGetValue((string)element.Attribute("Id") ?? string.Empty, out update))
                {
                    AddRelations(element, "Required", update.RequiredUpdates, byId);
                    AddRelations(element, "Disallowed", update.DisallowedUpdates, byId);
                    AddRelations(element, "Dependent", update.DependentUpdates, byId);
                    AddRelations(element, "Inclusive", update.InclusiveUpdates, byId);
                }
            }

            string expires = (string)contract.Attribute("Expires");
            ServiceContractExpiration = string.IsNullOrEmpty(expires)
                ? (DateTime?)null
                : XmlConvert.ToDateTime(expires, XmlDateTimeSerializationMode.Local);
            Updates = updates;
            UpdateServiceUpdate = serviceUpdate;
            UpdateServiceUpdateRequired = serviceUpdate != null && serviceUpdateRequired;
        }

        private static UpdateBase ReadUpdate(XElement element)
        {
            UpdateSoftwareType softwareType;
            Enum.TryParse((string)element.Attribute("SoftwareType"), true, out softwareType);
            UpdateBase update = new UpdateBase
            {
                Id = (string)element.Attribute("Id"),
                ProductId = (string)element.Attribute("ProductId"),
                Name = (string)element.Attribute("Name"),
                Version = (string)element.Attribute("Version"),
                Severity = (string)element.Attribute("Severity"),
                SoftwareType = softwareType,
                Size = (ulong?)element.Attribute("Size") ?? 0,
                Description = ((string)element.Element("Description") ?? string.Empty).Trim(),
                Hidden = (bool?)element.Attribute("Hidden") == true,
                RequiresServiceContract = (bool?)element.Attribute("RequiresServiceContract") == true
            };
            if (string.IsNullOrEmpty(update.Id))
            {
                throw new FormatException("An update has no Id.");
            }
            update.Downloaded = PackageCache.IsDownloaded(update);
            foreach (XElement note in element.Elements("Notification"))
            {
                NotificationSeverity severity;
                Enum.TryParse((string)note.Attribute("Severity"), true, out severity);
                update.Notifications.Add(new Notification
                {
                    Id = (string)note.Attribute("Id"),
                    Severity = severity,
                    Title = (string)note.Attribute("Title"),
                    Url = (string)note.Attribute("Url")
                });
            }
            return update;
        }

        private static void AddRelations(XElement element, string name, List<UpdateBase> target, Dictionary<string, UpdateBase> byId)
        {
            foreach (XElement relation in element.Elements(name))
            {
                UpdateBase other;
                if (byId.TryGetValue((string)relation.Attribute("Id") ?? string.Empty, out other) && !target.Contains(other))
                {
                    target.Add(other);
                }
            }
        }

        /// <summary>The updates in the given order, except that each comes after those it requires.</summary>
        private static List<UpdateBase> RequiredFirst(IList<UpdateBase> updates)
        {
            List<UpdateBase> order = new List<UpdateBase>();
            HashSet<UpdateBase> visited = new HashSet<UpdateBase>();
            Action<UpdateBase> add = null;
            add = update =>
            {
                if (visited.Add(update))
                {
                    foreach (UpdateBase required in update.RequiredUpdates.Where(updates.Contains))
                    {
                        add(required);
                    }
                    order.Add(update);
                }
            };
            foreach (UpdateBase update in updates)
            {
                add(update);
            }
            return order;
        }
    }
}

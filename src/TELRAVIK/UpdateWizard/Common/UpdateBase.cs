using System.Collections.Generic;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// One update offered by the update server, with its relations to the other offered updates.
    /// </summary>
    public class UpdateBase
    {
        public UpdateBase()
        {
            Notifications = new List<Notification>();
            RequiredUpdates = new List<UpdateBase>();
            DisallowedUpdates = new List<UpdateBase>();
            DependentUpdates = new List<UpdateBase>();
            InclusiveUpdates = new List<UpdateBase>();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string ProductId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Urgent, Critical, Upgrade, ServicePack or any other text the server sends.
        /// </summary>
        public string Severity { get; set; }
        public UpdateSoftwareType SoftwareType { get; set; }
        public ulong Size { get; set; }
        public bool Downloaded { get; set; }
        public bool Displayed { get; set; }
        public bool AlreadyIncluded { get; set; }
        public bool Hidden { get; set; }
        public bool RequiresServiceContract { get; set; }
        public List<Notification> Notifications { get; private set; }
        public List<UpdateBase> RequiredUpdates { get; private set; }
        public List<UpdateBase> DisallowedUpdates { get; private set; }
        /// <summary>
        /// Updates that need this one; unchecking this one unchecks them.
        /// </summary>
        public List<UpdateBase> DependentUpdates { get; private set; }
        /// <summary>
        /// Updates that already contain this one; while one of them is checked this one is disabled.
        /// </summary>
        public List<UpdateBase> InclusiveUpdates { get; private set; }

        public string GetDisplayName()
        {
            return string.IsNullOrEmpty(Version) ? Name : string.Format("{0} {1}", Name, Version);
        }

        public ulong GetSizeForDisplay()
        {
            return Size;
        }
    }
}

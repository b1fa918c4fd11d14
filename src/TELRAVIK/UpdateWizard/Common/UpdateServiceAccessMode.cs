using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [Pluggable("Default")]
    public class UpdateServiceAccessMode : IUpdateServiceAccessMode
    {
        /// <summary>
        /// Installing is allowed when neither the site lock nor the local flag disables the service
        /// and the site does not restrict it to information only.
        /// </summary>
        public bool IsEnabled()
        {
            SiteAdminModes mode = UpdateConstants.SiteAdminDisable;
            return mode != SiteAdminModes.LockedPreferences &&
                   mode != SiteAdminModes.InformationalOnly &&
                   !UpdateConstants.LocalAdminDisable;
        }
    }
}

/*
 * Formats byte counts for display. It picks a unit from fixed thresholds and passes the scaled
 * decimal value to a unit-specific resource format string.
 */
namespace TELRAVIK.UpdateWizard.UpdateView
{
    using TELRAVIK.UpdateWizard.UpdateView.Properties;

    public class StringUtils
    {
        public static string BytesToFormattedString(ulong bytes)
        {
            // Each step divides by its threshold. For example, 5,000,000 exceeds 1,024,000 and
            // gives 4.8828125 to the Megabyte format. Exactly 1,024,000 is not greater, so it
            // shows as 1000 in the Kilobyte format, and 0 gives UnknownSize.
            if (bytes > 1024000000000L)
            {
                return string.Format(global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Terabyte, bytes / 1024000000000M);
            }
            if (bytes > 1024000000L)
            {
                return string.Format(global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Gigabyte, bytes / 1024000000M);
            }
            if (bytes > 1024000L)
            {
                return string.Format(global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Megabyte, bytes / 1024000M);
            }
            if (bytes > 0L)
            {
                return string.Format(global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Kilobyte, bytes / 1024M);
            }
            return global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UnknownSize;
        }

        public static string BytesToFormattedString(string bytes)
        {
            // Null, non-numeric, negative or too-large text makes ulong.Parse throw, and any
            // failure yields UnknownSize.
            try
            {
                return BytesToFormattedString(ulong.Parse(bytes));
            }
            catch
            {
                return global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UnknownSize;
            }
        }
    }
}

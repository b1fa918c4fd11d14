// Stands in for the outside library's colour constants (NIColors).
using System.Drawing;

namespace NationalInstruments.AST
{
    public static class NIColors
    {
        /// <summary>Light amber background for warnings.</summary>
        public static readonly Color Beer30_10 = Color.FromArgb(255, 244, 214);
    }
}

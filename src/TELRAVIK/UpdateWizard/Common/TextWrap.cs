using System;
using System.Collections.Generic;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Breaks text into lines no wider than a limit, at spaces where it can and inside a word that
    /// alone is too wide.
    /// </summary>
    internal static class TextWrap
    {
        public static List<string> Wrap(string text, double width, Func<string, double> measure)
        {
            var lines = new List<string>();
            // Each line break starts a new paragraph; an empty paragraph gives an empty line, and
            // null text gives one empty line.
            foreach (string paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in paragraph.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (measure(candidate) <= width)
                    {
                        line = candidate;
                        continue;
                    }
                    if (line.Length > 0)
                    {
                        lines.Add(line);
                    }
                    line = word;
                    // Splits a word too wide on its own; a single character is kept even when it
                    // is wider than the limit.
                    while (line.Length > 1 && measure(line) > width)
                    {
                        int fit = 1;
                        // fit stops at length - 1, so each cut takes at least one character and
                        // leaves at least one for the next round.
                        while (fit < line.Length - 1 && measure(line.Substring(0, fit + 1)) <= width)
                        {
                            fit++;
                        }
                        lines.Add(line.Substring(0, fit));
                        line = line.Substring(fit);
                    }
                }
                // The last piece of every paragraph is added, even when it is empty.
                lines.Add(line);
            }
            return lines;
        }
    }
}

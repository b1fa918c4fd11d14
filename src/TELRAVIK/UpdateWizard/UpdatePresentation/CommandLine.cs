/*
 * Turns the program's arguments into flags and a log path that stay fixed for the run. Parse walks
 * the array once, matching each lowercased argument against the switches, and the getters then
 * report what it found.
 */
using StructureMap;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Reads <c>-log FILE</c>, <c>-basic</c>, <c>-background</c>, <c>-newInstall</c>,
    /// <c>-changeGlobalState</c> and <c>-changeCacheState</c>, in any order and any letter case.
    /// Anything else is ignored.
    /// </summary>
    [Pluggable("Default")]
    public class CommandLine : ICommandLine
    {
        public CommandLine()
        {
            // Advanced stays the mode unless -basic appears; every flag starts false and
            // LogfilePath null.
            UIMode = UXMode.Advanced;
        }

        public bool IsLogging { get; private set; }
        public string LogfilePath { get; private set; }
        public UXMode UIMode { get; private set; }
        public bool IsBackground { get; private set; }
        public bool IsNewInstall { get; private set; }
        public bool ChangeGlobalState { get; private set; }
        public bool ChangeCacheState { get; private set; }

        public void Parse(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Invariant lowercasing keeps matching independent of the user's locale, so every
                // case label must be written in lower case.
                string arg = args[i].ToLowerInvariant();
                switch (arg)
                {
                    case "-log":
                        // A -log without a file name after it turns nothing on.
                        if (i + 1 < args.Length)
                        {
                            // The pre-increment consumes the file name so the loop does not read
                            // it as a switch. The path keeps its own letter case, and a repeated
                            // -log keeps the last path: -log, a.txt, -basic gives a.txt and Basic.
                            LogfilePath = args[++i];
                            IsLogging = true;
                        }
                        break;
                    case "-basic":
                        UIMode = UXMode.Basic;
                        break;
                    case "-background":
                        IsBackground = true;
                        break;
                    case "-newinstall":
                        IsNewInstall = true;
                        break;
                    case "-changeglobalstate":
                        ChangeGlobalState = true;
                        break;
                    case "-changecachestate":
                        ChangeCacheState = true;
                        break;
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Tells whether this is the only running copy. The first copy holds a lock file in the temp
    /// folder for the life of the process (named mutexes do not cross processes under Mono).
    /// </summary>
    public class SingleInstance
    {
        public enum Uniqueness
        {
            Host
        }

        private static readonly Dictionary<string, FileStream> heldLocks = new Dictionary<string, FileStream>();
        private readonly bool primary;

        public SingleInstance(string name, Uniqueness uniqueness)
        {
            string path = Path.Combine(Path.GetTempPath(), name + "." + uniqueness + ".lock");
            lock (heldLocks)
            {
                // A second handle in this process must not be closed: that would drop the byte lock.
                if (heldLocks.ContainsKey(path))
                {
                    return;
                }
                FileStream stream = null;
                try
                {
                    // FileShare.None keeps a second copy out on Windows; the byte lock does under Mono.
                    stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    stream.Lock(0, 1);
                    heldLocks.Add(path, stream);
                    primary = true;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
        }

        public bool IsPrimaryInstance()
        {
            return primary;
        }
    }
}

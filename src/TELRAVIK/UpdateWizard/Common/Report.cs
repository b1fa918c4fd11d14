using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Gathers the errors of a run and sends them as text to the update server's "report" address.
    /// </summary>
    [Pluggable("Default")]
    public class Report : IReport
    {
        private const int TimeoutMilliseconds = 5000;
        private readonly List<string> entries = new List<string>();

        public bool IsErrorReportingEnabled
        {
            get { return true; }
        }

        public void LogError(string location, string message, Exception exception)
        {
            lock (entries)
            {
                entries.Add(string.Format("{0:o} {1}: {2}{3}{4}", DateTime.Now, location, message,
                                          Environment.NewLine, exception));
            }
        }

        /// <summary>
        /// Posts the gathered errors and clears them. Nothing is sent when nothing was gathered, and
        /// a failed send is dropped: the program is closing.
        /// </summary>
        public void Submit()
        {
            string body;
            lock (entries)
            {
                if (entries.Count == 0)
                {
                    return;
                }
                body = string.Format("UpdateService {0} on {1}{2}{3}", typeof(Report).Assembly.GetName().Version,
                                     Environment.OSVersion, Environment.NewLine,
                                     string.Join(Environment.NewLine, entries));
                entries.Clear();
            }

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(UpdateConfig.ServerUrl + "report");
                request.Method = "POST";
                request.ContentType = "text/plain; charset=utf-8";
                request.Timeout = TimeoutMilliseconds;
                request.ReadWriteTimeout = TimeoutMilliseconds;
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                using (request.GetResponse())
                {
                }
            }
            catch (Exception)
            {
                // WebException, IOException, a missing or bad server setting: nothing can be done
                // while closing.
            }
        }
    }
}

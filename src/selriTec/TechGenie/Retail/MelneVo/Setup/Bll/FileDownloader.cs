using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.Bll
{
    /// <summary>
    /// Downloads a list of files into one folder on a background thread, telling for each file
    /// whether it came, then that all are done.
    /// </summary>
    public class FileDownloader
    {
        #region Nested Types
        public delegate void FailEventHandler(object sender, Exception ex);

        /// <summary>
        /// One file to download; it is saved under the last segment of its URL.
        /// </summary>
        public class FileInfo
        {
            public FileInfo(string url)
            {
                Uri uri = new Uri(url);
                Path = url;
                Name = uri.Segments[uri.Segments.Length - 1];
            }

            public string Path { get; private set; }

            public string Name { get; private set; }
        }
        #endregion

        #region Events
        public event EventHandler FileDownloadSucceeded;
        public event FailEventHandler FileDownloadFailed;
        public event EventHandler Completed;
        #endregion

        #region Properties
        private List<FileInfo> _files = new List<FileInfo>();

        public List<FileInfo> Files
        {
            get { return _files; }
        }

        public string LocalDirectory { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts the downloads and returns at once; the events are raised on the download thread.
        /// </summary>
        public void Start()
        {
            Thread worker = new Thread(DownloadAll);
            worker.IsBackground = true;
            worker.Start();
        }
        #endregion

        #region Private Methods
        private void DownloadAll()
        {
            foreach (FileInfo file in Files)
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(file.Path, System.IO.Path.Combine(LocalDirectory, file.Name));
                    }
                    if (FileDownloadSucceeded != null)
                    {
                        FileDownloadSucceeded(this, EventArgs.Empty);
                    }
                }
                catch (Exception ex)
                {
                    if (FileDownloadFailed != null)
                    {
                        FileDownloadFailed(this, ex);
                    }
                }
            }
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}

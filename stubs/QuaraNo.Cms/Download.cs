// Stand-in for the CMS host: download requests, kept for the session that asked for them.
using System;
using System.Collections.Concurrent;
using System.IO;
using QuaraNo.Cms.Session;

namespace QuaraNo.Cms.Download
{
    public interface iDownloadRequest
    {
        string Key { get; }
        string Filename { get; }
        bool IsReady { get; }
        int Progress { get; }
        CmsSession Session { get; }
        FileInfo File { get; }
    }

    /// <summary>A download of a file that already exists: ready at once.</summary>
    public class FileDownload : iDownloadRequest
    {
        public FileDownload(CmsSession session, FileInfo file)
        {
            Session = session;
            File = file;
        }

        public string Key { get; } = Guid.NewGuid().ToString("N");
        public string Filename => File.Name;
        public bool IsReady => true;
        public int Progress => 100;
        public CmsSession Session { get; }
        public FileInfo File { get; }
    }

    public interface IDownloadRequestHelper
    {
        void Add(iDownloadRequest request);

        /// <summary>The request with that key of the current session, or null.</summary>
        iDownloadRequest Peek(CmsRequestContext requestContext, string key);
    }

    public class DownloadRequestHelper : IDownloadRequestHelper
    {
        private readonly ConcurrentDictionary<string, iDownloadRequest> requests = new ConcurrentDictionary<string, iDownloadRequest>();

        public void Add(iDownloadRequest request) => requests[request.Key] = request;

        public iDownloadRequest Peek(CmsRequestContext requestContext, string key)
        {
            return key != null && requests.TryGetValue(key, out var request) && request.Session.Id == requestContext.Session.Id
                ? request
                : null;
        }
    }
}

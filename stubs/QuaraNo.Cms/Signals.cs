// Stand-in for the CMS host: the progress messages of a long task, sent to the browser.
using QuaraNo.Cms.Signals.Models;

namespace QuaraNo.Cms.Signals
{
    public interface ICmsClientTaskCallback
    {
        void PushUpdate(string message);
        void PushUpdate(CmsClientTaskState state, string message);
    }
}

namespace QuaraNo.Cms.Signals.Models
{
    public enum CmsClientTaskState
    {
        Running,
        Success
    }

    public class CmsClientTaskMessage
    {
        public string Key { get; set; }
        public CmsClientTaskState State { get; set; }
        public string Message { get; set; }
    }
}

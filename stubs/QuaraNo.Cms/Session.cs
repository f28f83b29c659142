// Stand-in for the CMS host: the CMS session. With sign-in not rebuilt, an account has one session.
namespace QuaraNo.Cms.Session
{
    public class CmsSession
    {
        public CmsSession(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}

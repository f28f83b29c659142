// Stand-in for the CMS host: the signed-in account. Sign-in is not rebuilt.
namespace QuaraNo.Cms.Users
{
    public class AccountModel
    {
        public string Login { get; set; }
        public string[] Roles { get; set; }
    }
}

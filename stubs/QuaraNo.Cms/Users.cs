// Stand-in for the CMS host: the signed-in account. Sign-in is not rebuilt.
namespace QuaraNo.Cms.Users
{
    public interface iAccountModel
    {
        string Login { get; }
        string[] Roles { get; }
    }

    public class AccountModel : iAccountModel
    {
        public string Login { get; set; }
        public string[] Roles { get; set; }
    }
}

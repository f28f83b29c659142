// Stand-in for the CMS host: the request context that the host hands to every controller and view.
// Sign-in is not rebuilt: the account and its roles come from the host's configuration (Cms:Account).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Media;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal.Common.Nodes;
using QuaraNo.Cms.Session;
using QuaraNo.Cms.Users;
using QuaraNo.Orm;

namespace QuaraNo.Cms
{
    public class CmsRequestContext
    {
        public CmsRequestContext(IHttpContextAccessor httpContextAccessor, IConfiguration configuration)
        {
            HttpContext = httpContextAccessor.HttpContext;
            var roles = (configuration["Cms:Account:Roles"] ?? "")
                .Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            Account = new AccountModel { Login = configuration["Cms:Account:Login"] ?? "anonymous", Roles = roles };
            Session = new CmsSession(Account.Login);
        }

        public HttpContext HttpContext { get; }
        public AccountModel Account { get; }
        public CmsSession Session { get; }

        public CmsAuthorizationContext AuthorizationContext() => new CmsAuthorizationContext(Account.Roles);

        public SiteStructure SiteStructure() => new SiteStructure(GetService<CmsDatabase>());

        /// <summary>The roles of the CMS, as options for the editors.</summary>
        public List<CmsOption> AuthorizationList()
        {
            return Account.Roles.Select((role, index) => new CmsOption { Id = index + 1, Label = role, Name = role }).ToList();
        }

        /// <summary>True when the account holds at least one of the roles.</summary>
        public bool IsAuthorized(params string[] roles) => roles.Any(Account.Roles.Contains);

        public T GetService<T>() => HttpContext.RequestServices.GetService<T>();

        public MediaHelper MediaHelper() => GetService<MediaHelper>();

        /// <summary>The portal page of the current action, or null when the action is no portal page.</summary>
        public PortalNodeContext PortalNode()
        {
            var attribute = HttpContext.GetEndpoint()?.Metadata.GetMetadata<PortalNodeAttribute>();
            return attribute == null ? null : new PortalNodeContext(new DummySiteNode { Title = attribute.Name, Url = HttpContext.Request.Path });
        }

        public string UniqueClientId() => "cms" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>The largest request body that the server takes, in bytes.</summary>
        public long MaxRequestSize() => HttpContext.Features.Get<IHttpMaxRequestBodySizeFeature>()?.MaxRequestBodySize ?? 30_000_000;
    }

    public class CmsAuthorizationContext
    {
        private readonly string[] roles;

        public CmsAuthorizationContext(string[] roles)
        {
            this.roles = roles;
        }

        public string[] GetRoles() => roles;
    }

    public class PortalNodeContext
    {
        public PortalNodeContext(SiteNode node)
        {
            Node = node;
        }

        public SiteNode Node { get; }
    }

    /// <summary>A module's service registration; the host calls every one it finds.</summary>
    public interface ICmsConfigureServices
    {
        void ConfigureServices(IServiceCollection services);
    }
}

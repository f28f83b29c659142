// Stand-in for the CMS host: the roles and the attribute that guards controllers and actions.
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;

namespace QuaraNo.Cms.Authentication
{
    public static class CmsAuthorizationRoles
    {
        public const string SuperAdmin = "SuperAdmin";
        public const string Administrator = "Administrator";
        public const string Editor = "Editor";
        public const string Contributor = "Contributor";
        public const string StructuredNodeAdmin = "StructuredNodeAdmin";
        public const string ContentStructuredNodeAdmin = "ContentStructuredNodeAdmin";
    }

    /// <summary>Refuses (403) an account that holds none of the listed roles.</summary>
    public class AuthorizationRequiredAttribute : ActionFilterAttribute
    {
        public AuthorizationRequiredAttribute(params string[] roles)
        {
            Roles = roles;
        }

        public string[] Roles { get; }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var requestContext = context.HttpContext.RequestServices.GetRequiredService<CmsRequestContext>();
            if (!requestContext.IsAuthorized(Roles))
                context.Result = new StatusCodeResult(403);
        }
    }
}

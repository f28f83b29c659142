// Stand-in for the CMS host: resolves the URL of a public page to the stored node.
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;

namespace QuaraNo.Cms.Portal.Common.Routing
{
    /// <summary>Puts the SiteNode at the route's url in the route values as "routeNode"; an unknown URL leaves it out.</summary>
    public class CmsSiteNodeRoutingAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var requestContext = context.HttpContext.RequestServices.GetRequiredService<CmsRequestContext>();
            var node = requestContext.SiteStructure().Find(context.RouteData.Values["url"] as string);
            if (node != null)
                context.RouteData.Values["routeNode"] = node;
        }
    }
}

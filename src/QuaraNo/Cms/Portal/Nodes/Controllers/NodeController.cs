/*
 * Sends every URL path to one catch-all action. That action renders the view for the site node
 * stored in route data and raises a not-found error when no node is there.
 */
using Microsoft.AspNetCore.Mvc;
using QuaraNo.Cms.Common;
using QuaraNo.Cms.Extensions;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal.Common.Routing;
using QuaraNo.Cms.Portal.Controllers;

namespace QuaraNo.Cms.Portal.Nodes.Controllers
{
    public class NodeController : CmsControllerBase
    {
        public NodeController(CmsRequestContext requestContext) : base(requestContext)
        {
        }




        [CmsSiteNodeRouting]
        [Route("/{*url}")]
        public IActionResult CmsPage()
        {
            if (this.RouteData.Values["routeNode"] is SiteNode node)
            {
                return View(node);
            }

            throw new PageNotFoundException();
        }

    }
}

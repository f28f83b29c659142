// Stand-in for the CMS host: the list of the endpoints that the host serves, read from MVC's
// action descriptors.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Routing;

namespace QuaraNo.Cms.EndPoints
{
    public class SiteDescriptionModel
    {
        public List<SiteEndpointModel> Urls { get; set; } = new List<SiteEndpointModel>();
    }

    public class SiteEndpointModel
    {
        public string Url { get; set; }
    }

    public interface ICmsEndpointHelper
    {
        SiteDescriptionModel GetEndpoints(CmsRequestContext requestContext, IUrlHelper urlHelper);
    }

    public class CmsEndpointHelper : ICmsEndpointHelper
    {
        private readonly IActionDescriptorCollectionProvider actionDescriptors;

        public CmsEndpointHelper(IActionDescriptorCollectionProvider actionDescriptors)
        {
            this.actionDescriptors = actionDescriptors;
        }

        public SiteDescriptionModel GetEndpoints(CmsRequestContext requestContext, IUrlHelper urlHelper)
        {
            var model = new SiteDescriptionModel();
            foreach (var action in actionDescriptors.ActionDescriptors.Items.OfType<ControllerActionDescriptor>())
            {
                var url = action.AttributeRouteInfo != null
                    ? "/" + action.AttributeRouteInfo.Template.TrimStart('/')
                    : urlHelper.Action(new UrlActionContext { Action = action.ActionName, Controller = action.ControllerName });
                if (url != null && !model.Urls.Any(endpoint => endpoint.Url == url))
                    model.Urls.Add(new SiteEndpointModel { Url = url });
            }
            return model;
        }
    }
}

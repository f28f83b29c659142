// Stand-in for the CMS host: renders a real Razor view to a string.
using System.IO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Routing;
using QuaraNo.Cms.Common;

namespace QuaraNo.Cms.Rendering
{
    public class ViewRenderService : IViewRenderService
    {
        private readonly IRazorViewEngine viewEngine;
        private readonly ITempDataProvider tempDataProvider;
        private readonly IModelMetadataProvider metadataProvider;
        private readonly IHttpContextAccessor httpContextAccessor;

        public ViewRenderService(IRazorViewEngine viewEngine, ITempDataProvider tempDataProvider, IModelMetadataProvider metadataProvider, IHttpContextAccessor httpContextAccessor)
        {
            this.viewEngine = viewEngine;
            this.tempDataProvider = tempDataProvider;
            this.metadataProvider = metadataProvider;
            this.httpContextAccessor = httpContextAccessor;
        }

        public string RenderToString(string viewPath, object model)
        {
            var httpContext = httpContextAccessor.HttpContext;
            var actionContext = new ActionContext(httpContext, httpContext.GetRouteData(), new ActionDescriptor());
            var view = viewEngine.GetView(null, viewPath, false).EnsureSuccessful(null).View;

            using var writer = new StringWriter();
            var viewData = new ViewDataDictionary(metadataProvider, new ModelStateDictionary()) { Model = model };
            var viewContext = new ViewContext(actionContext, view, viewData, new TempDataDictionary(httpContext, tempDataProvider), writer, new HtmlHelperOptions());
            view.RenderAsync(viewContext).GetAwaiter().GetResult();
            return writer.ToString();
        }

        public bool ValidateExistenceView(string viewPath)
        {
            return !string.IsNullOrWhiteSpace(viewPath) && viewEngine.GetView(null, viewPath, false).Success;
        }
    }
}

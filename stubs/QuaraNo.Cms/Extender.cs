// Stand-in for the CMS host: tabs that other modules add to the editors. None are registered here.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using QuaraNo.Cms.Extensions;

namespace QuaraNo.Cms.Portal
{
    public enum CmsExtenderViewLocation
    {
        NodeEdit,
        Content_Page_Outer
    }

    /// <summary>A tab that a module registers for an editor.</summary>
    public class CmsTabExtension
    {
        public CmsExtenderViewLocation Location { get; set; }
        public string Reference { get; set; }
        public string ViewPath { get; set; }
    }

    public interface ICmsExtenderService
    {
        IEnumerable<CmsTabExtension> GetTabExtensions(CmsExtenderViewLocation location);
    }

    public class CmsExtenderService : ICmsExtenderService
    {
        private readonly IEnumerable<CmsTabExtension> tabs;

        public CmsExtenderService(IEnumerable<CmsTabExtension> tabs)
        {
            this.tabs = tabs;
        }

        public IEnumerable<CmsTabExtension> GetTabExtensions(CmsExtenderViewLocation location) => tabs.Where(tab => tab.Location == location).ToList();
    }

    public static class CmsTabExtensions
    {
        /// <summary>Each tab's reference with its rendered form, as the editors register them.</summary>
        public static List<object> GetFormsWithReference(this IEnumerable<CmsTabExtension> tabs, IHtmlHelper html)
        {
            return (tabs ?? Enumerable.Empty<CmsTabExtension>())
                .Select(tab => (object)new { reference = tab.Reference, dynamicForm = html.PartialAsString(tab.ViewPath, null) })
                .ToList();
        }
    }
}

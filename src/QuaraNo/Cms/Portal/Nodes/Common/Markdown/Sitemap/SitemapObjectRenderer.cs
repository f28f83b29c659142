/*
 * Renders sitemap blocks as HTML. This part holds helpers that pull the inner text of a tag out of
 * an HTML string and render a partial view to a string.
 */
using System;
using Markdig.Renderers;
using QuaraNo.Cms.Extensions;
using QuaraNo.Cms.MarkdownParser;
using Markdig.Renderers.Html;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Html;

namespace QuaraNo.Cms.Portal.Nodes.Common.Markdown.Sitemap
{
    public partial class SitemapObjectRenderer : HtmlObjectRenderer<SitemapBlock>
    {
        public const string Tagname = "sitemap";

        public virtual string ExtractContentBetweenTags(string html, string tagName)
        {
            int startIndex = html.IndexOf("<" + tagName, StringComparison.OrdinalIgnoreCase);
            if (startIndex < 0) return null;

            // Skips "<", the tag name and one more character, taken to be ">". For
            // "<sitemap>abc</sitemap>", 0 becomes 9, the end tag is found at 12 and the result is
            // "abc".
            startIndex += tagName.Length + 2;

            int endIndex = html.IndexOf("</" + tagName + ">", startIndex, StringComparison.OrdinalIgnoreCase);
            if (endIndex < 0) return null;

            return html.Substring(startIndex, endIndex - startIndex);
        }

        public virtual string RenderPartial(MarkdigHelperContext context, string partialViewPath)
        {

            IHtmlHelper html = context.HtmlHelper;

            // An empty path yields an HTML comment, so the page shows nothing visible.
            if (String.IsNullOrEmpty(partialViewPath))
            {
                return "<!-- Viewpath for sitemap not set -->";
            }

            // Makes the Markdig context available to the partial view under the "context" key,
            // next to context.Model as the view model.
            html.ViewData.Add("context", context);
            return html.PartialAsString(partialViewPath, context.Model);
        }
        
    }
}

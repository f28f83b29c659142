using Markdig.Renderers;

namespace QuaraNo.Cms.Portal.Nodes.Common.Markdown.Sitemap
{
    public partial class SitemapObjectRenderer
    {
        /// <summary>
        /// Writes the partial view named between the block's tags, rendered through the view that
        /// shows the Markdown.
        /// </summary>
        protected override void Write(HtmlRenderer renderer, SitemapBlock obj)
        {
            var context = obj.Context;
            var partialViewPath = ExtractContentBetweenTags(context.Markdown.Substring(obj.Span.Start), Tagname)?.Trim();

            renderer.Write(RenderPartial(context, partialViewPath));
        }
    }
}

/*
 * Adds the sitemap block parser to the pipeline builder and the sitemap renderer to the renderer.
 * Each is added only if one of that type is not already registered.
 */
using Markdig;
using Markdig.Renderers;
using QuaraNo.Cms.MarkdownParser;

namespace QuaraNo.Cms.Portal.Nodes.Common.Markdown.Sitemap
{
    public class SitemapMarkdownExtension : IMarkdownExtension, ICmsMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            pipeline.BlockParsers.AddIfNotAlready<SitemapBlockParser>(new SitemapBlockParser());
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            renderer.ObjectRenderers.AddIfNotAlready<SitemapObjectRenderer>(new SitemapObjectRenderer());
        }

    }
}

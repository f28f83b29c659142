/*
 * Block node with no state of its own; the sitemap parser creates one when a line opens with the
 * sitemap tag.
 */
using Markdig.Parsers;
using QuaraNo.Cms.MarkdownParser;

namespace QuaraNo.Cms.Portal.Nodes.Common.Markdown.Sitemap
{
    public class SitemapBlock : CmsMarkdigBlockContext
    {
        public SitemapBlock(BlockParser parser) : base(parser)
        {
        }
    }
}

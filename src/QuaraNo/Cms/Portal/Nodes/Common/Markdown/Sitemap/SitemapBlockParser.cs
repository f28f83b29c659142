/*
 * Recognizes a Markdown line that begins with the sitemap opening tag, compared without regard to
 * case, and opens a sitemap block there. Any other line is left to the remaining block parsers.
 */
using System;
using Markdig.Parsers;
using Markdig.Syntax;
using QuaraNo.Cms.MarkdownParser;

namespace QuaraNo.Cms.Portal.Nodes.Common.Markdown.Sitemap
{
    public class SitemapBlockParser : BlockParser
    {
        public const string StartTag = "<sitemap>";
        public const string EndTag = "</sitemap>";

        public SitemapBlockParser()
        {
            // Markdig only offers a line to TryOpen when its next character is '<', so other lines
            // never reach the tag check.
            this.OpeningCharacters = new char[] { '<' };
        }

        public override BlockState TryOpen(BlockProcessor processor)
        {
            var stringSlice = processor.Line;
            int initialColumn = processor.Column;
            int initialStart = processor.Start;
            // Checks the rest of the line as text, so "<SITEMAP>" also matches and anything after
            // the tag is ignored.
            if (stringSlice.ToString().StartsWith(StartTag, StringComparison.OrdinalIgnoreCase))
            {
                SitemapBlock result = new SitemapBlock(this);
                result.Column = initialColumn;
                result.Span = new SourceSpan(initialStart, processor.Start);
                result.IsOpen = true;
                
                processor.NewBlocks.Push(result);
                // ContinueDiscard keeps the new block open but drops the current line, so the tag
                // text is not kept as block content.
                return BlockState.ContinueDiscard;
            }
            else
            {
                return BlockState.None;
            }
        }
    }
}

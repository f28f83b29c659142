namespace QuaraNo.Cms.Portal.Nodes
{
    /// <summary>
    /// The rendered preview of an article, as the preview form shows it.
    /// </summary>
    public class NodeHtmlPreviewModel
    {
        public string Html { get; set; }
    }
}

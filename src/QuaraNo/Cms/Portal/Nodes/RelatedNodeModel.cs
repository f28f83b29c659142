using System.Collections.Generic;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Portal.Common.ListArticles;

namespace QuaraNo.Cms.Portal.Nodes
{
    /// <summary>
    /// A list node and the nodes related to it, as the node tabs' "Related" form shows them.
    /// </summary>
    public class RelatedNodeModel : iRelatedNodeModel
    {
        public int? FkNode { get; set; }
        public List<NodeReferenceModel> RelatedNodes { get; set; }
    }
}

/*
 * Holds a single search string, which stays null unless a value is bound to it.
 */
using Microsoft.AspNetCore.Mvc;
using QuaraNo.Cms.Portal.Nodes;

namespace QuaraNo.Cms.Portal.Controllers
{
    public class SearchTagsModel
    {
        public string search { get; set; } = null;
    }
}

// Stand-in for the CMS host: the JSON answers that the editor's scripts read.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace QuaraNo.Cms.Controllers
{
    public class VerboseResponseResult
    {
        public bool Succes { get; set; }
        public object Data { get; set; }
        public object FormData { get; set; }
        public string Error { get; set; }
        public string Redirect { get; set; }

        /// <summary>The validation errors by field.</summary>
        public Dictionary<string, string[]> Errors { get; set; }

        public void SetError(ModelStateDictionary modelState)
        {
            Succes = false;
            Errors = modelState
                .Where(entry => entry.Value.Errors.Count > 0)
                .ToDictionary(entry => entry.Key, entry => entry.Value.Errors.Select(error => error.ErrorMessage).ToArray());
            Error = Errors.Values.SelectMany(messages => messages).FirstOrDefault();
        }

        public void SetError(string field, string message)
        {
            Succes = false;
            Errors = new Dictionary<string, string[]> { [field] = new[] { message } };
            Error = message;
        }
    }

    public class VerboseResponseResult<T> : VerboseResponseResult
    {
        public new T Data
        {
            get => (T)base.Data;
            set => base.Data = value;
        }
    }

    public class AutoloadResponseResult : VerboseResponseResult
    {
        public int Page { get; set; }
        public bool HasMore { get; set; }
    }

    public class AutoloadResponseResult<T> : AutoloadResponseResult where T : new()
    {
        public new List<T> Data
        {
            get => (List<T>)base.Data;
            set => base.Data = value;
        }
    }
}

namespace QuaraNo.Cms.Models
{
    /// <summary>The pager that an autoload list posts.</summary>
    public class AutoloadModel
    {
        public int Page { get; set; }
        public int PageSize { get; set; } = 20;
    }
}

// Stand-in for the CMS host: request attributes, the errors that the host turns into status codes,
// and the view renderer.
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;

namespace QuaraNo.Cms.Common
{
    /// <summary>Marks an action that the editor's scripts call.</summary>
    public class AjaxRequestAttribute : Attribute
    {
    }

    /// <summary>Marks an action that keeps the CMS session alive.</summary>
    public class SessionUpdateAttribute : Attribute
    {
    }

    /// <summary>Marks an action that belongs to the current CMS session.</summary>
    public class SessionRequestValidatorAttribute : Attribute
    {
    }

    /// <summary>The host answers 404.</summary>
    public class PageNotFoundException : Exception
    {
    }

    /// <summary>The host answers 400.</summary>
    public class InvalidRequestException : Exception
    {
    }

    public interface IViewRenderService
    {
        string RenderToString(string viewPath, object model);
        bool ValidateExistenceView(string viewPath);
    }

    public static class HttpRequestExtensions
    {
        public static bool HasAcceptTypeEventStream(this HttpRequest request)
        {
            return request.Headers.Accept.Any(value => value != null && value.Contains("text/event-stream", StringComparison.OrdinalIgnoreCase));
        }
    }
}

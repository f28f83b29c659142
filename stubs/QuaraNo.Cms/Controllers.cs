// Stand-in for the CMS host: the controller bases and the host's upload controller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using QuaraNo.Cms.Controllers;
using QuaraNo.Cms.Download;
using QuaraNo.Cms.Models;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Signals;
using QuaraNo.Cms.Signals.Models;

namespace QuaraNo.Cms.Portal.Controllers
{
    public abstract class CmsControllerBase : Controller
    {
        protected CmsControllerBase(CmsRequestContext requestContext)
        {
            RequestContext = requestContext;
        }

        public CmsRequestContext RequestContext { get; }
    }

    public abstract class PortalControllerBase : CmsControllerBase
    {
        protected PortalControllerBase(CmsRequestContext requestContext) : base(requestContext)
        {
        }

        protected VerboseResponseResult CreateResponse() => new VerboseResponseResult();

        protected VerboseResponseResult<T> CreateResponse<T>() => new VerboseResponseResult<T>();

        /// <summary>Answers the page of the items that the pager asks for.</summary>
        protected IActionResult Autoload<T>(IEnumerable<T> items, AutoloadModel pager) where T : new()
        {
            pager ??= new AutoloadModel();
            var pageSize = Math.Max(1, pager.PageSize);
            var page = items.Skip(Math.Max(0, pager.Page) * pageSize).Take(pageSize + 1).ToList();

            return Json(new AutoloadResponseResult<T>
            {
                Succes = true,
                Page = pager.Page,
                HasMore = page.Count > pageSize,
                Data = page.Take(pageSize).ToList()
            });
        }

        /// <summary>Serves the file of a download request; an unknown request answers 404.</summary>
        protected IActionResult DownloadHandler(iDownloadRequest request, StringBuilder msg)
        {
            var logger = HttpContext.RequestServices.GetRequiredService<ILogger<PortalControllerBase>>();
            if (request == null || !request.File.Exists)
            {
                logger.LogWarning("{Message}Not found", msg);
                return NotFound();
            }

            logger.LogInformation("{Message}Served {File}", msg, request.File.FullName);
            if (!new FileExtensionContentTypeProvider().TryGetContentType(request.Filename, out var contentType))
                contentType = "application/octet-stream";
            return PhysicalFile(request.File.FullName, contentType, request.Filename);
        }

        /// <summary>
        /// Runs the action and sends each update it pushes as a server-sent event. An exception
        /// goes to the error handler and ends the stream.
        /// </summary>
        protected IActionResult HandleWithSseMessages(CancellationToken cancellation, string key, Action<ICmsClientTaskCallback> action, Action<Exception> onError)
        {
            return new SseMessagesResult(cancellation, key, action, onError);
        }

        private class SseMessagesResult : IActionResult
        {
            private readonly CancellationToken cancellation;
            private readonly string key;
            private readonly Action<ICmsClientTaskCallback> action;
            private readonly Action<Exception> onError;

            public SseMessagesResult(CancellationToken cancellation, string key, Action<ICmsClientTaskCallback> action, Action<Exception> onError)
            {
                this.cancellation = cancellation;
                this.key = key;
                this.action = action;
                this.onError = onError;
            }

            public async Task ExecuteResultAsync(ActionContext context)
            {
                var response = context.HttpContext.Response;
                var jsonOptions = context.HttpContext.RequestServices.GetRequiredService<IOptions<JsonOptions>>().Value.JsonSerializerOptions;
                var channel = Channel.CreateUnbounded<CmsClientTaskMessage>();
                response.ContentType = "text/event-stream";

                var work = Task.Run(() =>
                {
                    try
                    {
                        action(new ChannelCallback(key, channel.Writer));
                    }
                    catch (Exception ex)
                    {
                        onError?.Invoke(ex);
                    }
                    finally
                    {
                        channel.Writer.Complete();
                    }
                }, cancellation);

                await foreach (var message in channel.Reader.ReadAllAsync(cancellation))
                {
                    await response.WriteAsync("data: " + JsonSerializer.Serialize(message, jsonOptions) + "\n\n", cancellation);
                    await response.Body.FlushAsync(cancellation);
                }
                await work;
            }
        }

        private class ChannelCallback : ICmsClientTaskCallback
        {
            private readonly string key;
            private readonly ChannelWriter<CmsClientTaskMessage> writer;

            public ChannelCallback(string key, ChannelWriter<CmsClientTaskMessage> writer)
            {
                this.key = key;
                this.writer = writer;
            }

            public void PushUpdate(string message) => PushUpdate(CmsClientTaskState.Running, message);

            public void PushUpdate(CmsClientTaskState state, string message)
            {
                writer.TryWrite(new CmsClientTaskMessage { Key = key, State = state, Message = message });
            }
        }
    }

    /// <summary>The host's upload: keeps each posted file in the temp folder under a new key.</summary>
    public class UploadController : PortalControllerBase
    {
        public UploadController(CmsRequestContext requestContext) : base(requestContext)
        {
        }

        [HttpPost]
        public IActionResult UploadTempFile(List<IFormFile> files)
        {
            var mediaHelper = RequestContext.MediaHelper();
            var result = CreateResponse<List<NodeFileModel>>();
            result.Data = new List<NodeFileModel>();

            foreach (var file in files ?? new List<IFormFile>())
            {
                var key = Guid.NewGuid().ToString("N");
                var target = mediaHelper.TempFileInfo(key, Path.GetFileName(file.FileName));
                target.Directory.Create();
                using (var stream = target.Create())
                    file.CopyTo(stream);

                result.Data.Add(new NodeFileModel { Filename = target.Name, TempFileKey = key, Mimetype = file.ContentType });
            }

            result.Succes = true;
            return Json(result);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Text.Json;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using QuaraNo.Cms.Download;
using QuaraNo.Cms.Entities;
using QuaraNo.Cms.Nodes;
using QuaraNo.Cms.Session;
using QuaraNo.Cms.Signals;
using QuaraNo.Cms.Signals.Models;
using QuaraNo.Cms.Portal.Common.Nodes;
using QuaraNo.Cms.Controllers;
using QuaraNo.Common.Extensions;
using QuaraNo.Orm;
using QuaraNo.Cms.Common;
using QuaraNo.Cms.Media;
using QuaraNo.Cms.Models;
using QuaraNo.Cms.Portal.Nodes.Common;
using QuaraNo.Cms.Authentication;
using QuaraNo.Cms.EndPoints;
using QuaraNo.Cms.Portal.Nodes;

using QuaraNo.Common.Imaging;
using QuaraNo.Cms.Portal.Common.ListArticles;

namespace QuaraNo.Cms.Portal.Controllers;

/// <summary>
/// Handles node management in CMS portal
/// </summary>
[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Editor)]
public class CmsNodesController : PortalControllerBase
{
	public readonly IDownloadRequestHelper DownloadRequestHelper;
	public readonly IListNodeService ListNodeService;
	public readonly ICmsEndpointHelper CmsEndpointHelper;
	public readonly ILogger Logger;
	public readonly NodeHelper NodeHelper;
	public readonly NodeFormDataCache NodeFormDataCache;
	public readonly SiteStructureHelper SiteStructureHelper;
	public readonly CmsNodeControllerService NodeControllerService;

	/// <summary>
	/// Tab page group on structure tab; listing of all nodes
	/// </summary>
	public const string StructureTabGroup = "StructureTabGroup";

	public CmsNodesController (
		CmsRequestContext requestContext,
		IListNodeService listNodeService,
		IDownloadRequestHelper downloadRequestHelper,
		NodeHelper nodeHelper,
		ICmsEndpointHelper cmsEndpointHelper,
		NodeFormDataCache nodeFormDataCache,
		ILogger<CmsNodesController> logger,
		SiteStructureHelper siteStructureHelper,
		CmsNodeControllerService nodeControllerService) : base(requestContext)
	{
		SiteStructureHelper = siteStructureHelper;
		DownloadRequestHelper = downloadRequestHelper;
		ListNodeService = listNodeService;
		NodeHelper = nodeHelper;
		CmsEndpointHelper = cmsEndpointHelper;
		NodeFormDataCache = nodeFormDataCache;
		NodeControllerService = nodeControllerService;

		Logger = logger;
	}





	/// <summary>
	/// Shows the structure editor page
	/// </summary>
	[AuthorizationRequired(CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	[PortalNodeAttribute(Name = "Structure", Group = CmsPageGroup.Content, Icon = FancyButtonIcon.Structure, Tabgroup = StructureTabGroup)]
	public IActionResult StructureEditor ()
	{
		// The view is addressed by full path, so it does not depend on the controller's default
		// view location.
		return View("~/Portal/Views/CmsNodes/StructureEditor.cshtml");
	}


	/// <summary>
	/// Returns the existing tags, based on provided search string
	/// </summary>
	/// <returns></returns>
	/// <remarks>
	/// When search is empty, no results are returned
	/// </remarks>
	[AjaxRequest]
	public IActionResult SearchTags([FromBody] SearchTagsModel model)
	{
		// Return
		VerboseResponseResult result = new VerboseResponseResult()
		{
			Succes = true
		};

		string search = null;

		/* When search is empty, ignore the action - don't return anything.*/
		if (!String.IsNullOrEmpty(search = model.search.Slim()))
		{
			// Fetch
			using (EntityHelper eh = EntityHelper.Create())
			{
				// The search text is wrapped in % on both sides of the pattern, so tags that
				// contain it anywhere are returned.
				result.Data = eh.FetchListSingleField<string>
				(
					TagFields.Tag,
					TagFields.Tag % $"%{search}%"
				);

				result.Succes = true;
			} // use
		}

		return Json (result);
	}

	/// <summary>
	/// Shows existing nodes and current structure tree
	/// </summary>
	/// <returns></returns>
	[AjaxRequest]
	[SessionUpdate]
	[AuthorizationRequired (CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	public IActionResult Structure()
	{
		var model = NodeControllerService.Structure(this.RequestContext);
		return Json(model);
	}

	/// <summary>
	/// Preview content
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	public IActionResult PreviewContent([FromBody] NodeModel node)
	{
		var result = NodeControllerService.PreviewContent(this.RequestContext, node);
		return Json(result);
	}

	/// <summary>
	/// Saves the structure
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	public IActionResult StructureNode([FromBody] NodeModel model)
	{
		var result = NodeControllerService.StructureNode(this.RequestContext, model);
		return Json(result);
	}
	/// <summary>
	/// Creates a new node model ready to be created
	/// </summary>
	/// <param name="model"></param>
	/// <returns></returns>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	public IActionResult StructureNodeNew([FromBody] NodeModel model)
	{
		// The incoming model is returned unchanged with the editor form data. Nothing is stored
		// here.
		var result = CreateResponse<NodeModel>();

		result.Data = model;
		result.Succes = true;
		result.FormData = NodeControllerService.GetFormDataNodeEditor(this.RequestContext);

		return Json (result);
	}

	/// <summary>
	/// Saves the structure tree
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public IActionResult StructureHierarchySave ([FromBody] NodeStructureModel model)
	{
		// Create result
		VerboseResponseResult result = CreateResponse();


		if (!this.ModelState.IsValid)
		{
			// Validation errors are returned in the response instead of throwing.
			result.SetError(ModelState);
		}
		else
		{
			// Only editors may save the tree. The save runs only after model validation passes.
			NodeHelper.SaveStructure (model);

			result.Succes = true;
		}

		return Json(result);
	}
	/// <summary>
	/// Saves the structure node
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	public IActionResult StructureSaveNode ([FromBody] NodeModel node)
	{
		// Result
		VerboseResponseResult result = CreateResponse();

		if (!this.ModelState.IsValid)
		{
			result.SetError(ModelState);
		}
		else
		{
			// The service result replaces the prepared response, so its success and errors are
			// what the client receives.
			result = NodeControllerService.StructureSaveNode(this.RequestContext, node);
		}

		return Json(result);
	}
	/// <summary>
	/// Deletes structure node
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public IActionResult StructureNodeDelete(CancellationToken cancellation, [FromBody] NodeModel node)
	{
		VerboseResponseResult result = CreateResponse();

		// A missing node or node id is rejected before anything is deleted, on both paths.
		if (node?.Id == null)
			throw new InvalidRequestException();

		// Clients that accept an event stream get progress messages while the node is deleted.
		// Other clients get a JSON result whose success flag is the return value of Delete.
		if (!HttpContext.Request.HasAcceptTypeEventStream())
		{
			result.Succes = NodeHelper.Delete (node);
		}
		else
		{
			// This returns early, so the final Json call only serves the non-streaming path. The
			// key includes the node id, so each node gets its own task key.
			return this.HandleWithSseMessages
			(
				cancellation,
				key: $"delete-node-{node.Id}",
				action: callback =>
				{
					callback.PushUpdate("Attempt to delete node");

					NodeHelper.Delete (node);

					// Success is pushed only after Delete returns. A thrown exception skips this
					// message and goes to the error handler, which logs it.
					callback.PushUpdate(CmsClientTaskState.Success, "Deleting done");

					return;
				},
				ex => Logger.LogError(ex, ex.Message)
			);
		}

		return Json(result);
	}


	/// <summary>
	/// Prepares the download of a media file of a node
	/// </summary>
	[AuthorizationRequired(CmsAuthorizationRoles.Editor, CmsAuthorizationRoles.Contributor)]
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	public IActionResult StructureDownloadMedia ([FromBody] DownloadNodeFileViewModel model)
	{
		// Media helper
		MediaHelper mediaHelper = this.RequestContext.MediaHelper();

		// File
		FileInfo pathFileInfo = null;
		MediaEntity mediaEntity = null;
		FileDownload download = null;

		// Result
		VerboseResponseResult response = CreateResponse();

		// Validate
		if (!ModelState.IsValid)
		{
			response.SetError(ModelState);
		}
		// Download from temporary file
		else if (!String.IsNullOrEmpty(model.TempFileKey))
		{
			// A temp file key takes precedence over a media id. An unresolvable or missing temp
			// file throws instead of returning an error response.
			if ((pathFileInfo = model.GetFileInfo(this.RequestContext)) == null)
				throw new PageNotFoundException();

			// File does not exists?
			if (pathFileInfo.Exists == false)
				throw new PageNotFoundException();
		}
		// Download from existing media
		else if (model.Id.HasValue)
		{
			// Validate again
			if(model.Id.HasValue)
			{
				// A media id without a node id resolves no file, so it ends in "File not found".
				if (model.FkNode.HasValue)
				{
					// If we have media entity, create file info
					if ((mediaEntity = NodeHelper.FetchMediaEntity (model.FkNode.Value, model.Id.Value)).Exists())
						pathFileInfo = mediaHelper.FileInfo (mediaEntity);
				}
			}
		}

		/* Create a download request
		 * When not null and exists */
		if (pathFileInfo != null && pathFileInfo.Exists)
		{
			// The download is tied to the current session. Its key is put in the redirect URL so
			// the Download action can look it up again.
			download = new FileDownload(this.RequestContext.Session, pathFileInfo);

			/* Add to request helper */
			this.DownloadRequestHelper.Add(download);

			// set redirect
			response.Redirect = this.Url.Action("download", new
			{
				key=download.Key,
				filename = download.Filename
			});

			// Success
			response.Succes = true;
		}
		else
		{
			response.Error = "File not found";
		}

		return Json (response);
	}


	/// <summary>
	/// Processes downloading from request and media (used for navigating page for download)
	/// </summary>
	[HttpGet ("[controller]/[action]/{key}/{filename}")]
	public IActionResult Download (string key, string filename)
	{
		// Message for logger
		StringBuilder msg = new StringBuilder()
			.AppendFormat("Downloading {0} ({1}) at {2}", key, filename ?? "unknown", DateTime.Now)
			.AppendLine();

		// Find request
		iDownloadRequest request = this.DownloadRequestHelper.Peek(this.RequestContext, key);

		// The request may be null when the key is unknown; DownloadHandler receives it as is.
		return DownloadHandler(request, msg);
	}


	/// <summary>
	/// Checks if file index is ready for downloading
	/// </summary>
	[AjaxRequest]
	[HttpPost]
	public JsonResult DownloadReady (string id)
	{
		iDownloadRequest result = this.DownloadRequestHelper.Peek(this.RequestContext, id);

		// An unknown id returns only Cancel = true instead of a progress state.
		if (result != null)
		{
			bool isready = result.IsReady;

			// The download URL is included only once the request reports ready; before that Url is
			// null.
			return Json (new
			{
				IsReady = isready,
				Progress = result.Progress,
				Url = (isready ? this.Url.Action(nameof(this.Download), new {
					key=result.Key,
					filename = result.Filename }) : null)
			});
		}
		else
		{
			return Json (new
			{
				Cancel = true
			});
		}
	}

	/// <summary>
	/// Shows a listing of all defined views
	/// </summary>
	/// <returns></returns>
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	[PortalNode(Name = "Views", Group = CmsPageGroup.Content, Icon = FancyButtonIcon.List, Tabgroup = StructureTabGroup, Hide = true)]
	public IActionResult Views ()
	{
		return View("~/Portal/Views/CmsNodes/Views.cshtml");
	}

	/// <summary>
	/// When views, called by infinite scroll
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public IActionResult DefinedViewsOverview ([FromBody] AutoloadModel pager)
	{
		// The pager is passed to both the query and Autoload, so one page of results is returned
		// per call.
		return Autoload
		(
			NodeHelper
				.ViewOverview(this.RequestContext, pager),
			pager
		);
	}

	/// <summary>
	/// Views new node
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public IActionResult DefinedViewsNew ([FromBody] NodeDefinedViewModel model)
	{
		var result = CreateResponse<NodeDefinedViewModel>();

		// Fetch data for required data for combo field
		NodeFormData formdata = NodeControllerService.GetFormDataNodeEditor(this.RequestContext);


		// Set success
		result.Succes = true;
		// Only the domain list from the node editor form data is sent; the view editor needs
		// nothing else from it.
		result.FormData = new
		{
			Domains = formdata.Domains
		};

		return Json (result);
	}

	/// <summary>
	/// Updates view details
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public IActionResult DefinedViewsDetails ([FromBody] NodeDefinedViewModel model)
	{
		// Check requirements
		if (model == null || !model.Id.HasValue)
			throw new InvalidRequestException();


		// Prepare
		VerboseResponseResult<NodeDefinedViewModel> result = CreateResponse<NodeDefinedViewModel>();

		// Fetch data for required data for combo field
		NodeFormData formdata = NodeControllerService.GetFormDataNodeEditor(this.RequestContext);

		// Check if found
		result.Data = NodeHelper.ViewDetails (model.Id.Value);

		// An unknown view id gives success false, but the domain list is still returned.
		result.Succes = result.Data != null;
		result.FormData = new
		{
			Domains = formdata.Domains
		};

		return Json (result);
	}


	/// <summary>
	/// Saves view details
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public IActionResult DefinedViewsSave ([FromBody] NodeDefinedViewModel model)
	{
		// Result
		VerboseResponseResult<NodeDefinedViewModel> result = CreateResponse<NodeDefinedViewModel>();

		// Resolve service
		IViewRenderService viewRenderService = this.RequestContext.GetService<IViewRenderService>();

		
		// Validate then proceed
		if (!ModelState.IsValid)
		{
			result.SetError(ModelState);
		}
		// Check if view path exists when needed
		else if (model.ViewType != eNodeViewType.StaticView && (!viewRenderService.ValidateExistenceView(model.ViewPath)))
		{
			result.SetError(nameof(NodeDefinedViewModel.ViewPath), "Viewpath does not exists");
		}
		else
		{
			result.Data =  NodeHelper.ViewSave(this.RequestContext, model);
			// A null save result counts as failure.
			result.Succes = result.Data != null;
		}

		return Json (result);
	}


	/// <summary>
	/// Shows a json of site defs
	/// </summary>
	[SessionUpdate]
	[AuthorizationRequired(CmsAuthorizationRoles.Editor)]
	public JsonResult CmsActionList ()
	{
		// Only the URL of each endpoint is returned; the other endpoint details are dropped.
		SiteDescriptionModel defs = this.CmsEndpointHelper.GetEndpoints(this.RequestContext, this.Url);
		var response = CreateResponse<List<string>>();

		response.Data = new List<string>();

		foreach (var m in defs.Urls)
			response.Data.Add(m.Url);

		return Json (response);
	}

	/// <summary>
	/// Shows editor for ListNode
	/// </summary>
	[AuthorizationRequired(CmsAuthorizationRoles.Administrator)]
	[PortalNode(Name = "List", Group = CmsPageGroup.Content, Icon = FancyButtonIcon.RssNode, Tabgroup = StructureTabGroup)]
	public IActionResult ListEditor()
	{
		ViewNodeModel model = new ViewNodeModel(this.RequestContext);

		model.Node = this.RequestContext.PortalNode()?.Node;

		return View("~/Portal/Views/CmsNodes/ListEditor.cshtml", model);
	}


	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListEditorOverview([FromBody] ListNodeAutoloadMoreModel model)
	{
		// One page of list nodes is loaded per call, using the same model as the pager.
		return Autoload
		(
			ListNodeService.ListNodes(this.RequestContext, model),
			model
		);
	}


	/// <summary>
	/// Saves a list node properites
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListNodeSave([FromBody] ListNodeModel model)
	{
		// The response starts unsuccessful and only becomes successful when the save returns data.
		VerboseResponseResult response = new VerboseResponseResult()
		{
			Succes = false
		};

		if (!ModelState.IsValid)
		{
			response.SetError(ModelState);
		}
		else
		{
			response.Data = ListNodeService.SaveListNodeRssProperties(model);
			// A null result from the RSS property save is treated as failure.
			response.Succes = response.Data != null;
		}

		return Json (response);
	}

	/// <summary>
	/// Promotes a list node
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListNodePromote([FromBody] ListNodeModel model)
	{
		// Promotion needs an existing list node id; without one the request is rejected.
		if (model == null || !model.Id.HasValue)
			throw new InvalidRequestException();

		VerboseResponseResult result = CreateResponse();

		result.Succes = ListNodeService.ListNodePromote(model);

		return Json(result);
	}

	/// <summary>
	/// Returns list of related nodes (from ListNode)
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListNodeRelated ([FromBody] RelatedNodeModel model)
	{
		// The related nodes are looked up by the list node id, so the request is rejected without
		// it.
		if (model == null || !model.FkNode.HasValue)
			throw new InvalidRequestException();

		var result = CreateResponse<RelatedNodeModel>();

		// The list node id is echoed back together with its related nodes.
		result.Data = new RelatedNodeModel()
		{
			FkNode = model.FkNode,
			RelatedNodes = ListNodeService.ListNodeArticlesRelated(this.RequestContext, model.FkNode.Value)
		};

		result.Succes = true;

		return Json(result);
	}

	/// <summary>
	/// Saves related nodes of list node
	/// </summary>
	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListNodeRelatedSave ([FromBody] RelatedNodeModel model)
	{
		// Saving related nodes also requires the list node id.
		if (model == null || !model.FkNode.HasValue)
			throw new InvalidRequestException();

		VerboseResponseResult result = CreateResponse();

		result.Succes = ListNodeService.ListNodeRelatedSave(model);

		return Json(result);
	}

	[AjaxRequest]
	[HttpPost]
	[AuthorizationRequired(CmsAuthorizationRoles.Administrator)]
	public IActionResult ListArticles([FromBody] ListArticleAutoloadMoreModel model)
	{
		// Only administrators may page through list articles. Paging uses the incoming model.
		return Autoload
		(
			ListNodeService.ListNodeArticles(this.RequestContext, model),
			model
		);
	}



	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListArticleDetails([FromBody] ListArticleViewModel model)
	{
		VerboseResponseResult<ListArticleModel> response = new VerboseResponseResult<ListArticleModel>();

		// A missing article or list node id is reported as an error message instead of an exception. The
		// response is created directly rather than through CreateResponse.
		if (model == null || !model.Id.HasValue || !model.NodeId.HasValue)
		{
			response.Error = "Invalid article";
		}
		else
		{
			// A null fetch result counts as failure.
			response.Data = ListNodeService.Fetch(this.RequestContext, model.NodeId.Value, model.Id.Value);
			response.Succes = response.Data != null;
		}

		return Json (response);
	}

	[AjaxRequest]
	[SessionUpdate]
	[SessionRequestValidator]
	[AuthorizationRequired(CmsAuthorizationRoles.Contributor, CmsAuthorizationRoles.Administrator)]
	public IActionResult ListArticleSave([FromBody] ListArticleViewModel model)
	{
		var response = CreateResponse<ListArticleModel>();

		// This check runs before model validation. A missing parent node id throws even when the
		// model has other validation errors.
		if (!model.NodeId.HasValue)
			throw new Exception("NodeID (parent node id) is missing");

		if (!ModelState.IsValid)
		{
			response.SetError(ModelState);
		}
		else
		{
			response.Data = ListNodeService.Save(this.RequestContext, model);
			response.Succes = response.Data != null;
		}

		return Json (response);
	}

} // cls Controller

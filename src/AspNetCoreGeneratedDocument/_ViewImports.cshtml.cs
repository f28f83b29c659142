#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line (1,2)-(2,27) "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line (3,2)-(4,36) "/Portal/Views/CmsNodes/Forms/_ViewImports.cshtml"
using QuaraNo.Cms.Portal.Controllers;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line (5,2)-(7,32) "/Portal/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
}
#pragma warning restore 1591

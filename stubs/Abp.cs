// Stand-in for ABP's unserved MVC, localization and UI packages: only the members this service calls.
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Filters;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc
{
    [ApiController]
    public abstract class AbpControllerBase : Controller
    {
        protected Type LocalizationResource { get; set; }

        public override void OnActionExecuted(ActionExecutedContext context)
        {
            if (Response.HasStarted)
            {
                context.Result = new EmptyResult();
            }
        }
    }

    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            // This stub only adds MVC controllers here, while ABP's real module also sets up its
            // conventional controllers, filters and much else.
            context.Services.ExecutePreConfiguredActions(context.Services.AddControllers());
        }
    }

    public static class AbpMvcBuilderExtensions
    {
        public static void AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly))
            {
                builder.AddApplicationPart(assembly);
            }
        }
    }
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Get<TResource>()
        {
            // An unknown type gets a new empty entry in this stub, whereas ABP throws.
            return TryGetValue(typeof(TResource), out var resource) ? resource : this[typeof(TResource)] = new();
        }
    }

    public class LocalizationResource : List<Type>
    {
        public void AddBaseTypes(params Type[] types)
        {
            AddRange(types);
        }
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource;
}

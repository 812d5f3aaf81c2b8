/*
 * Registers the HTTP API module on top of the application contracts and ASP.NET Core MVC modules.
 * Before services are configured, it adds this assembly's controllers to MVC. It then links the
 * file service texts to the shared ABP UI texts.
 */
using Localization.Resources.AbpUi;
using Microsoft.Extensions.DependencyInjection;
using Pelmenia.Dash.FileService.Localization;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Pelmenia.Dash.FileService;

[DependsOn(
    typeof(FileServiceApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class FileServiceHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Adding the assembly only if it is absent keeps its controllers from being registered
            // twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(FileServiceHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            // Texts missing from the file service resource are looked up in AbpUiResource.
            options.Resources
                .Get<FileServiceResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
}

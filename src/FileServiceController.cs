/*
 * Gives every controller deriving from it the file service localization resource for its texts.
 */
using Pelmenia.Dash.FileService.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Pelmenia.Dash.FileService;

public abstract class FileServiceController : AbpControllerBase
{
    protected FileServiceController()
    {
        LocalizationResource = typeof(FileServiceResource);
    }
}

/*
 * Serves file operations under the api/file route and passes each request unchanged to the
 * injected application service, returning that service's result as the response. The controller
 * implements the same interface as the service, so each action mirrors one service method. It
 * keeps no state besides the service reference. Upload binds its input from form data, and the
 * id-list lookup is a POST to api/file/filelistbyfileids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Pelmenia.Dash.FileService.Dtos;
using Volo.Abp;

namespace Pelmenia.Dash.FileService.Files
{
    /// <summary>
    /// 文件管理(HTTP API)
    /// </summary>
    [RemoteService(IsEnabled = true, Name = "FileService")]
    [Area("fileService")]
    [Route("api/file")]
    public class FileBaseController : FileServiceController, IFileBaseAppService
    {
        /// <summary>
        /// Does all the work; every action awaits exactly one call on it.
        /// </summary>
        private readonly IFileBaseAppService _service;

        public FileBaseController(IFileBaseAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// 文件上传
        /// </summary>
        /// <param name="input">文件</param>
        [HttpPost]
        public async Task<FileBaseDto> SaveAsync([FromForm] CreateUpdateFileBaseDto input)
        {
            // ConfigureAwait(false) resumes without the captured context; the service result is
            // returned as is.
            return await _service.SaveAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 通过文件ID更新删除标志将文件标记为删除
        /// </summary>
        /// <param name="id">文件ID</param>
        [HttpDelete("{id}")]
        public async Task DeleteAsync(long id)
        {
            // The id comes from the route, so DELETE api/file/5 passes 5.
            await _service.DeleteAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 根据fileId进行文件下载
        /// </summary>
        /// <param name="id">文件ID</param>
        /// <returns>成功返回true;失败返回false</returns>
        [HttpGet("{id}/download")]
        public async Task<bool> DownloadAsync(long id)
        {
            // The service's true or false is sent back as the response body.
            return await _service.DownloadAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 当prefix存在则返回次访问地址
        /// </summary>
        /// <param name="id">文件ID</param>
        /// <returns>文件访问地址</returns>
        [HttpGet("{id}/accessurl")]
        public async Task<string> GetAccessUrlAsync(long id)
        {
            return await _service.GetAccessUrlAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        ///  根据文件Ids获取文件记录
        /// </summary>
        /// <returns>返回指定文件对应的文件数据(缩略图与原文件是共同的Id)</returns>
        [HttpPost]
        [Route("filelistbyfileids")]
        public async Task<List<FileBaseDto>> GetByFileIdsAsync(FileInputDto fileInput)
        {
            // The id list arrives in the request body of this POST.
            return await _service.GetByFileIdsAsync(fileInput).ConfigureAwait(false);
        }
    }

}

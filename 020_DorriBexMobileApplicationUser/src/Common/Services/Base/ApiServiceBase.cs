/*
 * Provides the shared HTTP layer for API services: posting JSON requests, downloading images as
 * bitmaps and uploading files as multipart bodies. PostAsync serializes the request, adds user and
 * culture headers, sends it through a named factory client, and turns any exception at any stage
 * into a Failed result instead of throwing. Every parsed response is also a side channel: a
 * response header rewrites the stored registration state, and result flags can report maintenance
 * or blacklist the running app version in the settings repository. Image fetches join the stored
 * service base URL with an endpoint path and decode the body into a bitmap.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Android.Graphics;
using Java.IO;
using System.IO;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Form;
using DorriBex.Common.Mobile.TransportLib.Extensions;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Constants;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;

namespace DorriBex.Mobile.Application.User.Common.Services.Base;

/// <summary>
/// Subclasses get posting, image fetching and upload helpers that share the settings repository as
/// both a header source and a place where response-driven state is written.
/// </summary>
public abstract class ApiServiceBase
{
    private readonly ILogger _logger;
    private readonly IThreadManager _threadManager;
    private readonly ICustomSerialization _customSerialization;
    private readonly ISettingsRepository _settingsRepository;
    private readonly IAppContext _appContext;
    private readonly IAppSettings _appSettings;
    private readonly IHttpClientFactory _httpClientFactory;

    /// <summary>
    /// All dependencies are resolved eagerly; GetRequiredService throws if any is unregistered, so
    /// a misconfigured container fails at construction rather than on the first call.
    /// </summary>
    protected ApiServiceBase(IServiceProvider serviceProvider, ILogger logger)
    {
        _httpClientFactory  = serviceProvider.GetRequiredService<IHttpClientFactory>();
        _logger = logger;
        _threadManager = serviceProvider.GetRequiredService<IThreadManager>();
        _customSerialization = serviceProvider.GetRequiredService<ICustomSerialization>();
        _settingsRepository = serviceProvider.GetRequiredService<ISettingsRepository>();
        _appContext = serviceProvider.GetRequiredService<IAppContext>();
        _appSettings = serviceProvider.GetRequiredService<IAppSettings>();
    }

    /// <summary>
    /// A timeout of 0 means the client's configured timeout is kept.
    /// </summary>
    protected async Task<HttpCallMobileResult<R>> PostAsync<R, T>(string url, T requestData)
        where R : MobileResponseMessageBase
        where T : MobileRequestMessageBase
    {
        return await PostAsync<R, T>(url, requestData, 0);
    }

    /// <summary>
    /// Runs in three guarded stages (build client and URI, build request, send and parse), each
    /// logging only the exception message and returning Failed.
    /// </summary>
    protected async Task<HttpCallMobileResult<R>> PostAsync<R, T>(string url, T requestData, int timeoutMS)
        where R : MobileResponseMessageBase
        where T : MobileRequestMessageBase
    {
        HttpRequestMessage webRequest;
        HttpClient client;

        try
        {
            // new Uri throws on a relative or malformed URL; that is caught below and reported as
            // Failed.
            client   = _httpClientFactory.CreateClient("DefaultHttpClient");
            webRequest             = new HttpRequestMessage();
            webRequest.RequestUri  = new Uri(url);
            // For example, 5000 becomes a 5-second timeout; a negative value other than -1 makes
            // the setter throw, which is also caught as Failed.
            if (timeoutMS != 0)
            {
                client.Timeout = new TimeSpan(0, 0, 0, 0, timeoutMS);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError("Error creating a new HttpWebRequest for {Url}. {Exception}", url, ex.Message);
            return new HttpCallMobileResult<R>(HttpCallMobileResultEnum.Failed);
        }

        try
        {
            webRequest.Method = HttpMethod.Post;
            // Header values are validated by Add; an invalid value throws and the call returns
            // Failed without sending anything.
            webRequest.Headers.Add("X-UserGuid", _settingsRepository.User_Guid.ToString());
            webRequest.Headers.Add("Accept-Language", _appSettings.DeviceCulture);
            var requestString = _customSerialization.SerializeObject(requestData);
            webRequest.Content = new StringContent(requestString, Encoding.UTF8, "application/json");
        }
        catch (Exception ex)
        {
            _logger.LogError("PostAsync error with RequestStream for {Url}. {Exception}", url, ex.Message);
            return new HttpCallMobileResult<R>(HttpCallMobileResultEnum.Failed);
        }

        try
        {
            // Any status code is read the same way; an error body that does not deserialize into R
            // ends in the inner catch as Failed.
            using var response = await client.SendAsync(webRequest);
            
            try
            {
                string jsonString = await response.Content.ReadAsStringAsync();
                // The header is handled before deserialization, so registration state is updated
                // even when the body later fails to parse.
                UpdateUserRegistrationState(response.Headers);
                var obj = _customSerialization.DeserializeObject<R>(jsonString);

                // PopupMessage takes priority: the parsed response is discarded and only
                // Maintenance reaches the caller.
                if (obj.Result.HasFlag(MobileResponseResultEnum.PopupMessage))
                {
                    return new HttpCallMobileResult<R>(HttpCallMobileResultEnum.Maintenance);
                }
                else if (obj.Result.HasFlag(MobileResponseResultEnum.Unusable))
                {
                    // The Unusable flag is removed before returning, so a Result carrying Unusable
                    // plus other flags comes back with only the other flags, while the
                    // blacklisting is kept in settings.
                    obj.Result &= ~MobileResponseResultEnum.Unusable;
                    BlacklistCurrentAppVersion();
                }

                return new HttpCallMobileResult<R>(obj);
            }
            catch (Exception ex)
            {
                _logger.LogError("PostAsync error with ResponseStream for {Url}. {Exception}", url, ex.Message);
                return new HttpCallMobileResult<R>(HttpCallMobileResultEnum.Failed);
            }
        }
        catch (WebException ex)
        {
            _logger.LogError("PostAsync WebException with Response for {Url}. {Exception}", url, ex.Message);
            return new HttpCallMobileResult<R>(HttpCallMobileResultEnum.Failed);
        }
        catch (Exception ex)
        {
            // Other failures, such as timeouts surfacing as cancellation or connection errors, end
            // here as Failed.
            _logger.LogError("PostAsync error with Response for {Url}. {Exception}", url, ex.Message);
            return new HttpCallMobileResult<R>(HttpCallMobileResultEnum.Failed);
        }
    }

    /// <summary>
    /// Overwrites any previously stored blacklisted version with the running one.
    /// </summary>
    private void BlacklistCurrentAppVersion()
    {
        _settingsRepository.App_BlacklistedVersion = _appContext.Version;
    }

    /// <summary>
    /// Only the first header value is used; an empty or non-numeric value makes int.Parse throw,
    /// which reaches PostAsync's inner catch and turns the whole call into Failed. The cast does
    /// not check that the number is a defined enum member.
    /// </summary>
    private void UpdateUserRegistrationState(HttpResponseHeaders headers)
    {
        if (headers.TryGetValues("User-Registration-State", out var values))
        {
            var state = (UserRegistrationStateEnum)int.Parse(values.FirstOrDefault() ?? "");
            _settingsRepository.User_RegistrationState = state;

            // Reset the credit card probem popup, if user properly fixed it.
            if (state != UserRegistrationStateEnum.CreditCardProblem)
            {
                _settingsRepository.CreditCardInvalidMessageShown = false;
            }
        }
    }

    /// <summary>
    /// The base URL and path are joined with a single slash and no trimming, so a base URL ending
    /// in a slash yields a double slash.
    /// </summary>
    public virtual async Task<ImageFetchResponse> FetchSiteImageAsync(ImageGuid imageGuid)
    {
        var url_Path = global::DorriBex.Common.Mobile.Application.UserLib.Constants.EndPoints.SiteImage_EndPoint_Get(imageGuid);
        var url_Server = _settingsRepository.ApiServiceUrl + "/" + url_Path;
        return await DownloadImageAsync(url_Server);
    }

    public virtual async Task<ImageFetchResponse> FetchFormImageAsync(FormGuid formGuid, FormTypeEnum formType, ImageGuid imageGuid)
    {
        var url_Path = global::DorriBex.Common.Mobile.Application.UserLib.Constants.EndPoints.FormImage_EndPoint_Get(_settingsRepository.User_Guid, formGuid, formType, imageGuid);
        var url_Server = _settingsRepository.ApiServiceUrl + "/" + url_Path;
        return await DownloadImageAsync(url_Server);
    }

    /// <summary>
    /// Same as the FormGuid overload, but for a form definition identifier.
    /// </summary>
    public virtual async Task<ImageFetchResponse> FetchFormImageAsync(FormDefinitionGuid formGuid, FormTypeEnum formType, ImageGuid imageGuid)
    {
        var url_Path = global::DorriBex.Common.Mobile.Application.UserLib.Constants.EndPoints.FormImage_EndPoint_Get(_settingsRepository.User_Guid, formGuid, formType, imageGuid);
        var url_Server = _settingsRepository.ApiServiceUrl + "/" + url_Path;
        return await DownloadImageAsync(url_Server);
    }

    public virtual async Task<ImageFetchResponse> FetchMapMarkerImageAsync(ImageGuid imageGuid)
    {
        var url_Path = EndPoints.MapMarker_EndPoint_Get(imageGuid);
        var url_Server = _settingsRepository.ApiServiceUrl + "/" + url_Path;
        return await DownloadImageAsync(url_Server);
    }

    /// <summary>
    /// The format is always reported as Png whatever the server sent; Image is null when the bytes
    /// cannot be decoded.
    /// </summary>
    protected async Task<ImageFetchResponse> DownloadImageAsync(string url)
    {
        var imageResult = new ImageFetchResponse
        {
            Image = await GetImageAsync(url),
            ImageFormat = Enumerations.ImageFormat.Png
        };

        return imageResult;
    }

    /// <summary>
    /// Uses its own new HttpClient with no custom headers or timeout override. A non-success status
    /// makes GetStreamAsync throw, and nothing here or in the fetch methods catches it, so callers
    /// see the exception.
    /// </summary>
    async Task<Bitmap?> GetImageAsync(string url)
    {
        var httpClient = new System.Net.Http.HttpClient();
        var stream = await httpClient.GetStreamAsync(url);
        return await BitmapFactory.DecodeStreamAsync(stream);
    }

    /// <summary>
    /// Sends the stream as a single multipart part named ImageFile with device headers. Turning off
    /// Expect: 100-continue sends the body together with the headers. Only 200 OK counts as
    /// success; any other status, including other 2xx codes, yields Failed.
    /// </summary>
    protected async Task<HttpCallMobileResult<FormImageUploadResponse>> UploadFormImageFileAsync(string url, Stream fileContent, string fileName)
    {
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Headers.ExpectContinue = false;
            request.Headers.Add("X-UserGuid", _settingsRepository.User_Guid.ToString());
            request.Headers.Add("X-DeviceType", _appContext.ToString());
            request.Headers.Add("X-HWVersion", _appContext.HardwareVersion);
            request.Headers.Add("X-OSVersion", _appContext.SystemVersion);
            request.Headers.Add("X-AppVersion", _appContext.Version);

            // File
            var dataContent = new MultipartFormDataContent("----------------------------" + DateTime.Now.Ticks.ToString("x"));
            dataContent.Add(new StreamContent(fileContent), "ImageFile", fileName);

            request.Content = dataContent;

            using var httpClient = new HttpClient();
            // The new CancellationToken can never be cancelled, so only the client's default
            // timeout of 100 seconds limits the call.
            var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, new System.Threading.CancellationToken());

            if (response.StatusCode == HttpStatusCode.OK)
            {
                try
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    var responseObject = _customSerialization.DeserializeObject<FormImageUploadResponse>(responseString);
                    return new HttpCallMobileResult<FormImageUploadResponse>(responseObject);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "UploadFile error with ResponseStream {Url}", url);
                    return new HttpCallMobileResult<FormImageUploadResponse>(HttpCallMobileResultEnum.Failed);
                }
            }
            else
            {
                _logger.LogError("UploadFile error with ResponseStream {Url}, statusCode {StatusCode}", url, response.StatusCode);
                return new HttpCallMobileResult<FormImageUploadResponse>(HttpCallMobileResultEnum.Failed);
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "UploadFile error with Response {Url}", url);
            return new HttpCallMobileResult<FormImageUploadResponse>(HttpCallMobileResultEnum.Failed);
        }
    }

    /// <summary>
    /// Unlike the image upload, the caller gets a FileUploadResult carrying the exception, and the
    /// response body is ignored.
    /// </summary>
    protected async Task<FileUploadResult> UploadFileAsync(string url, string filePath)
    {
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Headers.ExpectContinue = false;
            request.Headers.Add("X-UserGuid", _settingsRepository.User_Guid.ToString());
            request.Headers.Add("X-DeviceType", _appContext.ToString());
            request.Headers.Add("X-HWVersion", _appContext.HardwareVersion);
            request.Headers.Add("X-OSVersion", _appContext.SystemVersion);
            request.Headers.Add("X-AppVersion", _appContext.Version);

            // File
            var dataContent = new MultipartFormDataContent("----------------------------" + DateTime.Now.Ticks.ToString("x"));
            // The file at filePath is added as a part named LogFile.
            dataContent.AddFile("LogFile", filePath);

            request.Content = dataContent;

            using var httpClient = new HttpClient();
            var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead, new System.Threading.CancellationToken());

            // A non-200 status is turned into an exception so the single catch below logs and
            // reports it like any transport error.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception($"File upload failed with status: {response.StatusCode}");
            }
        }
        catch (Exception ex)
        {
            _logger.LogError("File upload failed for {Url} {FilePath}, {Message}", url, filePath, ex.Message);
            return new FileUploadResult() { Success = false, Exception = ex };
        }

        // Reached only when no exception occurred, which means the server answered 200 OK.
        return new FileUploadResult() { Success = true };
    }
}

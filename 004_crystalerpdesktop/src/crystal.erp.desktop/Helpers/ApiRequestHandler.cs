/*
 * Sends HTTP requests to the API and turns the JSON replies into typed results. The three public
 * wrappers all call MakeRequest. MakeRequest builds the full URL, may answer from a local response
 * cache, checks connectivity and the access token, sends GET, DELETE, PUT or POST with a new
 * HttpClient, and fills an ApiRequestCommonResult through FillResultObject and FillResultProperty.
 * Each wrapper then copies the single field or the list field into its own result type. An
 * optional callback gets cached data, fresh JSON, a status string or null on a thread-pool task.
 * Most errors are logged and reported through Success, Status and Message instead of being thrown.
 */
using Crystal.Erp.Contracts.ApiModel;
using crystal.erp.desktop.Models.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace crystal.erp.desktop.Helpers
{
    public static class ApiRequestHandler
    {
        public const int API_CACHE_VALIDITY = 365;

        #region

        private const string RESPONSE_SIGNATURE_HEADER_KEY = "RESPONSE-SIGNATURE";
        private const string CACHED_DATA_UNCHANGED_HEADER = "CACHED_DATA_UNCHANGED";

        #endregion 

        #region Callbacks

        /// <summary>
        /// Strings passed to the callback when the connectivity check fails or the token cannot
        /// make authorized calls, so a caller can tell them apart from JSON data or null.
        /// </summary>
        public const string CONNECTION_ERROR = "CONNECTION_ERROR";
        public const string SESSION_EXPIRED = "SESSION_EXPIRED";

        #endregion

        

        /// <summary>
        /// Returns one deserialized object of type T; the list field of the shared result is
        /// dropped.
        /// </summary>
        public static async Task<ApiRequestSingleResult<T>> MakeApiRequestAsync<T>(
            string fullApiUri,
            RequestMethod method = RequestMethod.GET,
            Dictionary<string, string> stringParameters = null,
            Dictionary<string, object> objectParameters = null,
            string accessToken = "",
            List<FileToUpload> files = null,
            bool requireActiveToken = true,
            bool requireBaseAddress = true,
            bool cacheRequest = false,
            bool ignoreCachedData = false,
            CancellationToken cToken = default,
            Action<string> callback = null,
            DateTime? cacheValidTill = null,
            int timeoutPeriod = 40,
            object jsonContent = null
            )
        {
            var apiRequestResult = await MakeRequest<T>(
                   fullApiUri: fullApiUri,
                   method: method,
                   stringParameters: stringParameters,
                   objectParameters: objectParameters,
                   accessToken: accessToken,
                   files: files,
                   requireActiveToken: requireActiveToken,
                   requireBaseAddress: requireBaseAddress,
                   cacheRequest: cacheRequest,
                   ignoreCachedData: ignoreCachedData,
                   cToken: cToken,
                   callback: callback,
                   cacheValidTill: cacheValidTill,
                   timeoutPeriod: timeoutPeriod,
                   jsonContent: jsonContent
                  );

            return new ApiRequestSingleResult<T>(
                success: apiRequestResult.Success,
                message: apiRequestResult.Message,
                status: apiRequestResult.Status,
                result: apiRequestResult.SingleResult
                );
        }

        /// <summary>
        /// forList makes a JSON array reply deserialize into List&lt;T&gt;. A reply that is not an
        /// array goes into the single field, which this wrapper discards, so Result is then null.
        /// </summary>
        public static async Task<ApiRequestListResult<T>> MakeApiRequestForListAsync<T>(
            string fullApiUri,
            RequestMethod method = RequestMethod.GET,
            Dictionary<string, string> stringParameters = null,
            Dictionary<string, object> objectParameters = null,
            string accessToken = "",
            List<FileToUpload> files = null,
            bool requireActiveToken = true,
            bool requireBaseAddress = true,
            bool cacheRequest = false,
            bool ignoreCachedData = false,
            CancellationToken cToken = default,
            Action<string> callback = null,
            DateTime? cacheValidTill = null,
            int timeoutPeriod = 40,
            object jsonContent = null)
        {
            var apiRequestResult = await MakeRequest<T>(
                   fullApiUri: fullApiUri,
                   method: method,
                   stringParameters: stringParameters,
                   objectParameters: objectParameters,
                   accessToken: accessToken,
                   files: files,
                   forList: true,
                   requireActiveToken: requireActiveToken,
                   requireBaseAddress: requireBaseAddress,
                   cacheRequest: cacheRequest,
                   ignoreCachedData: ignoreCachedData,
                   cToken: cToken,
                   callback: callback,
                   cacheValidTill: cacheValidTill,
                   timeoutPeriod: timeoutPeriod,
                   jsonContent: jsonContent
            );

            return new ApiRequestListResult<T>(
                success: apiRequestResult.Success,
                message: apiRequestResult.Message,
                status: apiRequestResult.Status,
                result: apiRequestResult.ListResult
                );
        }

        /// <summary>
        /// For calls whose reply body is not needed: MakeRequest runs with NoResult, so
        /// FillResultProperty skips deserializing and only Success, Message and Status come back.
        /// </summary>
        public static async Task<ApiRequestResult> MakeApiRequestAsync(
            string fullApiUri,
            RequestMethod method = RequestMethod.GET,
            bool isFile = false,
            Dictionary<string, string> stringParameters = null,
            Dictionary<string, object> objectParameters = null,
            string accessToken = "",
            List<FileToUpload> files = null,
            bool requireActiveToken = true,
            bool requireBaseAddress = true,
            bool cacheRequest = false,
            bool ignoreCachedData = false,
            CancellationToken cToken = default,
            Action<string> callback = null,
            DateTime? cacheValidTill = null,
            int timeoutPeriod = 40,
            object jsonContent = null
            )
        {
            var apiRequestResult = await MakeRequest<NoResult>(
                   fullApiUri: fullApiUri,
                   method: method,
                   stringParameters: stringParameters,
                   objectParameters: objectParameters,
                   accessToken: accessToken,
                   files: files,
                   requireActiveToken: requireActiveToken,
                   requireBaseAddress: requireBaseAddress,
                   cacheRequest: cacheRequest,
                   ignoreCachedData: ignoreCachedData,
                   cToken: cToken,
                   callback: callback,
                   cacheValidTill: cacheValidTill,
                   timeoutPeriod: timeoutPeriod,
                   jsonContent: jsonContent
                  );

            return new ApiRequestResult(
                success: apiRequestResult.Success,
                message: apiRequestResult.Message,
                status: apiRequestResult.Status
                );
        }

        /// <summary>
        /// Marker type that FillResultProperty checks to skip deserializing.
        /// </summary>
        private class NoResult { }

        private static string getQueryParameterizedUrl(Dictionary<string, string> stringParameters, string url)
        {
            //Append Query String
            if (stringParameters is not null)
            {
                var urlUri = new Uri(url);
                var queryParams = stringParameters.Select(pair =>
                {
                    return $"{WebUtility.UrlEncode(pair.Key)}={WebUtility.UrlEncode(pair.Value)}";

                }).ToArray();

                if (urlUri.Query.Length > 0)
                {
                    url = urlUri.AbsoluteUri.Split('?', StringSplitOptions.None).First();
                }

                url += "?" + string.Join("&", queryParams);
            }

            return url;
        }

        private static List<string> _supportedSchemes = new() { Uri.UriSchemeHttp, Uri.UriSchemeHttps };

        /// <summary>
        /// Only http and https pass. The Uri constructor throws for relative or malformed input,
        /// and MakeRequest calls this outside any try block, so such a URL reaches the caller as an
        /// exception.
        /// </summary>
        private static bool isSchemeSupported(string url)
        {
            var uri = new Uri(url);
            return _supportedSchemes.Contains(uri.Scheme.ToLower());
        }

        /// <summary>
        /// The callback runs on a thread-pool task that is not awaited, so it may run after
        /// MakeRequest returns, and any exception it throws is not seen here. Cancellation is
        /// checked only before scheduling.
        /// </summary>
        private static void InvokeCallback(Action<string> callback, string data, CancellationToken cToken = default)
        {
            if (cToken.IsCancellationRequested) return;
            if (callback is not null)
            {
                Task.Run(() => callback.Invoke(data));
            }
        }

        /// <summary>
        /// The checks run in a fixed order: scheme, cache, connectivity, token, network. Each exit
        /// path invokes the callback at most once, tracked by callbackCalled, and cancellation can
        /// suppress that call.
        /// </summary>
        private static async Task<ApiRequestCommonResult<T>> MakeRequest<T>(
            string fullApiUri,
            RequestMethod method = RequestMethod.GET,
            Dictionary<string, string> stringParameters = null,
            Dictionary<string, object> objectParameters = null,
            string accessToken = "",
            List<FileToUpload> files = null,
            bool forList = false,
            bool requireActiveToken = true,
            bool requireBaseAddress = true,
            bool cacheRequest = false,
            bool ignoreCachedData = false,
            CancellationToken cToken = default,
            Action<string> callback = null,
            DateTime? cacheValidTill = null, //if null its 365 days
            int timeoutPeriod = 40,
            object jsonContent = null
            )
        {
            var callbackCalled = false;

            var connectedToServer = ConnectivityHelper.IsConnectedToInternet(showDialog: false);

            string currentRequestSignature = null;
            string currentResponseSignature = null;

            //append api host address with prefix
            fullApiUri = requireBaseAddress ? Properties.Settings.Default.BaseAddress.TrimEnd('/') + "/" + fullApiUri.TrimStart('/') : fullApiUri;

            ApiResponseCacheModel apiCache = null;

            // An empty token argument falls back to the stored user token, which the session check
            // and the Authorization header then use.
            accessToken = string.IsNullOrWhiteSpace(accessToken) ? UserSettings.AccessToken : accessToken;


            // When offline, or when the token cannot make authorized calls, the cache is read even
            // if the caller asked to ignore it, so stored data can stand in.
            if (!connectedToServer || !SessionHelpers.CanMakeAuthorizedCalls(accessToken))
                ignoreCachedData = false;

            var result = new ApiRequestCommonResult<T>();


            //url scheme not supported
            if (!isSchemeSupported(fullApiUri))
            {
                result.Success = false;
                result.Message = "Invalid url scheme.";
                InvokeCallback(callback, data: null, cToken: cToken);
                return result;
            }

            //Append Query String
            if (method is RequestMethod.GET)
            {
                // Only GET puts stringParameters into the query; the other methods send them in
                // the multipart body.
                fullApiUri = getQueryParameterizedUrl(stringParameters, fullApiUri);
            }


            if (cacheRequest)
            {
                // The cache key is a hash of the complete URL including the query, so each
                // parameter set is cached separately; for non-GET methods the body is not part of
                // the key.
                currentRequestSignature = RequestCacheHelper.GetHashString(fullApiUri);

                if (!ignoreCachedData)
                {
                    //check for cache
                    try
                    {
                        apiCache = RequestCacheHelper.RetrieveRequestCache(currentRequestSignature);

                        // A null entry compares false here. An unexpired entry answers the request
                        // without touching the network. An expired entry stays in apiCache for the
                        // offline fallback below.
                        if (apiCache?.ExpiryDate > DateTime.UtcNow)
                        {
                            if (!string.IsNullOrWhiteSpace(apiCache.Data))
                                currentResponseSignature = RequestCacheHelper.GetHashString(apiCache.Data);

                            InvokeCallback(callback, data: apiCache.Data, cToken: cToken);
                            callbackCalled = true;

                            var resultToken = JToken.Parse(apiCache.Data);
                            FillResultProperty(result: ref result, forList, resultToken);

                            result.Success = true;
                            result.Status = HttpStatusCode.OK;

                            return result;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure reading or parsing the cache is logged, and the request
                        // carries on to the network.
                        App.LogError(ex);
                    }
                }
            }

            //connectivity check failed
            if (!connectedToServer)
            {
                if (!callbackCalled) InvokeCallback(callback, data: CONNECTION_ERROR, cToken: cToken);


                // Offline with an entry loaded earlier, expired or not, the request returns its
                // data as a success with status OK; without one the result fails. apiCache is only
                // loaded when cacheRequest is set.
                if (!string.IsNullOrWhiteSpace(apiCache?.Data))
                {
                    //load data from cache as fallback
                    var cResultToken = JToken.Parse(apiCache.Data);
                    FillResultProperty(result: ref result, forList, resultToken: cResultToken);
                    result.Status = HttpStatusCode.OK;
                    result.Success = true;
           }
                else
                {
                    result.Success = false;
                    result.Message = "Make sure you're connected to the internet.";
                }

                return result;
            }

            //validate access token expiry
            if (requireActiveToken && !SessionHelpers.CanMakeAuthorizedCalls(accessToken))
            {
                if (!callbackCalled) InvokeCallback(callback, data: SESSION_EXPIRED, cToken: cToken);

                result.Success = false;
                result.Message = "Your session has expired. Please re-login.";

                return result;
            }

            string resultString = string.Empty;

            try
            {
                var response = new HttpResponseMessage();

                bool needsRetry = false;
                // A new HttpClient is created for each pass and disposed after the request. The
                // continue statements jump to the loop condition and skip the body-building code
                // meant for other methods.
                do
                {
                    using (var client_test = new HttpClient())
                    {

                        // timeoutPeriod is in seconds; a timeout throws and is handled by the
                        // catch below as ServiceUnavailable.
                        client_test.Timeout = TimeSpan.FromSeconds(timeoutPeriod);
                        client_test.DefaultRequestHeaders.Accept.Clear();
                        client_test.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                        if (!string.IsNullOrWhiteSpace(accessToken))
                        {
                            client_test.DefaultRequestHeaders.Add("Authorization", "Bearer " + accessToken);
                        }

                        if (method is RequestMethod.GET)
                        {
                            response = await client_test.GetAsync(fullApiUri, cToken);
                            continue;
                        }

                        if (method is RequestMethod.DELETE)
                        {
                            response = await client_test.DeleteAsync(fullApiUri, cToken);
                            continue;
                        }

                        MultipartContent multipartContent = GetMultipartContent(stringParameters, objectParameters, files);

                        // PUT, and any method that is not GET or DELETE, sends the multipart form
                        // when any of stringParameters, objectParameters or files is non-null;
                        // otherwise it sends jsonContent serialized as JSON.
                        if (method is RequestMethod.PUT)
                        {
                            if (stringParameters is not null || objectParameters is not null || files is not null)
                                response = await client_test.PutAsync(fullApiUri, multipartContent, cToken);
                            else
                                response = (await client_test.PutAsJsonAsync(fullApiUri, jsonContent, cToken));
                            continue;
                        }
                        else
                        {
                            if (stringParameters is not null || objectParameters is not null || files is not null)
                                response = await client_test.PostAsync(fullApiUri, multipartContent, cToken);
                            else
                                response = await client_test.PostAsJsonAsync(fullApiUri, jsonContent, cToken);
                        }
                    }
                }
                while (needsRetry);

                // The body is read whatever the status code is.
                resultString = await response.Content.ReadAsStringAsync();
                result.Status = response.StatusCode;
                result.Message = string.Empty;



                // Only 200 OK counts as success. Any other code, including other 2xx codes, goes
                // to FillResultObject as a failure, which reads the server's error description.
                if (response.StatusCode is HttpStatusCode.OK)
                {
                    FillResultObject(ref result, resultString, forList: forList);
                    var resultToken = forList ? result.ListResult : (object)result.SingleResult;

                    if (cacheRequest)
                    {
                        //cache request
                        string currentResponseString = resultToken == null ? null : JsonConvert.SerializeObject(resultToken);

                        if (!string.IsNullOrWhiteSpace(currentResponseString))
                        {
                            // When the hash differs from currentResponseSignature, the callback
                            // gets the new JSON and the cache entry is rewritten. An equal hash
                            // skips both, and the callback gets null at the end.
                            var md5Sig = RequestCacheHelper.GetHashString(currentResponseString);

                            if (!string.Equals(md5Sig, currentResponseSignature))
                            {
                                InvokeCallback(callback, data: currentResponseString, cToken: cToken);

                                // If cancelled, it returns before saving the cache; the result
                                // already holds the fresh data.
                                if (cToken.IsCancellationRequested)
                                    return result;

                                callbackCalled = true;

                                //save request cache
                                if (!response.Headers.Contains("CACHE_DISABLED"))
                                {
                                    long.TryParse(UserSettings.UserId, out var userId);

                                    try
                                    {
                                        // Expiry defaults to 365 days from now in UTC, which
                                        // matches the UtcNow comparison used when reading. A
                                        // failed save is logged and does not change the result.
                                        RequestCacheHelper.SaveRequestCache(
                                          new ApiResponseCacheModel
                                          {
                                              Data = currentResponseString,
                                              ExpiryDate = cacheValidTill ?? DateTime.UtcNow.AddDays(365),
                                              RequestSignature = currentRequestSignature,
                                              ResponseSignature = md5Sig
                                          }
                                          );
                                    }
                                    catch (Exception ex2)
                                    {
                                        App.LogError(ex2);
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    FillResultObject(ref result, resultString, forList: forList);
                }



            }
            catch (Exception ex)
            {
                // Network errors, timeouts and cancellation end here. Message is appended to, so
                // any earlier text stays in front.
                App.LogError(ex);
                result.Success = false;
                result.Message += "Failed to connect to the server.";
                result.Status = HttpStatusCode.ServiceUnavailable;
            }

            // Paths that gave the callback nothing, such as an unchanged response or a failure,
            // send null, so the caller hears back even when there is no new data.
            if (!callbackCalled)
                InvokeCallback(callback, null, cToken: cToken);

            return result;
        }

        /// <summary>
        /// Builds multipart/form-data: strings become plain text parts, objects become JSON parts,
        /// and files become byte parts. Each file part is named by DocumentName and carries its
        /// file name and content type.
        /// </summary>
        private static MultipartContent GetMultipartContent(Dictionary<string, string> stringParameters = null, Dictionary<string, object> objectParameters = null, List<FileToUpload> files = null)
        {
            var multipartContent = new MultipartFormDataContent();

            //append string key-value pair parameters
            if (stringParameters is not null)
            {
                foreach (KeyValuePair<string, string> keyValuePair in stringParameters)
                {
                    var stringContent = new StringContent(keyValuePair.Value);
                    multipartContent.Add(stringContent, keyValuePair.Key);
                }
            }

            //append key-object pair parameters (json seriailzed)
            if (objectParameters is not null)
            {
                foreach (KeyValuePair<string, object> keyValuePair in objectParameters)
                {
                    var objectContent = new StringContent(
                        content: JsonConvert.SerializeObject(keyValuePair.Value),
                        encoding: new UTF8Encoding(),
                        mediaType: "application/json"
                    );

                    multipartContent.Add(objectContent, keyValuePair.Key);
                }
            }

            //append files
            if (files is not null)
            {
                foreach (FileToUpload file in files)
                {
                    var fileContent = new ByteArrayContent(file.FileByteArray);
                    fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        FileName = file.FileName,
                        Name = file.DocumentName
                    };

                    fileContent.Headers.ContentType = new MediaTypeHeaderValue(file.ContentType);

                    multipartContent.Add(fileContent);
                }
            }

            return multipartContent;
        }



        /// <summary>
        /// Deserializes resultToken into the list field or the single field, and fills nothing for
        /// NoResult. With forList set but a token that is not an array, the single field is filled
        /// instead. Objects and arrays convert directly. Scalar tokens are written back as compact
        /// JSON and then deserialized, so a token 42 with T as int gives 42.
        /// </summary>
        public static void FillResultProperty<T>(ref ApiRequestCommonResult<T> result, bool forList, JToken resultToken)
        {

            if (typeof(T) != typeof(NoResult))
            {
                if (forList && resultToken is JArray)
                {
                    result.ListResult = resultToken.ToObject<List<T>>();
                }
                else
                {

                    if (resultToken.Type == JTokenType.Object)
                    {
                        result.SingleResult = resultToken.ToObject<T>();
                    }
                    else if (resultToken.Type == JTokenType.Array)
                    {
                        result.SingleResult = resultToken.ToObject<T>();
                    }
                    else
                    {
                        result.SingleResult = JsonConvert.DeserializeObject<T>(resultToken.ToString(Formatting.None));
                    }
                }
            }
        }

        /// <summary>
        /// Success becomes true only for status OK, and an empty OK body returns with no result. On
        /// other statuses the body is read as ExceptionResponseApiModel, and its Description
        /// becomes Message. Parse errors are logged and swallowed, so invalid JSON on OK leaves
        /// Success true with empty result fields.
        /// </summary>
        public static void FillResultObject<T>(ref ApiRequestCommonResult<T> result, string resultString, bool forList)
        {
            try
            {
                if (result.Status == HttpStatusCode.OK)
                {
                    result.Success = true;

                    if (string.IsNullOrEmpty(resultString))
                        return;
                }

                var resultToken = JToken.Parse(resultString);

                if (result.Success)
                {
                    if (resultToken is not null)
                    {
                        FillResultProperty(result: ref result, forList, resultToken: resultToken);
                    }
                }
                else
                {
                    var exceptionObject = JsonConvert.DeserializeObject<ExceptionResponseApiModel>(resultString);
                    result.Message = exceptionObject.Description;
                }
            }
            catch (Exception ex)
            {
                App.LogError(ex);
            }
        }
    }

    /// <summary>
    /// Result type returned by MakeApiRequestForListAsync.
    /// </summary>
    public class ApiRequestListResult<T> : ApiRequestResult
    {
        private List<T> _result;

        public List<T> Result { get => _result; set => _result = value; }

        public ApiRequestListResult(bool success, string message, HttpStatusCode? status, List<T> result) : base(success, message, status)
        {
            _result = result;
        }
    }

    public class ApiRequestSingleResult<T> : ApiRequestResult
    {
        private T _result;

        public T Result { get => _result; set => _result = value; }

        public ApiRequestSingleResult(bool success, string message, HttpStatusCode? status, T result) : base(success, message, status)
        {
            _result = result;
        }
    }

    public class ApiRequestResult
    {
        private bool _success;
        private HttpStatusCode? _status;
        /// <summary>
        /// Message starts empty rather than null.
        /// </summary>
        private string _message = string.Empty;

        public bool Success { get => _success; set => _success = value; }
        public HttpStatusCode? Status { get => _status; set => _status = value; }
        public string Message { get => _message; set => _message = value; }

        public string ResultHash { get; set; }

        public ApiRequestResult() { }

        public ApiRequestResult(bool success, string message, HttpStatusCode? status)
        {
            _success = success;
            _message = message;
            _status = status;
        }
    }

    /// <summary>
    /// Internal carrier with both result slots; the public wrappers copy out the one they need.
    /// </summary>
    public class ApiRequestCommonResult<T> : ApiRequestResult
    {
        private T _singleResult;
        private List<T> _listResult;

        public T SingleResult { get => _singleResult; set => _singleResult = value; }
        public List<T> ListResult { get => _listResult; set => _listResult = value; }

        public ApiRequestCommonResult() { }

        public ApiRequestCommonResult(bool success, string message, HttpStatusCode? status, List<T> listResult) : base(success, message, status)
        {
            _listResult = listResult;
        }

        public ApiRequestCommonResult(bool success, string message, HttpStatusCode status, T singleResult) : base(success, message, status)
        {
            _singleResult = singleResult;
        }
    }
    /// <summary>
    /// Describes one file part: fieldName becomes DocumentName, which is used as the form field
    /// name, and ContentType defaults to application/octet-stream.
    /// </summary>
    public class FileToUpload
    {
        public byte[] FileByteArray { get; private set; }
        public string FileName { get; private set; }
        public string DocumentName { get; private set; }
        public string ContentType { get; set; }

        public FileToUpload(string fieldName, string fileName, byte[] fileByteArray = null, string contentType = "application/octet-stream")
        {
            FileName = fileName;
            DocumentName = fieldName;
            FileByteArray = fileByteArray;
            ContentType = contentType;
        }
    }

    public class DynamicResult
    {
        public DynamicResult()
        {
        }
    }

    /// <summary>
    /// MakeRequest sends any value other than GET, DELETE or PUT as POST.
    /// </summary>
    public enum RequestMethod
    {
        GET,
        POST,
        PUT,
        DELETE
    }

    public class ApiRequestHandlerException : Exception
    {
        /// <summary>
        /// Stays None when a constructor without an error type is used.
        /// </summary>
        public ErrorType ExceptionErrorType { get; private set; }

        public ApiRequestHandlerException(string message) : base(message)
        {
        }

        public ApiRequestHandlerException(string message, ErrorType exceptionErrorType) : base(message)
        {
            ExceptionErrorType = exceptionErrorType;
        }

        public ApiRequestHandlerException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public enum ErrorType
        {
            None,
            InvalidUri,
            InvalidScheme,
        }
    }

}

/*
 * Sends HTTP requests to the configured backend and turns each reply into an ApiResponse. Every
 * public method builds a full URL, adds a bearer token when one is stored, logs the request, sends
 * it through one shared HttpClient, logs error replies and then calls BuildResponse. BuildResponse
 * fills in the status, parses the body and any validation errors, and passes the result to
 * ApiStatusHandler before returning it. Because of that, error alerts and events are raised during
 * the call, before the caller sees the result.
 */
using Crystal.Erp.Contracts.ApiModel;
using crystal.erp.desktop.Features.Dashboard;

using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

using Newtonsoft.Json;

using JsonSerializer = System.Text.Json.JsonSerializer;


namespace crystal.erp.desktop.Helpers.ApiHelper
{


  public static class ApiClient
  {
    /// <summary>
    /// One client is reused by every request, so per-user data such as the token goes on each
    /// request rather than on the default headers.
    /// </summary>
    private static readonly HttpClient HttpClient;

    static ApiClient()
    {
      HttpClient = new HttpClient();
      // Default headers stay empty so that only AttachAuthorizationHeader decides authorization,
      // one request at a time.
      HttpClient.DefaultRequestHeaders.Clear();

    }

    /// <summary>
    /// The filter object's non-null public properties become query parameters; for example, an
    /// object with Page = 2 and Name = null yields "?Page=2".
    /// </summary>
    public static async Task<ApiResponse<T>> GetAsyncWithObject<T>(string endpoint, object filter)
    {
      var queryParams = ToQueryParams(filter);
      return await GetAsync<T>(endpoint, queryParams);
    }

    public static async Task<ApiResponse<T>> GetAsync<T>(string endpoint, Dictionary<string, string> queryParams = null)
    {
      var url = BuildFullUrl(endpoint, queryParams);

      using var request = new HttpRequestMessage(HttpMethod.Get, url);
      AttachAuthorizationHeader(request);

      LogRequest(request, null);

      var response = await HttpClient.SendAsync(request);

      await LogResponse(response);

      return await BuildResponse<T>(response);
    }

    /// <summary>
    /// The reply is expected as a Total count plus a Data list, and both are deserialized into
    /// KendoResponse.
    /// </summary>
    public static async Task<ApiResponse<KendoResponse<T>>> GetKendoAsync<T>(
                      string endpoint,
                      Dictionary<string, string> queryParams = null)
    {
      return await GetAsync<KendoResponse<T>>(endpoint, queryParams);
    }

    public static async Task<ApiResponse<KendoResponse<T>>> GetKendoAsyncWithObject<T>(string endpoint, object filter)
    {

      var queryParams = ToQueryParams(filter);

      return await GetKendoAsync<T>(endpoint, queryParams);
    }

    public static async Task<ApiResponse<T>> PostAsync<T>(string endpoint, object data, string contentType = "application/json")
    {
      var url = BuildFullUrl(endpoint);
      var content = PrepareContent(data, contentType);

      using var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
      AttachAuthorizationHeader(request);

      LogRequest(request, null);

      var response = await HttpClient.SendAsync(request);

      await LogResponse(response);

      return await BuildResponse<T>(response);
    }

    public static async Task<ApiResponse<T>> PutAsync<T>(string endpoint, object data, string contentType = "application/json")
    {
      var url = BuildFullUrl(endpoint);
      var content = PrepareContent(data, contentType);

      using var request = new HttpRequestMessage(HttpMethod.Put, url) { Content = content };
      AttachAuthorizationHeader(request);

      LogRequest(request, data);

      var response = await HttpClient.SendAsync(request);

      await LogResponse(response);

      return await BuildResponse<T>(response);
    }

    /// <summary>
    /// Field values that are null are sent as empty strings, and each file is sent under its key as
    /// both part name and file name. Disposing the form after the send also disposes the
    /// StreamContent parts and the caller's streams.
    /// </summary>
    public static async Task<ApiResponse<T>> PostMultipartAsync<T>(string endpoint,
      Dictionary<string, string> fields,
      Dictionary<string, Stream> files)
    {
      var url = BuildFullUrl(endpoint);
      using var form = BuildMultipart(fields, files);

      using var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = form };
      AttachAuthorizationHeader(request);

      LogRequest(request, fields);

      var response = await HttpClient.SendAsync(request);

      await LogResponse(response);

      return await BuildResponse<T>(response);
    }

    public static async Task<ApiResponse<T>> PutMultipartAsync<T>(string endpoint,
      Dictionary<string, string> fields,
      Dictionary<string, Stream> files)
    {
      var url = BuildFullUrl(endpoint);
      using var form = BuildMultipart(fields, files);

      using var request = new HttpRequestMessage(HttpMethod.Put, url) { Content = form };
      AttachAuthorizationHeader(request);

      LogRequest(request, fields);

      var response = await HttpClient.SendAsync(request);

      await LogResponse(response);

      return await BuildResponse<T>(response);
    }

    static void AttachAuthorizationHeader(HttpRequestMessage request)
    {

      // The token is read on every call, so a login or logout takes effect on the next request. An
      // empty or whitespace token sends no Authorization header.
      var token = UserSettings.AccessToken;

      // Header Authorization
      if (!string.IsNullOrWhiteSpace(token))
      {
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
      }
    }

    private static MultipartFormDataContent BuildMultipart(
     Dictionary<string, string> fields,
     Dictionary<string, Stream> files)
    {
      var form = new MultipartFormDataContent();

      if (fields != null)
      {
        foreach (var field in fields)
          form.Add(new StringContent(field.Value ?? ""), field.Key);
      }

      if (files != null)
      {
        foreach (var file in files)
        {
          var streamContent = new StreamContent(file.Value);
          form.Add(streamContent, file.Key, file.Key); // nama file = key
        }
      }

      return form;
    }

    private static HttpContent PrepareContent(object data, string contentType)
    {
      // The content type is lowercased before matching, so "Application/JSON" is accepted. Form
      // encoding needs a Dictionary<string, string>, and any other type throws ArgumentException.
      return contentType.ToLower() switch
      {
        "application/json" => new StringContent(JsonSerializer.Serialize(data), Encoding.UTF8, "application/json"),
        "application/x-www-form-urlencoded" => new FormUrlEncodedContent(
              data as Dictionary<string, string> ?? throw new ArgumentException("Form data must be a Dictionary<string, string>")),
        _ => throw new NotSupportedException($"Content type '{contentType}' is not supported.")
      };
    }


    private static Dictionary<string, string> ToQueryParams(object obj)
    {
      var dict = new Dictionary<string, string>();

      if (obj == null) return dict;

      // Only public properties are read, and each value is turned to text with ToString, so nested
      // objects appear as their ToString text.
      var properties = obj.GetType().GetProperties();
      foreach (var prop in properties)
      {
        var value = prop.GetValue(obj);
        if (value != null)
          dict[prop.Name] = value.ToString();
      }

      return dict;
    }

    private static async Task<ApiResponse<T>> BuildResponse<T>(HttpResponseMessage response)
    {
      // LogResponse may already have read this body. SendAsync buffers the content by default, so
      // it can be read again here.
      var raw = await response.Content.ReadAsStringAsync();

      var result = new ApiResponse<T>
      {
        StatusCode = (int)response.StatusCode,
        IsSuccess = response.IsSuccessStatusCode,
        RawContent = raw,
        Status = MapStatusCode((int)response.StatusCode)
      };

      // A body that fails to deserialize is ignored and Result stays default(T). When T is string,
      // the raw body is returned whatever the status, so the caller must check IsSuccess.
      if (response.IsSuccessStatusCode && typeof(T) != typeof(string))
      {
        try
        {
          var options = new JsonSerializerOptions
          {
            PropertyNameCaseInsensitive = true
          };
          result.Result = JsonSerializer.Deserialize<T>(raw, options);

        }
        catch
        {
          // Do nothing
        }
      }
      else if (typeof(T) == typeof(string))
      {
        result.Result = (T)(object)raw;
      }

      // Coba parse ValidationErrors kalau status = BadRequest
      if (result.Status == ApiStatus.BadRequest)
      {
        try
        {
          using var doc = JsonDocument.Parse(raw);
          // The body is expected as an "errors" object that maps each field to an array of
          // messages. For example, {"errors":{"Name":["Required","Too short"]}} produces two
          // ValidationErrors for Name. If the shape does not match, parsing stops, and entries
          // already added are kept.
          if (doc.RootElement.TryGetProperty("errors", out var errorsElement))
          {
            result.ValidationErrors = [];

            foreach (var field in errorsElement.EnumerateObject())
            {
              var fieldName = field.Name;
              foreach (var msg in field.Value.EnumerateArray())
              {
                result.ValidationErrors.Add(new ValidationError
                {
                  Field = fieldName,
                  Message = msg.GetString() ?? string.Empty
                });
              }
            }
          }
        }
        catch
        {
          // Jangan throw, fallback aman
        }
      }

      // This runs for every response, including successes, so it is where the UI reacts to
      // failures.
      ApiStatusHandler.Handle(result);

      return result;
    }

    /// <summary>
    /// Only 200, 201 and 204 count as Success. Any other code, including other 2xx codes, maps to
    /// Error.
    /// </summary>
    private static ApiStatus MapStatusCode(int statusCode) => statusCode switch
    {
      200 or 201 or 204 => ApiStatus.Success,
      400 => ApiStatus.BadRequest,
      401 => ApiStatus.Unauthorized,
      403 => ApiStatus.Forbidden,
      404 => ApiStatus.NotFound,
      405 => ApiStatus.MethodNotAllowed,
      415 => ApiStatus.UnsupportedMedia,
      429 => ApiStatus.TooManyRequests,
      500 => ApiStatus.Error,
      _ => ApiStatus.Error
    };

    private static string BuildQueryString(Dictionary<string, string> queryParams)
    {
      var pairs = new List<string>();
      foreach (var kvp in queryParams)
      {
        var encodedKey = Uri.EscapeDataString(kvp.Key);
        // Values must not be null. ToQueryParams already leaves out nulls, but a dictionary passed
        // straight to GetAsync is not checked.
        var encodedValue = Uri.EscapeDataString(kvp.Value);
        pairs.Add($"{encodedKey}={encodedValue}");
      }
      return string.Join("&", pairs);
    }

    private static string BuildFullUrl(string endpoint, Dictionary<string, string> queryParams = null)
    {
      var baseUrl = Properties.Settings.Default.BaseAddress?.TrimEnd('/') ?? "";
      // Any endpoint that starts with "http" is used as an absolute URL. Otherwise, a base of
      // "srv/api/" and an endpoint of "/items" become "srv/api/items", because the slashes are
      // trimmed before one slash is placed between them.
      var url = endpoint.StartsWith("http", StringComparison.OrdinalIgnoreCase)
             ? endpoint
             : $"{baseUrl}/{endpoint.TrimStart('/')}";

      if (queryParams != null && queryParams.Count > 0)
      {
        url += "?" + BuildQueryString(queryParams);
      }

      return url;
    }

    /// <summary>
    /// When this is null, nothing is logged; it has to be set before requests are logged.
    /// </summary>
    public static Serilog.ILogger Logger { get; set; }

    private static void LogRequest(HttpRequestMessage request, object body)
    {
      // Logging problems are caught and written as warnings, so they never stop a request.
      if (Logger == null) return;

      try
      {
        var logObj = new
        {
          Method = request.Method.ToString(),
          Url = request.RequestUri?.ToString(),
          ContentType = request.Content?.Headers.ContentType?.ToString(),
          Body = body != null ? JsonSerializer.Serialize(body) : null,
        };

        Logger.Information("API Request: {@Request}", logObj);
      }
      catch (Exception ex)
      {
        Logger.Warning(ex, "Failed to log request");
      }
    }

    private static async Task LogResponse(HttpResponseMessage response)
    {
      if (Logger == null) return;

      try
      {
        int statusCode = (int)response.StatusCode;

        // Only these codes get their body logged as errors; 401, 429 and others are not logged.
        if (statusCode is 400 or 403 or 404 or 405 or 415 or 500)
        {
          var content = await response.Content.ReadAsStringAsync();
          Logger.Error("API Response Error {StatusCode}: {Response}", statusCode, content);
        }
      }
      catch (Exception ex)
      {
        Logger.Warning(ex, "Failed to log response");
      }
    }

  }

  public class KendoResponse<T>
  {
    public int Total { get; set; }
    /// <summary>
    /// This starts as an empty list, so Data stays non-null when the JSON leaves it out.
    /// </summary>
    public List<T> Data { get; set; } = [];
  }

  public class ApiResponse<T>
  {
    public int StatusCode { get; set; }
    public ApiStatus Status { get; set; }
    public bool IsSuccess { get; set; }

    public string RawContent { get; set; }

    public T Result { get; set; }
    /// <summary>
    /// This stays null unless the reply was a 400 whose body had an "errors" object.
    /// </summary>
    public List<ValidationError> ValidationErrors { get; set; }
  }
}

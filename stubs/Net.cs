// Stand-in for an outside library: the JSON web-service client (requests, responses, posting, monitoring).
// Only the members that the program calls; posts for real with HttpClient and Newtonsoft.Json.
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Cvte.Net.Http;
using Newtonsoft.Json;

namespace Cvte.Net.Http
{
	/// <summary>
	/// The address that a request class is posted to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RequestAttribute : Attribute
	{
		public RequestAttribute(string url)
		{
			Url = url;
		}

		public string Url { get; }
	}

	public abstract class JsonRequest
	{
	}

	public abstract class JsonResponse
	{
		/// <summary>
		/// What the server answered; 0 when it could not be reached.
		/// </summary>
		public HttpStatusCode StatusCode { get; internal set; }

		public virtual bool IsSuccessBusiness { get { return StatusCode == HttpStatusCode.OK; } }
	}
}

namespace Cvte.Net.WebServices
{
	public class WebService
	{
		private static readonly HttpClient Client = new HttpClient();

		/// <summary>
		/// Posts the request as JSON to its RequestAttribute's address and fills T from the answer's body.
		/// Where the server can't be reached, returns a T with no status instead of throwing.
		/// </summary>
		public async Task<T> PostAsync<T>(JsonRequest request) where T : JsonResponse, new()
		{
			var url = request.GetType().GetCustomAttribute<RequestAttribute>().Url;
			var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
			try
			{
				using (var answer = await Client.PostAsync(url, content).ConfigureAwait(false))
				{
					var response = JsonConvert.DeserializeObject<T>(await answer.Content.ReadAsStringAsync().ConfigureAwait(false)) ?? new T();
					response.StatusCode = answer.StatusCode;
					return response;
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
			{
				return new T();
			}
		}
	}
}

namespace Cvte.Net.WebServices.Monitors
{
	public interface IApiMonitorResponse
	{
		int MonitorCode { get; }

		string MonitorMsg { get; }
	}
}

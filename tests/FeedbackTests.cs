/*
 * Drives Feedback.Send against an HttpListener on this machine, and the three tests share that one
 * static listener. SendAnswered plays the server for a single request and returns what was posted.
 * The tests check the JSON fields and the address path of the post. They also check that the
 * answer's statusCode and message land in MonitorCode and MonitorMsg, and that an error status or
 * a stopped listener gives IsSuccessBusiness false rather than an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Cvte.Net.Http;
using Newtonsoft.Json.Linq;
using NsisHelper.Feedback_;
using Xunit;

namespace NsisHelper.Tests
{
	/// <summary>
	/// The feedback job, answered on this machine: the http_proxy setting points the request meant for
	/// FeedbackRequest's fixed address at a listener here.
	/// </summary>
	public class FeedbackTests
	{
		/// <summary>
		/// Used only to compare the path that the request arrives with.
		/// </summary>
		private static readonly Uri Address = new Uri(typeof(FeedbackRequest).GetCustomAttribute<RequestAttribute>().Url);
		private static readonly HttpListener Listener = new HttpListener();

		static FeedbackTests()
		{
			// Binding to port 0 lets the system pick a free port. The probe is stopped at once so
			// that HttpListener can take that port.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// The wildcard host is needed because the proxied request still names the fixed
			// address's host, not 127.0.0.1.
			Listener.Prefixes.Add($"http://*:{port}/");
			Listener.Start();
			Environment.SetEnvironmentVariable("http_proxy", $"http://127.0.0.1:{port}/");
		}

		/// <summary>
		/// Sends feedback, answers it with the status and body, and gives back the response and the request
		/// as it arrived.
		/// </summary>
		private static async Task<(FeedbackResponse, HttpListenerRequest, JObject)> SendAnswered(HttpStatusCode status, string answer)
		{
			// Send is started without awaiting it, so the request is in flight while the listener
			// waits. Awaiting it first would hang, since nothing would answer.
			var sent = Feedback.Send(UninstallType.UninstallNotFreindly, "too few features", "12345");
			var context = await Listener.GetContextAsync();
			var body = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
			context.Response.StatusCode = (int)status;
			var bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			// Closing the response completes the answer, which lets the sent task finish.
			context.Response.Close();
			return (await sent, context.Request, body);
		}

		[Fact]
		public async Task Send_PostsTheFeedbackAndReadsTheAnswer()
		{
			var (response, request, body) = await SendAnswered(HttpStatusCode.OK, "{\"statusCode\":7,\"message\":\"received\"}");

			Assert.Equal("POST", request.HttpMethod);
			Assert.Equal(Address.AbsolutePath, request.Url.AbsolutePath);
			// Comparing against a fresh request's SystemCode keeps the test independent of the
			// value the class fixes.
			Assert.Equal(new FeedbackRequest(UninstallType.None, null, null).SystemCode, (string)body["systemCode"]);
			// The value is 3 because both a reason and a contact were given.
			Assert.Equal(3, (int)body["detailed"]);
			var reason = Assert.Single((JArray)body["vos"]);
			Assert.Equal((int)UninstallType.UninstallNotFreindly, (int)reason["type"]);
			Assert.Equal("too few features", (string)reason["reason"]);
			Assert.Equal("12345", (string)body["qq"]);
			// The body's statusCode feeds MonitorCode, which is separate from the HTTP StatusCode.
			Assert.Equal(7, response.MonitorCode);
			Assert.Equal("received", response.MonitorMsg);
			Assert.True(response.IsSuccessBusiness);
		}

		[Fact]
		public async Task Send_ErrorStatus_IsNoSuccessButKeepsTheBody()
		{
			var (response, _, _) = await SendAnswered(HttpStatusCode.InternalServerError, "{\"statusCode\":9,\"message\":\"failed\"}");

			Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
			Assert.False(response.IsSuccessBusiness);
			Assert.Equal("failed", response.MonitorMsg);
		}

		[Fact]
		public async Task Send_ServerUnreachable_ReturnsNoStatusInsteadOfThrowing()
		{
			// Stopping the listener makes the connection fail. Restarting it in finally keeps the
			// shared listener usable by the other tests.
			Listener.Stop();
			FeedbackResponse response;
			try
			{
				response = await Feedback.Send(UninstallType.UninstallAfterException, "crashes", null);
			}
			finally
			{
				Listener.Start();
			}

			// The value is 0 because the unreachable path returns a new response whose status was
			// never set.
			Assert.Equal(0, (int)response.StatusCode);
			Assert.False(response.IsSuccessBusiness);
		}
	}
}

/*
 * Maps the reply's statusCode and message fields. A reply counts as a business success only when
 * the HTTP status is 200 OK, and its code and message are exposed to the API monitor.
 */
using Cvte.Net.WebServices.Monitors;
using System.Net;
using System.Runtime.Serialization;

namespace NsisHelper.Feedback_
{
	[DataContract]
	public class FeedbackResponse : Cvte.Net.Http.JsonResponse, IApiMonitorResponse
	{
		[DataMember(Name = "statusCode")]
		public int Code { get; set; } = 0;

		[DataMember(Name = "message")]
		public string Message { get; set; }

		public override bool IsSuccessBusiness { get { return base.StatusCode == HttpStatusCode.OK; } }

		public int MonitorCode { get { return this.Code; } }

		public string MonitorMsg { get { return this.Message; } }
	}
}

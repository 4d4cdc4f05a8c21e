/*
 * Builds a FeedbackRequest from the uninstall type, reason and contact text, posts it with a new
 * WebService and returns the parsed FeedbackResponse asynchronously.
 */
using Cvte.Net;
using Cvte.Net.WebServices;
using System;
using System.Threading.Tasks;

namespace NsisHelper.Feedback_
{
	/// <summary>
	/// 反馈
	/// </summary>
	public static class Feedback
	{
		public static async Task<FeedbackResponse> Send(UninstallType uninstallType, string reason, string contactWay)
		{
			var feedbackRequestInfo = new FeedbackRequest(uninstallType, reason, contactWay);
			return await new WebService().PostAsync<FeedbackResponse>(feedbackRequestInfo);
		}
	}
}

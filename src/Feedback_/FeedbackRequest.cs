/*
 * Describes the JSON body posted to the uninstall-reason endpoint named in the Request attribute.
 * The constructor fills Detailed, the reason list and the contact only when the type is not None.
 */
using Cvte.Net.WebServices.Monitors;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace NsisHelper.Feedback_
{
	[Cvte.Net.Http.RequestAttribute("http://statistic.vendor.example/stat/api/v1/uninstaller/userUninstallReasons")]
	[DataContract]
	public class FeedbackRequest : Cvte.Net.Http.JsonRequest
	{
		//0是没填详细原因和QQ或微信 1是没填QQ或微信 2是没填原因或运营操作 3是完全填写了
		[DataMember(Name = "detailed")]
		public int Detailed { get; set; } = 0;
		[DataMember(Name = "systemCode")]
		public string SystemCode { get; } = "EasiNote5";
		[DataMember(Name = "vos")]
		public List<UnistallReason> ReasonList { get; set; }
		[DataMember(Name = "qq")]
		public string ContactWay { get; set; }

		/// <summary>
		/// With UninstallType.None, ReasonList and ContactWay stay null and Detailed stays 0.
		/// </summary>
		public FeedbackRequest(UninstallType uninstallType, string reason, string contactWay)
		{
			if (uninstallType != UninstallType.None)
			{
				//如果填写了原因
				if (!string.IsNullOrEmpty(reason))
				{
					// Later checks overwrite earlier ones. A reason alone gives 1, a contact alone
					// gives 2, both give 3, and neither leaves 0.
					Detailed = 1;
				}

				//如果填写了联系方式
				if (!string.IsNullOrEmpty(contactWay))
				{
					Detailed = 2;
				}

				//如果原因和联系方式都填写了
				if (!string.IsNullOrEmpty(reason) && !string.IsNullOrEmpty(contactWay))
				{
					Detailed = 3;
				}
				ReasonList = new List<UnistallReason> {new UnistallReason ( uninstallType, reason)};
				ContactWay = contactWay;
			}
		}
	}
}

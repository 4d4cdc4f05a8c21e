using System.Runtime.Serialization;

namespace NsisHelper.Feedback_
{
	/// <summary>
	/// One entry of the request's "vos" list: the chosen option and the reason text.
	/// </summary>
	[DataContract]
	public class UnistallReason
	{
		[DataMember(Name = "type")]
		public int Type { get; set; }

		[DataMember(Name = "reason")]
		public string Reason { get; set; }

		public UnistallReason(UninstallType uninstallType, string reason)
		{
			Type = (int)uninstallType;
			Reason = reason;
		}
	}
}

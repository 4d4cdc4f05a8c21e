/*
 * Checks how FeedbackRequest's constructor maps the chosen option, reason and contact into
 * Detailed, ReasonList and ContactWay.
 */
using NsisHelper.Feedback_;
using Xunit;

namespace NsisHelper.Tests
{
	public class FeedbackRequestTests
	{
		/// <summary>
		/// The cases expect Detailed to add 1 for a reason and 2 for a contact, with empty strings
		/// counted as not given, as the last case shows.
		/// </summary>
		[Theory]
		[InlineData("slow", null, 1)]
		[InlineData(null, "12345", 2)]
		[InlineData("slow", "12345", 3)]
		[InlineData("", "", 0)]
		public void Detailed_TellsWhatWasFilledIn(string reason, string contact, int detailed)
		{
			var request = new FeedbackRequest(UninstallType.UninstallAfterException, reason, contact);

			Assert.Equal(detailed, request.Detailed);
			Assert.Equal(reason, Assert.Single(request.ReasonList).Reason);
			Assert.Equal(contact, request.ContactWay);
		}

		/// <summary>
		/// With UninstallType.None, both inputs are dropped even when they are filled in.
		/// </summary>
		[Fact]
		public void NoneType_SendsNoReasonListAndNoContact()
		{
			var request = new FeedbackRequest(UninstallType.None, "slow", "12345");

			Assert.Equal(0, request.Detailed);
			Assert.Null(request.ReasonList);
			Assert.Null(request.ContactWay);
		}
	}
}

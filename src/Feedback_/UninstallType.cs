namespace NsisHelper.Feedback_
{
	/// <summary>
	/// The option that the user chose. Sent as its number in each UnistallReason.
	/// </summary>
	public enum UninstallType
	{
		None,
		UninstallNotFreindly,
		UninstallAfterException
	}
}

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Text of a visit's "status" element; EXPECTED, the default, is what a new visit is sent with.
	/// </summary>
	public enum VisitStatus
	{
		EXPECTED,
		IN_PROGRESS
	}
}

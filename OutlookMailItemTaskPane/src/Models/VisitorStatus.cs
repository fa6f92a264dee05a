namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Text of a visit visitor's "status" element.
	/// </summary>
	public enum VisitorStatus
	{
		EXPECTED,
		ARRIVED
	}
}

namespace Shipping.Validation
{
	/// <summary>
	/// MessageType
	/// </summary>
	public enum MessageType
	{
		/// <summary>
		/// Error, Warning and Info are stored as 0, 1 and 2.
		/// </summary>
		Error = 0,
		Warning = 1,
		Info = 2
	}

}

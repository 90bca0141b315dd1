namespace App.Data
{
	/// <summary>
	/// Holds no state, and its parameterless constructor does nothing.
	/// </summary>
	public class StreamChecks
	{
		public StreamChecks()
		{
		}
	}
}

using System;

namespace Intuit.Spc.Foundations.Portability
{
	/// <summary>
	/// The portable exception that wraps a .NET exception as its cause.
	/// </summary>
	[Serializable]
	public class SpcfIllegalArgumentException : Exception
	{
		#region CTORs

		/// <summary>
		/// Wraps the cause, which gives the message and becomes the inner exception.
		/// </summary>
		public SpcfIllegalArgumentException( Exception cause )
			: base( cause.Message, cause )
		{ }
		#endregion
	}
}

using System;

namespace Intuit.Spc.Foundations.Portability
{
	/// <summary>
	/// The portable exception that wraps a .NET exception as its cause, or carries a message.
	/// </summary>
	[Serializable]
	public class SpcfNullPointerException : Exception
	{
		#region CTORs

		/// <summary>
		/// Creates the exception with the given message.
		/// </summary>
		public SpcfNullPointerException( string message )
			: base( message )
		{ }

		/// <summary>
		/// Wraps the cause, which gives the message and becomes the inner exception.
		/// </summary>
		public SpcfNullPointerException( Exception cause )
			: base( cause.Message, cause )
		{ }
		#endregion
	}
}

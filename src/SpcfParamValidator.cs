using System;

namespace Intuit.Spc.Foundations.Portability
{
	/// <summary>
	/// Checks the parameters that are handed to the portable classes.
	/// </summary>
	public static class SpcfParamValidator
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Throws SpcfNullPointerException, naming the parameter, when the value is null.
		/// </summary>
		public static void CheckIsNotNull( object value, string name )
		{
			if (null == value)
			{
				throw new SpcfNullPointerException( "The parameter " + name + " is null." );
			}
		}
		#endregion
	}
}

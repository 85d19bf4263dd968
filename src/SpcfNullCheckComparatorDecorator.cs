using System.Collections.Generic;
using Intuit.Spc.Foundations.Portability;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// Compares with the element type's default comparer, and refuses to compare a null element.
	/// </summary>
	public class SpcfNullCheckComparatorDecorator<T> : IComparer<T>
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Compares the two elements; throws SpcfUnsupportedOperationException when either is null.
		/// </summary>
		public int Compare( T x, T y )
		{
			if (( null == x ) || ( null == y ))
			{
				throw new SpcfUnsupportedOperationException( "Null compare is not supported in portable sort/searching collection methods." );
			}
			return Comparer<T>.Default.Compare( x, y );
		}
		#endregion
	}
}

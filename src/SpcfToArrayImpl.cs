using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// Copies the elements of a portable collection into arrays, in iteration order.
	/// </summary>
	public static class SpcfToArrayImpl
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Returns a new object array of the elements.
		/// </summary>
		public static object[] ToArray<T>( SpcfCollection<T> collection )
		{
			return ToArray( new object[ collection.Size ], collection );
		}

		/// <summary>
		/// Copies the elements into the array and returns it when it is long enough, else into a
		/// new array of Size elements.
		/// </summary>
		public static E[] ToArray<E, T>( E[] arrayParam, SpcfCollection<T> collection )
		{
			E[] result = arrayParam;
			if (arrayParam.Length < collection.Size)
			{
				result = new E[ collection.Size ];
			}
			ISpcfIterator<T> iterator = collection.Iterator;
			for (int i = 0; iterator.HasNext(); i++)
			{
				result[ i ] = (E) (object) iterator.Next();
			}
			return result;
		}
		#endregion
	}
}

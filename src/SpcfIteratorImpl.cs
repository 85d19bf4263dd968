using System;
using System.Collections.Generic;
using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// The portable iterator over a .NET enumerator.
	/// </summary>
	public class SpcfIteratorImpl<T> : ISpcfIterator<T>
	{
		#region CTORs

		/// <summary>
		/// Creates the iterator over the enumerator, which is not yet moved.
		/// </summary>
		public SpcfIteratorImpl( IEnumerator<T> enumerator )
		{
			mEnumerator = enumerator;
		}
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// True if the iteration has more elements. The enumerator moves at most once until Next.
		/// </summary>
		public bool HasNext()
		{
			if (! mIsMoved)
			{
				mHasNext = mEnumerator.MoveNext();
				mIsMoved = true;
			}
			return mHasNext;
		}

		/// <summary>
		/// Returns the next element; throws InvalidOperationException past the end.
		/// </summary>
		public T Next()
		{
			if (! HasNext())
			{
				throw new InvalidOperationException( "The iteration has no more elements." );
			}
			mIsMoved = false;
			return mEnumerator.Current;
		}
		#endregion

		private readonly IEnumerator<T> mEnumerator;

		private bool mIsMoved;

		private bool mHasNext;
	}
}

using System;
using Intuit.Spc.Foundations.Portability.Reflect;

namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// The root of the portable collections: a counted group of elements that can be iterated.
	/// </summary>
	[Serializable]
	public abstract class SpcfCollection<T>
	{
		/// <summary>
		/// The count of the elements in the collection.
		/// </summary>
		public abstract int Size { get; }

		/// <summary>
		/// A read-only iterator over the elements of the collection.
		/// </summary>
		public abstract ISpcfIterator<T> Iterator { get; }

		/// <summary>
		/// The class objects of the type parameters, when a constructor is given them.
		/// </summary>
		protected SpcfClass[] mTypeParameters;
	}
}

using System;

namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// The portable array list: an ordered collection whose elements are reached by index.
	/// </summary>
	[Serializable]
	public abstract class SpcfArrayList<T> : SpcfCollection<T>
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Adds the object at the end of the list; true if the list changed.
		/// </summary>
		public abstract bool Add( T obj );

		/// <summary>
		/// Inserts the object at the index.
		/// </summary>
		public abstract void Add( int index, T obj );

		/// <summary>
		/// Adds every element of the collection at the end of the list; true if any was added.
		/// </summary>
		public abstract bool AddAll( SpcfCollection<T> collection );

		/// <summary>
		/// Returns a shallow copy of the list.
		/// </summary>
		public abstract SpcfArrayList<T> Clone();

		/// <summary>
		/// Returns the object at the index.
		/// </summary>
		public abstract T GetItem( int index );

		/// <summary>
		/// True if the list holds the object.
		/// </summary>
		public abstract bool Contains( T obj );

		/// <summary>
		/// The index of the object, or -1.
		/// </summary>
		public abstract int IndexOf( T obj );

		/// <summary>
		/// Removes the element at the index.
		/// </summary>
		public abstract void RemoveAt( int index );

		/// <summary>
		/// Removes every element.
		/// </summary>
		public abstract void Clear();

		/// <summary>
		/// Removes the first occurrence of the object; true if it was there.
		/// </summary>
		public abstract bool Remove( T obj );

		/// <summary>
		/// Replaces the element at the index.
		/// </summary>
		public abstract void SetItem( int index, T obj );

		/// <summary>
		/// Copies the elements into a new object array.
		/// </summary>
		public abstract object[] ToArray();

		/// <summary>
		/// Copies the elements into the given array when it is long enough, else into a new one.
		/// </summary>
		public abstract E[] ToArray<E>( E[] arrayParam );
		#endregion
	}
}

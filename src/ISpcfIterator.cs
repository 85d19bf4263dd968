namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// A read-only iterator over the elements of a portable collection.
	/// </summary>
	public interface ISpcfIterator<T>
	{
		/// <summary>
		/// True if the iteration has more elements.
		/// </summary>
		bool HasNext();

		/// <summary>
		/// Returns the next element of the iteration.
		/// </summary>
		T Next();
	}
}

/*
 * Runs the portable list through each of its operations on a few fruit names and prints every
 * result, while the two handlers attached first print each CollectionChanged action and
 * PropertyChanged text the changes raise. All steps share one list, so each printed value depends
 * on the steps before it.
 */
using System;
using Intuit.Spc.Foundations.Portability;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.PortabilitySpecific.Collections;

namespace Example
{
	/// <summary>
	/// The library's example: one list, each of its jobs, and the notifications that they raise.
	/// </summary>
	public static class Program
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Runs the example.
		/// </summary>
		public static void Main()
		{
			SpcfArrayList30Impl<string> list = new SpcfArrayList30Impl<string>();
			list.CollectionChanged += ( sender, e ) => Console.WriteLine( "  CollectionChanged: " + e.Action );
			list.PropertyChanged += ( sender, e ) => Console.WriteLine( "  PropertyChanged: " + e.PropertyName );

			Console.WriteLine( "Add(\"pear\") returned " + list.Add( "pear" ) );
			list.Add( 0, "apple" );
			Console.WriteLine( "Add(0, \"apple\") inserted; Size is " + list.Size );
			list.SetItem( 1, "plum" );
			// After the insert the list is apple, pear, so this replaces pear and IndexOf("pear")
			// then gives -1.
			Console.WriteLine( "SetItem(1, \"plum\"); GetItem(1) is " + list.GetItem( 1 ) );
			Console.WriteLine( "Contains(\"plum\") is " + list.Contains( "plum" ) + ", IndexOf(\"pear\") is " + list.IndexOf( "pear" ) );
			Console.WriteLine( "Remove(\"plum\") returned " + list.Remove( "plum" ) );

			SpcfArrayList30Impl<string> other = new SpcfArrayList30Impl<string>( new string[] { "fig", "kiwi" } );
			Console.WriteLine( "AddAll(fig, kiwi) returned " + list.AddAll( other ) );

			SpcfArrayList<string> clone = list.Clone();
			clone.RemoveAt( 0 );
			// The list keeps apple, fig, kiwi, so this prints Size 2 against 3.
			Console.WriteLine( "Clone, less its first element: Size " + clone.Size + "; the list still has " + list.Size );

			ISpcfIterator<string> iterator = list.Iterator;
			while (iterator.HasNext())
			{
				Console.WriteLine( "Iterator: " + iterator.Next() );
			}
			Console.WriteLine( "ToArray(): " + string.Join( ", ", list.ToArray() ) );
			// A zero-length array is too short, so a new array is filled and returned.
			Console.WriteLine( "ToArray(new string[0]): " + string.Join( ", ", list.ToArray( new string[ 0 ] ) ) );

			try
			{
				// Index Size, 3 here, is one past the last element.
				list.GetItem( list.Size );
			}
			catch (SpcfIndexOutOfBoundsException e)
			{
				Console.WriteLine( "GetItem(Size) gave " + e.GetType().Name + ": " + e.Message );
			}

			list.Clear();
			Console.WriteLine( "Clear(); Size is " + list.Size );
		}
		#endregion
	}
}

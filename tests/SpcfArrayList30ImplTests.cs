using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Intuit.Spc.Foundations.Portability;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Reflect;
using Intuit.Spc.Foundations.PortabilitySpecific.Collections;
using Xunit;

namespace Portability.Tests
{
	/// <summary>
	/// One test for each job of the list, with the error paths that the job rests on.
	/// </summary>
	public class SpcfArrayList30ImplTests
	{
		#region PUBLIC METHODS

		/// <summary>
		/// A new list is empty; a bad capacity or a null wrapped list is refused; Specific is the wrapped list.
		/// </summary>
		[Fact]
		public void Creating()
		{
			Assert.Equal( 0, new SpcfArrayList30Impl<string>().Size );
			Assert.Throws<SpcfIllegalArgumentException>( () => new SpcfArrayList30Impl<string>( -1 ) );
			Assert.Throws<SpcfIllegalArgumentException>( () => new SpcfArrayList30Impl<string>( -1, new SpcfClass( typeof( string ) ) ) );
			IList<string> items = new List<string> { "a", "b" };
			SpcfArrayList30Impl<string> list = new SpcfArrayList30Impl<string>( items );
			Assert.Equal( "b", list.GetItem( 1 ) );
			Assert.Same( items, list.Specific );
			Assert.Same( items, list.ToSpecific() );
			Assert.Throws<SpcfNullPointerException>( () => new SpcfArrayList30Impl<string>( (IList<string>) null ) );
		}

		/// <summary>
		/// Add appends; Add at an index inserts; a bad index or a read-only list is refused.
		/// </summary>
		[Fact]
		public void Adding()
		{
			SpcfArrayList30Impl<string> list = new SpcfArrayList30Impl<string>();
			Assert.True( list.Add( "b" ) );
			list.Add( 0, "a" );
			list.Add( 2, "c" );
			Assert.Equal( new object[] { "a", "b", "c" }, list.ToArray() );
			Assert.Throws<SpcfIndexOutOfBoundsException>( () => list.Add( -1, "x" ) );
			Assert.Throws<SpcfIndexOutOfBoundsException>( () => list.Add( 4, "x" ) );
			SpcfArrayList30Impl<string> readOnly = new SpcfArrayList30Impl<string>( new string[] { "a" } );
			Assert.Throws<SpcfUnsupportedOperationException>( () => readOnly.Add( 0, "x" ) );
		}

		/// <summary>
		/// AddAll appends in order, all or nothing.
		/// </summary>
		[Fact]
		public void AddAll()
		{
			SpcfArrayList30Impl<string> list = Make( "a" );
			Assert.True( list.AddAll( Make( "b", "c" ) ) );
			Assert.Equal( new object[] { "a", "b", "c" }, list.ToArray() );
			Assert.False( list.AddAll( new SpcfArrayList30Impl<string>() ) );
			Assert.Throws<SpcfNullPointerException>( () => list.AddAll( null ) );
			SpcfArrayList30Impl<string> noClone = new SpcfArrayList30Impl<string>( new List<string> { "a" } );
			Assert.Throws<SpcfUnsupportedOperationException>( () => noClone.AddAll( Make( "b" ) ) );
			Assert.Equal( new object[] { "a" }, noClone.ToArray() );
		}

		/// <summary>
		/// A clone holds the same elements and is independent of the original.
		/// </summary>
		[Fact]
		public void Clone()
		{
			SpcfArrayList30Impl<string> list = Make( "a", "b" );
			SpcfArrayList<string> clone = list.Clone();
			Assert.Equal( list.ToArray(), clone.ToArray() );
			clone.Add( "c" );
			Assert.Equal( new object[] { "a", "b" }, list.ToArray() );
		}

		/// <summary>
		/// GetItem reads and SetItem replaces by index; a bad index is refused.
		/// </summary>
		[Fact]
		public void GetItemAndSetItem()
		{
			SpcfArrayList30Impl<string> list = Make( "a", "b" );
			list.SetItem( 1, "c" );
			Assert.Equal( "c", list.GetItem( 1 ) );
			Assert.Throws<SpcfIndexOutOfBoundsException>( () => list.GetItem( 2 ) );
			Assert.Throws<SpcfIndexOutOfBoundsException>( () => list.SetItem( -1, "x" ) );
		}

		/// <summary>
		/// Contains and IndexOf find an element, a null element, or nothing.
		/// </summary>
		[Fact]
		public void ContainsAndIndexOf()
		{
			SpcfArrayList30Impl<string> list = Make( "a", null, "b" );
			Assert.True( list.Contains( "b" ) );
			Assert.Equal( 2, list.IndexOf( "b" ) );
			Assert.False( list.Contains( "z" ) );
			Assert.Equal( -1, list.IndexOf( "z" ) );
			Assert.True( list.Contains( null ) );
			Assert.Equal( 1, list.IndexOf( null ) );
		}

		/// <summary>
		/// RemoveAt, Remove and Clear; a bad index leaves the list as it was.
		/// </summary>
		[Fact]
		public void Removing()
		{
			SpcfArrayList30Impl<string> list = Make( "a", "b", "c", "d" );
			list.RemoveAt( 0 );
			Assert.True( list.Remove( "c" ) );
			Assert.Equal( new object[] { "b", "d" }, list.ToArray() );
			Assert.False( list.Remove( "z" ) );
			Assert.Throws<SpcfIndexOutOfBoundsException>( () => list.RemoveAt( 2 ) );
			Assert.Equal( new object[] { "b", "d" }, list.ToArray() );
			list.Clear();
			Assert.Equal( 0, list.Size );
		}

		/// <summary>
		/// Each change raises CollectionChanged and PropertyChanged as the list describes it.
		/// </summary>
		[Fact]
		public void Notifications()
		{
			SpcfArrayList30Impl<string> list = new SpcfArrayList30Impl<string>();
			List<NotifyCollectionChangedEventArgs> changes = new List<NotifyCollectionChangedEventArgs>();
			List<string> texts = new List<string>();
			list.CollectionChanged += ( sender, e ) => changes.Add( e );
			list.PropertyChanged += ( sender, e ) => texts.Add( e.PropertyName );
			SpcfArrayList30Impl<string> other = Make( "d", "e" );

			list.Add( "a" );
			list.Add( 0, "b" );
			list.SetItem( 1, "c" );
			list.RemoveAt( 0 );
			list.Remove( "c" );
			list.AddAll( other );
			list.Clear();

			Assert.Equal( new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Add
								, NotifyCollectionChangedAction.Replace, NotifyCollectionChangedAction.Remove
								, NotifyCollectionChangedAction.Remove, NotifyCollectionChangedAction.Add
								, NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Reset }
						, changes.Select( e => e.Action ) );
			Assert.Equal( "a", changes[ 0 ].NewItems[ 0 ] );
			Assert.Equal( "b", changes[ 1 ].NewItems[ 0 ] );
			Assert.Equal( 0, changes[ 1 ].NewStartingIndex );
			Assert.Equal( "c", changes[ 2 ].NewItems[ 0 ] );
			Assert.Equal( "a", changes[ 2 ].OldItems[ 0 ] );
			Assert.Equal( "b", changes[ 3 ].OldItems[ 0 ] );
			Assert.Equal( 0, changes[ 3 ].OldStartingIndex );
			Assert.Equal( "c", changes[ 4 ].OldItems[ 0 ] );
			Assert.Equal( 0, changes[ 4 ].OldStartingIndex );
			Assert.Equal( "d", changes[ 5 ].NewItems[ 0 ] );
			Assert.Equal( 0, changes[ 5 ].NewStartingIndex );
			Assert.Equal( "e", changes[ 6 ].NewItems[ 0 ] );
			Assert.Equal( 1, changes[ 6 ].NewStartingIndex );
			Assert.Equal( new[] { "An object is added.", "The position 0 is replaced.", "The position 1 is replaced by c."
								, "The old element at position 0 is removed.", "The element c is removed."
								, "The collection is cleared." }
						, texts );
		}

		/// <summary>
		/// The iterator visits every element in order and fails on a change to the list.
		/// </summary>
		[Fact]
		public void Iterator()
		{
			SpcfArrayList30Impl<string> list = Make( "a", "b" );
			ISpcfIterator<string> iterator = list.Iterator;
			Assert.True( iterator.HasNext() );
			Assert.True( iterator.HasNext() );
			Assert.Equal( "a", iterator.Next() );
			Assert.Equal( "b", iterator.Next() );
			Assert.False( iterator.HasNext() );
			Assert.Throws<InvalidOperationException>( () => iterator.Next() );

			ISpcfIterator<string> changed = list.Iterator;
			changed.Next();
			list.Add( "c" );
			Assert.Throws<InvalidOperationException>( () => changed.HasNext() );
		}

		/// <summary>
		/// ToArray copies to a new object array, or to the given typed array when it is long enough.
		/// </summary>
		[Fact]
		public void ToArray()
		{
			SpcfArrayList30Impl<string> list = Make( "a", "b" );
			Assert.Equal( new object[] { "a", "b" }, list.ToArray() );
			string[] longEnough = new string[ 3 ];
			Assert.Same( longEnough, list.ToArray( longEnough ) );
			Assert.Equal( new[] { "a", "b", null }, longEnough );
			Assert.Equal( new[] { "a", "b" }, list.ToArray( new string[ 1 ] ) );
		}

		/// <summary>
		/// The default storage sorts and searches, refusing null compares.
		/// </summary>
		[Fact]
		public void SortAndBinarySearch()
		{
			SpcfArrayList30Impl<string> list = Make( "c", "a", "b" );
			Invoke( list.Specific, "Sort" );
			Assert.Equal( new object[] { "a", "b", "c" }, list.ToArray() );
			Assert.Equal( 1, Invoke( list.Specific, "BinarySearch", "b" ) );

			list.Add( null );
			TargetInvocationException sort = Assert.Throws<TargetInvocationException>( () => Invoke( list.Specific, "Sort" ) );
			Assert.IsType<SpcfUnsupportedOperationException>( sort.InnerException.InnerException );
			SpcfArrayList30Impl<string> onlyNull = Make( (string) null );
			TargetInvocationException search = Assert.Throws<TargetInvocationException>( () => Invoke( onlyNull.Specific, "BinarySearch", "a" ) );
			Assert.IsType<SpcfUnsupportedOperationException>( search.InnerException );
		}
		#endregion

		#region PRIVATE METHODS

		private static SpcfArrayList30Impl<string> Make( params string[] items )
		{
			SpcfArrayList30Impl<string> list = new SpcfArrayList30Impl<string>();
			foreach (string item in items)
			{
				list.Add( item );
			}
			return list;
		}

		private static object Invoke( IList<string> list, string name, params object[] args )
		{
			// The default storage's Sort and BinarySearch are reached the way Clone is called.
			return list.GetType().InvokeMember( name, BindingFlags.InvokeMethod, null, list, args );
		}
		#endregion
	}
}

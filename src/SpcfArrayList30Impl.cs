using System;
using Intuit.Spc.Foundations.Portability;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.Portability.Reflect;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Reflection;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Collections
{
	[Serializable]
	public class SpcfArrayList30Impl<T>
		: SpcfArrayList<T>
		, INotifyCollectionChanged
		, INotifyPropertyChanged
	{
		#region PUBLIC EVENTS
		public event PropertyChangedEventHandler PropertyChanged;

		public event NotifyCollectionChangedEventHandler CollectionChanged;
		#endregion

		#region CTORs
		public SpcfArrayList30Impl( int initialCapacity )
		{
			try
			{
				// A negative capacity makes the list throw ArgumentOutOfRangeException, which is
				// rethrown as the portable argument exception.
				mThirdPartyList = new SpcfInternalListImpl<T>( initialCapacity );
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException( e );
			}
		}

		public SpcfArrayList30Impl( int initialCapacity, SpcfClass typeParam )
		{
			try
			{
				// The type parameter is stored before the list is created. If creation fails, the
				// object is never returned anyway.
				mTypeParameters = new SpcfClass[] { typeParam };
				mThirdPartyList = new SpcfInternalListImpl<T>( initialCapacity );
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException( e );
			}
		}

		/// <summary>
		/// The parameter-less constructor of ArrayList.
		/// Constructs an ArrayList with the default capacity.
		/// </summary>
		public SpcfArrayList30Impl()
		{
			// The default capacity is 10. Capacity only presizes storage; Size starts at 0.
			mThirdPartyList = new SpcfInternalListImpl<T>( 10 );
		}

		public SpcfArrayList30Impl( SpcfClass typeParam )
		{
			mTypeParameters = new SpcfClass[] { typeParam };
			mThirdPartyList = new SpcfInternalListImpl<T>( 10 );
		}

		public SpcfArrayList30Impl( IList<T> thirdPartyList )
		{
			// A null list throws here, so mThirdPartyList is never null afterwards.
			SpcfParamValidator.CheckIsNotNull( thirdPartyList, "thirdPartyList" );
			// The given list is wrapped without copying. Changes made directly to it raise no
			// notifications.
			mThirdPartyList = thirdPartyList;
		}
		#endregion

		#region PUBLIC METHODS

		public IList<T> ToSpecific()
		{
			return mThirdPartyList;
		}

		/// <summary>
		/// This is the live storage, not a copy. Edits through it bypass the notifications.
		/// </summary>
		public IList<T> Specific { get { return mThirdPartyList; } } 

		#endregion

		#region : INTERNAL LIST TYPE :

		/// <summary>
		/// The internal list type used as the default storage. It supports cloning
		/// and null-checked searching and sorting.
		/// </summary>
		[Serializable]
		private class SpcfInternalListImpl<S> : List<S>, ICloneable
		{
			#region CTORs

			internal SpcfInternalListImpl()
			{ }

			internal SpcfInternalListImpl( int initialCapacity )
				: base( initialCapacity )
			{ }

			internal SpcfInternalListImpl( IEnumerable<S> e )
				: base( e )
			{ }
			#endregion

			#region PUBLIC METHODS

			public int BinarySearch( S item )
			{
				CheckAndThrowForOneItemNullCompare();
				// Every comparison goes through the null-checking decorator, not the element
				// type's default comparer.
				return base.BinarySearch( item, new SpcfNullCheckComparatorDecorator<S>() );
			}

			public void Sort()
			{
				base.Sort( new SpcfNullCheckComparatorDecorator<S>() );
			}
			#endregion

			#region ICloneable implementation

			public object Clone()
			{
				// The copy constructor copies the element references into a new list. Later adds
				// or removes on either list do not affect the other.
				return new SpcfInternalListImpl<S>( this );
			}
			#endregion ICloneable implementation

			#region PRIVATE METHODS

			private void CheckAndThrowForOneItemNullCompare()
			{
				// A search over a list whose only element is null is refused up front. Value types
				// can never be null, so they skip the check.
				if (( 1 == Count )
						&& ( ! typeof( S ).IsValueType )
						&& ( null == this[ 0 ] )
						)
				{
					throw new SpcfUnsupportedOperationException( "Null compare is not supported in portable sort/searching collection methods." );
				}
			}
			#endregion
		}
		#endregion

		#region : PROPERTIES :

		/// <summary>
		/// Get the count of the items that are stored in the collection.
		/// </summary>
		public override int Size { get { return mThirdPartyList.Count; } }

		/// <summary>
		/// Return a SpcfIterator object for the collection. 
		/// The SpcfIterator object could be used to iterate the 
		/// collection, but cannot be used to modify the collection.
		/// </summary>
		public override ISpcfIterator<T> Iterator
		{
			get
			{
				// The iterator wraps the live enumerator. For the default list, changing the
				// collection while iterating makes the enumerator throw.
				return new SpcfIteratorImpl<T>( mThirdPartyList.GetEnumerator() );
			}
		}
		#endregion

		#region : PUBLIC METHODS :

		/// <summary>
		/// Adds the specified object at the end of the
		/// ArrayList.
		/// </summary>
		/// <param name="obj">
		/// The object to add to the ArrayList.
		/// </param>
		/// <returns>
		/// True if the object is added successfully;
		/// False if the collection is subject to limits
		///       so that no additional object can be added.
		/// </returns>
		public override bool Add( T obj )
		{
			bool result = false;
			// The count is compared before and after, so a wrapped list that silently ignores the
			// add returns false.
			int countBefore = mThirdPartyList.Count;

			mThirdPartyList.Add( obj );
			result = (mThirdPartyList.Count > countBefore);

			// Events are raised only after the list has changed, so handlers see the new state. If
			// a handler throws, the change is kept.
			if (null != CollectionChanged)
			{
				CollectionChanged( this, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Add, obj ) );
			}
			NotifyPropertyChanged( "An object is added." );
			return result;
		}

		/// <summary>
		/// Inserts the specified object into this ArrayList at the
		/// specified location.  The object is inserted before any
		/// previously element at the specified location.
		/// Copy all elements afterwards upwards.
		/// </summary>
		/// <param name="index">
		/// The index at which to insert.
		/// </param>
		/// <param name="obj">
		/// The object to add to the ArrayList.
		/// </param>
		/// <exception cref="SpcfIndexOutOfBoundsException">
		/// If the index is &lt; 0 or &gt; Size.
		/// </exception>
		/// <exception cref="SpcfUnsupportedOperationException">
		/// If insert an object is not supported by this collection.
		/// </exception>
		public override void Add( int index, T obj )
		{
			try
			{
				// Index equal to Size appends. Anything below 0 or above Size throws
				// ArgumentOutOfRangeException, which is mapped to the portable exception.
				mThirdPartyList.Insert( index, obj );

				if (null != CollectionChanged)
				{
					CollectionChanged( this
										, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Add
																			, obj
																			, index
																			)
										);
				}

				NotifyPropertyChanged( "The position " + index + " is replaced." );
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException( e );
			}
			catch (NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException( e );
			}
		}

		/// <summary>
		/// Add all of the elements in the specified collection
		/// to this collection.  The elements are added in the order they
		/// are returned from the collection's SpcfIterator.
		/// </summary>
		/// <param name="collection">
		/// The SpcfCollection whose elements are to be added to
		/// this collection.
		/// </param>
		/// <returns>
		/// True if all the elements are added to the collection;
		/// False otherwise.
		/// </returns>
		/// <exception cref="SpcfNullPointerException">
		/// if the specified collection is null.
		/// </exception>
		/// <exception cref="SpcfUnsupportedOperationException">
		/// If insert an object is not supported by this collection.
		/// </exception>
		public override bool AddAll( SpcfCollection<T> collection )
		{
			bool result = false;
			SpcfParamValidator.CheckIsNotNull( collection, "collection" );
			try
			{
				int start = mThirdPartyList.Count;
				// Clone always builds an SpcfArrayList30Impl, so this cast holds for lists cloned
				// through this class.
				SpcfArrayList30Impl<T> clone = (SpcfArrayList30Impl<T>) Clone();
				ISpcfIterator<T> iterator = collection.Iterator;
				SpcfParamValidator.CheckIsNotNull( iterator, "list iterator" );
				while (iterator.HasNext())
				{
					// Result becomes true once any single element is added, not only when all are
					// added. An empty source collection gives false.
					if (clone.Add( iterator.Next() ))
					{
						result = true;
					}
				}
				// The new items were added to a clone, and the field is switched over only here.
				// If the iterator throws partway, this list keeps its old contents, and no partial
				// change is reported. The field now points to a new list object, so any list
				// obtained earlier from Specific or ToSpecific no longer shows this collection's
				// contents.
				mThirdPartyList = clone.ToSpecific();
				if (null != CollectionChanged)
				{
					// One Add event for each added element, at its own index.
					for (int i = start; i < mThirdPartyList.Count; i++)
					{
						CollectionChanged( this, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Add, mThirdPartyList[ i ], i ) );
					}
				}
			}
			catch (NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException( e );
			}
			catch (NullReferenceException e)
			{
				throw new SpcfNullPointerException( e );
			}
			return result;
		}

		/// <summary>
		/// Return a copy of this collection.
		/// </summary>
		/// <returns>
		/// A copy of this collection.
		/// </returns>
		/// <exception cref="SpcfClassCastException">
		/// the actual type of the clone is not a pulished atribute
		/// </exception>
		/// <exception cref="SpcfUnsupportedOperationException">
		/// if the actual parameter type is not published
		/// </exception>
		public override SpcfArrayList<T> Clone()
		{
			IList<T> newList;
			try
			{
				// Clone is called by reflection, so any wrapped list type with a public
				// parameterless Clone works. The default internal list supplies one. A list type
				// without Clone becomes SpcfUnsupportedOperationException. A Clone that returns
				// something other than IList<T> becomes SpcfClassCastException.
				newList = (IList<T>) mThirdPartyList.GetType().InvokeMember( "Clone", BindingFlags.InvokeMethod
																		, null, mThirdPartyList
																		, new object[ 0 ]
																		);
			}
			catch (MissingMethodException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
			catch (TargetException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
			catch (AmbiguousMatchException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
			catch(InvalidCastException e)
			{
				throw new SpcfClassCastException (e);
			}
			// The copy is shallow. The new list holds the same element references as this one.
			return new SpcfArrayList30Impl<T>( newList );
		}

		/// <summary>
		/// Return the object at the specified index.
		/// </summary>
		/// <param name="index">
		/// The specified index.
		/// </param>
		/// <returns>
		/// The object at a specified position.
		/// </returns>
		/// <exception cref="SpcfIndexOutOfBoundsException">
		/// index are out of bounds.
		/// </exception>
		public override T GetItem( int index )
		{
			T itemFound = default( T );
			try
			{
				itemFound = mThirdPartyList[ index ];
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException( e );
			}
			return itemFound;
		}

		/// <summary>
		/// Search for an object inside the collection.
		/// </summary>
		/// <param name="obj">
		/// The object to check.
		/// </param>
		/// <returns>
		/// True if the object is in the collecton;
		/// False otherwise.
		/// </returns>
		public override bool Contains( T obj )
		{
			return mThirdPartyList.Contains( obj );
		}

		/// <summary>
		/// Return the index of a given object.
		/// </summary>
		/// <param name="obj">
		/// The object to be searched against.
		/// </param>
		/// <returns>
		/// The index of the element equal to the specified object;
		/// -1 if can not be found.
		/// </returns>
		public override int IndexOf( T obj )
		{
			return mThirdPartyList.IndexOf( obj );
		}

		/// <summary>
		/// Deletes an element from the collection.
		/// Removes the element at the specified position in this ArrayList.
		/// Shifts any subsequent elements to the left 
		/// (subtracts one from their indices).
		/// </summary>
		/// <param name="index">
		/// The position to be deleted.
		/// </param>
		/// <exception cref="SpcfIndexOutOfBoundsException">
		/// index are out of bounds.
		/// </exception>
		public override void RemoveAt( int index )
		{
			try
			{
				// The old item is read first so that the Remove event can carry it. An
				// out-of-range index throws here, before the list is changed.
				object obj = mThirdPartyList[ index ];
				mThirdPartyList.RemoveAt( index );

				if (null != CollectionChanged)
				{
					CollectionChanged( this
										, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Remove
																			, obj
																			, index
																			)
										);
				}

				NotifyPropertyChanged( "The old element at position " + index + " is removed." );
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException( e );
			}
		}

		/// <summary>
		/// Removes all elements from this ArrayList, leaving it empty.
		/// </summary>
		public override void Clear()
		{
			mThirdPartyList.Clear();

			if (null != CollectionChanged)
			{
				// Reset carries no items. Listeners must re-read the whole list.
				CollectionChanged( this, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Reset ) );
			}

			NotifyPropertyChanged( "The collection is cleared." );
		}

		/// <summary>
		/// Removes the first occurrence of the specified element from this list.
		/// </summary>
		/// <param name="obj">
		/// The object to remove.
		/// </param>
		/// <returns>
		/// True if the collection contains the specified element.
		/// </returns>
		public override bool Remove( T obj )
		{
			// The index is taken before removal, because the item cannot be located afterwards. It
			// is -1 when the item is absent, and no Remove event is raised in that case.
			int index = mThirdPartyList.IndexOf( obj );
			bool result = mThirdPartyList.Remove( obj );

			if (result && null != CollectionChanged)
			{
				CollectionChanged( this
									, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Remove
																		, obj, index
																		)
									);
			}

			if (null != obj)
			{
				NotifyPropertyChanged( "The element " + obj.ToString() + " is removed." );
			}
			else
			{
				NotifyPropertyChanged( "The element null is removed." );
			}
			return result;
		}

		/// <summary>
		/// Replaces the element at the specified position in 
		/// this ArrayList with the specified element.
		/// </summary>
		/// <param name="index">
		/// The index of the element to replace.
		/// </param>
		/// <param name="obj">
		/// The element to be stored at the specified position.
		/// </param>
		/// <exception cref="SpcfIndexOutOfBoundsException">
		/// index are out of bounds.
		/// </exception>
		public override void SetItem( int index, T obj )
		{
			try
			{
				// The old value is read before overwriting so that the Replace event can report
				// both values. A bad index throws before anything changes.
				object oldObj = mThirdPartyList[ index ];
				mThirdPartyList[ index ] = obj;

				if (null != CollectionChanged)
				{
					CollectionChanged( this
										, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Replace
																			, obj
																			, oldObj
																			)
										);
				}

				string objString;
				// A null element has no ToString, so it is written as empty text in the message.
				if (null != obj)
				{
					objString = obj.ToString();
				}
				else
				{
					objString = null;
				}
				NotifyPropertyChanged( "The position " + index + " is replaced by "
										+ objString + "."
										);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException( e );
			}
		}

		/// <summary>
		/// Copies an array from the elements of the ArrayList.
		/// </summary>
		/// <returns>
		/// An array with a copy of the elements of the ArrayList.
		/// </returns>
		public override object[] ToArray()
		{
			return SpcfToArrayImpl.ToArray( this );
		}

		/// <summary>
		/// Copies an array from the elements of the ArrayList.
		/// </summary>
		/// <param name="arrayParam">
		/// The array that will be returned if its size
		/// is large enough to fill with the ArrayList.
		/// </param>
		/// <returns>
		/// An array with a copy of the elements of the ArrayList.
		/// </returns>
		public override E[] ToArray<E>( E[] arrayParam )
		{
			return SpcfToArrayImpl.ToArray( arrayParam, this );
		}
		#endregion

		#region : PRIVATE METHODS :

		/// <summary>
		/// The text goes into PropertyName, so listeners receive a description of the change rather
		/// than the name of a property.
		/// </summary>
		private void NotifyPropertyChanged( String info )
		{
			if (null != PropertyChanged)
			{
				PropertyChanged( this, new PropertyChangedEventArgs( info ) );
			}
		}


		#endregion

		/// <summary>
		/// This is set by every constructor and replaced by AddAll. It is never null after
		/// construction.
		/// </summary>
		protected IList<T> mThirdPartyList;
	}
}

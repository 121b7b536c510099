using System;
using System.Collections;
using System.ComponentModel;
using RENMETIX.Common;

namespace RENMETIX.Common.Collections
{
	/// <summary>
	/// Provides the abstract base for a strongly typed collection.
	/// </summary>
	public abstract class C3CollectionBase : CollectionBase, ISortable
	{ // C3CollectionBase (class definition)...


		/// <summary>
		/// Private fields
		/// </summary>
		private const string SORTCOLUMN = "";
		/// <summary>
		/// Parsed into _sortorder below and reused by the DefaultValue attribute on SortOrder, so
		/// the designer default and the initial value stay the same.
		/// </summary>
		private const string SORTORDER = "Ascending";
		private const string C3CATEGORY = "RENMETIX Custom";
		private string			_sortcolumn = SORTCOLUMN;		
		private SortOrders	_sortorder = (SortOrders)Enum.Parse(typeof(SortOrders), SORTORDER);
		/// <summary>
		/// Stays null until a derived class or a caller sets it, and Sort throws a C3Exception
		/// while it is null.
		/// </summary>
		private Type			_sortobjecttype = null;

//----------------------------------------------- CollectionBase Event Wrapper Implementations -------------------------------	
		#region CollectionBase Events
			
		/// <summary>
		/// Occurs when the collection completes a Clear method call.
		/// </summary>
		public event EventHandler	ClearComplete;
		/// <summary>
		/// Occurs when the collection is about to execute a Clear method call.
		/// </summary>
		public event EventHandler	ClearStart;
		/// <summary>
		/// Occurs when the contents of the collection change.
		/// </summary>
		public event C3CollectionBaseChangedEventHandler CollectionChanged;
		/// <summary>
		/// Occurs when the collection completes a insert of an item.
		/// </summary>
		public event C3CollectionBaseChangedEventHandler	InsertComplete;
		/// <summary>
		/// Occurs when the collection is about to insert an item.
		/// </summary>
		public event C3CollectionBaseChangedEventHandler	InsertStart;
		/// <summary>
		/// Occurs when the collection completes a Remove method call.
		/// </summary>
		public event C3CollectionBaseChangedEventHandler	RemoveComplete;
		/// <summary>
		/// Occurs when the collection is about to execute a Remove method call.
		/// </summary>
		public event C3CollectionBaseChangedEventHandler	RemoveStart;
		/// <summary>
		/// Occurs when the contents of the collection change.
		/// </summary>
		public event C3CollectionBaseSetEventHandler	SetComplete;
		/// <summary>
		/// Occurs when the collection is about to change its contents.
		/// </summary>
		public event C3CollectionBaseSetEventHandler	SetStart;
		/// <summary>
		/// Occurs when CollectionBase.SetItem is called.
		/// </summary>
		public event C3CollectionBaseValidateEventHandler	Validate;
		/// <summary>
		/// Occurs when collection completes sort action.
		/// </summary>
		public event EventHandler Sorted; 
		#endregion





		/// <summary>
		/// Gets or sets the class property by which this collection is to be sorted. This should be a public property of this collection.
		/// </summary>
		[
			Localizable(true), 
			DefaultValue(SORTCOLUMN), 
			Category(C3CATEGORY),
			Description("Column to be sorted - this should be a public property of the Class.")
		]
		public string SortColumn
		{
			get { return _sortcolumn; }
			set { _sortcolumn = value; }
		} // SortColumn (Property)...


		/// <summary>
		/// Get or set the sort order on which to sort the collection.
		/// </summary>
		[
		Localizable(true), 
		DefaultValue(typeof(SortOrders), SORTORDER), 
		Category(C3CATEGORY),
		Description("Sorting order.")
		]
		public SortOrders SortOrder
		{
			get{ return _sortorder; }
			set{ _sortorder = value; }
		} // SortOrder (Property)...


		/// <summary>
		/// Gets or sets the type of the object in this collection
		/// </summary>
		[
		Localizable(true), 
		Category(C3CATEGORY),
		Description("Type of the object to be compared.")
		]
		public Type SortObjectType
		{
			get{ return _sortobjecttype; }
			set{ _sortobjecttype = value; }
		} // SortObjectType (Property)...


		/// <summary>
		/// Performs a sort on all objects in this collection
		/// </summary>
		public void Sort()
		{ // Sort (Method)...
			try
			{ // try...
				// Both checks run before any comparer is built. An unconfigured collection fails
				// with a C3Exception naming the missing property, and the list is left unchanged.
				if(_sortcolumn == string.Empty) 
				{ 
					throw new C3Exception(Msgs.SORT_PROPERTY_NOTSET, "SortColumn"); 
				}
				
				if(_sortobjecttype == null) 
				{ 
					throw new C3Exception(Msgs.SORT_PROPERTY_NOTSET, "SortObjectType");
				}

				IGenericComparer comparer = new C3GenericComparer(); 
				comparer.SortObjectType = this.SortObjectType; 
				comparer.SortColumn = this.SortColumn; 
				comparer.SortOrder = this.SortOrder;  		
								
				// ArrayList.Sort is not stable, so items that compare equal may change their
				// relative order. Sorting the inner list raises no insert, remove or set events;
				// only Sorted and CollectionChanged report it.
				InnerList.Sort(comparer); 

				// Raised only after a successful sort, since any exception skips it.
				this.OnSorted();
			}
			catch(C3Exception) 
			{ 
				// C3Exception is rethrown as it is, so the configuration errors above reach the
				// caller unchanged.
				throw; 
			}
			catch(Exception ex) 
			{ 
				// ArrayList.Sort wraps comparer failures in InvalidOperationException. Up to two
				// levels of InnerException are peeled off so the caller sees the underlying cause.
				if(ex.InnerException == null) 
				{ 
					throw ex; 
				}
				else if(ex.InnerException.InnerException == null) 
				{ 
					throw ex.InnerException; 
				}
				else 
				{ 
					throw ex.InnerException.InnerException; 
				}
			}
		} // Sort (Method)...

		/// <summary>
		/// The column and order are stored, so later calls to Sort() reuse them. SortObjectType
		/// must already be set.
		/// </summary>
		public void Sort(string PropertyName, SortOrders Order)
		{
			_sortcolumn = PropertyName;
			_sortorder = Order;
			this.Sort();
		}


		/// <summary>
		/// Performs additional custom processes before clearing the contents of the C3CollectionBase.
		/// </summary>
		protected override void OnClear()
		{ // OnClear (Event)...
			// Each hook raises its specific event first, then CollectionChanged with the matching
			// event type.
			if(this.ClearStart != null) 
			{ 
				this.ClearStart(this, EventArgs.Empty); 
			}

			// Clear does not work per item, so CollectionChanged gets index -1 and a null value.
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(-1, null, C3CollectionBaseChangedEventArgs.EventTypes.ClearStart));
		} // OnClear (Event)... 

		
		/// <summary>
		/// Performs additional custom processes when clearing the contents of the C3CollectionBase instance.
		/// </summary>
		protected override void OnClearComplete() 
		{ // OnClearComplete (Event)...
			if(this.ClearComplete != null) 
			{ 
				this.ClearComplete(this, EventArgs.Empty); 
			}
			
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(-1, null, C3CollectionBaseChangedEventArgs.EventTypes.ClearComplete));
		} // OnClearComplete (Event)... 


		/// <summary>
		/// Performs additional custom processes before inserting a new element into the C3CollectionBase instance.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{ // OnInsert (Event)...
			// Called before the item is stored, so a handler that throws aborts the insert.
			if(this.InsertStart != null) 
			{ 
				this.InsertStart(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.InsertStart)); 
			}

			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.InsertStart));			
		} // OnInsert (Event)... 


		/// <summary>
		/// Performs additional custom processes after inserting a new element into the C3CollectionBase instance.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{ // OnInsertComplete (Event)...
			// If a handler throws here, CollectionBase removes the item it just inserted and
			// rethrows.
			if(this.InsertComplete != null) 
			{ 
				this.InsertComplete(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.InsertComplete)); 
			}
			
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.InsertComplete));			
		} // OnInsertComplete (Event)... 


		/// <summary>
		/// Performs additional custom processes before removing an element from the C3CollectionBase instance.
		/// </summary>
		protected override void OnRemove(int index, object value)
		{ // OnRemove (Event)...
			if(this.RemoveStart != null) 
			{ 
				this.RemoveStart(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.RemoveStart)); 
			}
			
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.RemoveStart));								
		} // OnRemove (Event)... 

		
		/// <summary>
		/// Performs additional custom processes after removing an element from the C3CollectionBase instance.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{ // OnRemoveComplete (Event)...
			// If a handler throws here, CollectionBase puts the removed item back at index and
			// rethrows.
			if(this.RemoveComplete != null) 
			{ 
				this.RemoveComplete(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.RemoveComplete)); 
			}
			
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(index, value, C3CollectionBaseChangedEventArgs.EventTypes.RemoveComplete));			
		} // OnRemoveComplete (Event)... 


	    /// <summary>
		/// Performs additional custom processes before setting a value in the C3CollectionBase instance.
		/// </summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{ // OnSet (Event)...
			if(this.SetStart != null) 
			{ 
				this.SetStart(this, new C3CollectionBaseSetEventArgs(index, oldValue, newValue));
			}

			// CollectionChanged carries the old value before the set and the new value after it.
			// Only SetStart and SetComplete carry both values.
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(index, oldValue, C3CollectionBaseChangedEventArgs.EventTypes.SetStart));						
		} // OnSet (Event)... 

		
		/// <summary>
		/// Performs additional custom processes after setting a value in the C3CollectionBase instance.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{ // OnSetComplete (Event)... 
			if(this.SetComplete != null) 
			{ 
				this.SetComplete(this, new C3CollectionBaseSetEventArgs(index, oldValue, newValue));
			}
			
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(index, newValue, C3CollectionBaseChangedEventArgs.EventTypes.SetComplete));									
		} // OnSetComplete (Event)... 


		/// <summary>
		/// Performs additional custom processes when validating a value.
		/// </summary>
		protected override void OnValidate(object value)
		{ // OnValidate (Event)...
			// CollectionBase calls OnValidate before every insert, remove and set.
			// CollectionChanged therefore also sends a Validate notification, with index -1, ahead
			// of each of them. A handler may throw to reject the value before anything changes.
			if(this.Validate != null) 
			{ 
				this.Validate(this, new C3CollectionBaseValidateEventArgs(value));
			}
			
			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(-1, value, C3CollectionBaseChangedEventArgs.EventTypes.Validate));			
		} // OnValidate (Event)... 

		
		protected void OnSorted()
		{
			if(this.Sorted != null)
			{
				this.Sorted(this, EventArgs.Empty);
			}

			this.OnCollectionChanged(this, new C3CollectionBaseChangedEventArgs(-1, null, C3CollectionBaseChangedEventArgs.EventTypes.Sorted));
		}

		/// <summary>
		/// Custom event wrapper for the Collection changed Event.
		/// </summary>
		protected virtual void OnCollectionChanged(object sender, C3CollectionBaseChangedEventArgs e)
		{ // OnCollectionChanged (Event)...
			if(this.CollectionChanged != null) 
			{ 
				this.CollectionChanged(sender, e);
			}
		} // OnCollectionChanged (Event)...

		
		public override string ToString()
		{
			// Example: a C3EnumObjectCollection with three items gives
			// "RENMETIX.Common.C3EnumObjectCollection (3 Items)".
			return base.ToString() + " (" + this.Count.ToString() + " Items)";
		}
	} // C3CollectionBase (class definition)...
} // RENMETIX.Common.Collections...

/*
 * Compares two objects by reading one named public property through reflection and comparing the
 * two values with IComparable.CompareTo. SortObjectType and SortColumn must be set before the
 * first call to Compare. SortOrder then chooses the ascending, descending or no-order result.
 */
using System;
using System.Reflection;

namespace RENMETIX.Common.Collections {
  public class C3GenericComparer : IGenericComparer {
    string        _sortcolumn     = String.Empty;
    SortOrders    _sortorder      = SortOrders.Ascending;
    Type          _sortobjecttype;

    public Type SortObjectType {
      set { _sortobjecttype=value; }
      get { return _sortobjecttype; }
    }

    public string SortColumn {
      set { _sortcolumn=value; }
      get { return _sortcolumn; }
    }

    public SortOrders SortOrder {
      set { _sortorder=value; }
      get { return _sortorder; }
    }

    public C3GenericComparer() {
    }

    public int Compare(object x, object y) {
      // The property is looked up again on every call. A SortObjectType left null fails here, and
      // x and y must both carry the property found on that type.
      PropertyInfo propertyInfo = _sortobjecttype.GetProperty(_sortcolumn);
      if (propertyInfo == null) {
        throw new C3Exception(Msgs.SORT_COLUMN_INVALID, SortColumn, _sortobjecttype.FullName);
      }
      // The property's type must implement IComparable, or this cast throws.
      IComparable obj1 = (IComparable)propertyInfo.GetValue(x, null);
      IComparable obj2 = (IComparable)propertyInfo.GetValue(y, null);

      // Nulls always are smaller than objects
      if (obj1 == null && obj2 == null) {
        return 0;
      } else if (obj1 == null) {
        return -1;
      } else if (obj2 == null) {
        return 1;
      }
  
      // The null checks above run before this switch, so a null value sorts first in both
      // Ascending and Descending. None and any other value make every pair equal.
      switch (_sortorder) {
        case SortOrders.Ascending :
          return obj1.CompareTo(obj2);
        case SortOrders.Descending :
          return obj2.CompareTo(obj1);
        case SortOrders.None :
          return 0;
        default :
          return 0;
      }
    }
  }
}

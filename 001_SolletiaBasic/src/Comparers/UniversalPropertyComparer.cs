/*
 * Orders objects by the value of one property, named at construction and read by reflection from
 * each object's runtime type, as an IComparer<T> for sorting. Nulls come first in ascending order
 * and last in descending order. Descending order is produced by swapping whose value is read as
 * the left operand, not by negating results. Dates compare chronologically, the listed numeric
 * types as double and everything else as strings; any exception makes the pair compare equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Solletia.Basic.Comparers
{
    public class UniversalPropertyComparer<T> : IComparer<T>
    {
        /// <summary>
        /// The property is looked up by this name on every call, so items of different runtime
        /// types compare as long as each has a public property with this name.
        /// </summary>
        string lc_SortByPropertyName;
        ListSortDirection lc_ListSortDirection;

        public UniversalPropertyComparer(string u_SortByPropertyName, ListSortDirection u_ListSortDirection = ListSortDirection.Ascending)
        {
            lc_SortByPropertyName = u_SortByPropertyName;
            lc_ListSortDirection = u_ListSortDirection;
        }

        public int Compare(T x, T y)
        {
            try
            {
                // Null x sorts first in ascending order. A null y with a non-null x sorts y first
                // in ascending order.
                if (x == null)
                {
                    if (y == null)
                    {
                        return 0;
                    }
                    else
                    {
                        if (lc_ListSortDirection == ListSortDirection.Ascending)
                        {
                            // If x is null and y is not null, y
                            // is greater.
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
                else
                {
                    if (y == null)
                    {
                        // A non-null x against a null y sorts after y when ascending and before it
                        // when descending, mirroring the x-null branch.
                        return lc_ListSortDirection == ListSortDirection.Ascending ? 1 : -1;
                    }
                    // If either type lacks the property, GetProperty returns null, GetValue then
                    // throws, and the catch reports the pair as equal.
                    PropertyInfo lc_PropertyInfoX = x.GetType().GetProperty(lc_SortByPropertyName);
                    PropertyInfo lc_PropertyInfoY = y.GetType().GetProperty(lc_SortByPropertyName);

                    object lc_ValueX, lc_ValueY;
                    // Example: values 3 and 5 give -1 when ascending. When descending, 5 is read
                    // as X and 3 as Y, giving 1, so larger values sort first.
                    if (lc_ListSortDirection == ListSortDirection.Ascending)
                    {
                        lc_ValueX = lc_PropertyInfoX.GetValue(x, null);
                        lc_ValueY = lc_PropertyInfoY.GetValue(y, null);
                    }
                    else
                    {
                        lc_ValueX = lc_PropertyInfoY.GetValue(y, null);
                        lc_ValueY = lc_PropertyInfoX.GetValue(x, null);
                    }

                    // The branch is chosen by X's value only. Y is cast to the same type, so a
                    // null or differently typed Y throws and the pair compares equal.
                    if (lc_ValueX is DateTime)
                    {
                        if ((DateTime)lc_ValueX > ((DateTime)lc_ValueY))
                        {
                            return 1;
                        }
                        else if ((DateTime)lc_ValueX < ((DateTime)lc_ValueY))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if (lc_ValueX is byte || lc_ValueX is short || lc_ValueX is ushort || lc_ValueX is int || lc_ValueX is uint || lc_ValueX is float || lc_ValueX is decimal || lc_ValueX is double || lc_ValueX is long || lc_ValueX is ulong)
                    {
                        // Every listed numeric type is compared as double; sbyte, char and bool
                        // are not in the list and fall through to the string comparison. long,
                        // ulong and decimal values that differ only beyond double precision can
                        // compare equal.
                        if (Convert.ToDouble(lc_ValueX) > Convert.ToDouble(lc_ValueY))
                        {
                            return 1;
                        }
                        else if (Convert.ToDouble(lc_ValueX) < Convert.ToDouble(lc_ValueY))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // Convert.ToString turns a null property value into an empty string, so
                        // nulls sort first here. The culture-sensitive text order puts "10" before
                        // "9".
                        return string.Compare(Convert.ToString(lc_ValueX), Convert.ToString(lc_ValueY));
                    }
                }
            }
            catch (Exception) { return 0; }

        }
    }
}

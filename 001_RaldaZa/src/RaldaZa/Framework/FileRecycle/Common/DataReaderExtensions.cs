/*
 * Extension methods on IDataReader that read one column of the current row, falling back when the
 * column is missing, null or can't be converted, and that drain a whole reader into typed lists.
 * The single-value readers find a column by scanning GetName over FieldCount, so the caller must
 * already have called Read. ToList and ToStrList call Read themselves and close the reader when
 * they finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RaldaZa.Framework.FileRecycle.Common
{
  /// <summary>
  ///     DataReader扩展
  /// </summary>
  internal static class DataReaderExtensions
  {
    /// <summary>
    /// Returns defValue for an empty name, a column the reader lacks, a null or DBNull value, or a
    /// failed conversion; otherwise converts the value to T. Example: a text cell "42" read with T
    /// = int gives 42, while "abc" makes ChangeType throw and yields defValue.
    /// </summary>
    public static T FieldAsDefault<T>(this IDataReader dr, string fieldName, T defValue)
    {
      if (string.IsNullOrEmpty(fieldName))
      {
        return defValue;
      }

      var dataRowExist = false;
      // The name match is exact and case-sensitive, so "name" won't find a column called "Name".
      for (var i = 0; i < dr.FieldCount; i++)
      {
        if (string.Equals(dr.GetName(i), fieldName))
        {
          dataRowExist = true;
          break;
        }
      }
      if (!dataRowExist)
      {
        return defValue;
      }

      var data = dr[fieldName];
      if (data == null || data == DBNull.Value)
      {
        return defValue;
      }

      var destType = typeof(T);

      if (destType == typeof(string))
      {
        // String targets are converted with ToString first and then passed through the As
        // extension together with defValue.
        return data.ToString().As(defValue);
      }

      else
      {
        try
        {
          return (T)Convert.ChangeType(data, destType);
        }
        catch
        {
          return defValue;
        }
      }
    }

    /// <summary>
    /// The (T) cast is an unboxing conversion, so T must be exactly the stored type: a long cell
    /// read as int throws InvalidCastException. If no column matches, the flag stays false and the
    /// value is still read by name.
    /// </summary>
    public static T FieldAs<T>(this IDataReader dataRow, string fieldName)
    {
      if (dataRow == null)
      {
        return default(T);
      }

      var isDBNull = false;
      for (var i = 0; i < dataRow.FieldCount; i++)
      {
        if (dataRow.GetName(i) == fieldName)
        {
          isDBNull = dataRow.IsDBNull(i);
          break;
        }
      }

      return !isDBNull ? ((T)dataRow[fieldName]) : default(T);
    }

    /// <summary>
    /// Returns the first non-null value among the columns whose names appear in fieldName, taking
    /// columns in reader order, not argument order. Example: names {"A","B"} with columns B =
    /// DBNull and then A = 5 gives 5; if every matching column is null, or none exists, the result
    /// is default(T).
    /// </summary>
    public static T FieldAs<T>(this IDataReader dataRow, params string[] fieldName)
    {
      if (dataRow == null)
      {
        return default(T);
      }

      var isDBNull = false;
      var fieldOk = false;
      var index = -1;
      for (var i = 0; i < dataRow.FieldCount; i++)
      {
        if (!fieldName.Contains(dataRow.GetName(i)))
        {
          continue;
        }
        fieldOk = true;
        index = i;
        isDBNull = dataRow.IsDBNull(i);
        if (!isDBNull)
        {
          break;
        }
      }
      return fieldOk && !isDBNull ? ((T)dataRow[index]) : default(T);
    }

    /// <summary>
    /// Works like FieldAs but returns defValue instead of null for DBNull; a cell that isn't a
    /// string makes the cast throw.
    /// </summary>
    public static string FieldAsString(this IDataReader dataRow, string fieldName, string defValue = "")
    {
      if (dataRow == null)
      {
        return defValue;
      }

      var isDBNull = false;
      for (var i = 0; i < dataRow.FieldCount; i++)
      {
        if (dataRow.GetName(i) == fieldName)
        {
          isDBNull = dataRow.IsDBNull(i);
          break;
        }
      }

      return isDBNull == false ? (string)dataRow[fieldName] : defValue;
    }

    /// <summary>
    /// Reads every remaining row into a new TResult and sets a property for each column that
    /// field2PropFunc maps to a non-null name; rows that fail isCanAddFunc are dropped. The default
    /// mapper keeps a column only when a property with exactly that name exists. The reader is
    /// closed afterwards and can't be reused.
    /// </summary>
    public static List<TResult> ToList<TResult>(
      this IDataReader dr,
      Func<string, string> field2PropFunc = null,
      Func<TResult, bool> isCanAddFunc = null)
      where TResult : new()
    {
      var dataList = new List<TResult>();
      while (dr.Read())
      {
        var model = new TResult();
        // Assigned only on the first row and reused for later rows, which works because every
        // model has the same type.
        field2PropFunc = 
          field2PropFunc ?? (p => model.GetType().GetProperties().Select(prop => prop.Name).FirstOrDefault(c => c == p));
        for (var i = 0; i < dr.FieldCount; i++)
        {
          var fieldName = dr.GetName(i);
          var propName = field2PropFunc(fieldName);
          if (propName != null)
          {
            var v = dr[fieldName];
            model.SetPropertyValue(propName, v);
          }
        }

        if (isCanAddFunc != null)
        {
          if (isCanAddFunc(model))
          {
            dataList.Add(model);
          }
        }
        else
        {
          dataList.Add(model);
        }
      }
      dr.Close();
      return dataList;
    }

    public static List<string> ToStrList(this IDataReader dr)
    {
      var dataList = new List<string>();
      while (dr.Read())
      {
        // Casts the first column of each row directly, so a cell that is not a string, or is
        // DBNull, throws.
        dataList.Add((string)dr[0]);
      }
      dr.Close();
      return dataList;
    }

    public static T Get<T>(this IDataReader reader, string field)
    {
      return (T)reader[field];
    }

    /// <summary>
    /// Unlike the other lookups, this one uses string.Compare, a culture-sensitive but still
    /// case-sensitive comparison.
    /// </summary>
    public static bool ExistField(this IDataReader reader, string field)
    {
      for (var i = 0; i < reader.FieldCount; ++i)
      {
        var name = reader.GetName(i);
        if (string.Compare(field, name) == 0)
        {
          return true;
        }
      }

      return false;
    }
  }
}

/*
 * Converts between typed objects and DataTables by reflection. Going out, CreateTable makes one
 * column per public property of T, and ConvertTo copies each item's property values into a row.
 * Coming back, CreateItem fills a new T's public fields, not its properties, from columns of the
 * same name, and CastObj turns blank values into type defaults. Failures for a single column or
 * value are logged through CErrorLog and skipped rather than thrown, so a partly filled object can
 * come back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System;
using LoggerIF;

namespace CA.Common
{
    class CollectionHelper
    {
        private CollectionHelper()
        {
        }

        // Custom self implemented Data table for better optimization
        public static DataTable ConvertTo<T>(IList<T> list)
        {
            DataTable table = CreateTable<T>();
            Type entityType = typeof(T);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);

            foreach (T item in list)
            {
                DataRow row = table.NewRow();

                foreach (PropertyDescriptor prop in properties)
                {
                    row[prop.Name] = prop.GetValue(item);
                }

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Returns null when rows is null but an empty list when rows is empty; each row becomes
        /// one T through CreateItem.
        /// </summary>
        public static IList<T> ConvertTo<T>(IList<DataRow> rows)
        {
            IList<T> list = null;

            if (rows != null)
            {
                list = new List<T>();

                foreach (DataRow row in rows)
                {
                    T item = CreateItem<T>(row);
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// A null table or one with no rows gives an empty list, never null; otherwise the rows are
        /// copied into a List&lt;DataRow&gt; so the IList overload can map them.
        /// </summary>
        public static IList<T> ConvertTo<T>(DataTable table)
        {
            if (table != null && table.Rows.Count > 0)
            {
                List<DataRow> rows = new List<DataRow>();

                foreach (DataRow row in table.Rows)
                {
                    rows.Add(row);
                }

                return ConvertTo<T>(rows);
            }
            else
                return new List<T>();
        }

        /// <summary>
        /// T needs a public parameterless constructor, and the ID column is never copied. A column
        /// with no public field of that name, or a value the field can't take, ends in the
        /// per-column catch, which logs and moves on; only that field then keeps its default.
        /// </summary>
        public static T CreateItem<T>(DataRow row)
        {
            T item = default(T);
            if (row != null)
            {
                item = Activator.CreateInstance<T>();

                foreach (DataColumn column in row.Table.Columns)
                {
                    try
                    {
                        if (!column.ColumnName.Equals("ID"))
                        {
                            System.Reflection.FieldInfo prop = item.GetType().GetField(column.ColumnName);
                            object value = row[column.ColumnName];
                            if (value != null)
                            {
                                prop.SetValue(item, CastObj(prop.FieldType.Name, value));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CErrorLog.writeError("[CollectionHelper- CreateItem]" + ex.Message.ToString());
                    }
                }
            }
            return item;
        }


        /// <summary>
        /// Only Int32, Boolean, Char and String are converted; any other type name gets the value
        /// back unchanged. A null value, or one whose text is empty (DBNull.Value included), maps
        /// to 0, false, a space or an empty string. For example ("Int32", "42") gives 42 and
        /// ("Int32", DBNull.Value) gives 0, while a parse failure such as ("Int32", "4x") is logged
        /// and returns an empty string.
        /// </summary>
        public static object CastObj(string type, object value)
        {
            try
            {

                bool val = false;
                if (value != null && value.ToString() != "")
                    val = false;
                else
                    val = true; ;
                switch (type)
                {
                    case "Int32":
                        return val ? 0 : int.Parse(value.ToString());
                    case "Boolean":
                        return val ? false : bool.Parse(value.ToString());
                    case "Char":
                        return val ? ' ' : char.Parse(value.ToString());
                    case "String":
                        return val ? "" : value.ToString();
                    default:
                        return value;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CollectionHelper- CastObj]" + ex.Message.ToString());
                return "";
            }

        }


        public static DataTable CreateTable<T>()
        {
            Type entityType = typeof(T);
            DataTable table = new DataTable(entityType.Name);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);

            foreach (PropertyDescriptor prop in properties)
            {
                table.Columns.Add(prop.Name, prop.PropertyType);
            }

            return table;
        }
    }
}

// Plain stand-in for the data handling of DevExpress reports (rows of a DataSource/DataMember, column values), written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace DevExpress.XtraReports.UI
{
	/// <summary>Finds the rows a report prints and the values of their columns.</summary>
	internal static class DataAccess
	{
		/// <summary>The rows of a data source under a data member: "TABLE" of a DataSet, or "TABLE.RELATION" for the child rows of a master row.</summary>
		public static IList<object> Rows(object dataSource, string dataMember, object masterRow)
		{
			var rows = new List<object>();
			if (dataSource == null) return null;
			dataMember = dataMember ?? "";
			if (dataSource is DataSet ds)
			{
				if (dataMember == "")
				{
					if (ds.Tables.Count == 0) return rows;
					return TableRows(ds.Tables[0]);
				}
				string[] parts = dataMember.Split('.');
				// A member "MASTER.RELATION" gives the master row's children along the relation.
				DataRow master = AsDataRow(masterRow);
				if (parts.Length >= 2 && master != null)
				{
					DataRelation rel = ds.Relations[parts[parts.Length - 1]];
					if (rel != null && rel.ParentTable == master.Table)
					{
						foreach (DataRow r in master.GetChildRows(rel)) if (r.RowState != DataRowState.Deleted) rows.Add(r);
						return rows;
					}
				}
				DataTable t = ds.Tables[parts[0]];
				if (t == null) return rows;
				if (parts.Length >= 2)
				{
					// Without a master row a relation member gives the child table's rows.
					DataRelation rel = ds.Relations[parts[parts.Length - 1]];
					if (rel != null) return TableRows(rel.ChildTable);
				}
				return TableRows(t);
			}
			if (dataSource is DataTable dt)
			{
				// A member naming another table or a relation is looked up in the table's DataSet.
				if (dataMember != "" && dataMember.Split('.')[0] != dt.TableName && dt.DataSet != null) return Rows(dt.DataSet, dataMember, masterRow);
				if (dataMember.Contains(".") && dt.DataSet != null) return Rows(dt.DataSet, dataMember, masterRow);
				return TableRows(dt);
			}
			if (dataSource is DataView dv) { foreach (DataRowView r in dv) rows.Add(r.Row); return rows; }
			if (dataSource is IListSource ls) return Rows(ls.GetList(), dataMember, masterRow);
			if (dataSource is IEnumerable e && !(dataSource is string))
			{
				foreach (object o in e) rows.Add(o);
				return rows;
			}
			rows.Add(dataSource);
			return rows;
		}

		private static IList<object> TableRows(DataTable t)
		{
			var rows = new List<object>();
			foreach (DataRow r in t.Rows) if (r.RowState != DataRowState.Deleted) rows.Add(r);
			return rows;
		}

		private static DataRow AsDataRow(object row) => row is DataRowView v ? v.Row : row as DataRow;

		/// <summary>The value of a column of a row; a member "TABLE.COLUMN" names the column after the last dot.</summary>
		public static object ColumnValue(object row, string column)
		{
			if (row == null || string.IsNullOrEmpty(column)) return null;
			DataRow r = AsDataRow(row);
			if (r != null)
			{
				if (r.Table.Columns.Contains(column)) return r[column];
				int dot = column.LastIndexOf('.');
				string name = dot >= 0 ? column.Substring(dot + 1) : column;
				if (r.Table.Columns.Contains(name)) return r[name];
				// "RELATION.COLUMN" of a parent row.
				if (dot > 0)
				{
					string path = column.Substring(0, dot);
					string relName = path.Substring(path.LastIndexOf('.') + 1);
					DataRelation rel = r.Table.ParentRelations[relName];
					if (rel != null) return ColumnValue(r.GetParentRow(rel), name);
				}
				return null;
			}
			PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(column.Substring(column.LastIndexOf('.') + 1), true);
			return p?.GetValue(row);
		}

		/// <summary>The table that a binding's member "TABLE.COLUMN" names, when its source is a DataSet.</summary>
		public static DataTable BoundTable(object dataSource, string member)
		{
			if (dataSource is DataSet ds && !string.IsNullOrEmpty(member))
			{
				int dot = member.IndexOf('.');
				return ds.Tables[dot >= 0 ? member.Substring(0, dot) : member];
			}
			return dataSource as DataTable;
		}

		/// <summary>Text of a value with a format: "{0:...}" style or a plain .NET format.</summary>
		public static string Format(object value, string format)
		{
			if (value == null || value is DBNull) return "";
			if (string.IsNullOrEmpty(format)) return value.ToString();
			if (format.Contains("{0")) return string.Format(format, value);
			return value is IFormattable f ? f.ToString(format, null) : value.ToString();
		}
	}
}

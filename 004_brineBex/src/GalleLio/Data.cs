/*
 * Static helpers that run SQL Server commands: GetTable, Get2Table and GetTables copy one result
 * set, two result sets or a list of result sets into DataTables the caller supplies, and
 * WykonajCommand runs a command that returns no rows. The three readers follow one pattern. They
 * open a fresh SqlConnection built from the command's connection string and execute with
 * CommandBehavior.CloseConnection. They add any result column the table lacks, using the reader's
 * schema, then copy rows by column name between BeginLoadData and EndLoadData, and close the
 * connection in finally. Errors surface as exceptions, and each method returns true whenever it
 * returns at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Runtime.InteropServices;

namespace GalleLio
{
    /// <summary>
    /// Klasa pomocnicza komunikacji z bazą SQL
    /// </summary>
    [ComVisible(false)]
    public class Data
    {
        #region Konstruktory i destruktory
        /// <summary>
        /// Private constructor: the class offers only static methods and is never instantiated.
        /// </summary>
        private Data() { }
        #endregion Konstruktory i destruktory

        #region Public metody
        /// <summary>
        /// Zapisuje do przekazanej tablicy, zawartość rekordsetu
        /// </summary>
        /// <param name="sqlCommand">Komenda z parametrami</param>
        /// <param name="table">Tablica w której przechowywane mają byc dane</param>
        /// <returns>Wartość logiczna oznaczająca powodzenie zapytania</returns>
        public static bool GetTable(SqlCommand sqlCommand, DataTable table)
        {
            // A new connection is built from the command's connection string, so the caller's own
            // SqlConnection is neither opened nor closed here; after the call the command points
            // at this new, closed connection.
            SqlConnection cn = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = cn;
                if (cn.State != ConnectionState.Open)
                    cn.Open();

                // BeginLoadData suspends constraint checks and index upkeep while rows are added,
                // and EndLoadData checks them again. The rows are cleared before the query runs,
                // so a query that fails leaves the table empty.
                table.BeginLoadData();
                table.Rows.Clear();

                SqlDataReader sqlDataReader = null;

                try
                {                    
                    // CloseConnection ties the connection's life to the reader, so closing the
                    // reader further down also closes cn; the finally block covers paths where the
                    // reader was never closed.
                    sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);

                } catch (Exception exp)
                {
                  // Always close the data reader (which closes the connection too)
                  if (sqlDataReader != null && sqlDataReader.IsClosed == false)
                             sqlDataReader.Close();                    
                  throw exp;
                }

                DataTable SchemaTable = sqlDataReader.GetSchemaTable();
                DataColumn column;
                DataRow row;

                for (int i = 0; i < SchemaTable.Rows.Count; i++)
                {
                    column = new DataColumn();

                    // Only columns the table lacks are added, so columns the caller defined keep
                    // their own type and settings. A duplicate name in the result, as in SELECT a,
                    // a, yields a single column.
                    if (!(table.Columns.Contains(SchemaTable.Rows[i]["ColumnName"].ToString())))
                    {
                        column.ColumnName = (SchemaTable.Rows[i]["ColumnName"].ToString());
                        column.Unique = Convert.ToBoolean(SchemaTable.Rows[i]["IsUnique"]);
                        column.AllowDBNull = Convert.ToBoolean(SchemaTable.Rows[i]["AllowDBNull"]);
                        column.ReadOnly = Convert.ToBoolean(SchemaTable.Rows[i]["IsReadOnly"]);
                        column.DataType = (Type)(SchemaTable.Rows[i]["DataType"]);
                        table.Columns.Add(column);
                    }
                }

                while (sqlDataReader.Read())
                {
                    row = table.NewRow();
                    for (int i = 0; i < sqlDataReader.FieldCount; i++)
                    {                        
                        // Values are matched to columns by name, not by position. With duplicate
                        // names the later field overwrites the earlier one in the same row, and
                        // table columns absent from the result keep their default value.
                        row[sqlDataReader.GetName(i)] = sqlDataReader[i];
                    }
                    table.Rows.Add(row);
                }
                if (!sqlDataReader.IsClosed)
                    sqlDataReader.Close();

                try
                {
                    // Constraints taken from the schema, such as Unique and AllowDBNull, are
                    // enforced here; a violation raises ConstraintException, which passes on to
                    // the caller.
                    table.EndLoadData();
                }
                catch (ConstraintException exp)
                {
                    throw exp;
                }
            }
            finally
            {
                // Runs on success and on error, and closes cn when an exception left the reader,
                // and with it the connection, open.
                if (cn.State == ConnectionState.Open)
                    cn.Close();
            }
            return true;
        }
        /// <summary>
        /// Zapisuje do przekazanych tablic, zawartość dwóch rekordsetów
        /// </summary>
        /// <param name="sqlCommand">Komenda z parametrami</param>
        /// <param name="table">Tablica na pierwszy rekordset</param>
        /// <param name="table2">Tablica na drugi rekordset</param>
        /// <returns>Wartość logiczna oznaczająca powodzenie zapytania</returns>
        public static bool Get2Table(SqlCommand sqlCommand, DataTable table, DataTable table2)
        {
            // Allows up to 300 seconds for the command, overriding any timeout the caller set;
            // GetTable keeps the caller's value.
            sqlCommand.CommandTimeout = 300;
            SqlConnection cn = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = cn;
                if (cn.State != ConnectionState.Open)
                    cn.Open();

                SqlDataReader sqlDataReader = null;

                try
                {
                    sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);

                } catch (Exception exp)
                {
                  // Always close the data reader (which closes the connection too)
                  if (sqlDataReader != null && sqlDataReader.IsClosed == false)
                             sqlDataReader.Close();                    
                  throw exp;
                }

                
                // Unlike in GetTable, the table is cleared only after ExecuteReader succeeds, so a
                // failing query leaves its old rows in place.
                table.BeginLoadData();
                table.Rows.Clear();
                DataColumn column;
                DataRow row;

                DataTable SchemaTable = sqlDataReader.GetSchemaTable();

                for (int i = 0; i < SchemaTable.Rows.Count; i++)
                {
                    column = new DataColumn();
                    if (!(table.Columns.Contains(SchemaTable.Rows[i]["ColumnName"].ToString())))
                    {
                        column.ColumnName = (SchemaTable.Rows[i]["ColumnName"].ToString());
                        column.Unique = Convert.ToBoolean(SchemaTable.Rows[i]["IsUnique"]);
                        column.AllowDBNull = Convert.ToBoolean(SchemaTable.Rows[i]["AllowDBNull"]);
                        column.ReadOnly = Convert.ToBoolean(SchemaTable.Rows[i]["IsReadOnly"]);
                        column.DataType = (Type)(SchemaTable.Rows[i]["DataType"]);
                        // As in GetTable, the column type is copied from the result schema.
                        table.Columns.Add(column);
                    }
                }

                while (sqlDataReader.Read())
                {
                    row = table.NewRow();
                    for (int i = 0; i < sqlDataReader.FieldCount; i++)
                    {
                        row[sqlDataReader.GetName(i)] = sqlDataReader[i];
                    }
                    table.Rows.Add(row);
                }

                // Moves the reader to the second result set. The returned flag is not used; the
                // HasRows test below decides whether table2 gets columns and rows.
                sqlDataReader.NextResult();
                table2.BeginLoadData();
                table2.Rows.Clear();
                DataTable SchemaTable2 = sqlDataReader.GetSchemaTable();
                // An empty second result set leaves table2 cleared and adds none of its columns,
                // so a caller that relies on those columns must define them beforehand.
                if (sqlDataReader.HasRows)                
                {
                    for (int i = 0; i < SchemaTable2.Rows.Count; i++)
                    {
                        column = new DataColumn();
                        if (!(table2.Columns.Contains(SchemaTable2.Rows[i]["ColumnName"].ToString())))
                        {
                            column.ColumnName = (SchemaTable2.Rows[i]["ColumnName"].ToString());
                            column.Unique = Convert.ToBoolean(SchemaTable2.Rows[i]["IsUnique"]);
                            column.AllowDBNull = Convert.ToBoolean(SchemaTable2.Rows[i]["AllowDBNull"]);
                            column.ReadOnly = Convert.ToBoolean(SchemaTable2.Rows[i]["IsReadOnly"]);
                            column.DataType = (Type)(SchemaTable2.Rows[i]["DataType"]);
                            table2.Columns.Add(column);
                        }
                    }

                    while (sqlDataReader.Read())
                    {
                        row = table2.NewRow();
                        for (int i = 0; i < sqlDataReader.FieldCount; i++)
                        {
                            row[sqlDataReader.GetName(i)] = sqlDataReader[i];
                        }
                        table2.Rows.Add(row);
                    }
                }
                if (!sqlDataReader.IsClosed)
                    sqlDataReader.Close();

                try
                {
                    table.EndLoadData();
                    // table is validated before table2, so a constraint error in the first table
                    // means EndLoadData is never called for the second.
                    table2.EndLoadData();
                }
                catch (ConstraintException exp)
                {
                    throw exp;
                }

            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
            }
            return true;
        }

        /// <summary>
        /// Fills the tables in list order, one result set each. With three tables and two result
        /// sets, the first two are filled and the third is neither cleared nor loaded, and result
        /// sets beyond the list's length are ignored. Unlike in Get2Table, an empty result set
        /// still adds its columns, and the timeout is forced to 300 seconds here too.
        /// </summary>
        public static bool GetTables(SqlCommand sqlCommand, List<DataTable> tables)
        {
            sqlCommand.CommandTimeout = 300;
            SqlConnection cn = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = cn;
                if (cn.State != ConnectionState.Open)
                    cn.Open();

                SqlDataReader sqlDataReader = null;

                try
                {
                    sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);

                }
                catch (Exception exp)
                {
                    // Always close the data reader (which closes the connection too)
                    if (sqlDataReader != null && sqlDataReader.IsClosed == false)
                        sqlDataReader.Close();
                    throw exp;
                }

                DataColumn column;
                DataRow row;
                foreach (DataTable table in tables)
                {
                    table.BeginLoadData();
                    table.Rows.Clear();
                    DataTable SchemaTable = sqlDataReader.GetSchemaTable();

                    for (int i = 0; i < SchemaTable.Rows.Count; i++)
                    {
                        column = new DataColumn();
                        if (!(table.Columns.Contains(SchemaTable.Rows[i]["ColumnName"].ToString())))
                        {
                            column.ColumnName = (SchemaTable.Rows[i]["ColumnName"].ToString());
                            column.Unique = Convert.ToBoolean(SchemaTable.Rows[i]["IsUnique"]);
                            column.AllowDBNull = Convert.ToBoolean(SchemaTable.Rows[i]["AllowDBNull"]);
                            column.ReadOnly = Convert.ToBoolean(SchemaTable.Rows[i]["IsReadOnly"]);
                            column.DataType = (Type)(SchemaTable.Rows[i]["DataType"]);
                            table.Columns.Add(column);
                        }
                    }

                    while (sqlDataReader.Read())
                    {
                        row = table.NewRow();
                        for (int i = 0; i < sqlDataReader.FieldCount; i++)
                        {
                            row[sqlDataReader.GetName(i)] = sqlDataReader[i];
                        }
                        table.Rows.Add(row);
                    }
                    // Stops as soon as the reader has no further result set, which is what leaves
                    // any remaining tables untouched.
                    if (!sqlDataReader.NextResult())
                        break;
                }
                if (!sqlDataReader.IsClosed)
                    sqlDataReader.Close();

                // EndLoadData runs for the tables in list order; the first ConstraintException
                // ends the loop, so the tables after it are not ended.
                foreach (DataTable table in tables)
                {
                    try
                    {
                        table.EndLoadData();
                    }
                    catch (ConstraintException exp)
                    {
                        throw exp;
                    }
                }
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
            }
            return true;
        }

        /// <summary>
        /// Runs inside its own transaction only when it has to open the connection itself. With an
        /// already open connection the command keeps its own transaction and the connection stays
        /// open.
        /// </summary>
        public static bool WykonajCommand(SqlCommand cmd)
        {
            // True only when this method opened the connection, which makes it responsible for
            // both the transaction and closing the connection again.
            bool jestemWPollaczeniu = false;
            SqlTransaction transaction = null;
            if (cmd.Connection.State != ConnectionState.Open)
            {
                jestemWPollaczeniu = true;
                // Unlike the reader helpers, this uses the command's own connection object rather
                // than a copy built from its connection string.
                cmd.Connection.Open();
                transaction = cmd.Connection.BeginTransaction();
            }
            try
            {
                // Keeps the command's own transaction when the connection was already open.
                if (jestemWPollaczeniu)
                    cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
                if (jestemWPollaczeniu)
                    transaction.Commit();
            }
            catch (SqlException exp)
            {
                // Rollback runs only for a SqlException. For any other exception the finally block
                // still closes the connection, and closing a SqlConnection rolls back a
                // transaction still pending on it.
                if (jestemWPollaczeniu)
                    transaction.Rollback();

                throw exp;
            }
            finally
            {
                if (jestemWPollaczeniu)
                    cmd.Connection.Close();

            }
            return true;
        }

        #endregion Public metody
    }
}

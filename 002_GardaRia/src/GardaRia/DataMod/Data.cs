/*
 * Static helpers that run SqlCommand objects against SQL Server and copy the results into
 * DataTable objects, plus lookups that take the connection string and company and user ids from
 * the ASP.NET session. The reader-based loaders (GetTable, GetTableTransaction, Get2Table,
 * GetTables) each build a new SqlConnection from the command's connection string and attach it to
 * the command. They add any result columns the target table lacks, copy rows by column name and
 * close the connection at the end. The wrappers further down build stored-procedure commands and
 * pass them to GetTable. Several lookups cache what they read in session entries, either under the
 * option name or in the PARAMETRY_TYPY_ADRESOW and PARAMETRY_JEDNOSTKI lists, so later calls in
 * the same session skip the database. Most members expect "CONNECTION_STRING", and often
 * "ID_FIRMY" and "ID_UZYTKOWNIKA", to be set in the session before they are called.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace GardaRia.DataMod
{
    /// <summary>
    /// Klasa wspólnych funkcji bazodanowych
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Every member except the two-argument OdczytajOpcje is static, so an instance is needed
        /// only to call that one method.
        /// </summary>
        public Data()
        {
        }

        /// <summary>
        /// Zapis danych do bazy.
        /// Jeżeli połączenie w cmd jest już otwarte to nie otwiera własnej transakcji.
        /// </summary>
        public static bool WykonajCommand(SqlCommand cmd, ref string errMsg)
        { 
            bool result = true;
            // commit records whether this method opened the connection and so owns the
            // transaction. When the caller passes a connection that is already open, whatever
            // transaction they set on cmd stays theirs: it is neither committed, rolled back nor
            // closed here.
            bool commit = false;
            SqlTransaction transaction=null;
            if (cmd.Connection.State != ConnectionState.Open)
            {
                commit = true;
                cmd.Connection.Open();
                // The transaction is begun only after Open and must be assigned to
                // cmd.Transaction, because SqlClient refuses to execute a command on a connection
                // with a pending local transaction unless the command carries that transaction.
                transaction = cmd.Connection.BeginTransaction();
                cmd.Transaction = transaction;
            }
            try
            {
                cmd.ExecuteNonQuery();
                if (commit)
                {
                    transaction.Commit();
                }
                
            }
            catch (Exception ex)
            {
                // The error text is flattened to one line, and apostrophes become spaces, so a
                // message like "Violation of 'PK_X'.\r\nStatement ended" comes back as "Violation
                // of  PK_X . Statement ended".
                errMsg = ex.Message.Replace("\r\n", " ");
                errMsg = errMsg.Replace("'", " ");
                if (commit)
                {
                    // Only a transaction this method began is rolled back. On a caller-owned
                    // connection the failure is reported through errMsg and the return value
                    // alone.
                    transaction.Rollback();
                }
                result = false;
            }
            finally
            {
                if (commit)
                {
                    // The connection is closed only when this method opened it, so a caller
                    // running several commands on one open connection can keep using it
                    // afterwards.
                    cmd.Connection.Close();
                }
            }


            return result;
        }



        /// <summary>
        /// Wykonuje polecenie i wypełnia tablicę pobranymi danymi.
        /// </summary>
        public static bool GetTable(SqlCommand sqlCommand, DataTable table, ref string errMsg)
        {
            bool result = true;
            // The 300-second timeout replaces whatever timeout the caller set on the command.
            sqlCommand.CommandTimeout = 300;
            // A new connection is built from the caller's connection string and replaces the
            // command's connection at the next step. The caller's connection object is never
            // opened, and the command is left pointing at this new connection after the call.
            // Because the connection is new it always starts Closed, so the Open branch below runs
            // on every call.
            SqlConnection connection = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = connection;

                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                // BeginLoadData suspends notifications, index maintenance and constraint checks
                // until EndLoadData below. Duplicate values in a column marked Unique therefore
                // surface only there, as a ConstraintException.
                table.BeginLoadData();
                // Only rows are removed; columns already defined on the table, including those of
                // a typed DataTable, stay as they are.
                table.Rows.Clear();
                SqlDataReader rs = null;
                try
                {
                    // With CommandBehavior.CloseConnection, closing the reader also closes the
                    // connection.
                    rs = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch (Exception exc)
                {
                    // A failed execution returns false with the driver's message. By this point
                    // the table has already been emptied, and the finally block still runs.
                    errMsg = exc.Message;
                    if (rs != null && !rs.IsClosed)
                        rs.Close();
                    return false;
                }

                // GetSchemaTable yields one row per result column, with ColumnName, IsUnique,
                // AllowDBNull and IsReadOnly. A column is added only when the table has none of
                // that name, so existing definitions win. New columns keep the DataColumn default
                // DataType, which is string.
                DataTable dtColumns = rs.GetSchemaTable();
                for (int iM = 0; iM < dtColumns.Rows.Count; iM++)
                {
                    DataColumn dcX = new DataColumn();
                    if (!table.Columns.Contains(dtColumns.Rows[iM]["ColumnName"].ToString()))
                    {
                        dcX.ColumnName = dtColumns.Rows[iM]["ColumnName"].ToString();
                        dcX.Unique = Convert.ToBoolean(dtColumns.Rows[iM]["IsUnique"]);
                        dcX.AllowDBNull = Convert.ToBoolean(dtColumns.Rows[iM]["AllowDBNull"]);
                        dcX.ReadOnly = Convert.ToBoolean(dtColumns.Rows[iM]["IsReadOnly"]);
                        table.Columns.Add(dcX);
                    }
                }
                // Values are copied by the reader's column name, not by position, so the result's
                // column order need not match the table. Table columns missing from the result
                // keep their defaults. If a result repeats a name, as in SELECT A, A, the table
                // gets one column A, and the later field overwrites the earlier one in each row.
                while (rs.Read())
                {
                    DataRow row = table.NewRow();
                    for (int iM = 0; iM < rs.FieldCount; iM++)
                    {
                        row[rs.GetName(iM)] = rs[iM];
                    }
                    table.Rows.Add(row);
                }
                // Closing the reader here also closes the connection, because it was opened with
                // CloseConnection.
                if (!rs.IsClosed)
                {
                    rs.Close();
                }
                try
                {
                    // EndLoadData re-enables constraints and rebuilds indexes. A
                    // ConstraintException here only sets errMsg: result is not changed, so the
                    // method still returns true. Any other exception propagates after the finally
                    // block.
                    table.EndLoadData();
                }
                catch (ConstraintException cex)
                {
                    errMsg = cex.Message;
                }
            }
            finally
            {
                // The finally block closes the connection if an exception left it open, for
                // example one thrown while adding columns or reading rows before the reader was
                // closed.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }                
            }


            return result;
        }

        /// <summary>
        /// Same steps as the three-argument GetTable, except that bezUsuwaniaWierszy set to true
        /// keeps the rows already in the table. For example, a table holding 3 rows and a query
        /// returning 2 ends with 5 rows. Passing false behaves exactly like the other overload.
        /// </summary>
        public static bool GetTable(SqlCommand sqlCommand, DataTable table, ref string errMsg, bool bezUsuwaniaWierszy)
        {
            bool result = true;
            sqlCommand.CommandTimeout = 300;
            SqlConnection connection = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = connection;

                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                table.BeginLoadData();
                
                // When rows are kept, Unique columns are checked against the old and new rows
                // together at EndLoadData, so appending a key that is already present ends in the
                // ConstraintException handled below.
                if (!bezUsuwaniaWierszy)
                    table.Rows.Clear();
                SqlDataReader rs = null;
                try
                {
                    rs = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch (Exception exc)
                {
                    errMsg = exc.Message;
                    if (rs != null && !rs.IsClosed)
                        rs.Close();
                    return false;
                }

                DataTable dtColumns = rs.GetSchemaTable();
                for (int iM = 0; iM < dtColumns.Rows.Count; iM++)
                {
                    DataColumn dcX = new DataColumn();
                    if (!table.Columns.Contains(dtColumns.Rows[iM]["ColumnName"].ToString()))
                    {
                        dcX.ColumnName = dtColumns.Rows[iM]["ColumnName"].ToString();
                        dcX.Unique = Convert.ToBoolean(dtColumns.Rows[iM]["IsUnique"]);
                        dcX.AllowDBNull = Convert.ToBoolean(dtColumns.Rows[iM]["AllowDBNull"]);
                        dcX.ReadOnly = Convert.ToBoolean(dtColumns.Rows[iM]["IsReadOnly"]);
                        table.Columns.Add(dcX);
                    }
                }
                while (rs.Read())
                {
                    DataRow row = table.NewRow();
                    for (int iM = 0; iM < rs.FieldCount; iM++)
                    {
                        row[rs.GetName(iM)] = rs[iM];
                    }
                    table.Rows.Add(row);
                }
                if (!rs.IsClosed)
                {
                    rs.Close();
                }
                try
                {
                    table.EndLoadData();
                }
                catch (ConstraintException cex)
                {
                    errMsg = cex.Message;
                }
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }


            return result;
        }

        /// <summary>
        /// Wykonuje polecenie w transakcji i wypełnia tablicę pobranymi danymi.
        /// </summary>
        public static bool GetTableTransaction(SqlCommand sqlCommand, DataTable table, ref string errMsg)
        {
            SqlTransaction transaction = null;
            bool commit = false;
            bool result = true;
            sqlCommand.CommandTimeout = 300;
            // The transaction is opened on this new connection. Since a new connection is always
            // Closed, the branch below runs and commit becomes true on every call.
            SqlConnection connection = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = connection;
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                    transaction = sqlCommand.Connection.BeginTransaction();
                    sqlCommand.Transaction = transaction;
                    commit = true;
                }
                table.BeginLoadData();
                table.Rows.Clear();
                SqlDataReader rs = null;
                try
                {
                    // No CloseConnection behaviour here: the connection must stay open after the
                    // reader closes so that the transaction can be committed on it. The finally
                    // block closes the connection instead.
                    rs = sqlCommand.ExecuteReader();
                }
                catch (Exception exc)
                {
                    errMsg = exc.Message;
                    if (rs != null && !rs.IsClosed)
                        rs.Close();
                    // Rolling back on a failed execution undoes anything the command changed
                    // before it failed.
                    if(commit)
                        transaction.Rollback();
                    return false;
                }
                
                DataTable dtColumns = rs.GetSchemaTable();
                for (int iM = 0; iM < dtColumns.Rows.Count; iM++)
                {
                    DataColumn dcX = new DataColumn();
                    if (!table.Columns.Contains(dtColumns.Rows[iM]["ColumnName"].ToString()))
                    {
                        dcX.ColumnName = dtColumns.Rows[iM]["ColumnName"].ToString();
                        dcX.Unique = Convert.ToBoolean(dtColumns.Rows[iM]["IsUnique"]);
                        dcX.AllowDBNull = Convert.ToBoolean(dtColumns.Rows[iM]["AllowDBNull"]);
                        dcX.ReadOnly = Convert.ToBoolean(dtColumns.Rows[iM]["IsReadOnly"]);
                        table.Columns.Add(dcX);
                    }
                }
                while (rs.Read())
                {
                    DataRow row = table.NewRow();
                    for (int iM = 0; iM < rs.FieldCount; iM++)
                    {
                        row[rs.GetName(iM)] = rs[iM];
                    }
                    table.Rows.Add(row);
                }
                if (!rs.IsClosed)
                {
                    rs.Close();
                }
                // The commit comes after the reader is closed, because SqlClient will not run
                // other work on a connection while a reader is open on it. EndLoadData runs after
                // the commit, so a constraint error in the DataTable does not undo the database
                // work.
                if (commit)
                    transaction.Commit();  
                try
                {
                    table.EndLoadData();
                }
                catch (ConstraintException cex)
                {
                    // As in GetTable, a constraint error is only reported through errMsg, and the
                    // method returns true.
                    errMsg = cex.Message;
                }
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }              
            }


            return result;
        }

        /// <summary>
        /// Wykonuje polecenie i wypełnia tablice pobranymi danymi (dwie tablice).
        /// </summary>
        public static bool Get2Table(SqlCommand sqlCommand, DataTable table, DataTable table2, ref string errMsg)
        {
            sqlCommand.CommandTimeout = 300;
            SqlConnection connection = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = connection;
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                SqlDataReader rs = null;
                try
                {
                    // The reader is opened before either table is cleared, so if execution fails
                    // both tables keep their previous rows and columns.
                    rs = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch (Exception exc)
                {
                    errMsg = exc.Message;
                    if (rs != null && !rs.IsClosed)
                        rs.Close();
                    return false;
                }

                DataColumn dcX;
                // The first result set fills table with the same column-merge and copy-by-name
                // steps as GetTable. Columns are added even when this set has no rows.
                table.BeginLoadData();
                table.Rows.Clear();


                DataTable dtColumns = rs.GetSchemaTable();
                for (int iM = 0; iM < dtColumns.Rows.Count; iM++)
                {
                    dcX = new DataColumn();
                    if (!table.Columns.Contains(dtColumns.Rows[iM]["ColumnName"].ToString()))
                    {
                        dcX.ColumnName = dtColumns.Rows[iM]["ColumnName"].ToString();
                        dcX.Unique = Convert.ToBoolean(dtColumns.Rows[iM]["IsUnique"]);
                        dcX.AllowDBNull = Convert.ToBoolean(dtColumns.Rows[iM]["AllowDBNull"]);
                        dcX.ReadOnly = Convert.ToBoolean(dtColumns.Rows[iM]["IsReadOnly"]);
                        table.Columns.Add(dcX);
                    }
                }
                while (rs.Read())
                {
                    DataRow row = table.NewRow();
                    for (int iM = 0; iM < rs.FieldCount; iM++)
                    {
                        row[rs.GetName(iM)] = rs[iM];
                    }
                    table.Rows.Add(row);
                }
                // NextResult moves the reader to the second result set. table2 is cleared before
                // that set is checked, so its old rows are gone even when the second set brings
                // nothing.
                rs.NextResult();
                table2.BeginLoadData();
                table2.Rows.Clear();


                DataTable dtColumns2 = rs.GetSchemaTable();
                // When the second set has no rows, no columns are added to table2 and it stays
                // empty. This differs from the first table, which gets its columns whatever the
                // row count.
                if (rs.HasRows)
                {
                    for (int iM = 0; iM < dtColumns2.Rows.Count; iM++)
                    {
                        dcX = new DataColumn();
                        if (!table2.Columns.Contains(dtColumns2.Rows[iM]["ColumnName"].ToString()))
                        {
                            dcX.ColumnName = dtColumns2.Rows[iM]["ColumnName"].ToString();
                            dcX.Unique = Convert.ToBoolean(dtColumns2.Rows[iM]["IsUnique"]);
                            dcX.AllowDBNull = Convert.ToBoolean(dtColumns2.Rows[iM]["AllowDBNull"]);
                            dcX.ReadOnly = Convert.ToBoolean(dtColumns2.Rows[iM]["IsReadOnly"]);
                            table2.Columns.Add(dcX);
                        }
                    }
                    while (rs.Read())
                    {
                        DataRow row = table2.NewRow();
                        for (int iM = 0; iM < rs.FieldCount; iM++)
                        {
                            row[rs.GetName(iM)] = rs[iM];
                        }
                        table2.Rows.Add(row);
                    }
                }
                if (!rs.IsClosed)
                {
                    rs.Close();
                }
                try
                {
                    // If table.EndLoadData throws, table2.EndLoadData is not reached. The
                    // constraint message goes to errMsg, and the method still returns true.
                    table.EndLoadData();
                    table2.EndLoadData();
                }
                catch (ConstraintException cex)
                {
                    errMsg = cex.Message;
                }
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
            // Once the reader has been opened, this is the only return value; a failed execution
            // at the start is the only path that returns false.
            return true;
        }

        /// <summary>
        /// Wykonuje zapytanie i wypełnia podaną listę tablic pobranymi danymi.
        /// </summary>
        public static bool GetTables(SqlCommand sqlCommand, List<DataTable> tables, out string err)
        {
            sqlCommand.CommandTimeout = 300;
            SqlConnection connection = new SqlConnection(sqlCommand.Connection.ConnectionString);
            try
            {
                sqlCommand.Connection = connection;
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                SqlDataReader rs = null;
                try
                {
                    // One command can return several result sets, and the loop below takes them in
                    // order.
                    rs = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch (Exception exc)
                {
                    err = exc.Message;
                    if (rs != null && !rs.IsClosed)
                        rs.Close();
                    return false;
                }
                // Wypełnienie tablic danymi
                foreach (DataTable table in tables)
                {
                    DataColumn dcX;
                    table.BeginLoadData();
                    // Each table is emptied only when its turn comes. A table left out because the
                    // results ran short keeps its old rows.
                    table.Rows.Clear();


                    DataTable dtColumns = rs.GetSchemaTable();
                    for (int iM = 0; iM < dtColumns.Rows.Count; iM++)
                    {
                        dcX = new DataColumn();
                        if (!table.Columns.Contains(dtColumns.Rows[iM]["ColumnName"].ToString()))
                        {
                            dcX.ColumnName = dtColumns.Rows[iM]["ColumnName"].ToString();
                            dcX.Unique = Convert.ToBoolean(dtColumns.Rows[iM]["IsUnique"]);
                            dcX.AllowDBNull = Convert.ToBoolean(dtColumns.Rows[iM]["AllowDBNull"]);
                            dcX.ReadOnly = Convert.ToBoolean(dtColumns.Rows[iM]["IsReadOnly"]);
                            table.Columns.Add(dcX);
                        }
                    }
                    while (rs.Read())
                    {
                        DataRow row = table.NewRow();
                        for (int iM = 0; iM < rs.FieldCount; iM++)
                        {
                            row[rs.GetName(iM)] = rs[iM];
                        }
                        table.Rows.Add(row);
                    }
                    if(!rs.NextResult())
                    {
                        break;
                    }
                }
                
                if (!rs.IsClosed)
                {
                    rs.Close();
                }

                // Unlike the other loaders, the first ConstraintException here makes the method
                // return false. Tables after the one that failed do not get EndLoadData called.
                foreach (DataTable table in tables)
                {
                    try
                    {
                        table.EndLoadData();
                    }
                    catch (ConstraintException cex)
                    {
                        err = cex.Message;
                        // The connection is closed before the early return; the finally block
                        // would close it too.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        return false;
                    }
                }
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }

            // err becomes empty only on success. Every false return sets it first, and exceptions
            // that escape the try leave it unassigned, which out parameters allow for thrown
            // exceptions.
            err = "";
            
            return true;
        }

        /// <summary>
        /// Zwraca true jeżeli dataTablica zawiera wartość pola.
        /// </summary>
        public static bool ZawieraWartosc(DataTable dt, string pole, object wartosc)
        { 
            // The search compares string forms, so an int cell holding 5 matches "5" and a DBNull
            // cell matches "" (DBNull.ToString gives an empty string). It returns at the first
            // match, and a null wartosc throws NullReferenceException when the first row is
            // checked.
            bool result = false;
            if (dt.Rows.Count > 0)
            {
                for(int i=0; i< dt.Rows.Count;i++)
                {
                    if(dt.Rows[i][pole].ToString().Equals(wartosc.ToString()))
                    {
                        result=true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Zwraca true jeżeli ddl zawiera wartość, wartość jest przeszukiwana w polach Value itemów listy.
        /// </summary>
        public static bool DdlZawieraWartosc(DropDownList ddl, object wartosc)
        {
            // A null list or null value gives false instead of throwing. Otherwise the value's
            // string form must equal an item's Value, so 7 finds an item whose Value is "7".
            if (wartosc == null|| ddl==null)
            {
                return false;
            }
            bool result = false;
            if (ddl.Items.Count > 0)
            {
                if(ddl.Items.FindByValue(wartosc.ToString())!=null)
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Each parameter with a non-empty SourceColumn takes its value from the row column of that
        /// name. Parameters without one keep their current values, and a SourceColumn missing from
        /// the row's table makes the DataRow indexer throw.
        /// </summary>
        public static void PrzypiszParametry(System.Data.DataRow row, System.Data.SqlClient.SqlCommand batchCmd)
        {
            foreach (System.Data.SqlClient.SqlParameter param in batchCmd.Parameters)
            {
                if (param.SourceColumn != null && param.SourceColumn.ToString() != "")
                {
                    param.Value = row[param.SourceColumn];
                }
            }
        }

        /// <summary>
        /// Rows are scanned in order and compared on the string form of the key column, and the
        /// first match wins. The result can be DBNull when the row is found but the field is empty,
        /// and is null only when no row matches, so callers must tell the two apart.
        /// </summary>
        public static object ZwrocWartoscPola(DataTable dt, string pole, string poleKluczowe, object wartoscKlucza)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][poleKluczowe].ToString() == wartoscKlucza.ToString())
                {
                    return dt.Rows[i][pole];
                }
            }

            return null;
        }
        /// <summary>
        /// The value is cached in the session under the option name itself, so keys are shared with
        /// the static overload below and with any other session use of that name. A cached DBNull,
        /// stored when the procedure's output was null, is non-null and is returned on later calls
        /// without a query.
        /// </summary>
        public object OdczytajOpcje(string nazwaParametru, object typ)
        {
            object result;
            
            if (System.Web.HttpContext.Current.Session[nazwaParametru] != null)
            {
                result = System.Web.HttpContext.Current.Session[nazwaParametru];
                return result;
            }
            // Without a connection string or company id in the session, the method returns null
            // and caches nothing.
            if (System.Web.HttpContext.Current.Session["CONNECTION_STRING"]!=null&&System.Web.HttpContext.Current.Session["ID_FIRMY"]!=null)
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "W_OPCJA_ODCZYT";
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_NAZWA", SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@P_TYP_WARTOSCI", SqlDbType.VarChar, 4);
                cmd.Parameters.Add("@P_ONLINE_WYMAGANE", SqlDbType.Char, 1);
                cmd.Parameters.Add("@P_WARTOSC", SqlDbType.VarChar, 2000);

                // ID_FIRMY is parsed into a Guid before the try block, so a malformed value throws
                // FormatException to the caller instead of giving null.
                cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_FIRMY"].ToString());
                cmd.Parameters["@P_NAZWA"].Value = nazwaParametru.ToString();
                cmd.Parameters["@P_TYP_WARTOSCI"].Value = typ.ToString();
                cmd.Parameters["@P_WARTOSC"].Direction = ParameterDirection.Output;
                cmd.Parameters["@P_ONLINE_WYMAGANE"].Direction = ParameterDirection.Output;
                try
                {
                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    // Output parameter values can be read only once execution has finished; here
                    // @P_WARTOSC may be DBNull.
                    result = cmd.Parameters["@P_WARTOSC"].Value;

                }
                catch (Exception)
                {
                    // On a database error null is cached. The session check above treats null as
                    // missing, so the next call queries again.
                    result = null;
                }
                System.Web.HttpContext.Current.Session[nazwaParametru] = result;
                return result;
            }
            return null;
        }


        /// <summary>
        /// Odczytanie i zwrócenie wartości klucza z Opcji.
        /// </summary>
        public static bool OdczytajOpcje(string klucz, ref string err, ref string wartosc)
        {
            bool result = true;

            // A cached value is returned through ToString. An entry the two-argument overload
            // stored as DBNull therefore comes back as an empty string with true.
            if (System.Web.HttpContext.Current.Session[klucz] != null)
            {
                wartosc = System.Web.HttpContext.Current.Session[klucz].ToString();
                return result;
            }
            // Unlike the other overload, this one does not check the session first. A missing
            // CONNECTION_STRING or ID_FIRMY throws here, outside the try block.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "W_OPCJA_ODCZYT";
            cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_NAZWA", SqlDbType.VarChar, 50);
            cmd.Parameters.Add("@P_TYP_WARTOSCI", SqlDbType.VarChar, 4);
            cmd.Parameters.Add("@P_ONLINE_WYMAGANE", SqlDbType.Char, 1);
            cmd.Parameters.Add("@P_WARTOSC", SqlDbType.VarChar, 2000);

            cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_FIRMY"].ToString());
            cmd.Parameters["@P_NAZWA"].Value = klucz;
            // The value type is fixed at "S", and the result is always handed back as a string.
            cmd.Parameters["@P_TYP_WARTOSCI"].Value = "S";
            cmd.Parameters["@P_WARTOSC"].Direction = ParameterDirection.Output;
            cmd.Parameters["@P_ONLINE_WYMAGANE"].Direction = ParameterDirection.Output;
            try
            {
                cmd.Connection.Open();

                cmd.ExecuteNonQuery();
                // A null option value is an error here: err is set, false is returned and nothing
                // is cached, so the next call asks the database again.
                if (cmd.Parameters["@P_WARTOSC"].Value != System.DBNull.Value)
                {
                    wartosc = cmd.Parameters["@P_WARTOSC"].Value.ToString();
                    System.Web.HttpContext.Current.Session[klucz] = wartosc;
                }
                else
                {
                    err = "Opcja ma wartość null";
                    result = false;
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                result = false;
            }
            finally
            {
                cmd.Connection.Close();
            }

            return result;
        }


        /// <summary>
        /// Zwraca id_kth_alt zalogowanego użytkownika.
        /// </summary>
        public static bool ZwrocIdKthAlt(ref string idKthAlt, ref string err)
        {
            // CommandType.StoredProcedure is used together with a ReturnValue parameter, so the
            // scalar result of FN_ZWROC_ID_KTH_ALT_UZYTKOWNIKA comes back in @RETURN_VALUE.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FN_ZWROC_ID_KTH_ALT_UZYTKOWNIKA";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16));
            // The long SqlParameter constructor sets the direction to ReturnValue. The other
            // arguments (not nullable, precision and scale 0, empty source column, Current
            // version, null value) are neutral.
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.UniqueIdentifier, 16, ParameterDirection.ReturnValue,false,0,0,"",DataRowVersion.Current,null));
            cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_FIRMY"].ToString());
            cmd.Parameters["@P_ID_UZYTKOWNIKA"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_UZYTKOWNIKA"].ToString());
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Concatenating ex includes its full ToString, with the exception type and stack
                // trace, not just the message.
                err = "Błąd podczas odczytu id_kth_alt: " + ex;
                cmd.Connection.Close();
                return false;
            }
            finally
            {
                cmd.Connection.Close();
            }

            // The return value is read after the connection is closed; parameter values stay on
            // the command object. idKthAlt receives the Guid's string form.
            if (cmd.Parameters["@RETURN_VALUE"].Value != System.DBNull.Value)
            {
                idKthAlt = cmd.Parameters["@RETURN_VALUE"].Value.ToString();
            }
            else
            {
                err = "Nie znaleziono id_kth_alt";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Keys in pIn carry no "@". P_ID_FIRMY and P_WSZYSTKIE are passed as they are, so a
        /// missing key gives the parameter a null Value. P_AKTYWNE is mapped to DBNull when absent,
        /// which sends an explicit SQL NULL.
        /// </summary>
        public static bool Mpz(SortedList pIn, DataTable dt, ref string err)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Connection = connection;
            cmd.CommandText = "dbo.[MPZ_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_WSZYSTKIE", SqlDbType.Bit, 1));
            cmd.Parameters.Add(new SqlParameter("@P_AKTYWNE", SqlDbType.Char, 1));

            cmd.Parameters["@P_ID_FIRMY"].Value = pIn["P_ID_FIRMY"];
            cmd.Parameters["@P_WSZYSTKIE"].Value = pIn["P_WSZYSTKIE"];
            if(pIn["P_AKTYWNE"] != null)
            {
                cmd.Parameters["@P_AKTYWNE"].Value = pIn["P_AKTYWNE"];
            }
            else
            {
                cmd.Parameters["@P_AKTYWNE"].Value = DBNull.Value;
            }

            // GetTable replaces the connection built above with a new one made from the same
            // string, so this connection object only supplies the connection string.
            return Data.GetTable(cmd, dt, ref err);
        }

        /// <summary>
        /// The inputs and the mapping of pIn are the same as in Mpz; only the procedure differs,
        /// and the result goes through GetTable the same way.
        /// </summary>
        public static bool MpzFunkce(SortedList pIn, DataTable dt, ref string err)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Connection = connection;
            cmd.CommandText = "dbo.[MPZ_FUNKCJE_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_WSZYSTKIE", SqlDbType.Bit, 1));
            cmd.Parameters.Add(new SqlParameter("@P_AKTYWNE", SqlDbType.Char, 1));

            cmd.Parameters["@P_ID_FIRMY"].Value = pIn["P_ID_FIRMY"];
            cmd.Parameters["@P_WSZYSTKIE"].Value = pIn["P_WSZYSTKIE"];
            if (pIn["P_AKTYWNE"] != null)
            {
                cmd.Parameters["@P_AKTYWNE"].Value = pIn["P_AKTYWNE"];
            }
            else
            {
                cmd.Parameters["@P_AKTYWNE"].Value = DBNull.Value;
            }

            return Data.GetTable(cmd, dt, ref err);
        }

        /// <summary>
        /// The procedure takes no parameters, and the session connection string is required.
        /// </summary>
        public static bool Obywatelstwa(DataTable dt, ref string err)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Connection = connection;
            cmd.CommandText = "dbo.[S_OBYWATELSTW_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;

            return Data.GetTable(cmd, dt, ref err);
        }

        /// <summary>
        /// The table is filled in memory without touching the database: a placeholder row with an
        /// empty WARTOSC first, then "M" and "K". The two columns are added here, so a table that
        /// already has them throws DuplicateNameException, which comes back as false with the
        /// message.
        /// </summary>
        public static bool Plec(DataTable dt, ref string err)
        {
            try
            {
                dt.Columns.Add("NAZWA");
                dt.Columns.Add("WARTOSC");

                DataRow row = dt.NewRow();
                row["NAZWA"] = "-Wybierz płeć-";
                row["WARTOSC"] = "";
                DataRow row1 = dt.NewRow();
                row1["NAZWA"] = "Mężczyzna";
                row1["WARTOSC"] = "M";
                DataRow row2 = dt.NewRow();
                row2["NAZWA"] = "Kobieta";
                row2["WARTOSC"] = "K";

                dt.Rows.Add(row);
                dt.Rows.Add(row1);
                dt.Rows.Add(row2);

                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The PARAMETRY_TYPY_ADRESOW session list maps a personnel type id (the key) to an address
        /// type id (the value), both uppercased. This method searches by value and returns the key;
        /// ZwrocIdTypuAdresu searches by key. Both add entries the same way round, so one cache
        /// serves both directions.
        /// </summary>
        public static bool ZwrocIdTypuAdresuPersonel(object idTypu, ref Guid idTypuPersonel, ref string err)
        {
            // A null, DBNull or empty id is rejected before any session or database access.
            if (idTypu == null || idTypu  == DBNull.Value || idTypu.ToString() == "")
            {
                err = "Brak typu adresu do odszukania";
                return false;
            }

            //Odczytywane ze słownika typów adresów zapisanego w sesji
            if (System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"] != null)
            {
                SortedList stl = (SortedList)System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"];
                // Uppercasing matters because Guid.ToString gives lower-case hex: an id passed as
                // "a1b2..." must match the stored "A1B2...". IndexOfValue scans the list linearly.
                if (stl.ContainsValue(idTypu.ToString().ToUpper()))
                {
                    idTypuPersonel = new Guid(stl.GetKey(stl.IndexOfValue(idTypu.ToString().ToUpper())).ToString());
                    return true;
                }
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.CommandType = CommandType.Text;
            // The id goes in as a parameter, not as concatenated text. AddWithValue with a string
            // sends it as an NVarChar parameter.
            cmd.CommandText = "SELECT ID_TYPU FROM S_TYPOW_ADRESU_PERSONEL WHERE ID_TYP_ADRESU = @ID_TYP_ADRESU";
            cmd.Parameters.AddWithValue("@ID_TYP_ADRESU", idTypu.ToString());

            object returned = null;
            try
            {
                cmd.Connection.Open();
                // ExecuteScalar returns the first column of the first row: null when there are no
                // rows, DBNull when the value is NULL. Both are treated below as not found.
                returned = cmd.ExecuteScalar();
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                cmd.Connection.Close();
                err = ex.Message;
                return false;
            }

            if (returned == null || returned == DBNull.Value)
            {
                err = "Nie znaleziono odpowiadającego typu adresu";
                return false;
            }

            try
            {
                 // Text that is not a Guid throws FormatException here, which the catch turns into
                 // false.
                 idTypuPersonel = new Guid(returned.ToString());

                 //Jeżeli nie nastąpił błąd podczas wykonywania zapytania to zapisuje się uzyskany wynik w słowniku dostępnym z całej strony
                 SortedList stl;
                 if (System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"] != null)
                 {
                     stl = (SortedList)System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"];
                 }
                 else
                 {
                     stl = new SortedList();
                 }
                 // SortedList.Add throws when the key is already present. That lands in the catch
                 // and returns false, although idTypuPersonel has already been assigned.
                 stl.Add(idTypuPersonel.ToString().ToUpper(),idTypu.ToString().ToUpper());
                 // Writing the list back is needed when it was just created. For an existing list
                 // it stores the same reference again.
                 System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"] = stl;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
            

            return true;
        }

        public static bool ZwrocIdTypuAdresu(object idTypuPersonel, ref Guid idTypu, ref string err)
        {
            if (idTypuPersonel == null || idTypuPersonel == DBNull.Value || idTypuPersonel.ToString() == "")
            {
                err = "Brak typu adresu do odszukania";
                return false;
            }

            //Odczytywane ze słownika typów adresów zapisanego w sesji
            if (System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"] != null)
            {
                SortedList stl = (SortedList)System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"];
                // The key lookup is a binary search on the sorted keys. The key is the caller's
                // value uppercased, so an id written in another text form, such as with braces,
                // will not match the entry the other method stored from Guid.ToString.
                if (stl.ContainsKey(idTypuPersonel.ToString().ToUpper()))
                {
                    idTypu = new Guid(stl[idTypuPersonel.ToString().ToUpper()].ToString());
                    return true;
                }
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.CommandType = CommandType.Text;
            // The same table as in ZwrocIdTypuAdresuPersonel is queried in the other direction,
            // filtering on ID_TYPU.
            cmd.CommandText = "SELECT ID_TYP_ADRESU FROM S_TYPOW_ADRESU_PERSONEL WHERE ID_TYPU = @ID_TYPU";
            cmd.Parameters.AddWithValue("@ID_TYPU", idTypuPersonel.ToString());

            object returned = null;
            try
            {
                cmd.Connection.Open();
                returned = cmd.ExecuteScalar();
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                cmd.Connection.Close();
                err = ex.Message;
                return false;
            }

            if (returned == null || returned == DBNull.Value)
            {
                err = "Nie znaleziono odpowiadającego typu adresu";
                return false;
            }

            try
            {
                idTypu = new Guid(returned.ToString());
                        //Jeżeli nie nastąpił błąd podczas wykonywania zapytania to zapisuje się uzyskany wynik w słowniku dostępnym z całej strony
                    SortedList stl;
                    if (System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"] != null)
                    {
                        stl = (SortedList)System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"];
                    }
                    else
                    {
                        stl = new SortedList();
                    }
                    // The entry is added in the same orientation as in ZwrocIdTypuAdresuPersonel,
                    // but the key here is the caller's text uppercased, not a normalised Guid
                    // string.
                    stl.Add(idTypuPersonel.ToString().ToUpper(),idTypu.ToString().ToUpper());
                    System.Web.HttpContext.Current.Session["PARAMETRY_TYPY_ADRESOW"] = stl;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Names are cached in the session under PARAMETRY_JEDNOSTKI, keyed by the uppercased id,
        /// and the name is stored unchanged. Only a successful lookup is cached, so a missing unit
        /// is queried again on every call.
        /// </summary>
        public static bool ZwrocNazweMpz(object idMpz, ref string nazwa, ref string err)
        {
            if (idMpz == null || idMpz == DBNull.Value || idMpz.ToString() == "")
            {
                err = "Brak id jednostki";
                return false;
            }

            //Odczytywane ze słownika jednostek zapisanego w sesji
            if (System.Web.HttpContext.Current.Session["PARAMETRY_JEDNOSTKI"] != null)
            {
                SortedList stl = (SortedList)System.Web.HttpContext.Current.Session["PARAMETRY_JEDNOSTKI"];
                if (stl.ContainsKey(idMpz.ToString().ToUpper()))
                {
                    nazwa = stl[idMpz.ToString().ToUpper()].ToString();
                    return true;
                }
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.CommandType = CommandType.Text;
            // ExecuteScalar takes NAZWA from the first matching row. No rows and a NULL name both
            // end in the "not found" branch below.
            cmd.CommandText = "SELECT NAZWA FROM MPZ WHERE ID_MPZ = @ID_MPZ";
            cmd.Parameters.AddWithValue("@ID_MPZ", idMpz.ToString());

            object returned = null;
            try
            {
                cmd.Connection.Open();
                returned = cmd.ExecuteScalar();
                cmd.Connection.Close();
            }
            catch (Exception ex)
            {
                cmd.Connection.Close();
                err = ex.Message;
                return false;
            }

            if (returned == null || returned == DBNull.Value)
            {
                err = "Nie znaleziono odpowiadającej jednostki";
                return false;
            }

            try
            {
                nazwa = returned.ToString();
                //Jeżeli nie nastąpił błąd podczas wykonywania zapytania to zapisuje się uzyskany wynik w słowniku dostępnym z całej strony
                SortedList stl;
                if (System.Web.HttpContext.Current.Session["PARAMETRY_JEDNOSTKI"] != null)
                {
                    stl = (SortedList)System.Web.HttpContext.Current.Session["PARAMETRY_JEDNOSTKI"];
                }
                else
                {
                    stl = new SortedList();
                }
                // Add throws on a key that is already present, which the catch reports as false
                // after nazwa has been set.
                stl.Add(idMpz.ToString().ToUpper(), nazwa);
                System.Web.HttpContext.Current.Session["PARAMETRY_JEDNOSTKI"] = stl;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }


            return true;
        }

        /// <summary>
        /// One record goes to HARM_BLEDY_BATCH. There is no error output: any exception, including
        /// a missing or malformed ID_FIRMY parsed inside the try, only gives false.
        /// </summary>
        public static bool ZapiszBladHarmonogramu(string rodzaj,string miejsce,string komunikat, Guid idPracownika, int rok, int miesiac)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.HARM_BLEDY_BATCH";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_RODZAJ", SqlDbType.VarChar,12));
            cmd.Parameters.Add(new SqlParameter("@P_MIEJSCE", SqlDbType.VarChar,256));
            // For variable-length input parameters SqlClient sends at most Size characters, so a
            // komunikat longer than 7000 characters reaches the procedure cut to its first 7000.
            cmd.Parameters.Add(new SqlParameter("@P_KOMUNIKAT", SqlDbType.VarChar,7000));
            cmd.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ROK", SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@P_MIESIAC", SqlDbType.Int));
            
            // A missing CONNECTION_STRING throws here, before the try block, and is not turned
            // into false.
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            try
            {
                cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_FIRMY"].ToString());
                cmd.Parameters["@P_RODZAJ"].Value = rodzaj;
                cmd.Parameters["@P_MIEJSCE"].Value = miejsce;
                cmd.Parameters["@P_KOMUNIKAT"].Value = komunikat;
                cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                cmd.Parameters["@P_ROK"].Value = rok;
                cmd.Parameters["@P_MIESIAC"].Value = miesiac;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                cmd.Connection.Close();
                return false;
            }
            finally
            {
                cmd.Connection.Close();
            }

            return true;
        }

        /// <summary>
        /// The typed table is returned whether or not the load worked, so callers must check err.
        /// The table already defines its columns, and GetTable adds only result columns it lacks.
        /// </summary>
        public static KOLKaP.DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika(ref string err)
        {
            KOLKaP.DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tabelaDocelowa =
                new  KOLKaP.DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();

            // The Parameters collection initializer calls Parameters.Add(name, type) for each
            // pair, so the values must be set afterwards by name.
            SqlCommand cmdFunkcje = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                Parameters =
                {
                    {"@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier},
                    {"@P_ID_FIRMY",SqlDbType.UniqueIdentifier}
                },
                Connection =
                    new SqlConnection(
                        System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString())
            };

            // The session objects are passed as they are, without the Guid parsing the other
            // lookups do.
            cmdFunkcje.Parameters["@P_ID_UZYTKOWNIKA"].Value = System.Web.HttpContext.Current.Session["ID_UZYTKOWNIKA"];
            cmdFunkcje.Parameters["@P_ID_FIRMY"].Value = System.Web.HttpContext.Current.Session["ID_FIRMY"];

            // err is prefixed only when GetTable returns false. A constraint message from
            // EndLoadData reaches the caller without the prefix.
            if (!Data.GetTable(cmdFunkcje, tabelaDocelowa, ref err))
            {
                err = "Błąd odczytu funkcji użytkownika: " + err;
            }

            return tabelaDocelowa;

        }
        public static KOLKaP.DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownikaMpz(Guid idMpz,ref string err)
        {
            KOLKaP.DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tabelaDocelowa =
                new KOLKaP.DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();

            SqlCommand cmdFunkcje = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_MPZ_LIST]",
                Parameters =
                {
                    {"@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier},
                    {"@P_ID_FIRMY",SqlDbType.UniqueIdentifier},
                    {"@P_ID_MPZ",SqlDbType.UniqueIdentifier}
                },
                Connection =
                    new SqlConnection(
                        System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString())
            };

            cmdFunkcje.Parameters["@P_ID_UZYTKOWNIKA"].Value = System.Web.HttpContext.Current.Session["ID_UZYTKOWNIKA"];
            cmdFunkcje.Parameters["@P_ID_FIRMY"].Value = System.Web.HttpContext.Current.Session["ID_FIRMY"];
            cmdFunkcje.Parameters["@P_ID_MPZ"].Value = idMpz;

            if (!Data.GetTable(cmdFunkcje, tabelaDocelowa, ref err))
            {
                err = "Błąd odczytu funkcji użytkownika MPZ: " + err;
            }

            return tabelaDocelowa;

        }

        /// <summary>
        /// Every non-nullable column whose value is DBNull gets a type default: "" for string,
        /// Guid.Empty for Guid, 0 for decimal and DateTime.MinValue for DateTime. Columns of other
        /// types, such as int or bool, keep DBNull, so adding the row to its table still fails on
        /// them. The row only needs to come from NewRow; it does not have to be added yet.
        /// </summary>
        public static void UzupelnijNieNulloweKolumny(System.Data.DataRow newRow)
        {
            foreach (System.Data.DataColumn col in newRow.Table.Columns)
            {
                if(!col.AllowDBNull && newRow[col] == DBNull.Value)
                {
                    if(col.DataType == typeof(string))
                    {
                        newRow[col] = "";
                    }
                    else if (col.DataType == typeof(Guid))
                    {
                        newRow[col] = Guid.Empty;
                    }
                    else if (col.DataType == typeof(decimal))
                    {
                        // The int literal 0 is converted by the column to its decimal type when
                        // stored.
                        newRow[col] = 0;
                    }
                    else if (col.DataType == typeof(DateTime))
                    {
                        newRow[col] = DateTime.MinValue;
                    }
                }
            }
        }
    }
}

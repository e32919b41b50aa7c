/*
 * Reads the unit list of MPZ_DRZEWO_WS_LIST for one company and keeps the rows in itself, since it
 * is a List of JednostkaDrzewo. XmlRoot names the root element JednostkiDrzewo when the list is
 * serialized with XmlSerializer. Pobierz opens a fresh connection and turns each row into a
 * JednostkaDrzewo with its own JednostkaAdres. It closes the connection in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    [XmlRoot("JednostkiDrzewo")]
    public class JednostkiDrzewo : List<JednostkaDrzewo>
    {
        public JednostkiDrzewo()
        {
            
        }
      
        public void Pobierz(string connString, string idFirmy)
        {

            //komenda odczytu danych
            SqlCommand command = new SqlCommand();
            command.CommandText = "dbo.MPZ_DRZEWO_WS_LIST";
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = new SqlConnection(connString);
           
            // idFirmy must be GUID text; new Guid throws for null or malformed input before the
            // connection is opened.
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));

            bool czyZamknac = false;
            try
            {
                // This is always true for the new connection, so the finally block closes what is
                // opened here.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                    czyZamknac = true;
                }
                using (SqlDataReader rdr = command.ExecuteReader())
                {   
                    while (rdr.Read())
                    {
                        JednostkaDrzewo jednostkaDane = new JednostkaDrzewo();
                        jednostkaDane.Adres = new JednostkaAdres();
                        // Every column becomes null when DBNull and its ToString text otherwise.
                        // The row is added only after all eleven columns are read.
                        jednostkaDane.IdMpz =       (rdr["ID_MPZ"] ==       DBNull.Value) ? null : rdr["ID_MPZ"].ToString();
                        jednostkaDane.IdMpzPrzodka =(rdr["ID_MPZ_PRZODKA"] ==DBNull.Value) ? null : rdr["ID_MPZ_PRZODKA"].ToString();
                        jednostkaDane.Nazwa =       (rdr["NAZWA"] ==        DBNull.Value) ? null : rdr["NAZWA"].ToString();
                        jednostkaDane.Kod =         (rdr["KOD"] ==          DBNull.Value) ? null : rdr["KOD"].ToString();
                        jednostkaDane.Konto =       (rdr["KONTO_SYMBOL"] == DBNull.Value) ? null : rdr["KONTO_SYMBOL"].ToString();
                        jednostkaDane.KodFk =       (rdr["KOD_FK"] ==       DBNull.Value) ? null : rdr["KOD_FK"].ToString();
                        jednostkaDane.KodFkMpk =    (rdr["KOD_FK_MPK"] ==   DBNull.Value) ? null : rdr["KOD_FK_MPK"].ToString();
                        jednostkaDane.Aktywna =     (rdr["AKTYWNA"] == DBNull.Value) ? null : rdr["AKTYWNA"].ToString();
                        jednostkaDane.Adres.KodPocztowy = (rdr["KOD_POCZT"] == DBNull.Value) ? null : rdr["KOD_POCZT"].ToString();
                        jednostkaDane.Adres.Miejscowosc = (rdr["MIASTO"] ==     DBNull.Value) ? null : rdr["MIASTO"].ToString();
                        jednostkaDane.Adres.Adres1 =      (rdr["ADRES_1"] ==    DBNull.Value) ? null : rdr["ADRES_1"].ToString();
                       
                        // Rows are appended and the list is never cleared, so calling Pobierz
                        // twice on one instance holds each row twice. If reading throws midway,
                        // the rows read so far stay in the list.
                        Add(jednostkaDane);
                      
                    }
                  }
            }
            finally
            {
                if (czyZamknac)
                    command.Connection.Close();
            }
           
        }
    }

}

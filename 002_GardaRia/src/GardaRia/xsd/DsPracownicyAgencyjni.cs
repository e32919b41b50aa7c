/*
 * Builds an untyped DataSet holding one table, PRACOWNICY_AGENCYJNI_LIST, whose columns are all
 * created in code: six Guid identifier columns first, then eleven string columns.
 */
using System;
using System.Data;

namespace GardaRia.xsd
{
    /// <summary>
    /// Pracownicy agencyjni firmy (PRACOWNICY_AGENCYJNI_LIST), z kolumnami, które lista
    /// PracownicyAgencyjniLista pokazuje i przekazuje w PracownicyAgencyjniRow.
    /// </summary>
    public class DsPracownicyAgencyjni : DataSet
    {
        public DsPracownicyAgencyjni()
        {
            DataSetName = "DsPracownicyAgencyjni";
            DataTable t = Tables.Add("PRACOWNICY_AGENCYJNI_LIST");
            foreach (string k in new string[] { "ID_KTH_ALT", "ID_PRACOWNIKA", "ID_TYPU_IDENTYFIKATORA", "ID_SCHEMATU", "ID_AGENCJI", "ID_UTWORZYL" })
                t.Columns.Add(k, typeof(Guid));
            // ID_KONTRAHENTA and AKTYWNY are string columns, not Guid or bool, so their values
            // come back as text.
            foreach (string k in new string[] { "ID_KONTRAHENTA", "NAZWISKO", "IMIE", "TYP_IDENTYFIKATORA", "NR_DOK_TOZSAMOSCI", "LOGIN", "EMAIL",
                "NAZWA_AGENCJI", "NIP_AGENCJI", "SCHEMAT_UPRAWNIEN", "AKTYWNY" })
                t.Columns.Add(k, typeof(string));
        }

        /// <summary>
        /// Looks the table up by name on every call, and returns null if it has been removed or
        /// renamed.
        /// </summary>
        public DataTable PRACOWNICY_AGENCYJNI_LIST { get { return Tables["PRACOWNICY_AGENCYJNI_LIST"]; } }
    }
}

/*
 * Adds the assessment-sheet tables to DsOcena and creates them lazily. Each property calls
 * Tabela<T>, which registers the table on first read and returns the registered one afterwards.
 * Every table derives from TabelaOceny, which turns a name and a flat list of name/type pairs into
 * TableName and columns, and supplies the indexer, row type and cloning. Tables whose rows are
 * read through typed properties also override NewRowFromBuilder with their own row class; the rest
 * use plain DataRow.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Arkusz oceny (OcenaOcenySzczegoly): kryteria arkusza z ocenami (OCENA_OCENY_ARKUSZE_KRYTERIA_LIST), wagi kryteriów
    /// (OCENA_ARKUSZE_WAGI_LIST), uwagi (OCENA_OCENY_UWAGI_LIST), kompetencje (OCENA_OCENY_KOMPETENCJE_LIST), zadania
    /// pracownika (OCENA_ZADANIA_LIST) i premie KKW (PREMIE_KKW_LIST, PREMIE_KKW_MPZ_LIST); tabela powstaje przy pierwszym
    /// odczycie, z kolumnami, które strona rzutuje na ich typ.
    /// </summary>
    public partial class DsOcena
    {
        /// <summary>
        /// Read the property before anything else, such as a fill or ReadXml, adds a table of the
        /// same name; otherwise Tabela finds that plain table and its cast throws
        /// InvalidCastException.
        /// </summary>
        public OCENA_OCENY_ARKUSZE_KRYTERIA_LISTDataTable OCENA_OCENY_ARKUSZE_KRYTERIA_LIST { get { return Tabela<OCENA_OCENY_ARKUSZE_KRYTERIA_LISTDataTable>(); } }
        public OCENA_ARKUSZE_WAGI_LISTDataTable OCENA_ARKUSZE_WAGI_LIST { get { return Tabela<OCENA_ARKUSZE_WAGI_LISTDataTable>(); } }
        public OCENA_OCENY_UWAGI_LISTDataTable OCENA_OCENY_UWAGI_LIST { get { return Tabela<OCENA_OCENY_UWAGI_LISTDataTable>(); } }
        public OCENA_OCENY_KOMPETENCJE_LISTDataTable OCENA_OCENY_KOMPETENCJE_LIST { get { return Tabela<OCENA_OCENY_KOMPETENCJE_LISTDataTable>(); } }
        public OCENA_ZADANIA_LISTDataTable OCENA_ZADANIA_LIST { get { return Tabela<OCENA_ZADANIA_LISTDataTable>(); } }
        public PREMIE_KKW_LISTDataTable PREMIE_KKW_LIST { get { return Tabela<PREMIE_KKW_LISTDataTable>(); } }
        public PREMIE_KKW_MPZ_LISTDataTable PREMIE_KKW_MPZ_LIST { get { return Tabela<PREMIE_KKW_MPZ_LISTDataTable>(); } }

        private T Tabela<T>() where T : DataTable, new()
        {
            // A fresh instance is built on every call only to learn TableName, and it is discarded
            // when the table is already registered.
            T nowa = new T();
            if (!Tables.Contains(nowa.TableName))
            {
                Tables.Add(nowa);
            }
            // Returns the registered table rather than nowa, so repeated reads give the same
            // object and its rows.
            return (T)Tables[nowa.TableName];
        }

        /// <summary>Tabela o nazwie i kolumnach (nazwa, typ, ...) podanych przez tabelę pochodną, z wierszami TRow.</summary>
        public abstract class TabelaOceny<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// kolumny alternates name and type, so its length must be even; for example,
            /// OCENA_ARKUSZE_WAGI_LIST passes 12 values and gets 6 columns, ID_WAGI to WAGA.
            /// </summary>
            protected TabelaOceny(string nazwa, params object[] kolumny)
            {
                TableName = nazwa;
                for (int i = 0; i < kolumny.Length; i += 2)
                {
                    Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
                }
            }

            /// <summary>
            /// Casts to TRow; for tables built on plain DataRow, this is just the base row.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            protected override Type GetRowType() { return typeof(TRow); }

            /// <summary>
            /// Activator.CreateInstance(GetType()) builds the concrete subclass through its public
            /// parameterless constructor, which every table here has, so Clone and Copy keep both
            /// the class and its columns.
            /// </summary>
            protected override DataTable CreateInstance() { return (DataTable)Activator.CreateInstance(GetType()); }
        }

        public class OCENA_OCENY_ARKUSZE_KRYTERIA_LISTDataTable : TabelaOceny<OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow>
        {
            public OCENA_OCENY_ARKUSZE_KRYTERIA_LISTDataTable() : base("OCENA_OCENY_ARKUSZE_KRYTERIA_LIST",
                "ID_KRYTERIUM", typeof(Guid), "NAZWA", typeof(string), "OPIS", typeof(string), "POMNIEJSZENIE", typeof(string),
                "PREMIA_KKW", typeof(string), "PREMIA_PROCENT", typeof(decimal), "ID_WAGI_SAMOOCENY", typeof(Guid), "ID_WAGI_OCENY", typeof(Guid),
                "UZASADNIENIE", typeof(string), "UZASADNIENIE_OCENIAJACEGO", typeof(string)) { }

            /// <summary>
            /// Needed so the rows really are OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow; without it the
            /// indexer's cast to TRow would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow(builder); }
        }

        public class OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow : DataRow
        {
            internal OCENA_OCENY_ARKUSZE_KRYTERIA_LISTRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// ID_KRYTERIUM is the only typed property and throws InvalidCastException on DBNull;
            /// other columns are read by name.
            /// </summary>
            public Guid ID_KRYTERIUM { get { return (Guid)this["ID_KRYTERIUM"]; } set { this["ID_KRYTERIUM"] = value; } }
        }

        public class OCENA_ARKUSZE_WAGI_LISTDataTable : TabelaOceny<OCENA_ARKUSZE_WAGI_LISTRow>
        {
            public OCENA_ARKUSZE_WAGI_LISTDataTable() : base("OCENA_ARKUSZE_WAGI_LIST",
                "ID_WAGI", typeof(Guid), "ID_KRYTERIUM", typeof(Guid), "NAZWA", typeof(string), "OPIS", typeof(string),
                "OPIS_OCENIAJACEGO", typeof(string), "WAGA", typeof(decimal)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OCENA_ARKUSZE_WAGI_LISTRow(builder); }
        }

        public class OCENA_ARKUSZE_WAGI_LISTRow : DataRow
        {
            internal OCENA_ARKUSZE_WAGI_LISTRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Has the same ID_KRYTERIUM column name and type as the criteria table, so rows of the
            /// two tables can be matched on it.
            /// </summary>
            public Guid ID_KRYTERIUM { get { return (Guid)this["ID_KRYTERIUM"]; } set { this["ID_KRYTERIUM"] = value; } }
        }

        /// <summary>
        /// Uses plain DataRow, so it needs no NewRowFromBuilder override; its columns are read by
        /// name.
        /// </summary>
        public class OCENA_OCENY_UWAGI_LISTDataTable : TabelaOceny<DataRow>
        {
            public OCENA_OCENY_UWAGI_LISTDataTable() : base("OCENA_OCENY_UWAGI_LIST",
                "OSIAGNIECIA", typeof(string), "BLEDY", typeof(string), "UWAGI", typeof(string)) { }
        }

        public class OCENA_OCENY_KOMPETENCJE_LISTDataTable : TabelaOceny<DataRow>
        {
            public OCENA_OCENY_KOMPETENCJE_LISTDataTable() : base("OCENA_OCENY_KOMPETENCJE_LIST",
                "ID_KOMPETENCJI", typeof(Guid), "NAZWA_KOMPETENCJI", typeof(string), "OPIS", typeof(string)) { }
        }

        public class OCENA_ZADANIA_LISTDataTable : TabelaOceny<OCENA_ZADANIA_LISTRow>
        {
            public OCENA_ZADANIA_LISTDataTable() : base("OCENA_ZADANIA_LIST",
                "ID_ZADANIA", typeof(Guid), "NAZWA", typeof(string), "OPIS", typeof(string), "PRIORYTET", typeof(int),
                "PRZEWIDYWANA_DATA_REALIZACJI", typeof(DateTime), "STATUS", typeof(string), "UTWORZYL", typeof(string),
                "OKRES_OCENY", typeof(string), "OKRES_ZAKONCZENIA", typeof(string), "ROK_OCENY", typeof(int), "MIESIAC_OCENY", typeof(int)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OCENA_ZADANIA_LISTRow(builder); }
        }

        public class OCENA_ZADANIA_LISTRow : DataRow
        {
            /// <summary>
            /// Declares no properties, so columns are read by name, but the class still fixes the
            /// row type for the indexer.
            /// </summary>
            internal OCENA_ZADANIA_LISTRow(DataRowBuilder builder) : base(builder) { }
        }

        public class PREMIE_KKW_LISTDataTable : TabelaOceny<DataRow>
        {
            /// <summary>
            /// Has the same decimal PREMIA column as PREMIE_KKW_MPZ_LIST, keyed by ID_STANOWISKA
            /// instead of ID_MPZ.
            /// </summary>
            public PREMIE_KKW_LISTDataTable() : base("PREMIE_KKW_LIST", "ID_STANOWISKA", typeof(Guid), "PREMIA", typeof(decimal)) { }
        }

        public class PREMIE_KKW_MPZ_LISTDataTable : TabelaOceny<DataRow>
        {
            public PREMIE_KKW_MPZ_LISTDataTable() : base("PREMIE_KKW_MPZ_LIST", "ID_MPZ", typeof(Guid), "PREMIA", typeof(decimal)) { }
        }
    }
}

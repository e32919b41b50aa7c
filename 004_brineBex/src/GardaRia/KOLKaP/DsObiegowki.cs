namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Niezatwierdzone karty obiegowe (RAP_OBIEGOWKI_NIE_ZATWIERDZONE) i przełożeni, którzy ich nie zatwierdzili
    /// (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI); PRZELOZENI składa wywołujący z nazwisk przełożonych.
    /// </summary>
    public partial class DsObiegowki : System.Data.DataSet
    {
        private RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE;
        private RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI;
        private System.Data.DataRelation relationRAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI;

        public DsObiegowki()
        {
            DataSetName = "DsObiegowki";
            Tables.Add(new RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable());
            Tables.Add(new RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable());
            Relations.Add(new System.Data.DataRelation("RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI", new System.Data.DataColumn[] { Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE"].Columns["ID_OBIEGOWKI"] }, new System.Data.DataColumn[] { Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"].Columns["ID_OBIEGOWKI"] }, false));
            InitVars(true);
        }

        public RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable RAP_OBIEGOWKI_NIE_ZATWIERDZONE { get { return tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE; } }
        public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI { get { return tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI; } }

        public override System.Data.DataSet Clone()
        {
            DsObiegowki cln = (DsObiegowki)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE = (RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable)Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE"];
            if (initTable && tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE != null) tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.InitVars();
            tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI = (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable)Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"];
            if (initTable && tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI != null) tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.InitVars();
            relationRAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI = Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"];
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable : System.Data.TypedTableBase<RAP_OBIEGOWKI_NIE_ZATWIERDZONERow>
        {
            private System.Data.DataColumn columnID_OBIEGOWKI;
            private System.Data.DataColumn columnPRZELOZENI;

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable()
            {
                TableName = "RAP_OBIEGOWKI_NIE_ZATWIERDZONE";
                Columns.Add(new System.Data.DataColumn("ID_OBIEGOWKI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("PRZELOZENI", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_OBIEGOWKI = Columns["ID_OBIEGOWKI"];
                columnPRZELOZENI = Columns["PRZELOZENI"];
            }

            public System.Data.DataColumn ID_OBIEGOWKIColumn { get { return columnID_OBIEGOWKI; } }
            public System.Data.DataColumn PRZELOZENIColumn { get { return columnPRZELOZENI; } }

            public int Count { get { return Rows.Count; } }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow this[int index] { get { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONERow)Rows[index]; } }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow NewRAP_OBIEGOWKI_NIE_ZATWIERDZONERow() { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONERow)NewRow(); }

            public void AddRAP_OBIEGOWKI_NIE_ZATWIERDZONERow(RAP_OBIEGOWKI_NIE_ZATWIERDZONERow row) { Rows.Add(row); }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow AddRAP_OBIEGOWKI_NIE_ZATWIERDZONERow(System.Guid ID_OBIEGOWKI, string PRZELOZENI)
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONERow row = NewRAP_OBIEGOWKI_NIE_ZATWIERDZONERow();
                row.ItemArray = new object[] { ID_OBIEGOWKI, PRZELOZENI };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_OBIEGOWKI_NIE_ZATWIERDZONERow(RAP_OBIEGOWKI_NIE_ZATWIERDZONERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable cln = (RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OBIEGOWKI_NIE_ZATWIERDZONERow); }
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONERow : System.Data.DataRow
        {
            private RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE;

            internal RAP_OBIEGOWKI_NIE_ZATWIERDZONERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE = (RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable)Table;
            }

            public System.Guid ID_OBIEGOWKI
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_OBIEGOWKI' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn] = value; }
            }

            public string PRZELOZENI
            {
                get
                {
                    try { return (string)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PRZELOZENI' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn] = value; }
            }

            public bool IsID_OBIEGOWKINull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn); }

            public void SetID_OBIEGOWKINull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn] = System.Convert.DBNull; }

            public bool IsPRZELOZENINull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn); }

            public void SetPRZELOZENINull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn] = System.Convert.DBNull; }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow[] GetRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRows() { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow[])GetChildRows(Table.DataSet.Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"]); }
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable : System.Data.TypedTableBase<RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow>
        {
            private System.Data.DataColumn columnID_OBIEGOWKI;
            private System.Data.DataColumn columnNAZWISKO;
            private System.Data.DataColumn columnIMIE;

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable()
            {
                TableName = "RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI";
                Columns.Add(new System.Data.DataColumn("ID_OBIEGOWKI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWISKO", typeof(string)));
                Columns.Add(new System.Data.DataColumn("IMIE", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_OBIEGOWKI = Columns["ID_OBIEGOWKI"];
                columnNAZWISKO = Columns["NAZWISKO"];
                columnIMIE = Columns["IMIE"];
            }

            public System.Data.DataColumn ID_OBIEGOWKIColumn { get { return columnID_OBIEGOWKI; } }
            public System.Data.DataColumn NAZWISKOColumn { get { return columnNAZWISKO; } }
            public System.Data.DataColumn IMIEColumn { get { return columnIMIE; } }

            public int Count { get { return Rows.Count; } }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow this[int index] { get { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow)Rows[index]; } }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow NewRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow() { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow)NewRow(); }

            public void AddRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow row) { Rows.Add(row); }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow AddRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(System.Guid ID_OBIEGOWKI, string NAZWISKO, string IMIE)
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow row = NewRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow();
                row.ItemArray = new object[] { ID_OBIEGOWKI, NAZWISKO, IMIE };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable cln = (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow); }
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow : System.Data.DataRow
        {
            private RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI;

            internal RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI = (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable)Table;
            }

            public System.Guid ID_OBIEGOWKI
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_OBIEGOWKI' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn] = value; }
            }

            public string NAZWISKO
            {
                get
                {
                    try { return (string)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWISKO' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn] = value; }
            }

            public string IMIE
            {
                get
                {
                    try { return (string)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'IMIE' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn] = value; }
            }

            public bool IsID_OBIEGOWKINull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn); }

            public void SetID_OBIEGOWKINull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn] = System.Convert.DBNull; }

            public bool IsNAZWISKONull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn); }

            public void SetNAZWISKONull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn] = System.Convert.DBNull; }

            public bool IsIMIENull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn); }

            public void SetIMIENull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn] = System.Convert.DBNull; }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow RAP_OBIEGOWKI_NIE_ZATWIERDZONERow
            {
                get { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONERow)GetParentRow(Table.DataSet.Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"]); }
                set { SetParentRow(value, Table.DataSet.Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"]); }
            }
        }
    }
}

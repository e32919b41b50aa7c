namespace GardaRia.KOLKaP
{
    public partial class DsSpecyfikacje : System.Data.DataSet
    {
        public partial class SPECYFIKACJE_SKLADNIKI_LISTRowChangeEvent : System.EventArgs
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class PRACOWNICY_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.PRACOWNICY_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public PRACOWNICY_LISTRowChangeEvent(DsSpecyfikacje.PRACOWNICY_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.PRACOWNICY_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class OKRESY_PLACOWE_MIESIACE_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public OKRESY_PLACOWE_MIESIACE_LISTRowChangeEvent(DsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class WEB_UMOWY_FAKTURY_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.WEB_UMOWY_FAKTURY_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public WEB_UMOWY_FAKTURY_LISTRowChangeEvent(DsSpecyfikacje.WEB_UMOWY_FAKTURY_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.WEB_UMOWY_FAKTURY_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class S_STAWEK_VAT_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.S_STAWEK_VAT_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public S_STAWEK_VAT_LISTRowChangeEvent(DsSpecyfikacje.S_STAWEK_VAT_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.S_STAWEK_VAT_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class S_SKLADNIKOW_FAKTURY_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public S_SKLADNIKOW_FAKTURY_LISTRowChangeEvent(DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class UMOWY_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.UMOWY_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public UMOWY_LISTRowChangeEvent(DsSpecyfikacje.UMOWY_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.UMOWY_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class UMOWY_FAKTURY_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.UMOWY_FAKTURY_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public UMOWY_FAKTURY_LISTRowChangeEvent(DsSpecyfikacje.UMOWY_FAKTURY_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.UMOWY_FAKTURY_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class MPZ_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.MPZ_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public MPZ_LISTRowChangeEvent(DsSpecyfikacje.MPZ_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.MPZ_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class SPECYFIKACJE_AKTYWNE_UMOWY_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public SPECYFIKACJE_AKTYWNE_UMOWY_LISTRowChangeEvent(DsSpecyfikacje.SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public class S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRowChangeEvent(DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow Row
            {
                get
                {
                    return eventRow;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
            public System.Data.DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void MPZ_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.MPZ_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void OKRESY_PLACOWE_MIESIACE_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.OKRESY_PLACOWE_MIESIACE_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void PRACOWNICY_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.PRACOWNICY_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void SPECYFIKACJE_AKTYWNE_UMOWY_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.SPECYFIKACJE_AKTYWNE_UMOWY_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void SPECYFIKACJE_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.SPECYFIKACJE_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void SPECYFIKACJE_SKLADNIKI_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void S_SKLADNIKOW_FAKTURY_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void S_STAWEK_VAT_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.S_STAWEK_VAT_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void UMOWY_FAKTURY_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.UMOWY_FAKTURY_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void UMOWY_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.UMOWY_LISTRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        public delegate void WEB_UMOWY_FAKTURY_LISTRowChangeEventHandler(object sender, DsSpecyfikacje.WEB_UMOWY_FAKTURY_LISTRowChangeEvent e);
    }
}

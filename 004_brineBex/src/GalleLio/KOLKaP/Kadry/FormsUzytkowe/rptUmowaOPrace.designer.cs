namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe {
    using System;
    using DevExpress.XtraReports.UI;


    public partial class rptUmowaOPrace : GalleLio.KOLKaP.Slowniki.Class.CustomReport, IRaportOdczyt {
        public DevExpress.XtraPrinting.BorderSide lblMiejsceWykonywaniaPracyBorder
        {
            get { return lblMiejsceWykonywaniaPracy.Borders; }
            set { 
                lblMiejsceWykonywaniaPracy.Borders = value;
                lblMiejsceWykonywaniaBezRegulaminu.Borders = value;
                lblMiejscePracyZast.Borders = value;
            }
        }
        public System.Drawing.Color lblMiejsceWykonywaniaPracyColor
        {
            get { return lblMiejsceWykonywaniaPracy.BackColor; }
            set { 
                lblMiejsceWykonywaniaPracy.BackColor = value;
                lblMiejsceWykonywaniaBezRegulaminu.BackColor = value;
                lblMiejscePracyZast.BackColor = value;
            }
        }
        public DevExpress.XtraPrinting.BorderSide lblDataRozpoczeciaBorder
        {
            get { return lblDataRozpoczecia.Borders; }
            set { 
                lblDataRozpoczecia.Borders = value;
            }
        }
        public System.Drawing.Color lblDataRozpoczeciaColor
        {
            get { return lblDataRozpoczecia.BackColor; }
            set { 
                lblDataRozpoczecia.BackColor = value;
            }
        }
        public DevExpress.XtraPrinting.BorderSide lblPracownikZastepowanyBorder
        {
            get { return lblPracownikZastepowany.Borders; }
            set { 
                lblPracownikZastepowany.Borders = value;
            }
        }
        public System.Drawing.Color lblPracownikZastepowanyColor
        {
            get { return lblPracownikZastepowany.BackColor; }
            set { 
                lblPracownikZastepowany.BackColor = value;
            }
        }
        public DevExpress.XtraPrinting.BorderSide lblJednostkaBorder
        {
            get { return lblJednostka.Borders; }
            set { 
                lblJednostka.Borders = value;
                lblJednostkaBezRegulaminu.Borders = value;
                lblJednostkaZast.Borders = value;
            }
        }
        public System.Drawing.Color lblJednostkaColor
        {
            get { return lblJednostka.BackColor; }
            set { 
                lblJednostka.BackColor = value;
                lblJednostkaBezRegulaminu.BackColor = value;
                lblJednostkaZast.BackColor = value;
            }
        }
        public DevExpress.XtraPrinting.BorderSide lblDataWydrukuBorder
        {
            get { return lblDataWydruku.Borders; }
            set { 
                lblDataWydruku.Borders = value;
                lblDataWydruku1.Borders = value;
                lblDataWydrukuZast.Borders = value;
            }
        }
        public System.Drawing.Color lblDataWydrukuColor
        {
            get { return lblDataWydruku.BackColor; }
            set { 
                lblDataWydruku.BackColor = value;
                lblDataWydruku1.BackColor = value;
                lblDataWydrukuZast.BackColor = value;
            }
        }
        private string IsNull(object obj, string str) {
            if (obj==null || obj==System.DBNull.Value) {
                return str;
            } else {
                return obj.ToString();
            }
        }

        public bool OswiadczenieVisible
        {
            get { return drOswiadczenie.Visible; }
            set { drOswiadczenie.Visible = value; }
        }

        public bool PochodnePlacyVisible
        {
            get { return drPochodnePlacy.Visible; }
            set { drPochodnePlacy.Visible = value; }
        }
    }
}

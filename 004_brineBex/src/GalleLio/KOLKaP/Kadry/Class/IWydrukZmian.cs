/*
 * Contract for a printable changes report: it takes a DsZatrudnienie data source and write-only
 * company and date texts, builds the document, and exposes its PrintingSystemBase.
 */
using GalleLio.KOLKaP.Kadry.Forms;
using DevExpress.XtraPrinting;

namespace GalleLio.KOLKaP.Kadry.Class
{
    interface IWydrukZmian
    {
        DsZatrudnienie rapDataSource { get; set; }
        PrintingSystemBase PrintingSystem { get; }
        void CreateDocument();
        string Firma { set; }
        string Data { set; }
        void UstawDoEdycji(bool flag);
    }
}

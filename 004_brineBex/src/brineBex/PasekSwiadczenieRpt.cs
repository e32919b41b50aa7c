/*
 * Holds one PasekSwiadczeniaRpt entry as four string properties; DataOd and DataDo are kept as
 * text, so nothing here parses or validates them, and sorting or comparing them as dates needs
 * parsing first.
 */
namespace brineBex
{
    public class PasekSwiadczenieRpt
    {
        string kodSwiadczenia;
        string nazwaSwiadczenia;
        string dataOd;
        string dataDo;

        public string KodSwiadczenia
        {
            get { return kodSwiadczenia; }
            set { kodSwiadczenia = value; }
        }

        public string NazwaSwiadczenia
        {
            get { return nazwaSwiadczenia; }
            set { nazwaSwiadczenia = value; }
        }

        public string DataOd
        {
            get { return dataOd; }
            set { dataOd = value; }
        }

        public string DataDo
        {
            get { return dataDo; }
            set { dataDo = value; }
        }
    }
}

namespace GalleLio.KOLKaP
{
    /// <summary>
    /// Interfejs dla raportu podrzednego ktory chce operowal na klasie rodzica
    /// Raport Obiektowy - DeklaracjaAndromedaRaport.RaportDeklaracjaAndromeda
    /// </summary>
    public interface IRaportPodraport
    {
        /// <summary>
        /// Parent report whose data and parameters a subreport works on; it is assigned from
        /// outside, so it may still be null until set.
        /// </summary>
        DevExpress.XtraReports.UI.XtraReport Rodzic { get; set; }

        /// <summary>
        /// Hands the subreport an identifier together with an untyped parameter object, which each
        /// implementation must cast itself.
        /// </summary>
        void PassParameters(System.Guid id, object parametry);
    }
}

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Dane aneksu do umowy o pracę (AdmWspAneksUOPWydruk): nowa umowa i jej pochodne płacy (RAP_ANGAZ,
    /// RAP_ANGAZ_POCHODNE), tabele zestawu DsZatrudnienie z 004 pod nazwą, pod którą czyta je strona.
    /// </summary>
    public class DsRapZmianaWarunkow : GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie
    {
    }
}

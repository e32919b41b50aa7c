/*
 * Holds one request record in 35 public fields: identifiers, names, amounts, stage flags and
 * optional dates. Values come either from the full constructor, which copies each argument into
 * its field, or from the empty one, which leaves every field at its type default.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;

namespace GardaRia.KOLKaP.Class.WnioskiORekrutacje
{
    public class WnioskiORekrutacjeRow
    {
        public Guid ID_WNIOSKU;
        public Guid ID_MPZ;
        public string JEDNOSTKA;
        public Guid ID_STANOWISKA;
        public string STANOWISKO;
        public Guid ID_PRZYCZYNY;
        public string PRZYCZYNA;
        /// <summary>
        /// Plain int, so zero or a negative count is stored without any check.
        /// </summary>
        public int LICZBA_WAKATOW;
        /// <summary>
        /// Nullable, unlike the other Guid fields, so a row with no linked person can carry null
        /// here while PRACOWNIK_WAKAT may still hold text.
        /// </summary>
        public Guid? ID_PRACOWNIKA_WAKAT;
        public string PRACOWNIK_WAKAT;
        /// <summary>
        /// The two range ends are not compared, so a WYNAGRODZENIE_OD above WYNAGRODZENIE_DO is
        /// kept as given.
        /// </summary>
        public decimal WYNAGRODZENIE_OD;
        public decimal WYNAGRODZENIE_DO;
        public DateTime DATA_ZATRUDNIENIA;
        public Guid ID_RODZAJU_REKRUTACJI;
        public string RODZAJ_REKRUTACJI;
        public string UZASADNIENIE_REKRUTACJI;
        public string STATUS;
        public string STATUS_NAZWA;
        public string UZASADNIENIE;
        public string OPINIA_AP;
        public string OPINIA_PZ;
        public string OPINIA_ZA;
        public Guid ID_ETAPU;
        /// <summary>
        /// These flags are strings, not bools, and no set of values is enforced here.
        /// </summary>
        public string PAK;
        public string KJ;
        public string AP;
        public string PZ;
        public string ZA;
        public string HR;
        /// <summary>
        /// Only these five dates are nullable; DATA_ZATRUDNIENIA must always be supplied when the
        /// full constructor is used.
        /// </summary>
        public DateTime? DATA_WYPELNIENIA;
        public DateTime? DATA_AKCEPTACJI_KJ;
        public DateTime? DATA_AKCEPTACJI_AP;
        public DateTime? DATA_AKCEPTACJI_PZ;
        public DateTime? DATA_AKCEPTACJI_ZA;
        public string DO_PZ_ZA;

        /// <summary>
        /// Arguments follow field order exactly. The runs of same-typed parameters, the strings
        /// from pak to hr and the five optional dates, mean a swap compiles silently.
        /// </summary>
        public WnioskiORekrutacjeRow(Guid idWniosku, Guid idMpz, string jednostka, Guid idStanowiska, string stanowisko, Guid idPrzyczyny, string przyczyna, int liczbaWakatow, Guid? idPracownikaWakat, string pracownikWakat, decimal wynagrodzenieOd, decimal wynagrodzenieDo,
            DateTime dataZatrudnienia, Guid idRodzajuRekrutacji, string rodzajRekrutacji, string uzasadnienieRekrutacji, string status, string statusNazwa, string uzasadnienie, string opiniaAP, string opiniaPZ, string opiniaZA, Guid idEtapu, string pak, string kj, string ap, string pz, string za, string hr, 
            DateTime? dataWypelnienia, DateTime? dataAkceptacjiKJ, DateTime? dataAkceptacjiAP, DateTime? dataAkceptacjiPZ, DateTime? dataAkceptacjiZA, string doPZZA)
        {
            this.ID_WNIOSKU = idWniosku;
            this.ID_MPZ = idMpz;
            this.JEDNOSTKA = jednostka;
            this.ID_STANOWISKA = idStanowiska;
            this.STANOWISKO = stanowisko;
            this.ID_PRZYCZYNY = idPrzyczyny;
            this.PRZYCZYNA = przyczyna;
            this.LICZBA_WAKATOW = liczbaWakatow;
            this.ID_PRACOWNIKA_WAKAT = idPracownikaWakat;
            this.PRACOWNIK_WAKAT = pracownikWakat;
            this.WYNAGRODZENIE_OD = wynagrodzenieOd;
            this.WYNAGRODZENIE_DO = wynagrodzenieDo;
            this.DATA_ZATRUDNIENIA = dataZatrudnienia;
            this.ID_RODZAJU_REKRUTACJI = idRodzajuRekrutacji;
            this.RODZAJ_REKRUTACJI = rodzajRekrutacji;
            this.UZASADNIENIE_REKRUTACJI = uzasadnienieRekrutacji;
            this.STATUS = status;
            this.STATUS_NAZWA = statusNazwa;
            this.UZASADNIENIE = uzasadnienie;
            this.OPINIA_AP = opiniaAP;
            this.OPINIA_PZ = opiniaPZ;
            this.OPINIA_ZA = opiniaZA;
            this.ID_ETAPU = idEtapu;
            this.PAK = pak;
            this.KJ = kj;
            this.AP = ap;
            this.PZ = pz;
            this.ZA = za;
            this.HR = hr;
            this.DATA_WYPELNIENIA = dataWypelnienia;
            this.DATA_AKCEPTACJI_KJ = dataAkceptacjiKJ;
            this.DATA_AKCEPTACJI_AP = dataAkceptacjiAP;
            this.DATA_AKCEPTACJI_PZ = dataAkceptacjiPZ;
            this.DATA_AKCEPTACJI_ZA = dataAkceptacjiZA;
            this.DO_PZ_ZA = doPZZA;
        }

        /// <summary>
        /// Leaves every field at its default. Guids are Guid.Empty, the decimals and LICZBA_WAKATOW
        /// are 0, DATA_ZATRUDNIENIA is DateTime.MinValue, and the nullable fields and strings are
        /// null. Because all fields are public, they can then be set one by one.
        /// </summary>
        public WnioskiORekrutacjeRow()
        {

        }
    }
}

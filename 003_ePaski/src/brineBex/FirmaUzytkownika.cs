/*
 * Defines one company entry returned for a signed-in user and the list type that the sign-in
 * response is read into. UserDB deserializes FirmyUzytkownika from the service XML and keeps it in
 * the session, so both are plain get/set types and FirmaUzytkownika is [Serializable].
 */
using System;


using System.Collections.Generic;

using System.Xml.Serialization;

namespace brineBex
{
    [Serializable()]
    public class FirmaUzytkownika
    {
        private string nazwa;
        private string idFirmy;
        private string idKthAlt;
        private string idSesji;

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public string IdFirmy
        {
            get { return idFirmy; }
            set { idFirmy = value; }
        }
        public string IdKthAlt
        {
            get { return idKthAlt; }
            set { idKthAlt = value; }
        }

        public string IdSesji
        {
            get { return idSesji; }
            set { idSesji = value; }
        }

        //H1.8 funkcjonalność usługi webserwiku zendeRio bool HasloTymczasowe
        public bool HasloTymczasowe { get; set; }

        public string IdKontrahentaPracownika { get; set; }

    }
    /// <summary>
    /// Root element FirmyUzytkownika with no namespace; the response XML must match it.
    /// </summary>
    [XmlRoot(Namespace = "", ElementName = "FirmyUzytkownika")]
    public class FirmyUzytkownika : List<FirmaUzytkownika>
    {
    }
}

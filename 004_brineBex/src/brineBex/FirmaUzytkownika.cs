/*
 * A serializable data holder, without logic, for a company a user belongs to. It stores a name,
 * three identifiers and a session id as strings, plus two auto-properties.
 */
using System;

namespace brineBex
{
    /// <summary>
    /// Firma do której należy użytkownik
    /// </summary>
    [Serializable()]
    public class FirmaUzytkownika
    {
        string nazwa;
        /// <summary>
        /// The identifiers are plain strings, so nothing checks their format when they are
        /// assigned.
        /// </summary>
        string idFirmy;
        string idKthAlt;
        string idSesji;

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

        public bool HasloTymczasowe { get; set; }

        public string IdKontrahentaPracownika { get; set; }
    }
}

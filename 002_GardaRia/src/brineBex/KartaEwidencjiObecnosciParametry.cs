/*
 * Holds the parameters for an attendance card, where the card, employee, year and month are
 * nullable. Each of those four is left out of XmlSerializer output while it is null, while
 * NazwaFirmy and Zapisana are always written.
 */
using System;
using System.Web;

namespace brineBex
{
    public class KartaEwidencjiObecnosciParametry
    {
        public Guid? IdKarty { get; set; }
        public bool ShouldSerializeIdKarty()
        {
            return IdKarty != null;
        }
        public string NazwaFirmy { get; set; }
        public bool Zapisana { get; set; }
        public Guid? IdPracownika { get; set; }
        public bool ShouldSerializeIdPracownika()
        {
            return IdPracownika != null;
        }
        public int? Rok { get; set; }
        public bool ShouldSerializeRok()
        {
            return Rok != null;
        }
        /// <summary>
        /// Rok and Miesiac have their own ShouldSerialize methods, so one can be sent without the
        /// other.
        /// </summary>
        public int? Miesiac { get; set; }
        public bool ShouldSerializeMiesiac()
        {
            return Miesiac != null;
        }
    }
}

/*
 * Carries the parameters for a referral printout. The three nullable values each have a
 * ShouldSerialize method, so XmlSerializer leaves their element out when they are null. The
 * non-nullable Guid and bool properties are always written, with Guid.Empty or false as their
 * defaults.
 */
using System;
using System.Web;

namespace brineBex
{
    public class BadanieSkierowanieParametry
    {
        public Guid IdSkierowania { get; set; }
        public Guid? IdPracownika { get; set; }
        /// <summary>
        /// Returning false for a null IdPracownika makes XmlSerializer, which follows the
        /// ShouldSerialize naming convention, drop the element instead of writing an empty one.
        /// </summary>
        public bool ShouldSerializeIdPracownika()
        {
            return IdPracownika != null;
        }
        public Guid? IdZrodla { get; set; }
        public bool ShouldSerializeIdZrodla()
        {
            return IdZrodla != null;
        }
        public Guid IdTypu { get; set; }
        public Guid IdStanowiska { get; set; }
        public Guid IdMpz { get; set; }
        public DateTime? DataSkierowania { get; set; }
        public bool ShouldSerializeDataSkierowania()
        {
            return DataSkierowania != null;
        }
        public string Zrodlo { get; set; }
        public string Nazwisko { get; set; }
        public string Imie { get; set; }
        public bool OznaczJakoWydrukowane { get; set; }
        public bool ZapiszJakNieMa { get; set; }
    }
}

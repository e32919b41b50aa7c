/*
 * Holds parameters where the employee, the unit XML and the position XML are optional, and each is
 * left out of XmlSerializer output while null. Rok and Miesiac are always written and default to
 * 0.
 */
using System;
using System.Web;

namespace brineBex
{
    public class RozliczenieNadgodzinParametry
    {
        public Guid? IdPracownika { get; set; }
        public bool ShouldSerializeIdPracownika() { return IdPracownika != null; }
        public int Rok { get; set; }
        public int Miesiac { get; set; }
        public string JednostkiXml { get; set; }
        /// <summary>
        /// Only a null leaves the element out; an empty string is still written.
        /// </summary>
        public bool ShouldSerializeJednostkiXml() { return JednostkiXml != null; }
        public string StanowiskaXml { get; set; }
        public bool ShouldSerializeStanowiskaXml() { return StanowiskaXml != null; }
    }
}

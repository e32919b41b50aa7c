/*
 * Models the parameter list sent to ZENDERIO methods. ParametryMetody is a List of ParametrMetody
 * name and value pairs, and it serializes under the root element ParametryMetody with no
 * namespace. OswiadczeniePracownikaSprawdz and PracownicyEmaile each fill one of these lists and
 * serialize it as the request they send.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// Lista parametrów wywołania metody ZENDERIO
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "ParametryMetody")]
    public class ParametryMetody : List<ParametrMetody>
    { }

    /// <summary>
    /// Pojedynczy parametr metody ZENDERIO 
    /// </summary>
    public class ParametrMetody
    {
        private string nazwaField;
        private string wartoscField;

        /// <summary>
        /// The parameterless constructor is what XmlSerializer needs to create items while reading.
        /// </summary>
        public ParametrMetody()
        { }

        /// <summary>
        /// Sets both fields in one step, which keeps the Add calls that build a request to a single
        /// line each.
        /// </summary>
        public ParametrMetody(string nazwa, string wartosc)
        {
            this.nazwaField = nazwa;
            this.wartoscField = wartosc;
        }

        public string Nazwa
        {
            get { return this.nazwaField; }
            set { this.nazwaField = value; }
        }
        public string Wartosc
        {
            get { return this.wartoscField; }
            set { this.wartoscField = value; }
        }
    }
}

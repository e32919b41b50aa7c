/*
 * Defines the name/value list that the service calls in this namespace serialize into their
 * request XML. ParametryMetody is a List of ParametrMetody under the root element ParametryMetody
 * with no namespace. Each entry carries its Nazwa and Wartosc as strings, and the parameterless
 * constructors let XmlSerializer create both types.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace brineBex
{
    [System.Xml.Serialization.XmlRootAttribute("ParametryMetody", Namespace = "", IsNullable = false)]
    public class ParametryMetody : List<ParametrMetody>
    {
        public ParametryMetody()
        {
        }
    }

    public class ParametrMetody
    {
        private string nazwaField;

        private string wartoscField;

        public ParametrMetody()
        {
        }
        public ParametrMetody(string nazwa, string wartosc)
        {
            nazwaField = nazwa;
            wartoscField = wartosc;
        }

        public string Nazwa
        {
            get
            {
                return this.nazwaField;
            }
            set
            {
                this.nazwaField = value;
            }
        }

        public string Wartosc
        {
            get
            {
                return this.wartoscField;
            }
            set
            {
                this.wartoscField = value;
            }
        }
    }


}

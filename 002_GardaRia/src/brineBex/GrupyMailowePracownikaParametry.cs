/*
 * Holds an XML string plus a surname and first name as plain settable parameters.
 */
namespace brineBex
{
    public class GrupyMailowePracownikaParametry
    {
        public string DsLdapXml { get; set; }
        public string Nazwisko { get; set; }
        public string Imie { get; set; }
    }
}

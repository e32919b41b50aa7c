/*
 * Holds an XML string and a group name as plain settable parameters.
 */
namespace brineBex
{
    public class PracownicyWGrupieMailowejParametry
    {
        public string DsLdapXml { get; set; }
        public string Grupa { get; set; }
    }
}

// Przestrzenie nazw, które część plików 002 i 004 wymienia w dyrektywach using
// (using ObslugaLDAP; using GardaRia.ObslugaLDAP;); obsługa katalogu jest w przestrzeni LDAP.
namespace ObslugaLDAP
{
}

namespace GardaRia.ObslugaLDAP
{
}

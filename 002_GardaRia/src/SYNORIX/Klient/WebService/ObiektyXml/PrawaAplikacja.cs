// Przestrzeń nazw, którą SYNORIXMetody wymienia w dyrektywie using; klasy, których GardaRia używa
// z tego schematu, są w ListaPrawDoAplikacji.
namespace SYNORIX.Klient.WebService.ObiektyXml.PrawaAplikacja
{
}

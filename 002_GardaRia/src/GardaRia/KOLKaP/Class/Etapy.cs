/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace GardaRia.KOLKaP.Class
{
    public class Etapy
    {
        public Etapy()
        { }
    }
}

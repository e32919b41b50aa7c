using System;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.ListaBlokad
{
   /// <summary>
   /// Lista blokad konta pracownika w SYNORIX. Szczegóły rozwiązania umowy cywilnoprawnej importują tylko jej przestrzeń nazw:
   /// rodzaj i datę blokady poczty trzymają w wierszu rozwiązania (BLOKADA_EMAIL_RODZAJ), więc typ nie ma jeszcze członków i
   /// nie jest pobierany z usługi.
   /// </summary>
   [Serializable, XmlRoot(ElementName = "ListaBlokad", IsNullable = false)]
   public class ListaBlokad
   {
   }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj
{
   /// <summary>
   /// Miasta znalezione po kodzie pocztowym, nazwie i województwie (Slowniki.WyszukajMiasta).
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Miasta", IsNullable = false)]
   public class Miasta
   {
   }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Programy
{
   /// <summary>
   /// Programy (aplikacje) słownika SYNORIX (Slowniki.PobierzProgramy).
   /// </summary>
   [Serializable, XmlRoot(ElementName = "Programy", IsNullable = false)]
   public class Programy
   {
   }
}

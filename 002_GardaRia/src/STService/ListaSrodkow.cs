using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace STService
{
   [Serializable]
   [GeneratedCode("wsdl", "4.0.30319.18020")]
   [XmlType(Namespace = "http://iST.WebService/Kadry/")]
   public enum StatusProtokoluZENDERIO
   {
      Niezatwierdzony, //0
      Zatwierdzony
   }

   [Serializable]
   [GeneratedCode("wsdl", "4.0.30319.18020")]
   [XmlType(Namespace = "http://iST.WebService/Kadry/")]
   public enum AkceptacjaProtokoluZENDERIO
   {
      Akceptacja, //0
      BrakAkceptacji,
      NiePodlegaAkceptacji,
      Odrzucony
   }

   [GeneratedCode("wsdl", "4.0.30319.18020")]
   public delegate void GrupaSrodkowNaStanieCompletedEventHandler(object sender, GrupaSrodkowNaStanieCompletedEventArgs e);

   [GeneratedCode("wsdl", "4.0.30319.18020")]
   public delegate void StanKartotekiUzytkownikaCompletedEventHandler(object sender, StanKartotekiUzytkownikaCompletedEventArgs e);

   [GeneratedCode("wsdl", "4.0.30319.18020")]
   public delegate void StanKartotekiUzytkownikaIloscCompletedEventHandler(object sender, StanKartotekiUzytkownikaIloscCompletedEventArgs e);

   [GeneratedCode("wsdl", "4.0.30319.18020")]
   public delegate void StanKartotekiUzytkownikaLinkCompletedEventHandler(object sender, StanKartotekiUzytkownikaLinkCompletedEventArgs e);

   [GeneratedCode("wsdl", "4.0.30319.18020")]
   public delegate void StanObiegowkiUzytkownikaCompletedEventHandler(object sender, StanObiegowkiUzytkownikaCompletedEventArgs e);

   [GeneratedCode("wsdl", "4.0.30319.18020")]
   public delegate void StanObiegowkiUzytkownikaZmienCompletedEventHandler(object sender, StanObiegowkiUzytkownikaZmienCompletedEventArgs e);
}

using System.CodeDom.Compiler;

namespace brineBex
{
   [GeneratedCode("wsdl", "2.0.50727.42")]
   public delegate void WykonajCompletedEventHandler(object sender, WykonajCompletedEventArgs e);
}

using System.CodeDom.Compiler;

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void ExecuteCompletedEventHandler(object sender, ExecuteCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void GetDocumentContentCompletedEventHandler(object sender, GetDocumentContentCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void GetDocumentsListCompletedEventHandler(object sender, GetDocumentsListCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void MetodaInfoCompletedEventHandler(object sender, MetodaInfoCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void PutDocumentCompletedEventHandler(object sender, PutDocumentCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void SetDocumentStateCompletedEventHandler(object sender, SetDocumentStateCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void TEST_logCompletedEventHandler(object sender, TEST_logCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void WykonajCompletedEventHandler(object sender, WykonajCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void WykonajPobierzPlikCompletedEventHandler(object sender, WykonajPobierzPlikCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.42")]
public delegate void WykonajZapiszPlikCompletedEventHandler(object sender, WykonajZapiszPlikCompletedEventArgs e);

using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("KolejnoscKolekcji", "Tests")]

/// <summary>
/// LdapTests runs first: brineBex's LDAP code compiled into it reads its settings through ConfigurationManager,
/// and once a test uses a SOAP proxy (UslugiTests) Mono's web services client puts System.Web's configuration in
/// its place, which no longer reads the test run's config file. The other classes keep xunit's own order.
/// </summary>
public class KolejnoscKolekcji : ITestCollectionOrderer {
	readonly ITestCollectionOrderer domyslna = new DefaultTestCollectionOrderer();

	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> kolekcje) {
		var lista = domyslna.OrderTestCollections(kolekcje).ToList();
		return lista.Where(k => k.DisplayName.Contains("LdapTests")).Concat(lista.Where(k => !k.DisplayName.Contains("LdapTests")));
	}
}

using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("KolejnoscKolekcji", "Tests")]
[assembly: TestCaseOrderer("KolejnoscKolekcji", "Tests")]

/// <summary>
/// LdapTests runs first: brineBex's LDAP code compiled into it reads its settings through ConfigurationManager,
/// and once a test uses a SOAP proxy (UslugiTests) Mono's web services client puts System.Web's configuration in
/// its place, which no longer reads the test run's config file. The other classes follow by name: xunit's own order
/// depends on where the test assembly lies, so a clone elsewhere would run them in another order; so do the tests
/// of a class.
/// </summary>
public class KolejnoscKolekcji : ITestCollectionOrderer, ITestCaseOrderer {
	public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testy) where T : ITestCase {
		return testy.OrderBy(t => t.DisplayName, System.StringComparer.Ordinal);
	}

	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> kolekcje) {
		var lista = kolekcje.OrderBy(k => k.DisplayName, System.StringComparer.Ordinal).ToList();
		return lista.Where(k => k.DisplayName.Contains("LdapTests")).Concat(lista.Where(k => !k.DisplayName.Contains("LdapTests")));
	}
}

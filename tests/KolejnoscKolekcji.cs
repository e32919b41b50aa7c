using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("KolejnoscKolekcji", "Tests")]

/// <summary>
/// LdapTests runs first: brineBex's LDAP code compiled into it reads its settings through ConfigurationManager,
/// and once a test uses a SOAP proxy (UslugiTests) Mono's web services client puts System.Web's configuration in
/// its place, which no longer reads the test run's config file. The other classes follow by name.
/// </summary>
public class KolejnoscKolekcji : ITestCollectionOrderer {
	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> kolekcje) {
		return kolekcje.OrderBy(k => k.DisplayName.Contains("LdapTests") ? 0 : 1).ThenBy(k => k.DisplayName);
	}
}

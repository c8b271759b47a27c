using System;
using Synenia.License;
using Xunit;

namespace Synenia.Tests.YapNet
{
    public class YapLicenceTests
    {
        // Y1: the licence check (014) stays in force. Neither its key nor a licence file is in the tree,
        // so reading the licence fails and nothing becomes active.
        [Fact]
        public void Licence_is_refused_without_key_and_licence_file()
        {
            Assert.Throws<TypeInitializationException>(() => YapLicencjaKontroler.Licencja.LicencjaDane);
        }
    }
}

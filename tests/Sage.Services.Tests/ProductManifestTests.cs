/*
 * Writes a manifest with two Accounting suites to a temporary file, loads it through the path
 * constructor and then queries it only through ICOMEnabledProductManifest. The file is deleted
 * straight after construction, so every later answer must come from the document the constructor
 * already loaded.
 */
using System.IO;
using Sage.Services;
using Xunit;

namespace Sage.Services.Tests
{
    public class ProductManifestTests
    {
        [Fact]
        public void ManifestAnswersThroughItsCOMInterface()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText( path,
                "<ProductManifest>" +
                "<Suite Name=\"Accounting\" Version=\"6.0\"><Product Name=\"Payroll\" Version=\"6.0.1\" CurrentVersion=\"6.0.0\" /></Suite>" +
                "<Suite Name=\"Accounting\" Version=\"7.0\"><Product Name=\"Ledger\" Version=\"7.0.12\" CurrentVersion=\"7.0.9\" /></Suite>" +
                "</ProductManifest>" );
            ICOMEnabledProductManifest manifest = new ProductManifest( path );
            File.Delete( path );

            Assert.True( manifest.HasProduct( "Accounting", "7.0", "Ledger" ) );
            // A suite must match on both name and version; Ledger is listed only under 7.0.
            Assert.False( manifest.HasProduct( "Accounting", "6.0", "Ledger" ) );
            Assert.False( manifest.HasProduct( "Accounting", "7.0", "Payroll" ) );
            Assert.Equal( "7.0.12", manifest.GetProductVersion( "Accounting", "7.0", "Ledger" ) );
            Assert.Equal( "7.0.9", manifest.GetProductCurrentVersion( "Accounting", "7.0", "Ledger" ) );
            Assert.Equal( "", manifest.GetProductVersion( "Accounting", "7.0", "Payroll" ) );
            Assert.Equal( "", manifest.GetProductCurrentVersion( "Accounting", "7.0", "Payroll" ) );

            // Parts compare as whole numbers, so 9 against 12 gives -1, where comparing them as
            // text would not.
            Assert.Equal( -1, manifest.CompareSIMVersions( "7.0.9", "7.0.12" ) );
            // The missing third part of "7.1" counts as 0.
            Assert.Equal( 0, manifest.CompareSIMVersions( "7.1", "7.1.0" ) );
            Assert.Equal( 1, manifest.CompareSIMVersions( "7.10", "7.9" ) );

            Assert.False( new ProductManifest().HasProduct( "Accounting", "7.0", "Ledger" ) );
        }
    }
}

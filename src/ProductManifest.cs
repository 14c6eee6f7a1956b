using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Sage.Services
{
    /// <summary>
    /// ProductManifest -- This class reads the suites and products of a product manifest file
    /// and exposes them to COM through ICOMEnabledProductManifest.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface( ClassInterfaceType.None )]
    public class ProductManifest: ICOMEnabledProductManifest
    {
        private XmlDocument _manifest = new XmlDocument();

        /// <summary>
        /// Loads ProductManifest.xml from the folder of this assembly; this is the constructor a COM client gets.
        /// </summary>
        public ProductManifest()
            : this( Path.Combine( Path.GetDirectoryName( typeof( ProductManifest ).Assembly.Location ), "ProductManifest.xml" ) )
        {
        }

        /// <summary>
        /// Loads the product manifest file at the given path.
        /// </summary>
        /// <param name="path">string - path of the manifest file</param>
        public ProductManifest( string path )
        {
            _manifest.Load( path );
        }

        /// <summary>
        /// Returns the vendor-supplied version of the specified product, or an empty string.
        /// </summary>
        public string GetProductVersion( string suitename, string suiteversion, string productname )
        {
            XmlElement product = FindProduct( suitename, suiteversion, productname );
            return product == null ? "" : product.GetAttribute( "Version" );
        }

        /// <summary>
        /// Returns the customer-supplied version of the specified product, or an empty string.
        /// </summary>
        public string GetProductCurrentVersion( string suitename, string suiteversion, string productname )
        {
            XmlElement product = FindProduct( suitename, suiteversion, productname );
            return product == null ? "" : product.GetAttribute( "CurrentVersion" );
        }

        /// <summary>
        /// HasProduct tests the Product Manifest for a given suite name and version and product name.
        /// </summary>
        public bool HasProduct( string suitename, string suiteversion, string productname )
        {
            return FindProduct( suitename, suiteversion, productname ) != null;
        }

        /// <summary>
        /// CompareSIMVersions compares dot-separated whole numbers part by part from the left;
        /// a missing part counts as 0.
        /// </summary>
        public int CompareSIMVersions( string version1, string version2 )
        {
            string[] parts1 = version1.Split( '.' );
            string[] parts2 = version2.Split( '.' );
            for( int i = 0; i < Math.Max( parts1.Length, parts2.Length ); i++ )
            {
                int one = i < parts1.Length ? int.Parse( parts1[i] ) : 0;
                int two = i < parts2.Length ? int.Parse( parts2[i] ) : 0;
                if( one != two )
                    return one < two ? -1 : 1;
            }
            return 0;
        }

        private XmlElement FindProduct( string suitename, string suiteversion, string productname )
        {
            foreach( XmlElement suite in _manifest.DocumentElement.GetElementsByTagName( "Suite" ) )
            {
                if( suite.GetAttribute( "Name" ) != suitename || suite.GetAttribute( "Version" ) != suiteversion )
                    continue;
                foreach( XmlElement product in suite.GetElementsByTagName( "Product" ) )
                    if( product.GetAttribute( "Name" ) == productname )
                        return product;
            }
            return null;
        }
    }
}

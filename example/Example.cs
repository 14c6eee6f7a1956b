#:project ../src/Sage.Services.csproj
// Stands in for a COM client, as there is no COM on Linux: it creates a ProductManifest
// and asks it only through ICOMEnabledProductManifest.
// Usage: dotnet run example/Example.cs -- MANIFEST SUITENAME SUITEVERSION PRODUCTNAME
using System;
using Sage.Services;

ICOMEnabledProductManifest manifest = new ProductManifest( args[0] );
bool hasProduct = manifest.HasProduct( args[1], args[2], args[3] );
string version = manifest.GetProductVersion( args[1], args[2], args[3] );
string currentVersion = manifest.GetProductCurrentVersion( args[1], args[2], args[3] );
Console.WriteLine( "HasProduct: " + hasProduct );
Console.WriteLine( "GetProductVersion: " + version );
Console.WriteLine( "GetProductCurrentVersion: " + currentVersion );
if( hasProduct )
    Console.WriteLine( "CompareSIMVersions: " + manifest.CompareSIMVersions( currentVersion, version ) );

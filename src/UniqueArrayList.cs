using System;
using System.Xml.Serialization;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Schema;

namespace Sage.Services
{
    /// <summary>
    /// UniqueArrayList -- This arraylist disallows duplicate items (based on unique properties)
    /// allowing users to set properties to use to determine uniqueness.
    /// </summary>
    public class UniqueArrayList: ArrayList
    {	
        /// <summary>
        /// Holds property names as strings; each is looked up by reflection on both items at every
        /// comparison.
        /// </summary>
        private ArrayList _uniqueProperties = new ArrayList();

        /// <summary>
        /// UniqueProperties - This ArrayList represents the properties of the items in 
        /// the ArrayList which are considered unique
        /// </summary>
        public ArrayList UniqueProperties
        {
            get { return _uniqueProperties; }
            // Replacing the list does not recheck items already stored, so they may now duplicate
            // one another.
            set { _uniqueProperties = value; }
        }
        public override int Add(object value)
        {
            // Each Add scans the whole list, so adding n items costs about n squared property
            // comparisons.
            foreach( object item in this)
                if ( Compare(value, item) )
                    throw new ArgumentException( "This object is not unique within this list." );

            return base.Add (value);
        }
        public override void Insert(int index, object value)
        {
            CheckUnique( value, -1 );
            base.Insert( index, value );
        }
        public override void InsertRange(int index, ICollection c)
        {
            foreach( object value in new ArrayList( c ) )
                Insert( index++, value );
        }
        public override object this[int index]
        {
            get { return base[index]; }
            set
            {
                CheckUnique( value, index );
                base[index] = value;
            }
        }
        private void CheckUnique(object value, int skip)
        {
            for( int i = 0; i < Count; i++ )
                if ( i != skip && Compare(value, base[i]) )
                    throw new ArgumentException( "This object is not unique within this list." );
        }
        private bool Compare(object one, object two)
        {
            // With no unique properties set, no two items count as equal.
            bool result = _uniqueProperties.Count > 0;
            object oneValue, twoValue;
            // Items match only when every listed property is equal; the loop keeps going after a
            // mismatch, so each property is still read on both items.
            foreach( string propertyName in _uniqueProperties )
            {
                // GetProperty returns null for a name the item's type lacks, so every item must
                // expose each listed property or this call throws.
                oneValue = one.GetType().GetProperty( propertyName ).GetValue( one, null );
                twoValue = two.GetType().GetProperty( propertyName ).GetValue( two, null ); 
                // object.Equals treats two nulls as equal and calls the value's own Equals
                // otherwise, so boxed values compare by value.
                if( !object.Equals(oneValue, twoValue) )
                    result = false;
            }
            return result;
        }
    }
    #region COM Interface
    /// <summary>
    /// The ICOMEnabledProductManifest interface is used to exposed functionality to COM.
    /// </summary>
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
        [GuidAttribute("589EC5D1-1174-4251-8CFF-120F8420D957")]
        [ComVisible(true)]
        public interface ICOMEnabledProductManifest
    {	
        /// <summary>
        /// Given a suite name, a suite version and a product name, GetProductVersion will return the 
        /// vendor-supplied version of the specified product.
        /// </summary>
        /// <param name="suitename">string - suite name to test</param>
        /// <param name="suiteversion">string - product version</param>
        /// <param name="productname">string - product name</param>
        /// <returns> string - product version</returns>
        string GetProductVersion( string suitename, string suiteversion, string productname );
        /// <remarks>
        /// Given a suite name, a suite version and a product name, GetProductCurrentVersion will return
        /// custoemr-supplied version of the specified product.
        /// </remarks>
        /// <param name="suitename">string - suite name to test</param>
        /// <param name="suiteversion">string - product version</param>
        /// <param name="productname">string - product name</param>
        /// <returns> string - product version</returns>
        string GetProductCurrentVersion( string suitename, string suiteversion, string productname );
        /// <summary>
        /// HasProduct tests the Product Manifest for a given suite name and version
        /// and product name.
        /// </summary>
        /// <param name="suitename">string - suite name to test</param>
        /// <param name="suiteversion">string - suite version</param>
        /// <param name="productname">string - product name</param>
        /// <returns>bool - whether the product exists or not</returns>
        bool HasProduct( string suitename, string suiteversion, string productname );
        /// <summary>
        /// CompareSIMVersions will compare 2 strings in SIM version form and return 
        /// an int (-1 = version1 &lt; version2; 0 = version1 == version2; 1 = version1 &gt; version2) indicating 
        /// which string is of higher value...
        /// </summary>
        /// <param name="version1">string - smalle value</param>
        /// <param name="version2">string - greater value</param>
        /// <returns>int (-1 = version1 less than version2; 0 = version1 equals version2; 1 = version1 great than version2)</returns>
        int CompareSIMVersions( string version1, string version2 );    
    }
    #endregion
}

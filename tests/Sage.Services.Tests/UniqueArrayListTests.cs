/*
 * Checks that a UniqueArrayList treating Name and Number as unique keeps items that differ in
 * either, while Add, Insert, AddRange and the indexer each refuse an item equal in both with
 * ArgumentException.
 */
using System;
using Sage.Services;
using Xunit;

namespace Sage.Services.Tests
{
    public class UniqueArrayListTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Number { get; set; }
        }

        [Fact]
        public void KeepsItemsThatDifferInAnyUniquePropertyAndRefusesDuplicates()
        {
            UniqueArrayList list = new UniqueArrayList();
            list.UniqueProperties.Add( "Name" );
            list.UniqueProperties.Add( "Number" );
            list.Add( new Item { Name = "a", Number = 1 } );
            list.Add( new Item { Name = "b", Number = 1 } );
            list.Add( new Item { Name = "a", Number = 2 } );
            Assert.Equal( 3, list.Count );

            Item duplicate = new Item { Name = "a", Number = 2 };
            Assert.Throws<ArgumentException>( () => list.Add( duplicate ) );
            Assert.Throws<ArgumentException>( () => list.Insert( 0, duplicate ) );
            Assert.Throws<ArgumentException>( () => list.AddRange( new Item[] { duplicate } ) );
            // Index 0 holds a/1, so writing a/2 there clashes with the item at index 2.
            Assert.Throws<ArgumentException>( () => list[0] = duplicate );
            // Overwriting the equal item in its own slot is expected to pass, keeping three items.
            list[2] = duplicate;
            Assert.Equal( 3, list.Count );
        }
    }
}

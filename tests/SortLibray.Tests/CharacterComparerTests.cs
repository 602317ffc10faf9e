namespace SortLibray.Tests
{
    #region Directives...
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xunit;
    #endregion

    /// <summary>
    /// Sorts lists with <see cref="CharacterComparer{T}"/> as a caller does and checks the order that comes back.
    /// </summary>
    public class CharacterComparerTests
    {
        #region Helpers...

        /// <summary>
        ///   An item with a string and an int property to sort by.
        /// </summary>
        public class Item
        {
            /// <summary>
            ///   Gets or sets the name.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            ///   Gets or sets the size.
            /// </summary>
            public int Size { get; set; }
        }

        /// <summary>
        ///   Makes one item for each name.
        /// </summary>
        private static List<Item> Items(params string[] names)
        {
            return names.Select(name => new Item { Name = name }).ToList();
        }

        #endregion

        #region Tests...

        /// <summary>
        ///   Digit runs compare as numbers, however long, letter case is ignored and a prefix comes first.
        /// </summary>
        [Fact]
        public void SortsStringsInNaturalOrderIgnoringCase()
        {
            // The twelve-digit run is above int.MaxValue, so a digit run parsed into an int would
            // overflow. "file", with no digits, must still sort first.
            var list = Items("file100000000000", "file10", "File2", "file1", "file");

            list.Sort(new CharacterComparer<Item>("Name"));

            Assert.Equal(new[] { "file", "file1", "File2", "file10", "file100000000000" }, list.Select(item => item.Name));
        }

        /// <summary>
        ///   Items of different types compare by the property that each of them declares.
        /// </summary>
        [Fact]
        public void ReadsThePropertyOfEachItemsOwnType()
        {
            // The comparer's type is object, which has no Name property. So Name must be looked up
            // on each argument's runtime type, and here the two types differ.
            Assert.True(new CharacterComparer<object>("Name").Compare(new Item { Name = "b" }, new { Name = "a" }) > 0);
        }

        /// <summary>
        ///   Values that differ only in case are equal unless the comparer is case sensitive, set either way.
        /// </summary>
        [Fact]
        public void ComparesCaseOnlyWhenCaseSensitive()
        {
            var upper = new Item { Name = "Apple" };
            var lower = new Item { Name = "apple" };

            Assert.Equal(0, new CharacterComparer<Item>("Name").Compare(upper, lower));
            Assert.NotEqual(0, new CharacterComparer<Item>("Name", true).Compare(upper, lower));
            // The property setter must act the same as the constructor argument.
            Assert.NotEqual(0, new CharacterComparer<Item>("Name") { CaseSensitive = true }.Compare(upper, lower));
        }

        /// <summary>
        ///   An int property sorts by its value, not as text.
        /// </summary>
        [Fact]
        public void SortsOtherTypesByValue()
        {
            // As text, "10" and "100" would sort before "9".
            var list = new[] { 100, 9, 10 }.Select(size => new Item { Size = size }).ToList();

            list.Sort(new CharacterComparer<Item>("Size"));

            Assert.Equal(new[] { 9, 10, 100 }, list.Select(item => item.Size));
        }

        /// <summary>
        ///   Null items and null values come first, then empty strings, which equal each other.
        /// </summary>
        [Fact]
        public void SortsNullsAndEmptyValuesFirst()
        {
            var list = Items("b", null, "", "a");
            // This holds both a null item and an item with a null Name. Their order against each
            // other is not fixed, so the first two are checked with item?.Name.
            list.Add(null);

            list.Sort(new CharacterComparer<Item>("Name"));

            Assert.All(list.Take(2), item => Assert.Null(item?.Name));
            Assert.Equal(new[] { "", "a", "b" }, list.Skip(2).Select(item => item.Name));
            Assert.Equal(0, new CharacterComparer<Item>("Name").Compare(new Item { Name = "" }, new Item { Name = "" }));
        }

        /// <summary>
        ///   A property name that the type lacks throws an exception that names it.
        /// </summary>
        [Fact]
        public void NamesAMissingProperty()
        {
            var list = Items("b", "a");

            // List.Sort wraps an exception thrown by the comparer in an InvalidOperationException,
            // so the message is read from the inner exception.
            var error = Assert.Throws<InvalidOperationException>(() => list.Sort(new CharacterComparer<Item>("Title")));

            Assert.Contains("'Title'", error.InnerException.Message);
        }

        #endregion
    }
}

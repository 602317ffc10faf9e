namespace SortLibray.Example
{
    #region Directives...
    using System;
    using System.Collections.Generic;
    #endregion

    /// <summary>
    /// Sorts a few chapters by name and prints them in their new order.
    /// </summary>
    public static class Program
    {
        #region Methods...

        /// <summary>
        ///   Runs the example.
        /// </summary>
        public static void Main()
        {
            var chapters = new List<Chapter>
            {
                new Chapter { Name = "Chapter 10" },
                new Chapter { Name = "chapter 2" },
                new Chapter { Name = "Chapter 1" },
            };

            // The comparer reads Name by its name and sorts in natural order ignoring case, so
            // this prints Chapter 1, chapter 2, Chapter 10 instead of the ordinal order that puts
            // "Chapter 10" before "chapter 2".
            chapters.Sort(new CharacterComparer<Chapter>("Name"));

            foreach (var chapter in chapters)
                Console.WriteLine(chapter.Name);
        }

        #endregion
    }

    /// <summary>
    /// A chapter of a book.
    /// </summary>
    public class Chapter
    {
        /// <summary>
        ///   Gets or sets the chapter's name.
        /// </summary>
        public string Name { get; set; }
    }
}

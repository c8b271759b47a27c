/*
 * One slice of a sequence as produced by Chunker, holding its zero-based position, the same
 * position counted from one, and its items.
 */
using System.Collections.Generic;

namespace Synenia.Driver.Api.Executor.Utils
{
    public class Chunk<T>
    {
        public int Ordinal { get; }
        public int Ordinal1 => Ordinal + 1;
        public IEnumerable<T> Items { get; }

        public Chunk(int ordinal, IEnumerable<T> items)
        {
            Ordinal = ordinal;
            Items = items;
        }
    }
}

/*
 * Splits a sequence into fixed-size chunks produced lazily, or into one chunk holding every item
 * when the size is zero or negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Synenia.Driver.Api.Executor.Utils
{
    public class Chunker<T>
    {
        private IEnumerable<T> _items;
        private readonly int _chunkSize;

        public int CurrentChunk { get; private set; }
        public int TotalChunks { get; }
        public double Progress => (double)CurrentChunk / TotalChunks;
        public bool IsChunkingPossible => _chunkSize > 0;

        public Chunker(IEnumerable<T> items, int chunkSize)
        {
            _items = items;
            _chunkSize = chunkSize;

            // Counts the items once, up front: 10 items in chunks of 4 give ceil(2.5) = 3 chunks
            // of 4, 4 and 2 items, and an empty sequence gives zero chunks.
            TotalChunks = IsChunkingPossible
                ? (int)Math.Ceiling((double)items.Count() / _chunkSize)
                : 1;
        }

        public IEnumerable<Chunk<T>> GetNextChunk()
        {
            // Do not divide into chunks if the chunking is disabled
            if (!IsChunkingPossible)
            {
                yield return new Chunk<T>(0, _items.ToList());
                yield break;
            }

            for (var i = 0; i < TotalChunks; i++)
            {
                // Each chunk is a deferred Skip/Take over the source, so it reads the source again
                // when enumerated and reflects any change made to it since.
                var chunk = _items
                .Skip(i * _chunkSize)
                .Take(_chunkSize)
                .AsEnumerable();

                yield return new Chunk<T>(i, chunk);
            }
        }
    }
}

using System.IO;
using Evrelor.Blast;
using StandIn;
using Xunit;

// The tests drive windows and controls, which want one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evrelor.Tests
{
    static class TestImage
    {
        /// <summary>
        /// The stand-in image, loaded as the editor loads a file.
        /// </summary>
        public static BlastRom Load()
        {
            return new BlastRom(new MemoryStream(StandInImage.Build(false)));
        }
    }
}

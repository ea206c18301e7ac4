using System.IO;
using Evrelor.Blast;
using StandIn;
using Xunit;

namespace Evrelor.Tests
{
    public class ImageTests
    {
        [Fact]
        public void LoadsTheStandInImage()
        {
            var rom = new BlastRom(new MemoryStream(StandInImage.Build(false)));
            Assert.Equal(16, rom.Levels.Count);
        }
    }
}

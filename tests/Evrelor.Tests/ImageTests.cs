using Xunit;

namespace Evrelor.Tests
{
    public class ImageTests
    {
        [Fact]
        public void LoadsTheStandInImage()
        {
            var rom = TestImage.Load();
            Assert.Equal(16, rom.Levels.Count);
        }
    }
}

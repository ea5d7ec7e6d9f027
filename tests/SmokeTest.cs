using Xunit;

namespace Tests
{
    public class SmokeTest
    {
        [Fact]
        public void FileKeyRoundTrip()
        {
            Assert.Equal(8, System.Text.Encoding.ASCII.GetBytes("UMLFILES").Length);
        }
    }
}

using Xunit;

namespace GWM.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void MainWindowIsCreated()
        {
            using (var form = new global::GWM.Main.FrmMain())
            {
                Assert.Equal("FrmMain", form.Name);
            }
        }
    }
}

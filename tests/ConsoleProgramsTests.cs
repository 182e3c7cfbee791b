using System.IO;
using Xunit;

namespace InfoAsilo.Tests
{
    public class ConsoleProgramsTests
    {
        [Fact]
        public void SolreLor_writes_the_registry_value()
        {
            string reg = Suite.TempDir();
            Assert.Equal(0, Suite.Run("SolreLor.exe", "\"InfoAsilo Sync\" /opt/infoasilo", registry: reg));
            string[] values = Directory.GetFiles(reg, "values.xml", SearchOption.AllDirectories);
            Assert.Contains(values, f => f.ToLowerInvariant().Contains("velrilia") && File.ReadAllText(f).Contains("/opt/infoasilo"));
        }

        [Fact]
        public void SolreLor_wrong_argument_count_exits_10()
        {
            Assert.Equal(10, Suite.Run("SolreLor.exe", "onlyOne", registry: Suite.TempDir()));
        }
    }
}

/*
 * Checks TimeBox on its own: a dot or comma separator becomes a colon with a two-digit hour, and
 * unreadable text leaves the box empty.
 */
using InfoAsiloComponents;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>Rules of the shared components (004) that the programs' jobs rest on.</summary>
    public class ComponentsTests
    {
        [Fact]
        public void TimeBox_reads_dot_and_comma_times_and_empties_on_bad_text()
        {
            TimeBox box = new TimeBox();
            box.Text = "8.30";
            Assert.Equal("08:30", box.Text);
            Assert.False(box.Empty);
            box.Text = "17,05";
            Assert.Equal("17:05", box.Text);
            box.Text = "ore otto";
            Assert.True(box.Empty);
            Assert.Equal("", box.Text);
        }
    }
}

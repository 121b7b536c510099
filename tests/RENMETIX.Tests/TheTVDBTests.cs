/*
 * Checks that TV episode and series objects turn null text into empty strings, derive a compare
 * value from episode names, and format themselves as text.
 */
using RENMETIX.MediaPortal.TheTVDB;
using Xunit;

namespace RENMETIX.Tests
{
  public class TheTVDBTests
  {
    [Fact]
    public void EpisodeKeepsCompareValueInStepWithName()
    {
      TVDBEpisode episode = new TVDBEpisode();
      episode.SeriesName = "Lost";
      episode.EpisodeName = "Mr. Smith's Day-Off!";
      // The compare value keeps letters with their case and drops spaces, dots, apostrophes,
      // hyphens and the exclamation mark.
      Assert.Equal("MrSmithsDayOff", episode.EpisodeNameCompare);
      Assert.Equal("\"Lost\": \"Mr. Smith's Day-Off!\"", episode.ToString());

      episode.EpisodeName = null;
      Assert.Equal(string.Empty, episode.EpisodeName);
      Assert.Equal(string.Empty, episode.EpisodeNameCompare);
    }

    [Fact]
    public void CompareValueKeepsCaseAndTurnsNullIntoEmpty()
    {
      // Leading and trailing spaces and the characters <, > and ? are dropped, leaving "AbC1".
      Assert.Equal("AbC1", TVDBEpisode.GetCompareValue(" A<b>C?1 "));
      Assert.Equal(string.Empty, TVDBEpisode.GetCompareValue(null));
    }

    [Fact]
    public void SeriesTurnsNullIntoEmptyAndShowsNameAndNetwork()
    {
      TVDBSeries series = new TVDBSeries();
      series.SeriesName = "Lost";
      series.Network = null;
      Assert.Equal(string.Empty, series.Network);
      Assert.Equal("Lost, Network=", series.ToString());
    }
  }
}

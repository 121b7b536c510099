/*
 * Holds one episode's details, and every string property turns null into an empty string, so its
 * getter never returns null. Setting EpisodeName also stores a compare form of the name, made by
 * GetCompareValue. That form drops spaces and punctuation, so names that differ only in those
 * characters match.
 */
namespace RENMETIX.MediaPortal.TheTVDB
{
  using System;

  public class TVDBEpisode
  {
    /// <summary>
    /// GetCompareValue removes each character here, while letters, digits and case are kept.
    /// </summary>
    public const string CharsRemovedForCompare = " <>?,./:;'{}|[]`~!@#$%^&*()_+-=";

    private string _seriesname = string.Empty;
    private string _episodeurl = string.Empty;
    private string _episodenumber = string.Empty;
    private string _episodename = string.Empty;
    /// <summary>
    /// Only the EpisodeName setter keeps this in step with _episodename, and it stays empty until
    /// that setter runs.
    /// </summary>
    private string _episodenamecompare = string.Empty;
    private string _originalairdate = string.Empty;
    private bool _imagepresent = false;

    /// <summary>
    /// Removes every occurrence of each listed character in turn, so "Pilot: Part 1" becomes
    /// "PilotPart1", and null gives an empty string.
    /// </summary>
    public static string GetCompareValue(string value)
    {
      if (value == null)
      {
        value = string.Empty;
      }

      for (int i = 0; i < CharsRemovedForCompare.Length; i++)
      {
        value = value.Replace(CharsRemovedForCompare.Substring(i, 1), string.Empty);
      }

      return value;
    }

    public string SeriesName
    {
      get
      {
        return _seriesname;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _seriesname = value;
      }
    }

    public string EpisodeURL
    {
      get
      {
        return _episodeurl;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _episodeurl = value;
      }
    }

    public string EpisodeNumber
    {
      get
      {
        return _episodenumber;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _episodenumber = value;
      }
    }

    public string EpisodeName
    {
      get
      {
        return _episodename;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _episodename = value;
        // Recomputed on every set, so EpisodeNameCompare always matches the current name.
        _episodenamecompare = GetCompareValue(value);
      }
    }

    public string EpisodeNameCompare
    {
      get
      {
        return _episodenamecompare;
      }
    }

    public string OriginalAirDate
    {
      get
      {
        return _originalairdate;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _originalairdate = value;
      }
    }

    public bool ImagePresent
    {
      get
      {
        return _imagepresent;
      }

      set
      {
        _imagepresent = value;
      }
    }

    public override string ToString()
    {
      // Formats as the quoted series name, a colon, then the quoted episode name.
      return "\"" + this._seriesname + "\": \"" + this._episodename + "\"";
    }
  }
}

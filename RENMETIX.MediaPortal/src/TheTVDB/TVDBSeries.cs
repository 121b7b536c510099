/*
 * Holds one series' descriptive values as strings, all starting empty. Every setter turns null
 * into an empty string, so callers can read any property without a null check. No setter checks,
 * trims or changes the text it is given.
 */
namespace RENMETIX.MediaPortal.TheTVDB
{
  public class TVDBSeries
  {
    /// <summary>
    /// Each field is read and written only through its matching property, which keeps the non-null
    /// rule.
    /// </summary>
    private string _seriesname = string.Empty;
    private string _url = string.Empty;
    private string _genre = string.Empty;
    private string _status = string.Empty;
    private string _language = string.Empty;
    private string _network = string.Empty;
    private string _rating = string.Empty;
    private string _fanart = string.Empty;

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

    /// <summary>
    /// The URL is stored as given, with no format check.
    /// </summary>
    public string URL
    {
      get
      {
        return _url;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _url = value;
      }
    }

    public string Genre
    {
      get
      {
        return _genre;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _genre = value;
      }
    }

    public string Status
    {
      get
      {
        return _status;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _status = value;
      }
    }

    public string Language
    {
      get
      {
        return _language;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _language = value;
      }
    }

    public string Network
    {
      get
      {
        return _network;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _network = value;
      }
    }

    /// <summary>
    /// The rating is kept as text and is not parsed to a number.
    /// </summary>
    public string Rating
    {
      get
      {
        return _rating;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _rating = value;
      }
    }

    public string FanArt
    {
      get
      {
        return _fanart;
      }

      set
      {
        if (value == null)
        {
          value = string.Empty;
        }
        _fanart = value;
      }
    }

    /// <summary>
    /// Gives the series name and network, as in "Name, Network=Net", and an unset network leaves
    /// the text ending in "Network=".
    /// </summary>
    public override string ToString()
    { 
      return this._seriesname + ", Network=" + this._network;
    }
  }
}

// Stand-in for the Google Data client libraries (Google.GData.Client, Google.GData.Calendar,
// Google.GData.Extensions) and for Google's calendar server behind them, which these machines
// cannot reach. Only the members that RENMETIX.GoogleData.Calendar and the calendar plug-in call
// are here. The "server" is a local XML store file: accounts with passwords, their calendars and
// each calendar's events. Its path is the GOOGLEDATA_STORE environment variable, else
// GoogleDataStore.xml beside this assembly. Feed addresses are only parsed, never contacted:
//   .../feeds/<user>/allcalendars/full       the account's calendars
//   .../feeds/<calendar id>/private/full     a calendar's events; the default calendar's id is the user
// As on the server, an event feed comes in pages of 25 entries; "start-index" (from 1) in the
// address picks the page, and each page but the last names the next in NextChunk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Authentication;
using System.Xml;
using Google.GData.Extensions;

namespace Google.GData.Client
{
	public class GDataCredentials
	{
		internal GDataCredentials(string username, string password) { Username = username; Password = password; }
		public string Username { get; private set; }
		internal string Password { get; private set; }
	}

	public class AtomId
	{
		internal AtomId(string uri) { AbsoluteUri = uri; }
		public string AbsoluteUri { get; private set; }
	}

	public class AtomTextConstruct
	{
		public string Text { get; set; }
	}

	public class AtomContent
	{
		public string Content { get; set; }
	}

	public class AtomLink
	{
		internal AtomLink(string rel, string uri) { Rel = rel; AbsoluteUri = uri; }
		public string Rel { get; private set; }
		public string AbsoluteUri { get; private set; }
	}

	public class AtomEntry
	{
		public AtomEntry() { Title = new AtomTextConstruct(); Content = new AtomContent(); Links = new List<AtomLink>(); }
		public AtomId Id { get; internal set; }
		public AtomTextConstruct Title { get; private set; }
		public AtomContent Content { get; private set; }
		public DateTime Updated { get; internal set; }
		public List<AtomLink> Links { get; private set; }
	}

	public class AtomFeed<T> where T : AtomEntry
	{
		internal AtomFeed() { Entries = new List<T>(); }
		public List<T> Entries { get; private set; }
		/// <summary>Address of the feed's next page, or null on the last page.</summary>
		public string NextChunk { get; internal set; }
	}

	public class FeedQuery
	{
		public Uri Uri { get; set; }
	}
}

namespace Google.GData.Extensions
{
	public class Where
	{
		public string ValueString { get; set; }
	}

	public class When
	{
		public When() {}
		public When(DateTime start, DateTime end) { StartTime = start; EndTime = end; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
	}
}

namespace Google.GData.Calendar
{
	using Google.GData.Client;

	public enum CalendarSortOrder
	{
		ascending,
		descending
	}

	public class CalendarEntry : AtomEntry
	{
		public string AccessLevel { get; internal set; }
		public string TimeZone { get; internal set; }
		public string Color { get; internal set; }
		public bool Hidden { get; internal set; }
		public Where Location { get; internal set; }
	}

	public class EventEntry : AtomEntry
	{
		public EventEntry() { Locations = new List<Where>(); Times = new List<When>(); }
		public List<Where> Locations { get; private set; }
		public List<When> Times { get; private set; }
		/// <summary>Event feed that the entry came from.</summary>
		internal Uri FeedUri;
	}

	public class CalendarFeed : AtomFeed<CalendarEntry> {}

	public class EventFeed : AtomFeed<EventEntry> {}

	/// <summary>Calendars updated within StartDate and EndDate, when they are set.</summary>
	public class CalendarQuery : FeedQuery
	{
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
	}

	/// <summary>Events that end after StartTime and start before EndTime, sorted by start time.</summary>
	public class EventQuery : FeedQuery
	{
		public CalendarSortOrder SortOrder { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
	}

	public class CalendarService
	{
		private const string FEEDS = "/calendar/feeds/";
		private const int PAGE_SIZE = 25;

		/// <summary>
		/// The application name is ignored here; the real CalendarService sends it with its
		/// requests as part of the user agent.
		/// </summary>
		public CalendarService(string applicationName) {}

		public GDataCredentials Credentials { get; private set; }

		public void setUserCredentials(string username, string password)
		{
			Credentials = new GDataCredentials(username, password);
		}

		public CalendarFeed Query(CalendarQuery query)
		{
			XmlDocument store = Load();
			XmlElement account = Account(store);
			CalendarFeed feed = new CalendarFeed();
			foreach (XmlElement calendar in account.SelectNodes("calendar"))
			{
				CalendarEntry entry = new CalendarEntry();
				string id = calendar.GetAttribute("id");
				entry.Id = new AtomId("http://www.google.com/calendar/feeds/default/calendars/" + id);
				entry.Title.Text = calendar.GetAttribute("title");
				entry.Content.Content = calendar.GetAttribute("summary");
				entry.AccessLevel = calendar.GetAttribute("accessLevel");
				entry.TimeZone = calendar.GetAttribute("timezone");
				entry.Color = calendar.GetAttribute("color");
				entry.Hidden = calendar.GetAttribute("hidden") == "true";
				entry.Updated = Date(calendar.GetAttribute("updated"));
				if (calendar.HasAttribute("location")) entry.Location = new Where { ValueString = calendar.GetAttribute("location") };
				entry.Links.Add(new AtomLink("alternate", "https://www.google.com" + FEEDS + Uri.EscapeDataString(id) + "/private/full"));
				if (query.StartDate != DateTime.MinValue && entry.Updated < query.StartDate) continue;
				if (query.EndDate != DateTime.MinValue && entry.Updated > query.EndDate) continue;
				feed.Entries.Add(entry);
			}
			return feed;
		}

		public EventFeed Query(EventQuery query)
		{
			XmlDocument store = Load();
			XmlElement calendar = Calendar(store, query.Uri);
			Uri feedUri = new Uri(query.Uri.GetLeftPart(UriPartial.Path));
			EventFeed feed = new EventFeed();
			foreach (XmlElement item in calendar.SelectNodes("event"))
			{
				EventEntry entry = new EventEntry();
				entry.Id = new AtomId(feedUri.AbsoluteUri + "/" + item.GetAttribute("id"));
				entry.FeedUri = feedUri;
				entry.Title.Text = item.GetAttribute("title");
				entry.Content.Content = item.GetAttribute("content");
				entry.Updated = Date(item.GetAttribute("updated"));
				entry.Locations.Add(new Where { ValueString = item.GetAttribute("where") });
				When when = new When(Date(item.GetAttribute("start")), Date(item.GetAttribute("end")));
				entry.Times.Add(when);
				if (query.StartTime != DateTime.MinValue && when.EndTime <= query.StartTime) continue;
				if (query.EndTime != DateTime.MinValue && when.StartTime >= query.EndTime) continue;
				feed.Entries.Add(entry);
			}
			feed.Entries.Sort(delegate(EventEntry a, EventEntry b)
			{
				int order = a.Times[0].StartTime.CompareTo(b.Times[0].StartTime);
				return query.SortOrder == CalendarSortOrder.descending ? -order : order;
			});
			const string START_INDEX = "?start-index=";
			int skip = query.Uri.Query.StartsWith(START_INDEX) ? int.Parse(query.Uri.Query.Substring(START_INDEX.Length)) - 1 : 0;
			if (feed.Entries.Count > skip + PAGE_SIZE)
				feed.NextChunk = feedUri.AbsoluteUri + START_INDEX + (skip + PAGE_SIZE + 1);
			feed.Entries.RemoveRange(0, Math.Min(skip, feed.Entries.Count));
			if (feed.Entries.Count > PAGE_SIZE) feed.Entries.RemoveRange(PAGE_SIZE, feed.Entries.Count - PAGE_SIZE);
			return feed;
		}

		public EventEntry Insert(Uri feedUri, EventEntry entry)
		{
			XmlDocument store = Load();
			XmlElement calendar = Calendar(store, feedUri);
			XmlElement item = store.CreateElement("event");
			string id = Guid.NewGuid().ToString("N");
			item.SetAttribute("id", id);
			item.SetAttribute("title", entry.Title.Text);
			item.SetAttribute("content", entry.Content.Content);
			item.SetAttribute("where", entry.Locations.Count > 0 ? entry.Locations[0].ValueString : string.Empty);
			if (entry.Times.Count > 0)
			{
				item.SetAttribute("start", XmlConvert.ToString(entry.Times[0].StartTime, XmlDateTimeSerializationMode.Unspecified));
				item.SetAttribute("end", XmlConvert.ToString(entry.Times[0].EndTime, XmlDateTimeSerializationMode.Unspecified));
			}
			item.SetAttribute("updated", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));
			calendar.AppendChild(item);
			store.Save(StorePath);
			// Unlike the real service, which returns a new entry built from the server's reply,
			// this stub sets Id and the feed address on the entry it was given and returns that
			// same object, leaving its Updated as it was.
			entry.Id = new AtomId(feedUri.AbsoluteUri + "/" + id);
			entry.FeedUri = feedUri;
			return entry;
		}

		public void Delete(EventEntry entry)
		{
			XmlDocument store = Load();
			XmlElement calendar = Calendar(store, entry.FeedUri);
			// The event is found by the entry's feed address and the last segment of its Id, which
			// only Query and Insert set here; the real library deletes through the entry's edit
			// link.
			string id = entry.Id.AbsoluteUri.Substring(entry.Id.AbsoluteUri.LastIndexOf('/') + 1);
			XmlNode item = calendar.SelectSingleNode("event[@id=" + Literal(id) + "]");
			if (item == null) throw new InvalidOperationException("Not found: event " + id);
			calendar.RemoveChild(item);
			store.Save(StorePath);
		}

		#region The store
		private static string StorePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GOOGLEDATA_STORE");
				return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetDirectoryName(typeof(CalendarService).Assembly.Location), "GoogleDataStore.xml") : path;
			}
		}

		private static XmlDocument Load()
		{
			XmlDocument store = new XmlDocument();
			store.Load(StorePath);
			return store;
		}

		/// <summary>The signed-in account; a wrong password or unknown user fails as the server did.</summary>
		private XmlElement Account(XmlDocument store)
		{
			XmlElement account = Credentials == null ? null : (XmlElement)store.SelectSingleNode("/store/account[@user=" + Literal(Credentials.Username) + "]");
			if (account == null || account.GetAttribute("password") != Credentials.Password)
				throw new AuthenticationException("Invalid credentials");
			return account;
		}

		/// <summary>The account's calendar whose id the feed address names.</summary>
		private XmlElement Calendar(XmlDocument store, Uri feedUri)
		{
			XmlElement account = Account(store);
			string path = feedUri.AbsolutePath;
			int start = path.IndexOf(FEEDS);
			string id = start < 0 ? string.Empty : Uri.UnescapeDataString(path.Substring(start + FEEDS.Length).Split('/')[0]);
			XmlElement calendar = (XmlElement)account.SelectSingleNode("calendar[@id=" + Literal(id) + "]");
			if (calendar == null) throw new InvalidOperationException("Not found: calendar " + id);
			return calendar;
		}

		private static DateTime Date(string text)
		{
			return string.IsNullOrEmpty(text) ? DateTime.MinValue : XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Unspecified);
		}

		/// <summary>An XPath string literal of any text.</summary>
		private static string Literal(string text)
		{
			if (text.IndexOf('\'') < 0) return "'" + text + "'";
			return "concat('" + text.Replace("'", "', \"'\", '") + "')";
		}
		#endregion
	}
}

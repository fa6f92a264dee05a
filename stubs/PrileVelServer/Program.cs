// Stands in for the company's prileVel visitor-management server: its XML REST API, served by
// HttpListener on 127.0.0.1/localhost from the in-memory store. Start: PrileVelServer.exe [port]
// (8080 by default); it prints "listening on {port}" when ready.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;

namespace PrileVelServer
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			var server = new Server(new Store(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml")));
			var listener = new HttpListener();
			listener.Prefixes.Add($"http://127.0.0.1:{port}/");
			listener.Prefixes.Add($"http://localhost:{port}/");
			listener.Start();
			Console.WriteLine("listening on " + port);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(state => server.Handle(context));
			}
		}
	}

	internal class Server
	{
		private const string Context = "/prileVel/";
		private const string Api = "restapi/v1/";

		private readonly Store store;
		private readonly List<Route> routes;

		public Server(Store store)
		{
			this.store = store;
			routes = new List<Route>
			{
				new Route("GET", Api + "application.wadl", false, Wadl),
				new Route("GET", "resources/outlookPlugin.properties", false, c => new Reply(200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(store.Seed.SetupVersion))),
				new Route("GET", "downloads/{id}", false, Download),
				new Route("GET", Api + "applicationinfo", true, c => Xml(200, store.Seed.ApplicationInfo)),
				new Route("GET", Api + "texts", true, c => Xml(200, store.Seed.Texts)),
				new Route("GET", Api + "rulesets", true, c => Xml(200, store.Seed.RuleSets)),
				new Route("GET", Api + "hosts", true, c => Found(store.Host(c.Query("email")), "Host not found in database")),
				new Route("GET", Api + "visitors", true, c => Xml(200, new Visitors { VisitorList = store.VisitorsByEmail(c.Query("email")) })),
				new Route("GET", Api + "visitors/{id}", true, c => Found(store.Visitor(c.Id), "Visitor not found in database")),
				new Route("GET", Api + "visitorsbyresemblance", true, c => Xml(200, new Visitors { VisitorList = store.ResemblingVisitors(c.Query("firstName"), c.Query("lastName"), c.Query("email")) })),
				new Route("POST", Api + "visitors", true, PostVisitor),
				new Route("PUT", Api + "visitors/{id}", true, PutVisitor),
				new Route("GET", Api + "visitorfielddefinitions", true, c => Xml(200, store.Seed.VisitorFieldDefinitions)),
				new Route("GET", Api + "visittypes", true, c => Xml(200, store.Seed.VisitTypes)),
				new Route("GET", Api + "visittypes/{id}/fielddefinitions", true, c => Found(store.VisitType(c.Id)?.FieldDefinitions, "Visit type not found in database")),
				new Route("GET", Api + "sites", true, c => Xml(200, store.Seed.Sites)),
				new Route("GET", Api + "countries", true, c => Xml(200, store.Seed.Countries)),
				new Route("GET", Api + "companies", true, c => Xml(200, new Companies { CompanyList = store.CompaniesByName(c.Query("name")) })),
				new Route("GET", Api + "companies/{id}", true, c => Found(store.Company(c.Id), "Company not found in database")),
				new Route("POST", Api + "companies", true, c => Xml(201, store.AddCompany(c.Body<Company>()))),
				new Route("PUT", Api + "companies/{id}", true, c => Found(store.ReplaceCompany(c.Id, c.Body<Company>()), "Company not found in database")),
				new Route("GET", Api + "visits/{id}", true, c => Found(store.Visit(c.Id), "Visit not found in database")),
				new Route("POST", Api + "visits", true, PostVisit),
				new Route("PUT", Api + "visits/{id}", true, PutVisit),
				new Route("DELETE", Api + "visits/{id}", true, c => store.DeleteVisit(c.Id) ? new Reply(204, null, null) : NotFound("Visit not found in database")),
				new Route("POST", Api + "visitvalidation", true, ValidateVisit),
				new Route("GET", Api + "visitsbysearchstring", true, VisitsBySearchString)
			};
		}

		public void Handle(HttpListenerContext context)
		{
			Reply reply;
			try
			{
				reply = Dispatch(context.Request);
			}
			catch (BadBodyException e)
			{
				reply = Refused(new List<ValidationFailure> { Store.Failure(null, e.Message, false, ValidationFailure.FailureTypeEnum.Validation, false) });
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				reply = Xml(500, new Error { Id = 500, Reason = e.Message });
			}

			HttpListenerResponse response = context.Response;
			response.StatusCode = reply.Status;
			if (reply.Status == 401) response.AddHeader("WWW-Authenticate", "Basic realm=\"prileVel\"");
			if (reply.Body != null)
			{
				response.ContentType = reply.ContentType;
				response.ContentLength64 = reply.Body.Length;
				response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
			}
			response.Close();
		}

		private Reply Dispatch(HttpListenerRequest request)
		{
			string path = request.Url.AbsolutePath;
			if (!path.StartsWith(Context)) return NotFound("Resource not found", 404);
			string[] segments = path.Substring(Context.Length).Split('/');
			foreach (Route route in routes.Where(r => r.Method == request.HttpMethod))
			{
				string id = route.Match(segments);
				if (id == null) continue;
				if (route.Secured && !Authorized(request)) return Xml(401, new Error { Id = 401, Reason = "Not authorized" });
				string body = null;
				if (request.HasEntityBody)
				{
					using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
				}
				lock (store)
				{
					return route.Handler(new Call(request, Uri.UnescapeDataString(id), body));
				}
			}
			return NotFound("Resource not found", 404);
		}

		private bool Authorized(HttpListenerRequest request)
		{
			string header = request.Headers["Authorization"];
			if (header == null || !header.StartsWith("Basic ")) return false;
			try
			{
				string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
				return pair == store.Seed.Username + ":" + store.Seed.Password;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		private Reply Wadl(Call call)
		{
			XNamespace wadl = "http://wadl.dev.java.net/2009/02";
			var resources = new XElement(wadl + "resources", new XAttribute("base", new Uri(call.Request.Url, Context + Api).ToString()),
				routes.Where(r => r.Path.StartsWith(Api)).GroupBy(r => r.Path.Substring(Api.Length))
					.Select(g => new XElement(wadl + "resource", new XAttribute("path", g.Key), g.Select(r => new XElement(wadl + "method", new XAttribute("name", r.Method))))));
			var document = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(wadl + "application", resources));
			return new Reply(200, "application/xml; charset=utf-8", Encoding.UTF8.GetBytes(document.Declaration + document.ToString(SaveOptions.DisableFormatting)));
		}

		private Reply Download(Call call)
		{
			return store.Seed.SetupFiles.TryGetValue(call.Id, out string content)
				? new Reply(200, "application/octet-stream", Encoding.UTF8.GetBytes(content)) : NotFound("Setup file not found", 404);
		}

		/// <summary>
		/// Refuses missing mandatory fields, and unless told to ignore them, resembling visitors (one
		/// failure each, which may be overruled by posting again with ignoreResemblance=true).
		/// </summary>
		private Reply PostVisitor(Call call)
		{
			Visitor visitor = call.Body<Visitor>();
			List<ValidationFailure> failures = store.ValidateVisitor(visitor);
			if (failures.Count == 0 && !string.Equals(call.Query("ignoreResemblance"), "true", StringComparison.OrdinalIgnoreCase))
			{
				failures = store.ResemblingVisitors(visitor.FirstName, visitor.LastName, visitor.Email)
					.Select(v => Store.Failure("VISITOR", $"Resembles visitor {v.Id}: {v.FirstName} {v.LastName} ({v.Email})", false, ValidationFailure.FailureTypeEnum.Validation, true)).ToList();
			}
			return failures.Count > 0 ? Refused(failures) : Xml(201, store.AddVisitor(visitor));
		}

		private Reply PutVisitor(Call call)
		{
			Visitor visitor = call.Body<Visitor>();
			if (store.Visitor(call.Id) == null) return NotFound("Visitor not found in database");
			List<ValidationFailure> failures = store.ValidateVisitor(visitor);
			return failures.Count > 0 ? Refused(failures) : Xml(200, store.ReplaceVisitor(call.Id, visitor));
		}

		private Reply PostVisit(Call call)
		{
			Visit visit = call.Body<Visit>();
			List<ValidationFailure> failures = Blocking(store.ValidateVisit(visit));
			return failures.Count > 0 ? Refused(failures) : Xml(201, store.AddVisit(visit));
		}

		private Reply PutVisit(Call call)
		{
			Visit visit = call.Body<Visit>();
			if (store.StoredVisit(call.Id) == null) return NotFound("Visit not found in database");
			List<ValidationFailure> failures = Blocking(store.ValidateVisit(visit));
			return failures.Count > 0 ? Refused(failures) : Xml(200, store.ReplaceVisit(call.Id, visit));
		}

		/// <summary>
		/// A rule-set failure the user may overrule does not stop a visit from being stored.
		/// </summary>
		private static List<ValidationFailure> Blocking(List<ValidationFailure> failures)
		{
			return failures.Where(f => !(f.FailureType == ValidationFailure.FailureTypeEnum.Ruleset && f.OverRuleAllowed)).ToList();
		}

		private Reply ValidateVisit(Call call)
		{
			List<ValidationFailure> failures = store.ValidateVisit(call.Body<Visit>());
			return failures.Count > 0 ? Xml(200, new ValidationFailures { ValidationFailure = failures.ToArray() }) : new Reply(204, null, null);
		}

		private Reply VisitsBySearchString(Call call)
		{
			DateTimeOffset start = DateTimeOffset.Parse(call.Query("startDateTime"), CultureInfo.InvariantCulture);
			DateTimeOffset end = DateTimeOffset.Parse(call.Query("endDateTime"), CultureInfo.InvariantCulture);
			return Xml(200, new Visits { VisitList = store.VisitsBySearchString(call.Query("searchString"), start, end) });
		}

		private static Reply Found<T>(T document, string reason) where T : class
		{
			return document == null ? NotFound(reason) : Xml(200, document);
		}

		/// <summary>
		/// Data that is not there is refused as a bad request (400), which the add-in's retry policy does not retry.
		/// </summary>
		private static Reply NotFound(string reason, int status = 400)
		{
			return Xml(status, new Error { Id = status, Reason = reason });
		}

		private static Reply Refused(List<ValidationFailure> failures)
		{
			return Xml(400, new ValidationFailures { ValidationFailure = failures.ToArray() });
		}

		private static Reply Xml<T>(int status, T document) where T : class
		{
			return new Reply(status, "application/xml; charset=utf-8", Encoding.UTF8.GetBytes(XmlHelper.Serialize(document)));
		}
	}

	internal class Route
	{
		public string Method { get; }
		public string Path { get; }
		public bool Secured { get; }
		public Func<Call, Reply> Handler { get; }

		public Route(string method, string path, bool secured, Func<Call, Reply> handler)
		{
			Method = method;
			Path = path;
			Secured = secured;
			Handler = handler;
		}

		/// <summary>
		/// The {id} segment when the path matches ("" when the route has none), else null.
		/// </summary>
		public string Match(string[] segments)
		{
			string[] pattern = Path.Split('/');
			if (pattern.Length != segments.Length) return null;
			string id = "";
			for (int i = 0; i < pattern.Length; i++)
			{
				if (pattern[i] == "{id}") id = segments[i];
				else if (pattern[i] != segments[i]) return null;
			}
			return id;
		}
	}

	internal class Call
	{
		private readonly string body;

		public HttpListenerRequest Request { get; }
		public string Id { get; }

		public Call(HttpListenerRequest request, string id, string body)
		{
			Request = request;
			Id = id;
			this.body = body;
		}

		public string Query(string name)
		{
			return Request.QueryString[name];
		}

		public T Body<T>() where T : class
		{
			try
			{
				return XmlHelper.Deserialize<T>(body) ?? throw new BadBodyException("Request body missing");
			}
			catch (InvalidOperationException e)
			{
				throw new BadBodyException("Request body not readable: " + (e.InnerException ?? e).Message);
			}
		}
	}

	internal class BadBodyException : Exception
	{
		public BadBodyException(string message) : base(message)
		{
		}
	}

	internal class Reply
	{
		public int Status { get; }
		public string ContentType { get; }
		public byte[] Body { get; }

		public Reply(int status, string contentType, byte[] body)
		{
			Status = status;
			ContentType = contentType;
			Body = body;
		}
	}
}

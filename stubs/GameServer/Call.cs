// Stand-in for the game's web backend: one request being answered: its JSON body (string values, as the
// client's Send* methods put them) and the <server> reply being built.
using System;
using System.Globalization;
using System.Text.Json;
using System.Xml.Linq;

namespace GameServer
{
	public class Call
	{
		public readonly Server Server;
		public readonly JsonElement Body;
		public readonly XElement Reply = new XElement("server");
		public readonly DateTime Now;

		public Call(Server server, JsonElement body)
		{
			Server = server;
			Body = body;
			Now = server.Clock();
		}

		// the body's value for key as text, "" when missing
		public string Get(string key)
		{
			JsonElement value;
			if (Body.ValueKind != JsonValueKind.Object || !Body.TryGetProperty(key, out value))
				return "";
			return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
		}

		public long Long(string key)
		{
			long value;
			long.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public int Int(string key)
		{
			return (int)Long(key);
		}

		// the account of the body's "user", or null
		public Account User { get { return Server.Find(Long("user")); } }

		public XElement Add(string name, long ret, params (string, object)[] fields)
		{
			XElement node = Node(name, ret, fields);
			Reply.Add(node);
			return node;
		}

		public void Add(XElement node)
		{
			Reply.Add(node);
		}

		// <name><ret>ret</ret><field>value</field>...</name>; bools as 1/0, null as empty
		public static XElement Node(string name, long ret, params (string, object)[] fields)
		{
			XElement node = new XElement(name, new XElement("ret", ret));
			foreach ((string, object) field in fields)
				node.Add(new XElement(field.Item1, Text(field.Item2)));
			return node;
		}

		static string Text(object value)
		{
			if (value == null)
				return "";
			if (value is bool)
				return (bool)value ? "1" : "0";
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}
	}
}

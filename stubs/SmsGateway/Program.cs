// Stand-in for the SMS operators' web services, which can't be reached from here. It answers what
// the adapters of VALBEZA.ERP.SmsSender send, in each operator's wire format, on 127.0.0.1 only:
//   SmsGateway <port> <accounts-file> <outbox-file>
// The accounts file has one account a line: "<operator> <user> <password-or-api-key> <credit>".
// Each accepted message gets the next id, lowers the account's credit by one and is appended to the
// outbox as "operator<TAB>sender<TAB>recipient<TAB>text<TAB>id". The first path segment names the
// operator (/kavenegar, /asanak, /smsir, /meli, /raz, /sitesaz, /navand, /parsa, /hostiran, /magfa;
// SmartWeb's fixed path /bulksms/bulksms is "smartweb"). GET <service>?wsdl describes Navand's
// service with a SOAP 1.2 binding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Xml.Linq;

class Account
{
    public string Operator, User, Password;
    public decimal Credit;
}

/// <summary>
/// One HTTP/1.1 request read off a connection, answered once with Connection: close.
/// </summary>
class Context
{
    public readonly Stream Stream;
    public string Method, Path, Query = "", ContentType = "", Body = "", ExtraHeaders = "";
    public NameValueCollection QueryString = new NameValueCollection();
    public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public Context(Stream stream) { Stream = stream; }

    string Line()
    {
        var bytes = new List<byte>();
        int b;
        while ((b = Stream.ReadByte()) >= 0 && b != '\n') bytes.Add((byte)b);
        return b < 0 && bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd('\r');
    }

    public bool Read()
    {
        string[] requestLine = Line()?.Split(' ');
        if (requestLine == null || requestLine.Length < 2) return false;
        Method = requestLine[0];
        string target = requestLine[1];
        Path = Uri.UnescapeDataString(target.Split('?')[0]);
        Query = target.Contains('?') ? target.Substring(target.IndexOf('?')) : "";
        QueryString = HttpUtility.ParseQueryString(Query);
        for (string line = Line(); !string.IsNullOrEmpty(line); line = Line())
            Headers[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Trim();
        ContentType = Headers.GetValueOrDefault("Content-Type") ?? "";
        if (Headers.GetValueOrDefault("Expect")?.ToLowerInvariant() == "100-continue")
            Stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
        var body = new MemoryStream();
        if (Headers.TryGetValue("Content-Length", out string length))
        {
            var buffer = new byte[int.Parse(length)];
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = Stream.Read(buffer, read, buffer.Length - read)) == 0) break;
            body.Write(buffer);
        }
        else if (Headers.GetValueOrDefault("Transfer-Encoding")?.ToLowerInvariant() == "chunked")
            for (int size; (size = Convert.ToInt32(Line().Split(';')[0], 16)) > 0; Line())
            {
                var chunk = new byte[size];
                for (int read = 0; read < size; ) read += Stream.Read(chunk, read, size - read);
                body.Write(chunk);
            }
        Body = Encoding.UTF8.GetString(body.ToArray());
        return true;
    }
}

class Gateway
{
    const string Tempuri = "http://tempuri.org/";
    readonly List<Account> accounts;
    readonly string outbox;
    long lastId = 1000;

    Gateway(List<Account> accounts, string outbox)
    {
        this.accounts = accounts;
        this.outbox = outbox;
        if (File.Exists(outbox))
            foreach (string line in File.ReadAllLines(outbox))
                lastId = Math.Max(lastId, long.Parse(line.Split('\t').Last()));
    }

    static void Main(string[] args)
    {
        var accounts = File.ReadAllLines(args[1])
            .Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
            .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            .Select(f => new Account { Operator = f[0].ToLowerInvariant(), User = f[1], Password = f[2], Credit = decimal.Parse(f[3]) })
            .ToList();
        var gateway = new Gateway(accounts, args[2]);
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SmsGateway listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() =>
            {
                using (client)
                {
                    var context = new Context(client.GetStream());
                    try
                    {
                        if (context.Read())
                            lock (gateway) gateway.Handle(context);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                        Reply(context, 500, "text/plain", ex.Message);
                    }
                }
            }).Start();
        }
    }

    static void Reply(Context context, int status, string contentType, string body)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : "Error") + "\r\nContent-Type: " + contentType
            + "; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n" + context.ExtraHeaders + "\r\n";
        context.Stream.Write(Encoding.ASCII.GetBytes(head));
        context.Stream.Write(bytes);
        context.Stream.Flush();
    }

    Account Find(string op, string user, string password)
    {
        return accounts.FirstOrDefault(a => a.Operator == op && (user == null || a.User == user) && a.Password == password);
    }

    static bool ValidNumber(string number)
    {
        return number != null && Regex.IsMatch(number, @"^\+?[0-9]{10,15}$");
    }

    /// <summary>
    /// The shared checks of a send: null when accepted (the message is then in the outbox), else
    /// which check failed: "auth", "text", "number" or "credit".
    /// </summary>
    string Accept(string op, Account account, string sender, string recipient, string text, out long id)
    {
        id = 0;
        if (account == null) return "auth";
        if (string.IsNullOrWhiteSpace(text)) return "text";
        if (!ValidNumber(recipient)) return "number";
        if (account.Credit < 1) return "credit";
        account.Credit -= 1;
        id = ++lastId;
        File.AppendAllText(outbox, string.Join("\t", op, sender, recipient, text.Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' '), id) + "\n");
        return null;
    }

    void Handle(Context context)
    {
        string path = context.Path;
        string op = path.Trim('/').Split('/')[0].ToLowerInvariant();

        if (context.Method == "GET" && context.Query.Equals("?wsdl", StringComparison.OrdinalIgnoreCase))
            Reply(context, 200, "text/xml", Wsdl("http://" + context.Headers.GetValueOrDefault("Host") + path));
        else if (path.StartsWith("/bulksms/bulksms"))
            SmartWeb(context, context.QueryString);
        else if (op == "kavenegar")
            Kavenegar(context, path, context.QueryString);
        else if (op == "asanak")
            Asanak(context, context, context.Body);
        else if (op == "smsir")
            SmsIr(context, path, context.Headers.GetValueOrDefault("x-api-key"), JsonNode.Parse(context.Body));
        else
            Soap(context, op, context, context.Body);
    }

    // Kavenegar: POST /v1/{api-key}/sms/send.json?receptor&sender&message, JSON "return" and "entries".
    void Kavenegar(Context context, string path, NameValueCollection query)
    {
        string key = path.Split('/')[3];
        // Here receptor is checked as one number, so a comma-separated list is refused with 411 as
        // an invalid recipient, unlike Kavenegar's own send, which accepts such a list for several
        // recipients.
        string sender = query["sender"], receptor = query["receptor"];
        string error = Accept("kavenegar", Find("kavenegar", null, key), sender, receptor, query["message"], out long id);
        var codes = new Dictionary<string, (int, string)>
        {
            ["auth"] = (401, "کلید API نامعتبر است"), ["text"] = (413, "متن پیام خالی است"),
            ["number"] = (411, "گیرنده نامعتبر است"), ["credit"] = (418, "اعتبار حساب شما کافی نیست"),
        };
        var (status, message) = error == null ? (200, "تایید شد") : codes[error];
        var json = new JsonObject { ["return"] = new JsonObject { ["status"] = status, ["message"] = message } };
        if (error == null)
            json["entries"] = new JsonArray(new JsonObject { ["messageid"] = id, ["receptor"] = receptor, ["sender"] = sender, ["status"] = 1 });
        Reply(context, status, "application/json", json.ToJsonString());
    }

    // Asanak: multipart form (username, password, source, destination, message), JSON "meta" and "data".
    void Asanak(Context context, Context request, string body)
    {
        string boundary = "--" + request.ContentType.Split("boundary=")[1].Trim('"');
        var form = new Dictionary<string, string>();
        foreach (string part in body.Split(boundary))
        {
            Match m = Regex.Match(part, "name=\"?([^\";\r\n]+)\"?[^\r\n]*\r\n(?:[^\r\n]+\r\n)*\r\n(.*)\r\n$", RegexOptions.Singleline);
            if (m.Success) form[m.Groups[1].Value] = m.Groups[2].Value;
        }
        form.TryGetValue("message", out string text);
        string error = Accept("asanak", Find("asanak", form.GetValueOrDefault("username"), form.GetValueOrDefault("password")),
            form.GetValueOrDefault("source"), form.GetValueOrDefault("destination"), text, out long id);
        var codes = new Dictionary<string, (int, string)>
        {
            ["auth"] = (401, "نام کاربری یا رمز عبور اشتباه است"), ["text"] = (422, "متن پیام خالی است"),
            ["number"] = (422, "شماره گیرنده نامعتبر است"), ["credit"] = (402, "اعتبار کافی نیست"),
        };
        var (status, message) = error == null ? (200, "OK") : codes[error];
        var json = new JsonObject { ["meta"] = new JsonObject { ["status"] = status, ["message"] = message } };
        json["data"] = error == null ? new JsonArray(id) : new JsonArray();
        Reply(context, status, "application/json", json.ToJsonString());
    }

    // SmartWeb: GET /bulksms/bulksms?username&password&type&dlr&destination&source&message, "code|destination|id".
    void SmartWeb(Context context, NameValueCollection query)
    {
        string destination = query["destination"];
        string error = Accept("smartweb", Find("smartweb", query["username"], query["password"]), query["source"], destination, query["message"], out long id);
        var codes = new Dictionary<string, string> { ["auth"] = "1703", ["text"] = "1705", ["number"] = "1706", ["credit"] = "1025" };
        Reply(context, 200, "text/plain", error == null ? "1701|" + destination + "|" + id : codes[error]);
    }

    // sms.ir: POST /v1/send/bulk {lineNumber, messageText, mobiles} and /v1/send/verify {mobile,
    // templateId, parameters}, key in x-api-key, JSON "status" (1 is success), "message", "data".
    void SmsIr(Context context, string path, string key, JsonNode request)
    {
        bool verify = path.EndsWith("/send/verify");
        // Here only mobiles[0] is charged and written to the outbox, and one id comes back,
        // whereas the sms.ir bulk send goes to every number in mobiles.
        string mobile = verify ? (string)request["mobile"] : (string)request["mobiles"]?[0];
        // Here a verify call is logged as the template id and its Name=Value pairs, for example
        // "template 100: Code=1234", rather than as the filled-in template text that sms.ir sends.
        string text = verify
            ? "template " + request["templateId"] + ": " + string.Join(", ", request["parameters"].AsArray().Select(p => p["Name"] + "=" + p["Value"]))
            : (string)request["messageText"];
        string error = Accept("smsir", Find("smsir", null, key), request["lineNumber"]?.ToString() ?? "", mobile, text, out long id);
        var codes = new Dictionary<string, (int, string)>
        {
            ["auth"] = (0, "کلید وب سرویس نامعتبر است"), ["text"] = (105, "متن پیام خالی است"),
            ["number"] = (106, "شماره موبایل نامعتبر است"), ["credit"] = (103, "اعتبار کافی نیست"),
        };
        var (status, message) = error == null ? (1, "موفق") : codes[error];
        var json = new JsonObject { ["status"] = status, ["message"] = message };
        if (error == null)
            json["data"] = verify ? new JsonObject { ["messageId"] = id, ["cost"] = 1 }
                                  : new JsonObject { ["packId"] = Guid.NewGuid().ToString(), ["messageIds"] = new JsonArray(id), ["cost"] = 1 };
        Reply(context, error == "auth" ? 401 : 200, "application/json", json.ToJsonString());
    }

    // SOAP 1.1 or 1.2, document/literal wrapped in http://tempuri.org/: the body's first element
    // names the operation, its children the arguments; the reply is <op>Response/<op>Result.
    void Soap(Context context, string op, Context request, string body)
    {
        XElement envelope = XElement.Parse(body);
        XNamespace soapNs = envelope.Name.Namespace;
        XElement call = envelope.Element(soapNs + "Body").Elements().First();
        string name = call.Name.LocalName;
        Func<string, string> arg = n => call.Elements().FirstOrDefault(e => e.Name.LocalName == n)?.Value;
        Func<string, string> first = n => call.Elements().FirstOrDefault(e => e.Name.LocalName == n)?.Elements().FirstOrDefault()?.Value;
        object result;
        string error;
        long id;

        if (op == "magfa")
        {
            // Magfa: the account comes as HTTP basic credentials; a send answers an id or a code below 1000.
            string auth = request.Headers.GetValueOrDefault("Authorization");
            if (auth == null)
            {
                context.ExtraHeaders = "WWW-Authenticate: Basic realm=\"magfa\"\r\n";
                Reply(context, 401, "text/plain", "authentication required");
                return;
            }
            string[] userPass = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(':', 2);
            Account account = Find("magfa", userPass[0], userPass[1]);
            if (account == null)
            {
                Reply(context, 401, "text/plain", "invalid username or password");
                return;
            }
            if (name == "getCredit")
                result = (float)account.Credit;
            else
            {
                error = Accept("magfa", account, first("senderNumbers"), first("recipientNumbers"), first("messageBodies"), out id);
                var codes = new Dictionary<string, long> { ["text"] = 13, ["number"] = 1, ["credit"] = 14 };
                result = new[] { error == null ? id : codes[error] };
            }
        }
        else if (op == "meli" || op == "raz" || op == "sitesaz")
        {
            // The panel's send.asmx: a credit of 0 means a wrong user or password; a send answers an
            // id or the panel's code as text.
            Account account = Find(op, arg("username"), arg("password"));
            if (name == "GetCredit")
                result = account == null ? 0d : (double)account.Credit;
            else
            {
                error = Accept(op, account, arg("from"), arg("to"), arg("text"), out id);
                var codes = new Dictionary<string, string> { ["auth"] = "0", ["text"] = "17", ["number"] = "18", ["credit"] = "2" };
                result = error == null ? id.ToString() : codes[error];
            }
        }
        else
        {
            // Navand, Parsa, HostIran: an id or a credit, or a negative code.
            Account account = Find(op, arg("username"), arg("password"));
            var codes = new Dictionary<string, long> { ["auth"] = -1, ["text"] = -2, ["number"] = -3, ["credit"] = -4 };
            if (name == "GetRemainedTickets" || name == "GetCredit")
            {
                long credit = account == null ? -1 : (long)account.Credit;
                result = name == "GetCredit" ? (object)(double)credit : credit;
            }
            else if (name == "SendSMS")
            {
                error = Accept(op, account, first("senderNumbers"), first("recipientNumbers"), first("messageBodies"), out id);
                result = new[] { error == null ? id : codes[error] };
            }
            else
            {
                bool navand = name == "SendSingle";
                error = Accept(op, account, arg(navand ? "senderNumber" : "from"), arg(navand ? "number" : "to"), arg(navand ? "message" : "text"), out id);
                result = error == null ? id : codes[error];
            }
        }

        XNamespace t = Tempuri;
        object value = result is long[] ids ? ids.Select(i => new XElement(t + "long", i)) : (object)Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture);
        var reply = new XElement(soapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soapNs),
            new XElement(soapNs + "Body", new XElement(t + (name + "Response"), new XElement(t + (name + "Result"), value))));
        string contentType = soapNs.NamespaceName.Contains("2003") ? "application/soap+xml" : "text/xml";
        Reply(context, 200, contentType, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + reply.ToString(SaveOptions.DisableFormatting));
    }

    // The description of Navand's TextMessage service (SendSingle, GetRemainedTickets), SOAP 1.2 binding.
    static string Wsdl(string address)
    {
        string Param(string n, string type) => $"<s:element minOccurs=\"0\" maxOccurs=\"1\" name=\"{n}\" type=\"s:{type}\"/>";
        string Element(string n, params string[] parms) => $"<s:element name=\"{n}\"><s:complexType><s:sequence>{string.Concat(parms)}</s:sequence></s:complexType></s:element>";
        string user = Param("username", "string") + Param("password", "string");
        string[] ops = { "SendSingle", "GetRemainedTickets" };
        var sb = new StringBuilder();
        sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
        sb.Append("<wsdl:definitions xmlns:s=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap12=\"http://schemas.xmlsoap.org/wsdl/soap12/\" xmlns:tns=\"http://tempuri.org/\" targetNamespace=\"http://tempuri.org/\" xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\">");
        sb.Append("<wsdl:types><s:schema elementFormDefault=\"qualified\" targetNamespace=\"http://tempuri.org/\">");
        sb.Append(Element("SendSingle", user, Param("number", "string"), Param("message", "string"), Param("senderNumber", "string")));
        sb.Append(Element("SendSingleResponse", "<s:element minOccurs=\"1\" maxOccurs=\"1\" name=\"SendSingleResult\" type=\"s:long\"/>"));
        sb.Append(Element("GetRemainedTickets", user));
        sb.Append(Element("GetRemainedTicketsResponse", "<s:element minOccurs=\"1\" maxOccurs=\"1\" name=\"GetRemainedTicketsResult\" type=\"s:long\"/>"));
        sb.Append("</s:schema></wsdl:types>");
        foreach (string op in ops)
            sb.Append($"<wsdl:message name=\"{op}SoapIn\"><wsdl:part name=\"parameters\" element=\"tns:{op}\"/></wsdl:message><wsdl:message name=\"{op}SoapOut\"><wsdl:part name=\"parameters\" element=\"tns:{op}Response\"/></wsdl:message>");
        sb.Append("<wsdl:portType name=\"TextMessageSoap\">");
        foreach (string op in ops)
            sb.Append($"<wsdl:operation name=\"{op}\"><wsdl:input message=\"tns:{op}SoapIn\"/><wsdl:output message=\"tns:{op}SoapOut\"/></wsdl:operation>");
        sb.Append("</wsdl:portType><wsdl:binding name=\"TextMessageSoap12\" type=\"tns:TextMessageSoap\"><soap12:binding transport=\"http://schemas.xmlsoap.org/soap/http\"/>");
        foreach (string op in ops)
            sb.Append($"<wsdl:operation name=\"{op}\"><soap12:operation soapAction=\"http://tempuri.org/{op}\" style=\"document\"/><wsdl:input><soap12:body use=\"literal\"/></wsdl:input><wsdl:output><soap12:body use=\"literal\"/></wsdl:output></wsdl:operation>");
        sb.Append($"</wsdl:binding><wsdl:service name=\"TextMessage\"><wsdl:port name=\"TextMessageSoap12\" binding=\"tns:TextMessageSoap12\"><soap12:address location=\"{address}\"/></wsdl:port></wsdl:service></wsdl:definitions>");
        return sb.ToString();
    }
}

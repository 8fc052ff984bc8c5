// Stand-in for Microsoft.Exchange.WebServices that keeps mailboxes in a folder of this machine.
// Items: mail, meetings and cancellations, stored one XML file each (see ExchangeService.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class MessageBody
    {
        public MessageBody(string text) : this(BodyType.HTML, text) { }
        public MessageBody(BodyType bodyType, string text) { BodyType = bodyType; Text = text; }
        /// <summary>
        /// BodyType and Text are internal here, so callers cannot read a body back, whereas
        /// MessageBody in EWS exposes both as public properties.
        /// </summary>
        internal BodyType BodyType { get; private set; }
        internal string Text { get; private set; }
    }

    /// <summary>A mailbox here has no display name: Name is the address.</summary>
    public class EmailAddress
    {
        public EmailAddress(string smtpAddress) { Address = smtpAddress; Name = smtpAddress; }
        public string Name { get; set; }
        /// <summary>
        /// Address is internal in this stub, while EWS makes EmailAddress.Address a public
        /// read-write property.
        /// </summary>
        internal string Address { get; private set; }
    }

    public class EmailAddressCollection : IEnumerable<EmailAddress>
    {
        private readonly List<EmailAddress> list = new List<EmailAddress>();
        internal EmailAddressCollection() { }

        public EmailAddress Add(string smtpAddress)
        {
            var address = new EmailAddress(smtpAddress);
            list.Add(address);
            return address;
        }

        public void AddRange(IEnumerable<EmailAddress> emailAddresses) { list.AddRange(emailAddresses.ToList()); }
        public IEnumerator<EmailAddress> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class FileAttachment
    {
        internal FileAttachment(string name, byte[] content) { Name = name; Content = content ?? new byte[0]; }
        public string ContentId { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// Name and Content are internal here, whereas EWS exposes both as public properties of
        /// FileAttachment.
        /// </summary>
        internal string Name { get; private set; }
        internal byte[] Content { get; private set; }
    }

    public class AttachmentCollection
    {
        internal readonly List<FileAttachment> List = new List<FileAttachment>();
        internal AttachmentCollection() { }

        /// <summary>Reads the file now, so a missing file fails here.</summary>
        public FileAttachment AddFileAttachment(string fileName)
        {
            return AddFileAttachment(Path.GetFileName(fileName), File.ReadAllBytes(fileName));
        }

        public FileAttachment AddFileAttachment(string name, byte[] content)
        {
            var attachment = new FileAttachment(name, content);
            List.Add(attachment);
            return attachment;
        }
    }

    public class MimeContent
    {
        internal MimeContent(byte[] content) { Content = content; }
        public byte[] Content { get; private set; }
    }

    /// <summary>
    /// A stored item. The fields of every kind live here so one pair of methods writes and reads
    /// them; EmailMessage and Appointment expose their own.
    /// </summary>
    public class Item
    {
        internal ExchangeService Service;
        internal string File;                       // null until stored
        internal string Kind = "Message";           // Message, Appointment, MeetingRequest, MeetingCancellation
        internal EmailAddress FromAddress, SenderAddress;
        internal EmailAddressCollection To = new EmailAddressCollection(), Cc = new EmailAddressCollection(),
            Bcc = new EmailAddressCollection(), ReplyToList = new EmailAddressCollection(),
            Required = new EmailAddressCollection(), Optional = new EmailAddressCollection();
        internal DateTime ReceivedUtc, SentUtc, StartTime, EndTime;
        internal string Where, MeetingId;
        internal bool Cancelled, ReadReceipt;

        internal Item(ExchangeService service)
        {
            Service = service;
            Attachments = new AttachmentCollection();
            Importance = Importance.Normal;
            Sensitivity = Sensitivity.Normal;
        }

        public ItemId Id { get; internal set; }
        public string Subject { get; set; }
        public MessageBody Body { get; set; }
        public Importance Importance { get; set; }
        public Sensitivity Sensitivity { get; set; }
        public AttachmentCollection Attachments { get; private set; }

        public DateTime DateTimeReceived
        {
            get { return ReceivedUtc == default(DateTime) ? default(DateTime) : TimeZoneInfo.ConvertTimeFromUtc(ReceivedUtc, Service.TimeZone); }
        }

        /// <summary>The item as an RFC 822 message (UTF-8 bytes), attachments included.</summary>
        public MimeContent MimeContent { get { return new MimeContent(Mime.Render(this)); } }

        public void Load() { string file = Located(); Fill(Store.Guard(() => XElement.Load(file))); }

        /// <summary>
        /// The property set is ignored and every stored field is read, whereas EWS loads only the
        /// properties the set names.
        /// </summary>
        public void Load(PropertySet propertySet) { Load(); }

        /// <summary>
        /// Returns this same object and keeps its Id, whereas EWS returns a separate item object
        /// for the moved copy.
        /// </summary>
        public Item Move(FolderId destinationFolderId)
        {
            string from = Located();
            string to = Path.Combine(Store.Dir(destinationFolderId.Resolve(Service)), Id.UniqueId + ".xml");
            if (Path.GetFullPath(from) != Path.GetFullPath(to))
            {
                Store.Guard(() => { Directory.CreateDirectory(Path.GetDirectoryName(to)); System.IO.File.Move(from, to); return 0; });
            }
            File = to;
            return this;
        }

        public Item Move(WellKnownFolderName destinationFolderName) { return Move(new FolderId(destinationFolderName)); }

        internal string Located()
        {
            if (Id == null) throw new InvalidOperationException("This item has not been saved.");
            if (File == null || !System.IO.File.Exists(File)) File = Store.Find(Id.UniqueId);
            if (File == null) throw new InvalidOperationException("The specified object was not found in the store.");
            return File;
        }

        internal static Item Read(ExchangeService service, string file)
        {
            XElement x = XElement.Load(file);
            Item item = (string)x.Attribute("Kind") == "Appointment" ? (Item)new Appointment(service) : new EmailMessage(service);
            item.File = file;
            item.Fill(x);
            return item;
        }

        /// <summary>A copy of this item with changed fields (the copy is what gets stored).</summary>
        internal Item With(Action<Item> change)
        {
            var copy = (Item)MemberwiseClone();
            change(copy);
            return copy;
        }

        internal XElement ToXml()
        {
            Func<string, IEnumerable<EmailAddress>, XElement> list = (n, l) => new XElement(n, l.Select(a => new XElement("Address", a.Address)));
            return new XElement("Item",
                new XAttribute("Kind", Kind), new XAttribute("Id", Id != null ? Id.UniqueId : ""),
                new XElement("Subject", Subject ?? ""),
                new XElement("Body", new XAttribute("Type", Body != null ? Body.BodyType : BodyType.HTML), Body != null ? Body.Text ?? "" : ""),
                new XElement("Importance", Importance), new XElement("Sensitivity", Sensitivity),
                FromAddress != null ? new XElement("From", FromAddress.Address) : null,
                SenderAddress != null ? new XElement("Sender", SenderAddress.Address) : null,
                list("To", To), list("Cc", Cc), list("Bcc", Bcc), list("ReplyTo", ReplyToList),
                new XElement("DateTimeSent", SentUtc), new XElement("DateTimeReceived", ReceivedUtc),
                new XElement("Attachments", Attachments.List.Select(a => new XElement("Attachment",
                    new XAttribute("Name", a.Name ?? ""), new XAttribute("ContentId", a.ContentId ?? ""),
                    new XAttribute("ContentType", a.ContentType ?? ""), Convert.ToBase64String(a.Content)))),
                new XElement("Start", StartTime), new XElement("End", EndTime), new XElement("Location", Where ?? ""),
                list("RequiredAttendees", Required), list("OptionalAttendees", Optional),
                new XElement("IsCancelled", Cancelled), new XElement("IsReadReceiptRequested", ReadReceipt),
                new XElement("MeetingId", MeetingId ?? ""));
        }

        private void Fill(XElement x)
        {
            Func<string, EmailAddressCollection> list = n =>
            {
                var c = new EmailAddressCollection();
                foreach (var a in x.Elements(n).Elements("Address")) c.Add(a.Value);
                return c;
            };
            Func<string, EmailAddress> address = n => x.Element(n) != null ? new EmailAddress(x.Element(n).Value) : null;
            Kind = (string)x.Attribute("Kind");
            Id = new ItemId((string)x.Attribute("Id"));
            Subject = (string)x.Element("Subject");
            Body = new MessageBody((BodyType)Enum.Parse(typeof(BodyType), (string)x.Element("Body").Attribute("Type")), (string)x.Element("Body"));
            Importance = (Importance)Enum.Parse(typeof(Importance), (string)x.Element("Importance"));
            Sensitivity = (Sensitivity)Enum.Parse(typeof(Sensitivity), (string)x.Element("Sensitivity"));
            FromAddress = address("From");
            SenderAddress = address("Sender");
            To = list("To"); Cc = list("Cc"); Bcc = list("Bcc"); ReplyToList = list("ReplyTo");
            SentUtc = DateTime.SpecifyKind((DateTime)x.Element("DateTimeSent"), DateTimeKind.Utc);
            ReceivedUtc = DateTime.SpecifyKind((DateTime)x.Element("DateTimeReceived"), DateTimeKind.Utc);
            Attachments = new AttachmentCollection();
            foreach (var a in x.Element("Attachments").Elements("Attachment"))
            {
                var f = Attachments.AddFileAttachment((string)a.Attribute("Name"), Convert.FromBase64String(a.Value));
                f.ContentId = NullIfEmpty((string)a.Attribute("ContentId"));
                f.ContentType = NullIfEmpty((string)a.Attribute("ContentType"));
            }
            StartTime = (DateTime)x.Element("Start");
            EndTime = (DateTime)x.Element("End");
            Where = NullIfEmpty((string)x.Element("Location"));
            Required = list("RequiredAttendees"); Optional = list("OptionalAttendees");
            Cancelled = (bool)x.Element("IsCancelled");
            ReadReceipt = (bool)x.Element("IsReadReceiptRequested");
            MeetingId = NullIfEmpty((string)x.Element("MeetingId"));
        }

        private static string NullIfEmpty(string s) { return String.IsNullOrEmpty(s) ? null : s; }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service) { }

        public EmailAddress From { get { return FromAddress; } set { FromAddress = value; } }
        public EmailAddress Sender { get { return SenderAddress; } set { SenderAddress = value; } }
        public EmailAddressCollection ToRecipients { get { return To; } }
        public EmailAddressCollection CcRecipients { get { return Cc; } }
        public EmailAddressCollection BccRecipients { get { return Bcc; } }
        public EmailAddressCollection ReplyTo { get { return ReplyToList; } }

        /// <summary>Delivers a copy to the Inbox of every To, Cc and Bcc recipient.</summary>
        public void Send() { Deliver(false); }

        /// <summary>As Send, and keeps a copy in the sender's Sent Items.</summary>
        public void SendAndSaveCopy() { Deliver(true); }

        private void Deliver(bool saveCopy)
        {
            string sender = From != null && !String.IsNullOrEmpty(From.Address) ? From.Address : Service.DefaultMailbox;
            SendCopies(With(m => { m.FromAddress = From ?? new EmailAddress(sender); m.SenderAddress = new EmailAddress(sender); }),
                sender, saveCopy);
        }

        /// <summary>Stores the sent item for each recipient (without Bcc) and, when asked, for the sender.</summary>
        internal static void SendCopies(Item sent, string sender, bool saveCopy)
        {
            var recipients = sent.To.Concat(sent.Cc).Concat(sent.Bcc).Concat(sent.Required).Concat(sent.Optional)
                .Select(a => a.Address).Where(a => !String.IsNullOrWhiteSpace(a))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            // No recipients gives an InvalidOperationException here, where EWS reports the
            // server's error as a ServiceResponseException.
            if (recipients.Count == 0) throw new InvalidOperationException("At least one recipient is required.");
            sent.SentUtc = sent.ReceivedUtc = DateTime.UtcNow;
            XElement x = sent.ToXml();
            XElement delivered = new XElement(x);
            delivered.Element("Bcc").RemoveNodes();
            foreach (string r in recipients) Store.Deliver(delivered, r, Store.FolderName(WellKnownFolderName.Inbox));
            if (saveCopy) Store.Deliver(x, sender, Store.FolderName(WellKnownFolderName.SentItems));
        }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service) { Kind = "Appointment"; }

        public DateTime Start { get { return StartTime; } set { StartTime = value; } }
        public DateTime End { get { return EndTime; } set { EndTime = value; } }
        public string Location { get { return Where; } set { Where = value; } }
        public EmailAddressCollection RequiredAttendees { get { return Required; } }
        public EmailAddressCollection OptionalAttendees { get { return Optional; } }

        public static Appointment Bind(ExchangeService service, ItemId id)
        {
            string file = Store.Find(id != null ? id.UniqueId : null);
            Item item = file != null ? Store.Guard(() => Read(service, file)) : null;
            // A missing item or one that is not an appointment gives an InvalidOperationException
            // here, where EWS reports a missing item as a ServiceResponseException.
            if (!(item is Appointment)) throw new InvalidOperationException("The specified object was not found in the store.");
            return (Appointment)item;
        }

        /// <summary>
        /// Stores the meeting in the organiser's Calendar (the organiser is the service's mailbox),
        /// an invitation in each attendee's Inbox and a copy of it in the organiser's Sent Items.
        /// </summary>
        public void Save(SendInvitationsMode sendInvitationsMode)
        {
            if (Id != null) throw new InvalidOperationException("This appointment has already been saved.");
            string organiser = Service.DefaultMailbox;
            FromAddress = SenderAddress = new EmailAddress(organiser);
            SentUtc = ReceivedUtc = DateTime.UtcNow;
            File = Store.Deliver(ToXml(), organiser, Store.FolderName(WellKnownFolderName.Calendar));
            Id = new ItemId(Path.GetFileNameWithoutExtension(File));
            // The sendInvitationsMode argument is never read: invitations and a Sent Items copy
            // always go out, even for SendToNone, which in EWS sends no invitations.
            EmailMessage.SendCopies(With(m => { m.Kind = "MeetingRequest"; m.MeetingId = Id.UniqueId; }), organiser, true);
        }

        public CancelMeetingMessage CreateCancelMeetingMessage()
        {
            Located();
            return new CancelMeetingMessage(this);
        }
    }

    public class CancelMeetingMessage
    {
        private readonly Appointment meeting;
        internal CancelMeetingMessage(Appointment meeting) { this.meeting = meeting; }

        public MessageBody Body { get; set; }
        public bool IsReadReceiptRequested { get; set; }

        /// <summary>
        /// Marks the stored meeting cancelled, delivers a cancellation to each attendee's Inbox and
        /// keeps a copy in the organiser's Sent Items.
        /// </summary>
        public void SendAndSaveCopy()
        {
            meeting.Load();
            meeting.Cancelled = true;
            Store.Write(meeting.ToXml(), meeting.File);
            string organiser = meeting.FromAddress != null ? meeting.FromAddress.Address : meeting.Service.DefaultMailbox;
            EmailMessage.SendCopies(meeting.With(m =>
            {
                m.Kind = "MeetingCancellation";
                m.MeetingId = meeting.Id.UniqueId;
                m.Subject = "Canceled: " + meeting.Subject;
                m.Body = Body ?? meeting.Body;
                m.ReadReceipt = IsReadReceiptRequested;
                m.Cancelled = false;
            }), organiser, true);
        }
    }

    /// <summary>Renders an item as a MIME message, enough to be saved as a .eml file.</summary>
    internal static class Mime
    {
        internal static byte[] Render(Item item)
        {
            var sb = new StringBuilder();
            Func<IEnumerable<EmailAddress>, string> join = l => String.Join(", ", l.Select(a => a.Address));
            Action<string, string> header = (n, v) => { if (!String.IsNullOrEmpty(v)) sb.Append(n).Append(": ").Append(v).Append("\r\n"); };
            var from = item.FromAddress ?? item.SenderAddress;
            header("From", from != null ? from.Address : null);
            if (item.SenderAddress != null && from != null && item.SenderAddress.Address != from.Address) header("Sender", item.SenderAddress.Address);
            header("To", join(item.To.Concat(item.Required)));
            header("Cc", join(item.Cc.Concat(item.Optional)));
            header("Reply-To", join(item.ReplyToList));
            header("Subject", Encode(item.Subject));
            header("Date", Date(item.SentUtc != default(DateTime) ? item.SentUtc : DateTime.UtcNow, item.Service.TimeZone));
            if (item.Id != null) header("Message-ID", "<" + item.Id.UniqueId + "@ews-store>");
            if (item.Importance != Importance.Normal) header("Importance", item.Importance == Importance.High ? "high" : "low");
            if (item.Sensitivity == Sensitivity.Confidential) header("Sensitivity", "Company-Confidential");
            if (item.ReadReceipt && from != null) header("Disposition-Notification-To", from.Address);
            header("MIME-Version", "1.0");
            var body = item.Body ?? new MessageBody("");
            string bodyType = "text/" + (body.BodyType == BodyType.HTML ? "html" : "plain") + "; charset=utf-8";
            if (item.Attachments.List.Count == 0)
            {
                Part(sb, bodyType, null, Encoding.UTF8.GetBytes(body.Text ?? ""));
            }
            else
            {
                string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
                header("Content-Type", "multipart/mixed; boundary=\"" + boundary + "\"");
                sb.Append("\r\n");
                sb.Append("--").Append(boundary).Append("\r\n");
                Part(sb, bodyType, null, Encoding.UTF8.GetBytes(body.Text ?? ""));
                foreach (var a in item.Attachments.List)
                {
                    sb.Append("--").Append(boundary).Append("\r\n");
                    Part(sb, (a.ContentType ?? "application/octet-stream") + "; name=\"" + Encode(a.Name) + "\"", a, a.Content);
                }
                sb.Append("--").Append(boundary).Append("--\r\n");
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        private static void Part(StringBuilder sb, string contentType, FileAttachment attachment, byte[] content)
        {
            sb.Append("Content-Type: ").Append(contentType).Append("\r\n");
            if (attachment != null)
            {
                sb.Append("Content-Disposition: ").Append(attachment.ContentId != null ? "inline" : "attachment")
                  .Append("; filename=\"").Append(Encode(attachment.Name)).Append("\"\r\n");
                if (attachment.ContentId != null) sb.Append("Content-ID: <").Append(attachment.ContentId).Append(">\r\n");
            }
            sb.Append("Content-Transfer-Encoding: base64\r\n\r\n");
            sb.Append(Convert.ToBase64String(content, Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
        }

        /// <summary>Non-ASCII header text as an RFC 2047 encoded word.</summary>
        private static string Encode(string text)
        {
            if (String.IsNullOrEmpty(text) || text.All(c => c >= 32 && c < 127)) return text;
            return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
        }

        private static string Date(DateTime utc, TimeZoneInfo zone)
        {
            var local = new DateTimeOffset(utc).ToOffset(zone.GetUtcOffset(utc));
            string offset = local.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "");
            return local.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + offset;
        }
    }
}

// Stand-in for the platform's attachments (Welririx.Core.Attachments): a file attached to a
// record, kept in the store's Attachment table by its key and id.
using Welririx.Core.Business;

namespace Welririx.Core.Attachments
{
  public interface IAttachment : IComponent
  {
    int AttachmentKey { get; set; }
    /// <summary>The attached file's id (its name in the attachment store).</summary>
    string AttachmentID { get; set; }
  }

  public class Attachment : DataComponent, IAttachment
  {
    public Attachment() : base("Attachment", "AttachmentKey")
    {
    }

    public int AttachmentKey { get { return KeyValue; } set { KeyValue = value; } }
    public string AttachmentID { get { return Get<string>("AttachmentID"); } set { SetValue("AttachmentID", value); } }
  }
}

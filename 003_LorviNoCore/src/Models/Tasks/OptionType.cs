namespace LorviNo.Core.Models.Tasks
{
  /// <summary>
  /// Each member has an explicit byte value, so reordering or inserting members leaves existing
  /// values unchanged. Any new value must fit in 0x00–0xFF.
  /// </summary>
  public enum OptionType : byte
  {
    OpenAnswer = 0x02,
    Bool = 0x03,
    Price = 0x04,
    Count = 0x05,
    TakePhoto = 0x06,
    Checkbox = 0x07,
    Radio = 0x08,
    Rate = 0x09,
    Video = 0x0A,
    Audio = 0x0B,
    Form = 0x0C,
    Nps = 0x0D,
    WatchVideo = 0x0E,
    Code = 0x0F,
    ReadText = 0x10,
    KnowledgeTest = 0x11,
    Ean = 0x12,
    Refund = 0x13,
    Date = 0x14,
    EanList = 0x15,
    Duplicate = 0x16,
    Rtr = 0x1A,
    TaskCommandDynamicRadio = 0x1B,
    Number = 0x1C,
    Drawing = 0x1D,
    ProductList = 0x1E,
    Sensors = 0x10,
    Summary = 0x1F,
    ItemsList = 0x24,
    ExternalLink = 0x26,
    Nationality = 0x27,
    CommandTitleAgentWorker = 0x28,
    Group = 0x29,
    GoTo = 0x2A,
    Title = 0x2B,
    EanTitle = 0x2C,
    Footer = 0x2D,
    EanFooter = 0x2E,
    Quantity = 0x2F,
    RatePhoto = 0x30,
    Ocr = 0x31,
    Empty = 0x32,
    CommandTitle = Title,
    CommandFooter = Footer
  }
}

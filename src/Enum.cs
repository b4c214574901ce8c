/*
 * Two MIME header enums, for content disposition and transfer encoding, each keeping NotSpecified
 * at 30 and Unknown at 40, well above the real values.
 */
namespace DallaTor
{
    public enum ContentDisposition_enum
        {
            Attachment = 0,
            Inline = 1,
            NotSpecified = 30,
            Unknown = 40
        }

    /// <summary>
    /// The leading underscore in _7bit and _8bit is needed because C# identifiers cannot begin with
    /// a digit; numbering here starts at 1.
    /// </summary>
    public enum ContentTransferEncoding_enum
        {
            _7bit = 1,
            _8bit = 2,
            Binary = 3,
            QuotedPrintable = 4,
            Base64 = 5,
            NotSpecified = 30,
            Unknown = 40

        }
}

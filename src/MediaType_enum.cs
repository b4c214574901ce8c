/*
 * Media type codes built by adding offsets to a base code per top-level type, so each subtype's
 * value sits above its parent's.
 */
namespace DallaTor
{
    public enum MediaType_enum
        {
            Text = 1,
            Text_plain = 3,
            Text_html = 5,
            /// <summary>
            /// Text_xml evaluates to 3 + 6 = 9, and Text_rtf to 5 + 12 = 17.
            /// </summary>
            Text_xml = Text_plain + 6,
            Text_rtf = Text_html + 12,

            Image = 32,
            /// <summary>
            /// The image subtypes chain off each other: gif is 32 + 64 = 96, tiff is 96 + 64 = 160,
            /// and jpeg is 160 + 128 = 288.
            /// </summary>
            Image_gif = Image + 64,
            Image_tiff = Image_gif + 64,
            Image_jpeg = Image_tiff + 128,

            Audio = 256,

            Video = 1024,

            Application = 2048,
            Application_octet_stream = Application + 4096,

            /// <summary>
            /// The multipart subtypes below add 16384, 32768, 65536, 131072 and 262144 to 8192,
            /// giving mixed 24576 up to signed 270336.
            /// </summary>
            Multipart = 8192,
            /// <summary>
            /// multipart/mixed
            /// </summary>
            Multipart_mixed = Multipart + 16384,
            /// <summary>
            /// multipart/alternative
            /// </summary>
            Multipart_alternative = Multipart + 32768,
            /// <summary>
            /// multipart/parallel
            /// </summary>
            Multipart_parallel = Multipart + 65536,
            /// <summary>
            /// multipart/related
            /// </summary>
            Multipart_related = Multipart + 131072,
            /// <summary>
            /// multipart/signed
            /// </summary>
            Multipart_signed = Multipart + 262144,

            /// <summary>
            /// Message is 8192 + 524288 = 532480, so it is built on the Multipart base rather than
            /// on a base of its own.
            /// </summary>
            Message = Multipart + 262144 * 2,

            /// <summary>
            /// NotSpecified (1048576) and Unknown (2097152) are the two largest codes.
            /// </summary>
            NotSpecified = 262144 * 4,
            Unknown = 262144 * 8
        }
}

/*
 * Enumerations for mail authentication kinds and content-disposition values.
 */
namespace DradeZa
{
    public enum AuthType { Plain, APOP, LOGIN, CRAM_MD5, DIGEST_MD5 }
    /// <summary>
    /// Explicit values leave gaps, so only 0, 1, 30 and 40 map to named members.
    /// </summary>
    public enum ContentDisposition_enum { Attachment = 0, Inline = 1, NotSpecified = 30, Unknown = 40 }
}

/*
 * Lists five mail authentication mechanisms as plain enum values starting at zero.
 */
namespace DallaTor
{
    public enum AuthType { Plain, APOP, LOGIN, CRAM_MD5, DIGEST_MD5 }

}

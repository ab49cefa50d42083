/*
 * Lists three content-type choices as enum values: JSON, URL_ENCODED and TEXT.
 */
namespace BelroLix.Core
{
  public enum EContentType
  {
    JSON,
    URL_ENCODED,
    TEXT
  }
}

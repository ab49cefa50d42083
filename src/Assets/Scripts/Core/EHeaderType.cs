/*
 * Declares two header-type choices as enum values: AUTHORIZE and REGULAR_POST.
 */
namespace BelroLix.Core
{
  public enum EHeaderType
  {
    AUTHORIZE,
    REGULAR_POST
  }
}

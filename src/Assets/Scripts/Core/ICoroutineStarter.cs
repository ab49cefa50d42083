/*
 * Lets callers hand an IEnumerator routine to an implementer, which runs it as a coroutine.
 */
using System.Collections;

namespace BelroLix.Core
{
  public interface ICoroutineStarter
  {
    void ExecuteCoroutine(IEnumerator routine);
  }
}

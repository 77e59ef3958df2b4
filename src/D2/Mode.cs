/*
 * Lists three modes; MAX equals 3, the count of modes before it.
 */
namespace D2
{
  public enum Mode
  {
    Letters,
    MonkeysOnly,
    DogsAndMonkeys,
    MAX
  }
}

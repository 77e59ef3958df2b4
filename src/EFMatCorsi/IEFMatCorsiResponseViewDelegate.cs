/*
 * Receives item taps by integer index and a request to reset the items.
 */
namespace EFMatCorsi
{
  public interface IEFMatCorsiResponseViewDelegate
  {
    void TappedItem(int index);
    void ResetItems();
  }
}

/*
 * Chooses an affordance for a requester that is typed only as object.
 */
namespace KBGeneralTask.Presenter
{
  public interface IAffordanceSelectorDelegate
  {
    IGeneralAffordance SelectAffordance(object requester);
  }
}

/*
 * Up to Left run clockwise from 0 to 3 and None is -1, so an unset field defaults to Up, not None.
 */
namespace DirectionTaskDataset.Input
{
  public enum StimulusDirection
  {
    None = -1,
    Up = 0,
    Right = 1,
    Down = 2,
    Left = 3
  }
}

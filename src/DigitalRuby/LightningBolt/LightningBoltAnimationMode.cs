/*
 * Four animation modes; None is 0, so an unset field reads None.
 */
namespace DigitalRuby.LightningBolt
{
  public enum LightningBoltAnimationMode
  {
    None,
    Random,
    Loop,
    PingPong
  }
}

/*
 * Empty configuration type for intro views; it declares no settings.
 */
using TMPro;

namespace CoreTP {
   public class CoreIntroViewConfig {
   }
}

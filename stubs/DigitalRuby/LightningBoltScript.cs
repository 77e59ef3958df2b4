// Stand-in for the DigitalRuby Lightning Bolt asset's bolt. Nothing is drawn here: a bolt keeps
// the two objects it runs between.
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    public class LightningBoltScript : MonoBehaviour
    {
        public GameObject StartObject;
        public GameObject EndObject;
    }
}

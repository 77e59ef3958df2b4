using UnityEngine;

namespace DorbeDex.Popz.Scene
{
    /// <summary>
    /// The player's character: it walks along the level while neither its actions nor the game
    /// are paused, and loses health when hurt.
    /// </summary>
    public class Player : MonoBehaviour
    {
        public static Player instance { get; private set; }

        public float speed = 5f;
        public int health = 3;
        public bool pauseActions;

        private void Awake() => instance = this;

        private void Update()
        {
            if (!pauseActions && !GameModeManager.IsPaused)
            {
                transform.position += Vector3.right * speed * Time.deltaTime;
            }
        }

        public void Damage(int amount) => health -= amount;
    }

    /// <summary>
    /// The camera, which keeps the distance to the player it began with as the player walks.
    /// </summary>
    public class PopzCamera : MonoBehaviour
    {
        public static PopzCamera instance { get; private set; }

        public Camera Camera;

        private float _lead;

        private void Awake() => instance = this;

        private void Start() => _lead = transform.position.x - Player.instance.transform.position.x;

        private void LateUpdate()
        {
            Vector3 at = transform.position;
            transform.position = new Vector3(Player.instance.transform.position.x + _lead, at.y, at.z);
        }
    }

    /// <summary>
    /// The laser from the player to the element last tapped, in the colour last set.
    /// </summary>
    public static class Laser
    {
        public static Color Color { get; private set; }
        public static Transform Target { get; private set; }

        public static void SetLaserColor(Color color) => Color = color;

        public static void SetLaserTo(Transform target) => Target = target;
    }
}

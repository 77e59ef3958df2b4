using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Serialization;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// A simple script to have a pickup object (health, ammo, weapon) move towards a direction
	/// </summary>
	public class MovingObject : MonoBehaviour
	{
		/// the direction in which the object should be moving
		[FormerlySerializedAs("Direction")]
		[SerializeField] private Vector3 direction = Vector3.left;
		
		[FormerlySerializedAs("Speed")]
		[Header("Movement")]
		[SerializeField] private float speed;
		[FormerlySerializedAs("Acceleration")] [SerializeField] private float acceleration;
		[FormerlySerializedAs("MovementSpace")] [SerializeField] private Space movementSpace;

		[FormerlySerializedAs("DirectionCanBeChangedBySpawner")]
		[Header("Behaviour")]
		/// if this is set to false, the spawner won't be able to set a new direction
		[SerializeField] private bool directionCanBeChangedBySpawner = true;

		// storage
		private Vector3 _movement;
		private float _initialSpeed;

		/// <summary>
		/// On Awake we store our initial speed
		/// </summary>
		protected virtual void Awake()
		{
			// Saved once so that OnEnable can restore it when the object is re-enabled, undoing
			// the acceleration of its last run.
			_initialSpeed = speed;
		}

		/// <summary>
		/// On enable we restore our initial speed
		/// </summary>
		protected virtual void OnEnable()
		{
			speed = _initialSpeed;
		}

		/// <summary>
		/// Called every frame
		/// </summary>
		protected virtual void Update()
		{
		    Move(); 
		}

		/// <summary>
		/// Moves this object on every frame based on current speed
		/// </summary>
		public virtual void Move()
		{
			if (MMSingleton<LevelManager>.Instance == null)
			{
				// speed is divided by 10. Without a LevelManager, speed 10 moves 1 unit per
				// second. With one at level speed 20, it moves 20 units per second.
				_movement = direction * (speed/10) * Time.deltaTime;

			}
			else
			{
				_movement = direction * ((speed / 10) * MMSingleton<LevelManager>.Instance.Speed) * Time.deltaTime;	
			}
			
			transform.Translate(_movement, movementSpace);
			// Acceleration applies after the move, so it affects the next frame only.
			speed += acceleration * Time.deltaTime;
		}

		/// <summary>
		/// Method used to set a new direction if allowed to
		/// </summary>
		/// <param name="newDirection">New direction.</param>
		public virtual void SetDirection(Vector3 newDirection)
		{
			if (directionCanBeChangedBySpawner)
			{
				direction = newDirection;
			}
		}

		public void SetSpeed(float s)
		{
			speed = s;
			// Also updates the saved speed so the new value survives the next OnEnable.
			_initialSpeed = speed;
		}
		
	}
}

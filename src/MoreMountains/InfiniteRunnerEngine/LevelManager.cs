using System;
using System.Collections;
using System.Collections.Generic;
using DirectionTask.Input;
using GamifiedRunnerTask;
using GamifiedRunnerTask.Configuration;
using GamifiedRunnerTask.Events;
using Listen.Environment;
using MoreMountains.Tools;
using Task.TaskDesign;
using Task.TaskDesign.Types;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// A singleton that stores the game settings
	/// </summary>
	public class LevelManager : MMSingleton<LevelManager>
	{
		/// Enum to select the desired control scheme
		public enum Controls { SingleButton, LeftRight, UpDown, Swipe }

		[FormerlySerializedAs("DistanceBetweenCharacters")]
		[SerializeField] private float distanceBetweenCharacters = 1f;

		[FormerlySerializedAs("PointsPerSecond")]
		[SerializeField] private float pointsPerSecond = 20f;
		
		[field: Space(10)]
		[field: Header("Speed")]
		[field: SerializeField]
		public float InitialSpeed { get; private set; } = 10f;
		[field: SerializeField] public float MaximumSpeed { get; set; } = 50f;
		[FormerlySerializedAs("SpeedAcceleration")] [SerializeField] private float speedAcceleration = 1f;

		[FormerlySerializedAs("IntroFadeDuration")]
		[Space(10)]
		[Header("Intro and Outro durations")]
		[SerializeField] private float introFadeDuration = 1f;
		[FormerlySerializedAs("OutroFadeDuration")] [SerializeField] private float outroFadeDuration = 1f;
		/// the initial control scheme
		[HideInInspector] public Controls ControlScheme;

		/// an event to use if you want something to happen at the end of the level
		[HideInInspector] public UnityEvent OnEnd = new UnityEvent();
		/// an event to use if you want something to happen if the player dies or loses all its lives
		[HideInInspector] public UnityEvent OnGameOver = new UnityEvent();
		public GameObject updown;
		public GameObject leftright;
		public GameObject swipezone;
		
		[FormerlySerializedAs("LifeLostExplosion")]
		[Space(10)]
		[Header("Life Lost")]
		/// The object to instantiate when a character dies, if applicable
		[SerializeField] private GameObject lifeLostExplosion;

		

		/// the current level speed
		public float Speed { get; private set; }

		[FormerlySerializedAs("StartingPosition")]
		[Header("Prefabs")]
		[SerializeField] private GameObject startingPosition;
		[FormerlySerializedAs("PlayableCharacters")]
		[SerializeField] private List<PlayableCharacter> playableCharacters;
		/// The text to display to describe how to play the game
		[FormerlySerializedAs("InstructionsText")]
		[Multiline]
		[SerializeField] private string instructionsText;
		

		[FormerlySerializedAs("RecycleBounds")]
		[Space(10)]
		[Header("Level Bounds")]
		[SerializeField] private Bounds recycleBounds;		

		[field: Space(10)]
		[field: SerializeField]
		public Bounds DeathBounds { get; private set; }

		/// the number of seconds to wait before starting a level
		[FormerlySerializedAs("StartCountdown")]
		[Space(10)]
		[Header("Start")]
		[SerializeField] private int startCountdown;
		/// optional text to display after the countdown if you want
		[FormerlySerializedAs("StartText")]
		[SerializeField] private string startText;

		/// the playable characters, when instantiated in the scene
		public List<PlayableCharacter> CurrentPlayableCharacters { get; private set; }
		/// the time since the level started
		public float RunningTime { get; private set; }
		/// the text to display to describe how to play the game
		public string InstructionsText { get { return instructionsText; } }
		/// the bounds outside of which objects can be destroyed/recycled
		public Bounds RecycleBounds { get { return recycleBounds; } }
		/// the starting position of the level
		public GameObject StartingPosition { get { return startingPosition; } }
		
		[SerializeField] protected GroundMeshGenerator _groundMeshGenerator;
		[SerializeField] protected RunnerTimer _runnerTimer;
		[SerializeField] protected ScoreCalculator _scoreCalculator;

		private float _savedPoints;
		private Bounds _tmpRecycleBounds;
		private bool _temporarySpeedFactorActive;
		private float _temporarySpeedFactor;
		private float _temporarySpeedFactorRemainingTime;
		private float _temporarySavedSpeed;

		protected RunnerGamifiedPropertyGroup _properties;
		
		/// <summary>
		/// On Start, we grab our level info and store it
		/// </summary>
		protected virtual void Start()
		{	
			// SetupScene may have already replaced InitialSpeed through SetSpeed, so this picks up
			// the configured speed as well.
			Speed = InitialSpeed;
			InstantiateCharacters();
			// Update overwrites this every frame, so the score restored after a lost life is the
			// score as of the latest frame.
			_savedPoints = GameManager.Instance.Points;
			GameManager.Instance.SetStatus(GameManager.GameStatus.BeforeGameStart);
			GameManager.Instance.SetPointsPerSecond(pointsPerSecond);
			
			if (GUIManager.Instance != null)
			{
				GUIManager.Instance.SetLevelName(SceneManager.GetActiveScene().name);
				GUIManager.Instance.FaderOn(false, introFadeDuration);
			}
			
			PrepareStart();
		}

		/// <summary>
		/// Prepares the start of the current level
		/// </summary>
		protected virtual void PrepareStart()
		{
			// A countdown of zero or less skips the coroutine and starts the level at once.
			if (startCountdown > 0)
			{
				GameManager.Instance.SetStatus(GameManager.GameStatus.BeforeGameStart);
				StartCoroutine(PrepareStartCountdown());
			}
			else
			{
				LevelStart();
			}
		}

		/// <summary>
		/// If we have a countdown before the start of the level, this coroutine processes the countdown
		/// </summary>
		/// <returns>The start countdown.</returns>
		protected virtual IEnumerator PrepareStartCountdown()
		{
			// Counts down a local copy so startCountdown stays intact for a later ResetLevel.
			int countdown = startCountdown;

			// A positive countdown requires a GUIManager in the scene, since this coroutine uses
			// it without a null check.
			GUIManager.Instance.SetCountdownActive(true);
			while (countdown > 0)
			{
				if (GUIManager.Instance.CountdownText != null)
				{
					GUIManager.Instance.SetCountdownText(countdown.ToString());
				}
                
				countdown--;
				// With startCountdown 3 this shows 3, 2 and 1 for one second each, then startText
				// for one more second, so LevelStart runs after 4 seconds.
				yield return new WaitForSeconds(1f);
			}

			// countdown is always 0 once the loop ends, so only startText decides whether the
			// extra second is shown.
			if ((countdown == 0) && (startText != ""))
			{
				GUIManager.Instance.SetCountdownText(startText);
				yield return new WaitForSeconds(1f);
			}
            
			GUIManager.Instance.SetCountdownActive(false);
            
			LevelStart();
		}

		/// <summary>
		/// Describes what should happen when the level starts
		/// </summary>
		protected virtual void LevelStart()
		{
			GameManager.Instance.SetStatus(GameManager.GameStatus.GameInProgress);
			// we start our score automatic increment when the player actually can move
			GameManager.Instance.AutoIncrementScore(true);
			MMEventManager.TriggerEvent(new MMGameEvent("GameStart"));
		}

		/// <summary>
		/// Instantiates the playable character(s) on the start position.
		/// </summary>
		protected virtual void InstantiateCharacters()
		{
			CurrentPlayableCharacters = new List<PlayableCharacter>();

			// A character picked in the selector replaces the whole list, and only that one is
			// spawned, with no offset.
			if (CharacterSelectorManager.Instance.StoredCharacter != null)
			{
				PlayableCharacter nextCharacter = (PlayableCharacter)Instantiate(CharacterSelectorManager.Instance.StoredCharacter, startingPosition.transform.position, startingPosition.transform.rotation);
				nextCharacter.name = CharacterSelectorManager.Instance.StoredCharacter.name;
				nextCharacter.SetInitialPosition(nextCharacter.transform.position);
				CurrentPlayableCharacters.Add(nextCharacter);

				MMEventManager.TriggerEvent(new BGCPlayerSpawnEvent(CurrentPlayableCharacters));
				return;
			}

			// With a null or empty list no character is spawned, CurrentPlayableCharacters stays
			// empty and no spawn event fires.
			if (playableCharacters == null)
			{
				return;
			}

			if (playableCharacters.Count == 0)
			{
				return;
			}
            
			for (int i = 0; i < playableCharacters.Count; i++)
			{
				// we instantiate our player(s)
				PlayableCharacter nextCharacter = (PlayableCharacter)Instantiate(playableCharacters[i], startingPosition.transform.position, startingPosition.transform.rotation);
				// we apply an offset based on the list of players
				nextCharacter.transform.position += new Vector3(i*distanceBetweenCharacters, 0, 0);
				// we set that position as our character's initial position
				nextCharacter.SetInitialPosition(nextCharacter.transform.position);
				// he's facing the same position as our starting position
				nextCharacter.transform.rotation = startingPosition.transform.rotation;
				// we add that character to the list of current level characters
				CurrentPlayableCharacters.Add(nextCharacter);				
			}

			MMEventManager.TriggerEvent(new BGCPlayerSpawnEvent(CurrentPlayableCharacters));
		}

		/// <summary>
		/// Resets the current level (resets score, position, instantiates new characters...)
		/// </summary>
		protected virtual void ResetLevel()
		{
			// InstantiateCharacters replaces CurrentPlayableCharacters with a new list, and
			// KillCharacterCo has already removed dead characters from the old one.
			InstantiateCharacters();

			PrepareStart();
		}
		

		/// Changes the level's control scheme
		public virtual void ManageControlScheme(Controls controls)
		{
			// ControlScheme is stored before any early return, and all three control objects are
			// switched off so at most one scheme stays active.
			ControlScheme = controls;
			leftright.SetActive(false);
			updown.SetActive(false);
			swipezone.SetActive(false);

			switch (controls)
			{
				case Controls.SingleButton:
					// The path is looked up below the GUIManager transform, and a missing
					// GUIManager or button leaves no control object active.
					string buttonName = "UICamera/Canvas/MainActionButton";
					
					if (GUIManager.Instance == null)
					{
						return;
					}

					if (GUIManager.Instance.transform.Find(buttonName) == null)
					{
						return;
					}
					
					GUIManager.Instance.transform.Find(buttonName).gameObject.SetActive(true);
					break;
				case Controls.LeftRight:
					leftright.SetActive(true);
					break;
				case Controls.UpDown:
					updown.SetActive(true);
					break;
				case Controls.Swipe:
					swipezone.SetActive(true);
					break;
				default:
					// Reached only by a Controls value cast from an undefined number.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// On Update we increment our speed if needed
		/// </summary>
		public virtual void Update()
		{
			_savedPoints = GameManager.Instance.Points;
			// Speed rises by speedAcceleration per second until it reaches MaximumSpeed, and one
			// frame's step can overshoot it. From 10 to 50 at 1 per second takes 40 seconds.
			if (Speed < MaximumSpeed)
			{
				Speed += speedAcceleration * Time.deltaTime;
			}

			// While a temporary factor is active, speed gained above is lost when
			// HandleSpeedFactor restores the saved speed.
			HandleSpeedFactor();
			RunningTime += Time.deltaTime;
		}

		/// <summary>
		/// Sets a new speed for the level
		/// </summary>
		/// <param name="newSpeed">New speed.</param>
		public virtual void SetSpeed(float newSpeed)
		{
			// Setting the maximum equal to the speed stops the acceleration in Update.
			InitialSpeed = newSpeed;
			MaximumSpeed = newSpeed;
			Speed = newSpeed;
		}
		
		/// <summary>
		/// Adds some speed
		/// </summary>
		/// <param name="speedAdded">Speed added.</param>
		public virtual void AddSpeed(float speedAdded)
		{
			// This can push Speed above MaximumSpeed, after which Update adds no more.
			Speed += speedAdded;
		}

		/// <summary>
		/// Temporarily affects the current speed by the specified factor for a specified duration
		/// </summary>
		/// <param name="factor">Factor.</param>
		/// <param name="duration">Duration.</param>
		public virtual void TemporarilyMultiplySpeed(float factor, float duration)
		{
			_temporarySpeedFactor = factor;
			_temporarySpeedFactorRemainingTime = duration;
			// Speed is saved only on the first call, so repeated calls scale the original speed
			// and reset the timer. From 20, factor 0.5 gives 10, and a later factor 2 gives 40,
			// not 20.
			if (!_temporarySpeedFactorActive)
			{
				_temporarySavedSpeed = Speed;
			}
			Speed = _temporarySavedSpeed * _temporarySpeedFactor;
			_temporarySpeedFactorActive = true;
		}

		/// <summary>
		/// Handles the timer of the current slow motion, if there's one active.
		/// </summary>
		protected virtual void HandleSpeedFactor()
		{
			if (!_temporarySpeedFactorActive)
			{
				return;
			}
			
			// The saved speed comes back on the first frame after the time runs out, so a duration
			// of 0 lasts one frame.
			if (_temporarySpeedFactorRemainingTime <= 0)
			{
				_temporarySpeedFactorActive = false;
				Speed = _temporarySavedSpeed;
			}
			else
			{
				_temporarySpeedFactorRemainingTime -= Time.deltaTime;
			}
		}

		/// <summary>
		/// Determines whether an object is eligible for recyling based off if it intersects or not with the recycling bounds
		/// </summary>
		/// <returns><c>true</c> if this instance check recycle condition the specified objectBounds; otherwise, <c>false</c>.</returns>
		/// <param name="objectBounds">Object bounds.</param>
		/// <param name="destroyDistance">Destroy distance.</param>
		public virtual bool CheckRecycleCondition(Bounds objectBounds, float destroyDistance)
		{
			// Bounds is a struct, so the serialized recycleBounds is left unchanged. Extents
			// (10,5,5) with destroyDistance 2 become (12,7,7), which makes the size 4 larger on
			// each axis.
			_tmpRecycleBounds = recycleBounds;
			_tmpRecycleBounds.extents += Vector3.one * destroyDistance;
			return !objectBounds.Intersects(_tmpRecycleBounds);
		}

		/// <summary>
		/// Determines whether an object is eligible for destruction based off if it intersects or not with the death bounds
		/// </summary>
		/// <returns><c>true</c> if this instance check death condition the specified objectBounds; otherwise, <c>false</c>.</returns>
		/// <param name="objectBounds">Object bounds.</param>
		public virtual bool CheckDeathCondition(Bounds objectBounds)
		{
			// True only when the object lies wholly outside DeathBounds.
			return !objectBounds.Intersects(DeathBounds);
		}

		/// <summary>
		/// Fades out and loads the target level
		/// </summary>
		public virtual void GotoLevel(string levelName)
		{
			GUIManager.Instance.FaderOn(true, outroFadeDuration);
			StartCoroutine(GotoLevelCo(levelName));
		}

		/// <summary>
		/// Goes to the designated level
		/// </summary>
		/// <returns>The level co.</returns>
		/// <param name="levelName">Level name.</param>
		protected virtual IEnumerator GotoLevelCo(string levelName)
		{
			// WaitForSeconds uses scaled time, so at timeScale 0 it would never finish, and the
			// fade wait is skipped.
			if (Time.timeScale > 0f)
			{
				yield return new WaitForSeconds(outroFadeDuration);
			}
			GameManager.Instance.UnPause();
			// A null or empty name loads "StartScreen".
			MMSceneLoadingManager.LoadScene(string.IsNullOrEmpty(levelName) ? "StartScreen" : levelName);		
		}

		/// <summary>
		/// What do you want the game to do when you're game over ?
		/// </summary>
		public virtual void GameOverAction()
		{
			GameManager.Instance.UnPause();
			// Game over reloads the current scene.
			GotoLevel(SceneManager.GetActiveScene().name);
		}

		/// <summary>
		/// Resets the level after a life was lost.
		/// </summary>
		public virtual void LifeLostAction()
		{
			ResetLevel();
		}
		
		
		/// <summary>
		/// Kills the specified character.
		/// </summary>
		/// <param name="player">Player.</param>
		public virtual void KillCharacter(PlayableCharacter player)
		{
			StartCoroutine(KillCharacterCo(player));
		}

		protected virtual IEnumerator KillCharacterCo(PlayableCharacter player)
		{
			// The character is removed from the list before Die runs, so the count below already
			// excludes it.
			MMSingleton<LevelManager>.Instance.CurrentPlayableCharacters.Remove(player);

			player.Die();

			// The count check runs one frame after the removal.
			yield return new WaitForSeconds(0f);

			if (MMSingleton<LevelManager>.Instance.CurrentPlayableCharacters.Count == 0)
			{
				AllCharactersAreDead();
			}
		}

		/// <summary>
		/// What happens when all characters are dead
		/// </summary>
		protected virtual void AllCharactersAreDead()
		{
			if (lifeLostExplosion != null)
			{
				GameObject lifeLost = (GameObject)Instantiate(lifeLostExplosion);
				Camera tmpCamera = Camera.main;
				if (tmpCamera != null)
				{
					var cameraPosition = tmpCamera.transform.position;
					// The explosion takes the camera's x and y with z 0. Without a main camera it
					// keeps the prefab's position.
					lifeLost.transform.position = new Vector3(cameraPosition.x, cameraPosition.y, 0);
				}
			}

			// LifeLost fires even when this loss ends the game, and GameOver then follows in the
			// same call.
			GameManager.Instance.SetStatus(GameManager.GameStatus.LifeLost);
			MMEventManager.TriggerEvent(new MMGameEvent("LifeLost"));
			// we replace our score by the last saved one
			GameManager.Instance.SetPoints(_savedPoints);

			// One life is taken each time all characters are dead, and zero or fewer lives means
			// game over.
			GameManager.Instance.LoseLives(1);

			if (GameManager.Instance.CurrentLives <= 0)
			{
				GameManager.Instance.SetStatus(GameManager.GameStatus.GameOver);
				MMEventManager.TriggerEvent(new MMGameEvent("GameOver"));
			}
		}

		protected virtual void OnEnable()
		{
		}

		protected virtual void OnDisable()
		{
		}

		public virtual void ApplyConfiguration(RunnerGamifiedPropertyGroup properties)
		{
			// The Unity object test is false for both an unassigned and a destroyed calculator.
			if (_scoreCalculator)
			{
				_scoreCalculator.setNumBerOfStreaks(properties.Streaks, properties.TrialsPerStreak);
			}

			_properties = properties;
		}

		public virtual void SetupScene(IRunnerStageInfo stageInfo, RunnerGamifiedPropertyGroup properties)
		{
			// Only ControlScheme is set here, and the control objects are not toggled. Tap maps to
			// UpDown or LeftRight by direction mode, SingleButton is never chosen, and any other
			// input mode throws.
			ControlScheme = stageInfo.InputMode switch
			{
				InputMode.Tap => stageInfo.StimulusDirection.DirectionMode == DirectionMode.UpDown
					? LevelManager.Controls.UpDown
					: LevelManager.Controls.LeftRight,
				InputMode.Swipe => LevelManager.Controls.Swipe,
				_ => throw new ArgumentOutOfRangeException(nameof(stageInfo.InputMode), stageInfo.InputMode, null)
			};

			var startRunner = properties.GameOptionCollection.GetFirstOfType<GamifiedOptionStartRunner>();

			if (startRunner == null)
			{
				// A missing start option falls back to a default-constructed one.
				startRunner = new GamifiedOptionStartRunner();
			}
			
			if (startRunner.Timer > 0)
			{
				// A timer of zero or less leaves the runner timer uninitialized.
				_runnerTimer.Init(startRunner.Timer);
			}

			// The option's Streaks decides whether to init, and the count passed is the property
			// group's Streaks.
			if (startRunner.Streaks > 0 && _scoreCalculator)
			{
				_scoreCalculator.Init(properties.Streaks);
			}
			
			// SetSpeed also pins MaximumSpeed, so the level runs at this fixed speed with no
			// acceleration.
			SetSpeed(startRunner.Speed);
		}

		public void ObstacleFeedback(bool success)
		{
			if (_scoreCalculator)
			{
				_scoreCalculator.AddScore(success);
			}
		}

		public float GetEnvironmentChangeParam()
		{
			if (_scoreCalculator)
			{
				return _scoreCalculator.GetEnvironmentChangeParam();
			}

			// Without a score calculator the environment parameter is always 0.
			return 0f;
		}
	}
}

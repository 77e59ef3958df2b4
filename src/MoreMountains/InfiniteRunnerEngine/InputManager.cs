using System;
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// A class handling the input
	/// For UI buttons, you need to add an EventTrigger (Add Component->Event->Event Trigger), then in Triggers, 
	/// bind a Pointer Down event to the LeftButtonDown() method of this InputManager.
	/// Do the same for the other buttons of your UI, too.
	/// </summary>
	[AddComponentMenu("Infinite Runner Engine/Managers/Input Manager")]
	public class InputManager : MMSingleton<InputManager> 
	{
		/// <summary>
		/// Update this instance.
		/// </summary>
		protected virtual void Update()
		{
			// Runs once per frame. On-screen buttons skip this path and call the public Down
			// methods directly, so only keyboard input ever produces release and hold events.
			HandleKeyboard();
		}

		/// <summary>
		/// Handles the keyboard input
		/// </summary>
		protected virtual void HandleKeyboard()
		{
			// pause
			if (Input.GetButtonDown("RunnerPause"))				{ PauseButtonDown();	}
			if (Input.GetButtonUp("RunnerPause"))				{ PauseButtonUp();		}				
			if (Input.GetButton ("RunnerPause"))				{ PauseButtonPressed();	}

			// space bar
			if (Input.GetButtonDown("RunnerMainAction"))		{ MainActionButtonDown();	}
			if (Input.GetButtonUp("RunnerMainAction"))			{ MainActionButtonUp();		}				
			if (Input.GetButton ("RunnerMainAction"))			{ MainActionButtonPressed();	}

			//left movement
			if (Input.GetButtonDown("RunnerLeft"))				{ LeftButtonDown();		}
			if (Input.GetButtonUp("RunnerLeft"))				{ LeftButtonUp();		}				
			if (Input.GetButton("RunnerLeft"))					{ LeftButtonPressed();	}

			//right movement
			if (Input.GetButtonDown("RunnerRight"))				{ RightButtonDown();	}
			if (Input.GetButtonUp("RunnerRight"))				{ RightButtonUp();		}				
			if (Input.GetButton("RunnerRight"))					{ RightButtonPressed();	}

			//up movement
			if (Input.GetButtonDown("RunnerUp"))				{ UpButtonDown();	}
			if (Input.GetButtonUp("RunnerUp"))					{ UpButtonUp();		}				
			if (Input.GetButton("RunnerUp"))					{ UpButtonPressed();	}

			//down movement
			if (Input.GetButtonDown("RunnerDown"))				{ DownButtonDown();	}
			if (Input.GetButtonUp("RunnerDown"))				{ DownButtonUp();		}				
			if (Input.GetButton("RunnerDown"))					{ DownButtonPressed();	}



		}

		/**
		 * Action on the PauseButton being pressed down
		 */
		protected virtual void PauseButtonDown()
		{
			// Pausing happens on press only. Release and hold are empty hooks for subclasses to
			// override.
			GameManager.Instance.Pause();
		}

		/**
		 * Action on the PauseButton being released
		 */
		protected virtual void PauseButtonUp()
		{
		}

		/**
		 * Action on the PauseButton being pressed continuously
		 */
		protected virtual void PauseButtonPressed()
		{
		}

		/**
		 * Action on the the MainAction button (action to control your player character)
		 */
		public virtual void MainActionButtonDown()
		{
			// Only the SingleButton and Swipe schemes send this button to the screens. Under any other
			// scheme, characters get MainActionStart even on game over or life lost.
			if ((LevelManager.Instance.ControlScheme == LevelManager.Controls.SingleButton) || (LevelManager.Instance.ControlScheme == LevelManager.Controls.Swipe))
			{
				// if we're in On click or Swipe controls, on gameover or life lost the main action button 
				// routes to the matching action instead of the characters
				switch (GameManager.Instance.Status)
				{
					// These statuses break out of the switch on purpose, so the press still
					// reaches the characters below.
					case GameManager.GameStatus.BeforeGameStart:
						break;
					case GameManager.GameStatus.GameInProgress:
						break;
					case GameManager.GameStatus.Paused:
						break;
					case GameManager.GameStatus.GoalReached:
						break;
					case GameManager.GameStatus.GameOver:
						// you need to
						// - create your gameover scene
						// - create a scene manager, and in GameOverAction() call your gameover screen
						LevelManager.Instance.GameOverAction();
						// Returning skips the characters, so the press that opens the screen does
						// not also make them act.
						return;
					case GameManager.GameStatus.LifeLost:
						// you need to
						// - create your gameover scene
						// - create a scene manager, and in GameOverAction() call your gameover screen
						LevelManager.Instance.LifeLostAction();
						return;
					default:
						// Every GameStatus value needs its own case here. A new status without one
						// makes this input handler throw on each press.
						throw new ArgumentOutOfRangeException("Status", GameManager.Instance.Status, $"Invalid game status '{GameManager.Instance.Status}' not implemented.");
				}
			}
			// Release and hold events are never routed, so after a routed press the characters may
			// still get MainActionEnd and MainActionOngoing.
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.MainActionStart(); });
		} 

		/**
		 * Action on the the MainAction button being released
		 */
		protected virtual void MainActionButtonUp()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.MainActionEnd(); });
		}

		/**
		 * Action on the the MainAction button being pressed continuously
		 */
		protected virtual void MainActionButtonPressed()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.MainActionOngoing(); });
		}

		/**
		 * Action on the the left button pressed once
		 */	
		public virtual void LeftButtonDown()
		{
			// if we're in left/right mode, and on game over or life lost, we route the click there
			if (LevelManager.Instance.ControlScheme == LevelManager.Controls.LeftRight)
			{			
				// There is no default, so statuses without a case fall through to the characters.
				// Only the left button routes to the screens, and the right button always goes to
				// the characters.
				switch (GameManager.Instance.Status)
				{
					case GameManager.GameStatus.GameOver:
						// you need to
						// - create your gameover scene
						// - create a scene manager, and in GameOverAction() call your gameover screen
						LevelManager.Instance.GameOverAction();
						// Returning keeps the characters from receiving LeftStart on the press
						// that triggers the game over action.
						return;
					case GameManager.GameStatus.LifeLost:
						// you need to
						// - create your gameover scene
						// - create a scene manager, and in GameOverAction() call your gameover screen
						LevelManager.Instance.LifeLostAction();
						return;
				}           	
			}
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.LeftStart(false); });            
		}

		/**
		 * Action on the the left button being released
		 */
		protected virtual void LeftButtonUp()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.LeftEnd(); });            
		}

		/**
		 * Action on the left button kept pressed
		 */			
		protected virtual void LeftButtonPressed()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.LeftOngoing(); });            
		}


		/**
		 * Action on the right button pressed once
		 */	
		public virtual void RightButtonDown()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.RightStart(false); });            
		}

		/**
		 * Action on the right button being released
		 */				
		protected virtual void RightButtonUp()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.RightEnd(); });            
		}

		/**
		 * Action on the right button being kept pressed
		 */
		protected virtual void RightButtonPressed()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.RightOngoing(); });            
		}





		/**
		 * Action on the Down button pressed once
		 */	
		public virtual void DownButtonDown()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.DownStart(false); });            
		}

		/**
		 * Action on the Down button being released
		 */				
		protected virtual void DownButtonUp()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.DownEnd(); });            
		}

		/**
		 * Action on the Down button being kept pressed
		 */
		protected virtual void DownButtonPressed()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.DownOngoing(); });            
		}


		/**
		 * Action on the Up button pressed once
		 */	
		public virtual void UpButtonDown()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.UpStart(false); });            
		}

		/**
		 * Action on the Up button being released
		 */				
		protected virtual void UpButtonUp()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.UpEnd(); });            
		}

		/**
		 * Action on the Up button being kept pressed
		 */
		protected virtual void UpButtonPressed()
		{
			LevelManager.Instance.CurrentPlayableCharacters.ForEach((PlayableCharacter pc) => { pc.UpOngoing(); });            
		}
	}
}

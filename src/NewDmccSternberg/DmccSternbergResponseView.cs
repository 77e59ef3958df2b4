/*
 * Two-button response view for a trial. On each present it configures the buttons once (alphas and
 * optional key bindings), activates them, sets their labels from the item config and stamps
 * responseStartTime. A tap stamps responseTime before the base handling, and the responder reads
 * both stamps through IDmccSternbergResponderSource. Feedback only deactivates the buttons and
 * calls its completion callback straight away.
 */
using TaskPattern;
using System;
using UnityEngine;
using NewMuri;
using NewMuri.Core;
using BGC.Utility;

namespace NewDmccSternberg
{

public class DmccSternbergResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IDmccSternbergResponderSource
{
	protected Action<ITaskTrialFeedback> _trialFeedbackDone;

	double responseTime;
	double responseStartTime;

	bool buttonsSetup;
	
	DmccSternbergResponseViewElements _elements {
		get { return Elements as DmccSternbergResponseViewElements; }
	}

	DmccSternbergResponseViewConfig _config {
		get { return Config as DmccSternbergResponseViewConfig; }
	}

	protected override bool DoPresent()
	{
		// The flag keeps later presents from redoing the alpha and key setup, which reads only
		// config values.
		if (!buttonsSetup) {
			SetupButtons();
			buttonsSetup = true;
		}

		_elements.container.gameObject.SetActive(true);
		ShowButtons(true);

		// Update button labels
		_elements.buttonA.labelText.text = _config.itemConfig.button1Label;
		_elements.buttonB.labelText.text = _config.itemConfig.button2Label;

		// This stamp is the start from which the trial logger derives reaction time (response time
		// minus this value).
		responseStartTime = Epoch.Time;

		return false; // do not trigger PresentDone() action
	}

	void SetupButtons() {
		// Set Input of the buttons.  Apply the alpha values of the active and inactive sets
		_elements.buttonA.activeAlpha = _config.enabledButtonAlpha;
		_elements.buttonA.inactiveAlpha = _config.disabledButtonAlpha;
		_elements.buttonB.activeAlpha = _config.enabledButtonAlpha;
		_elements.buttonB.inactiveAlpha = _config.disabledButtonAlpha;

		if (_config.keyboardInputConfig.keyboardInputsEnabled) {
			// keyCodes[0] binds buttonA and keyCodes[1] binds buttonB, so the key list needs at
			// least two entries.
			var keyCodes = GeneralResponseKeyboardUtils.ParseToKeyCodeList(_config.keyboardInputConfig.keyListString);
			_elements.buttonA.SetKeyInput(keyCodes[0], _config.keyboardInputConfig.keyLabelsEnabled);
			_elements.buttonB.SetKeyInput(keyCodes[1], _config.keyboardInputConfig.keyLabelsEnabled);
		} else {
			// With keyboard input off, both buttons get KeyCode.None and no key labels.
			_elements.buttonA.SetKeyInput(KeyCode.None, false);
			_elements.buttonB.SetKeyInput(KeyCode.None, false);
		}
	}
	
	protected override void AddListeners() {
		// Clearing first keeps repeated AddListeners calls from stacking handlers, which would
		// call TappedButton several times per click.
		RemoveListeners();

		_elements.buttonA.clickEvent.AddListener(delegate {TappedButton(0);});
		_elements.buttonB.clickEvent.AddListener(delegate {TappedButton(1);});
	}

	protected override void RemoveListeners() {
		// Remove all subscribed delegates
		_elements.buttonA.clickEvent.RemoveAllListeners();
		_elements.buttonB.clickEvent.RemoveAllListeners();
	}

	// Toggle All buttons appearance
	void ShowButtons(bool show) {
		// The objects are set active in every case; only the show flag reaches SetButtonActive, so
		// passing false leaves the objects active.
		_elements.buttonA.gameObject.SetActive(true);
		_elements.buttonB.gameObject.SetActive(true);
		_elements.buttonA.SetButtonActive(show);
		_elements.buttonB.SetButtonActive(show);
	}

	protected override void TappedButton(int index) {
		UnityEngine.Debug.Log($"[DmccSternbergResponseView] TappedButton: {index}\n");
		// Recorded before the base call, so the value is already set if the base handling leads to
		// output collection.
		responseTime = Epoch.Time;
		base.TappedButton(index);
	}

	public double GetResponseTime() {
		return responseTime;
	}
	
	public double GetResponseStartTime() {
		return responseStartTime;
	}

	public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
	{
		// The callback is kept only until PresentTrialFeedbackDone invokes it and clears it, so a
		// repeated completion does nothing.
		_trialFeedbackDone = done;
		ShowButtons(false);

		// Completion of the trial feedback is done immediately
		PresentTrialFeedbackDone();
	}

	void PresentTrialFeedbackDone()
	{
		_trialFeedbackDone?.Invoke(this);
		_trialFeedbackDone = null;
	}
}

} // end namespace NewDmccSternberg

/*
 * Starts the engine through PARTStart and reports completion to the caller's callback. End clears
 * that callback after invoking it, so a second End does nothing.
 */
using System;
using Stimuli;
using BGC.Scripting;


public class NumberLineController
{
    NumberLineControllerConfig _config = null;
    Action _controllerDone = null;

    public NumberLineController(NumberLineControllerConfig config)
    {
        _config = config;
    }

    public void Begin(Action controllerDone)
    {
        _controllerDone = controllerDone;

        _config.viewElements.tempTaskEngine.PARTStart(EngineDone);
    }

    void EngineDone()
    {
        End();
    }

    public void End()
    {
        _controllerDone?.Invoke();
        _controllerDone = null;
    }
}

public class NumberLineControllerConfig
{
    public NumberLineControllerViewElements viewElements = null;
    public NumberLineTaskStageInfo baseStageInfo = null;
    public GlobalRuntimeContext scriptContext = null;
    public bool studyMode; 
}

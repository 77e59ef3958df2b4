/*
 * The number line's engine, which the standalone number line stage starts with PARTStart. It
 * runs a practice stage, then an assessment stage, over the number line data's whole numbers (the
 * "practice" and "assessment" sets of src/Resources/EFMatNumberLine/WholeNumbers.json). Each
 * stage sets the line's bounds and loads its numbers as a stack of cards: the top card is dragged
 * onto the line, which marks the spot it was dropped on and the correct one; a card not dropped
 * within the response time is no response, and only the correct spot is marked. The marks stay
 * for the mark time, then the card goes and the next one shows. An answer is right within a tenth of the line.
 * Each trial is a row of the "NumberLineEngine" part log, each stage's counts a summary in the
 * battery log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BGC.Utility;
using EFMat;
using LightJson;
using UnityEngine;
using UnityEngine.UI;

public class NumberLineEngine : MonoBehaviour
{
    [SerializeField] NumberLine numberLine;
    [SerializeField] NumberLineCardStack cardStack;
    [SerializeField] float responseTime = 15f;
    [SerializeField] float markTime = 2f;

    /// <summary>
    /// Whether the stage running is the practice; the marks look different there.
    /// </summary>
    public bool IsPracticeStage { get; private set; }

    public void PARTStart(Action engineDone)
    {
        StartCoroutine(RunStages(engineDone));
    }

    private IEnumerator RunStages(Action engineDone)
    {
        JsonObject sets = JsonValue.Parse(Resources.Load<TextAsset>("EFMatNumberLine/WholeNumbers").text).AsJsonObject;
        GeneralPartLog log = LogManager.CreateGeneralLog("NumberLineEngine", null, null);
        foreach (string stage in new[] { "practice", "assessment" })
        {
            IsPracticeStage = stage == "practice";
            JsonValue set = sets[stage];
            List<string> values = set["numbers"].AsJsonArray.Select(n => n.AsString).ToList();
            numberLine.SetBounds(set["min"].AsInteger, set["max"].AsInteger);
            cardStack.LoadStack(values, numberLine, false);
            EFMatTrialCounts counts = new EFMatTrialCounts();
            double startTime = Epoch.Time;
            foreach (string value in values)
            {
                float answer = float.Parse(value, CultureInfo.InvariantCulture);
                numberLine.Clear();
                numberLine.SetCorrectAnswer(answer);
                float shown = Time.time;
                yield return new WaitUntil(() => numberLine.HasBeenDroppedOn || Time.time - shown >= responseTime);
                bool timedOut = !numberLine.HasBeenDroppedOn;
                if (timedOut)
                {
                    numberLine.NoResponse();
                }
                float error = timedOut ? -1 : Mathf.Abs(numberLine.Selection - answer) / numberLine.UpperBound * 100;
                bool isCorrect = !timedOut && error <= 10;
                counts.Add(isCorrect, timedOut, Time.time - shown);
                log.LogJsonObject(new JsonObject().Add("Event", "Trial").Add("Stage", stage).Add("Value", value)
                    .Add("Selection", numberLine.Selection).Add("PercentAbsoluteError", error)
                    .Add("IsCorrect", isCorrect).Add("TimedOut", timedOut).Add("ResponseTime", timedOut ? -1 : Time.time - shown));
                yield return new WaitForSeconds(markTime);
                numberLine.ClearMarks();
                cardStack.RemoveTopCard();
            }
            LogManager.GetBatteryLog().LogJsonObject("NumberLineEngine", startTime, counts.ToJson(new JsonObject().Add("Stage", stage)));
        }
        engineDone();
    }
}

/// <summary>
/// A mark on the number line, made from the line's mark prefab: the spot a card was dropped on or
/// the correct one, in the practice's colours or the assessment's.
/// </summary>
public class NumberLineMark : MonoBehaviour
{
    public enum MarkType
    {
        SelectedSpot,
        CorrectSpot
    }

    public Image image;

    public void ChooseMarkType(MarkType markType, bool isPracticeStage)
    {
        gameObject.name = markType == MarkType.SelectedSpot ? "selectedSpot" : "correctSpot";
        image.color = markType == MarkType.CorrectSpot ? Color.green : isPracticeStage ? Color.yellow : Color.white;
        gameObject.SetActive(true);
    }
}

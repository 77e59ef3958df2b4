/*
 * Converts between values and horizontal positions on the line. SetBounds sets the range labels.
 * SetCorrectAnswer turns the target value into a local x offset. SubmitDrop turns a dropped card's
 * x into Selection and places both the selected and the correct mark; NoResponse places only the
 * correct mark. SetBounds and SetCorrectAnswer must run before SubmitDrop or NoResponse.
 * Afterwards ClearMarks removes the marks and Clear resets the drop state.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class NumberLine : MonoBehaviour
{
    [SerializeField] NumberLineEngine engine;

    [SerializeField] RectTransform imageBorderRT;

    [SerializeField] NumberLineMark mark;

    [SerializeField]
    TMP_Text lowerBoundLabel;

    [SerializeField]
    TMP_Text upperBoundLabel;

    /// <summary>
    /// -1 means no answer; NoResponse sets it back to -1.
    /// </summary>
    public float Selection { get; private set; } = -1;
    public int UpperBound { get; private set; } = 100;
    public int LowerBound { get; private set; }
    public bool HasBeenDroppedOn { get; set; } = false;

    private Canvas canvas;
    private RectTransform rt;
    private float selectedDropSpot; // Position on the x axis where the user dropped
    private float lineDistanceToCorrectSpot; // Position of where the correct answer marker is on the x axis

    NumberLineMark selectedMark;
    NumberLineMark correctMark;

    void Start()
    {
        // The root canvas's scaleFactor converts screen x positions into canvas units in
        // SubmitDrop and in the border methods.
        canvas = GetComponentInParent<Canvas>().rootCanvas;
        rt = GetComponent<RectTransform>();
    }

    public void SetBounds(int lowerBound, int upperBound)
    {
        LowerBound = lowerBound;
        lowerBoundLabel.text = lowerBound.ToString();

        UpperBound = upperBound;
        upperBoundLabel.text = upperBound.ToString();
    }

    public void SubmitDrop(Transform draggedTransform)
    {
        selectedDropSpot = draggedTransform.position.x / this.canvas.scaleFactor; // Divide by canvas.scaleFactor because displays' screen coordindates don't match unity coordindates
        // Offset from the line's pivot in canvas units: with scale 2, a card at x 900 and the line
        // at x 500 give 450 - 250 = 200.
        var lineCentetOffset = transform.position.x / this.canvas.scaleFactor;
        var selectedRelativePosition = selectedDropSpot - lineCentetOffset;

        //Mark where user dropped
        selectedMark = Instantiate(mark, transform);
        selectedMark.transform.localPosition = new Vector3(selectedRelativePosition, 0, 0);
        // Marks are instantiated as children of the line, so the local x places them along it; the
        // practice flag decides how they look.
        selectedMark.ChooseMarkType(NumberLineMark.MarkType.SelectedSpot, engine.IsPracticeStage);

        // Mark where the correct answer was
        correctMark = Instantiate(mark, transform);
        correctMark.transform.localPosition = new Vector3(lineDistanceToCorrectSpot, 0, 0);
        correctMark.ChooseMarkType(NumberLineMark.MarkType.CorrectSpot, engine.IsPracticeStage);
        
        // Maps the offset back to a value: 200 * 100 / 400 width = 50.
        Selection = selectedRelativePosition * UpperBound / GetComponent<RectTransform>().rect.width;
    }

    /// <summary>
    /// A timeout still shows where the correct answer was, but no selected mark.
    /// </summary>
    public void NoResponse()
    {
        Selection = -1;
        
        // Mark where the correct answer was
        correctMark = Instantiate(mark, transform);
        correctMark.transform.localPosition = new Vector3(lineDistanceToCorrectSpot, 0, 0);
        correctMark.ChooseMarkType(NumberLineMark.MarkType.CorrectSpot, engine.IsPracticeStage);
    }

    public void SetCorrectAnswer(float answer)
    {
        float lineLength = GetComponent<RectTransform>().rect.width;
        float markPercentage = answer / this.UpperBound;
        lineDistanceToCorrectSpot = markPercentage * lineLength; // Position correct answer marker to x axis location on line
    }

    public void ClearMarksAfterWait(float waitTime)
    {
        StartCoroutine(ClearMarksAfterWaitCo(waitTime));
    }

    /// <summary>
    /// Waits the given time, then destroys the marks; runs as a coroutine on this component.
    /// </summary>
    IEnumerator ClearMarksAfterWaitCo(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        ClearMarks();
    }

    /// <summary>
    /// Only the two most recent marks are referenced; the null checks allow calling this before any
    /// drop.
    /// </summary>
    public void ClearMarks()
    {
        if (selectedMark != null)
        {
            Destroy(selectedMark.gameObject);
        }
        if (correctMark != null)
        {
            Destroy(correctMark.gameObject);
        }
    }

    /// <summary>
    /// Reset so we can restart a new number line drag and drop
    /// </summary>
    public void Clear()
    {
        // Marks and Selection are left as they are; ClearMarks removes the marks.
        selectedDropSpot = 0;
        lineDistanceToCorrectSpot = 0;
        this.HasBeenDroppedOn = false;
    }

    public float GetRectTransformTopBorder()
    {
        return imageBorderRT.position.y + imageBorderRT.rect.height * this.canvas.scaleFactor / 2;
    }

    /// <summary>
    /// The half-width is multiplied by the canvas scale factor so the edge comes out in the same
    /// screen units as position.x.
    /// </summary>
    public float GetRectTransformLeftBorder()
    {
        return imageBorderRT.position.x - imageBorderRT.rect.width * this.canvas.scaleFactor / 2;
    }

    public float GetRectTransformRightBorder()
    {
        return imageBorderRT.position.x + imageBorderRT.rect.width * this.canvas.scaleFactor / 2;
    }
}

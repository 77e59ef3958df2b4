using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LameSpanScrollView : MonoBehaviour
{
    public float scrollPos = 0;

    

    [SerializeField]
    private Button leftArrowButton;
    [SerializeField]
    private Button rightArrowButton;

    [SerializeField]
    private InputSlot inputSlotPrefab;
    private List<InputSlot> inputSlots = new List<InputSlot>();
    [SerializeField]
    private RectTransform inputContainerRectTransform;
    [SerializeField]
    private RectTransform viewPort; // Helpful for controling the arrow buttons and determining the size of the inputContainer
    [SerializeField]
    private RectTransform scrollViewRectTransform;
    [SerializeField]
    private GameObject scrollViewObject; // Used to disable the scroll view functionality if the amount of targetStimuli can't exceed the view port
    private ScrollRect scrollRect;
    private float originalInputContainerWidth;
    /// <summary>
    /// Moves half the normalized range per arrow tap. From 0.2 the right arrow targets 0.7, and
    /// results are clamped to 0..1.
    /// </summary>
    private float arrowClickMoveAmount = 0.5f; // A normalized value to add and subtract from scroll position when each arrow is pressed
    public bool inputActive = false;
    private Vector2 maxViewPoint;
    private Vector2 minViewPoint;
    private int currentObjectIndexFocused;

    private bool activateArrows = false;

    // Slerper information
    private float slerpingSpeed = 3;
    private bool slerping = false;
    private float startPos;
    private float endPos;
    private float slerpingProgress = 0;


    private void Awake()
    {
        leftArrowButton.gameObject.SetActive(false);
        rightArrowButton.gameObject.SetActive(false);

        maxViewPoint = viewPort.rect.max;
        minViewPoint = viewPort.rect.min;

        leftArrowButton.onClick.AddListener(LeftButtonClick);
        rightArrowButton.onClick.AddListener(RightButtonClick);

        scrollRect = scrollViewObject.GetComponent<ScrollRect>();
    }

    /// <summary>
    /// The slerp steps use Time.fixedDeltaTime, so they must run here to move at a
    /// frame-rate-independent pace.
    /// </summary>
    void FixedUpdate()
    {
        Slerper();
        ArrowAppearUpdate();

        // Public mirror of the current scroll position, refreshed on each fixed step.
        scrollPos = scrollRect.horizontalNormalizedPosition;
    }

    private void ArrowAppearUpdate()
    {
        // Arrow visibility is left unchanged unless input is active and the content overflows the
        // viewport.
        if (inputActive && activateArrows)
        {
            // The 0.01 and 0.99 tolerances treat near-ends as ends: only the right arrow shows at
            // the start, and only the left at the end.
            if (scrollRect.horizontalNormalizedPosition <= 0.01f)
            {
                leftArrowButton.gameObject.SetActive(false);
                rightArrowButton.gameObject.SetActive(true);
            }
            else if (scrollRect.horizontalNormalizedPosition >= 0.99f)
            {
                leftArrowButton.gameObject.SetActive(true);
                rightArrowButton.gameObject.SetActive(false);
            }
            else
            {
                leftArrowButton.gameObject.SetActive(true);
                rightArrowButton.gameObject.SetActive(true);
            }
        }
    }


    private void Slerper()
    {
        // Smoothly moves the scroll position from startPos to endPos using a slerping speed (no fps dependency and a deterministic ending)
        if (slerping)
        {
            // Checked before the move, so the step where progress was clamped to 1 still writes
            // endPos exactly, and the slerp stops on the next step.
            if (slerpingProgress >= 1)
            {
                slerping = false;
            }
            // SmoothStep eases in and out between the two ends.
            scrollRect.horizontalNormalizedPosition = Mathf.SmoothStep(startPos, endPos, slerpingProgress);
            // With the default 0.02 s fixed step and a speed of 3, progress rises 0.06 per step. A
            // move takes about 17 steps, roughly a third of a second.
            slerpingProgress += Time.fixedDeltaTime*slerpingSpeed;
            if (slerpingProgress >= 1)
            {
                slerpingProgress = 1;
            }

        }
        
        
    }

    public void SlerpToNextInput(int nextInput, int totalInput) // Set up slerping params
    {
        startPos = scrollRect.horizontalNormalizedPosition;
        // The casts avoid integer division, so input 3 of 6 gives 0.5. totalInput must be above
        // zero.
        endPos = (float)nextInput / (float)totalInput;
        if(endPos > 1)
        {
            endPos = 1; // Safety in case last input (no plus 1 issue)
        }
        slerpingProgress = 0; // Ensures no competing slerps
        slerping = true; // Begins slerp
    }

    public void SlerpToBeginning()
    {
        startPos = scrollRect.horizontalNormalizedPosition;
        endPos = 0;
        slerpingProgress = 0; // Ensures no competing slerps
        slerping = true; // Begins slerp
    }

    private void LeftButtonClick()
    {
        startPos = scrollRect.horizontalNormalizedPosition;
        // Starts from the live position, so taps during a move chain from wherever the scroll
        // currently is.
        endPos = scrollRect.horizontalNormalizedPosition - arrowClickMoveAmount;
        if(endPos < 0)
        {
            endPos = 0;
        }
        slerpingProgress = 0; // Ensures no competing slerps
        slerping = true; // Begins slerp
    }

    private void RightButtonClick()
    {
        startPos = scrollRect.horizontalNormalizedPosition;
        endPos = scrollRect.horizontalNormalizedPosition + arrowClickMoveAmount;
        if (endPos > 1)
        {
            endPos = 1;
        }
        slerpingProgress = 0; // Ensures no competing slerps
        slerping = true; // Begins slerp
    }


    public void LoadInputObjects(GameObject inputContainer, int numberOfTargetStimuli) // Dynamically load the slots to easily change the number of stimuli
    {
        // Only drops the references; slot objects already under inputContainer are not destroyed
        // here.
        inputSlots.Clear();
        activateArrows = false;
        leftArrowButton.gameObject.SetActive(false);
        rightArrowButton.gameObject.SetActive(false);
        scrollRect.horizontalNormalizedPosition = 0;

        // Forces a layout pass so the container and viewport rects read below are current.
        Canvas.ForceUpdateCanvases();

        float currentInputContainerHeight = inputContainerRectTransform.rect.height;
        float currentViewPortWidth = viewPort.rect.width; // This is a useful value for controlling the appearance of the arrow objects to approximiate only showing more space occupied than the view port

        // Zero means not yet measured. The first width is kept because the layout group grows the
        // container on later loads.
        if (originalInputContainerWidth == 0)
        {
            originalInputContainerWidth = inputContainerRectTransform.rect.width; // This is needed because horizontal layout group can continue to resize the game object width
        }

        // Comepletely dynamic (no input slot game objects made in editor)
        for (int i = 0; i < numberOfTargetStimuli; i++)
        {
            InputSlot inputSlot = Instantiate(inputSlotPrefab);
            inputSlot.transform.SetParent(inputContainer.transform, false);
            inputSlots.Add(inputSlot);
        }

        // Refreshes the layout again so minWidth includes the slots just added.
        Canvas.ForceUpdateCanvases();

        float currentInputContainerMinWidth = inputContainer.GetComponent<HorizontalLayoutGroup>().minWidth;


        if (currentInputContainerMinWidth <= currentViewPortWidth) // scrollable space is equal or less to the scrolling area (no real need to scroll)
        {
            // Stores the gap to the first measured width, not the width itself. A viewport of 600
            // with a first width of 800 gives a sizeDelta.x of -200.
            inputContainerRectTransform.sizeDelta = new Vector2((currentViewPortWidth - originalInputContainerWidth), currentInputContainerHeight);
        }
        else // scrollable space is larger than the scrolling area (time to enable the scrollbar!)
        {
            activateArrows = true;
            // A min width of 1200 with a first width of 800 gives a sizeDelta.x of 400. The arrows
            // are enabled only in this branch.
            inputContainerRectTransform.sizeDelta = new Vector2((currentInputContainerMinWidth - originalInputContainerWidth), currentInputContainerHeight);
        }
    }

    public void HighlightInputSlotBorder(Color color, int index)
    {
        // index must fall within the slots created by LoadInputObjects.
        inputSlots[index].SetBorderColor(color);
    }

    public void HighlightAllInputSlotBorders(Color color)
    {
        foreach (InputSlot inputSlot in inputSlots)
        {
            inputSlot.SetBorderColor(color);
        }
    }

}

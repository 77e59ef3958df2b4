/*
 * Lets a user draw strokes on a DrawingImageClient, records each finished stroke as a list of
 * pixel points, and can fade the most recent stroke from black to a chosen colour. Start wires the
 * drag callbacks and buttons. Update ticks the FadingManager every frame, which is what advances
 * any running fade.
 */
using System.Collections.Generic;
using ACT.TrailMaking;
using BGC.Drawing;
using UnityEngine;
using UnityEngine.UI;


public class DrawingTesterController : MonoBehaviour
{
    [SerializeField] private DrawingImageClient drawingImageClient;
    [SerializeField] private Button clearButton;
    [SerializeField] private Button recolorButton;

    [Header("Stroke")]
    [SerializeField, Min(1)] private float strokePixelRadius = 2f;

    [Header("Recolor")]
    [SerializeField] private Color recolorTargetColor = Color.red;
    [SerializeField, Min(1)] private long fadeMilliseconds = 1500;

    private readonly FadingManager fadingManager = new();
    private List<Vector2Int> currentPath;
    private readonly List<List<Vector2Int>> completedPaths = new();


    private void Start()
    {
        // Makes this client the active drawing image and sets its brush radius in pixels before
        // the drag callbacks are assigned.
        drawingImageClient.SetAsActiveImage();
        drawingImageClient.SetDrawRadius(SizeUnit.Pixels, strokePixelRadius);
        drawingImageClient.OnDragBegin = OnDragBegin;
        drawingImageClient.OnDragPoint = OnDragPoint;
        drawingImageClient.OnDragEnd = OnDragEnd;
        clearButton.onClick.AddListener(OnClearClicked);
        recolorButton.onClick.AddListener(OnRecolorClicked);
    }


    private void Update()
    {
        fadingManager.Update();
    }


    private bool OnDragBegin(int x, int y)
    {
        // Each drag starts a new path that already holds its first point.
        currentPath = new List<Vector2Int> { new Vector2Int(x, y) };
        return true;
    }

    private void OnDragPoint(int x, int y)
    {
        // Points that arrive while no path is active are dropped.
        currentPath?.Add(new Vector2Int(x, y));
    }

    private void OnDragEnd(int x, int y)
    {
        // The finished path is stored only if it has points, and clearing currentPath afterwards
        // makes stray OnDragPoint calls no-ops.
        if (currentPath is { Count: > 0 })
        {
            completedPaths.Add(currentPath);
        }

        currentPath = null;
    }


    private void OnClearClicked()
    {
        drawingImageClient.ClearImage();
        completedPaths.Clear();
        // Also drops any fades in progress, along with the stored paths and the image.
        fadingManager.Clear();
    }


    private void OnRecolorClicked()
    {
        // With no finished stroke there is nothing to recolor.
        if (completedPaths.Count == 0)
        {
            return;
        }

        var lastPath = completedPaths[^1];
        // Starts a fade of the last stroke from black to recolorTargetColor over fadeMilliseconds,
        // which is 1500 ms by default.
        fadingManager.Add(new FadingPath(drawingImageClient, lastPath, Color.black, recolorTargetColor, fadeMilliseconds));
    }
}

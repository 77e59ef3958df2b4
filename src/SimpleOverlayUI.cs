/*
 * Keeps one overlay that lasts across scene loads and shows a status message with an optional
 * spinner, which any code can show or hide through static calls. Awake makes the first copy the
 * static instance and destroys any later copy. Every static method then works on that instance. A
 * delayed show runs as a coroutine, and its handle is kept so that a later Show or Hide cancels it
 * before it fires.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SimpleOverlayUI : MonoBehaviour
{
    [SerializeField]
    private GameObject overlayPanel;
    [SerializeField]
    private TextMeshProUGUI statusText;
    [SerializeField]
    private GameObject spinner;

    /// <summary>
    /// Handle of the pending delayed show. It is null when nothing is waiting, so Hide or an
    /// immediate Show only cancels a real coroutine.
    /// </summary>
    private Coroutine waitAndShowCoroutine;

    public static SimpleOverlayUI Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject); // Make it persistent across scenes
        }
        else
        {
            // A later copy destroys its whole game object, so only the first instance stays and
            // the static calls never see two overlays.
            Destroy(gameObject);
        }
    }

    public static void Show(string message, bool showSpinner)
    {
        if (Instance == null)
        {
            Debug.LogError("StatusOverlay not found in scene");
            return;
        }

        Instance.SetMessage(message);
        Instance.StopCoroutine();
        Instance.overlayPanel.SetActive(true);
        Instance.spinner.SetActive(showSpinner);
    }

    public static void Show(string message, float delayBeforeShowing, bool showSpinner)
    {
        if (Instance == null)
        {
            Debug.LogError("StatusOverlay not found in scene");
            return;
        }

        // A delay of zero or less shows at once. Otherwise any earlier pending show is cancelled
        // first, so only the newest delayed message appears.
        if (delayBeforeShowing > 0)
        {
            Instance.StopCoroutine();
            Instance.waitAndShowCoroutine = Instance.StartCoroutine(WaitAndShow(message, delayBeforeShowing, showSpinner));
        }
        else
        {
            Show(message, showSpinner);
        }
    }

    public static void Hide()
    {
        if (Instance == null)
        {
            Debug.LogError("StatusOverlay not found in scene");
            return;
        }

        Instance.StopCoroutine();
        Instance.overlayPanel.SetActive(false);
    }

    private static System.Collections.IEnumerator WaitAndShow(string message, float delay, bool showSpinner)
    {
        yield return new WaitForSeconds(delay);
        Show(message, showSpinner);
    }

    private void StopCoroutine()
    {
        // Clearing the handle after stopping marks that no show is pending, so a second cancel
        // does nothing.
        if (Instance.waitAndShowCoroutine != null)
        {
            Instance.StopCoroutine(Instance.waitAndShowCoroutine);
            Instance.waitAndShowCoroutine = null;
        }
    }

    private void SetMessage(string message)
    {
        statusText.text = message;
    }
}

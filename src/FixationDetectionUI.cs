/*
 * Shows the current fixation state as an image colour and a text label. Yellow means fixated, blue
 * means durably fixated and black means the gaze looked away.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FixationDetectionUI : MonoBehaviour
{
    public Image image;
    public TextMeshProUGUI textDisplay;

    public void SetFixated()
    {
        image.color = Color.yellow;
        textDisplay.text = "Fixated";
    }

    public void SetDurableFixated()
    {
        image.color = Color.blue;
        textDisplay.text = "Durably Fixated";
    }

    public void EndFixation()
    {
        image.color = Color.black;
        textDisplay.text = "Looked away";
    }
}

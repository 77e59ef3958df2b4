using System;
using BGC.UI.Dialogs;
using BGC.Utility;
using UnityEngine;

public class JsonLoader
{
    public static T LoadJson<T>(string json) where T : class, new()
    {
        T result = default;

        // Both null and "" take this path and return a fresh T after the dialog.
        if (json == null || string.IsNullOrEmpty(json))
        {
            ShowJsonErrorModal(new Exception("The JSON is empty or null"));
            return new T();
        }
        try
        {
            result = JsonUtility.FromJson<T>(json);
        }
        catch (Exception e)
        {
            ShowJsonErrorModal(e);
            return new T();
        }

        // Check to ensure that T isn't default and something went wrong due to the edge case of the required fields being missing
        if (result == null || IsDefault(result))
        {
            Debug.LogError("Error parsing json:" + json + " into " + typeof(T).Name);
            ShowJsonErrorModal(new Exception("The JSON is invalid or missing required fields."));
            return new T();
        }
        else
        {
            return result;
        }

    }
    static void ShowJsonErrorModal(Exception e)
    {
        LogManager.LogException(e, "JSONLoader Failed");
        // Confirming the dialog quits the first TaskModePanel found; with no panel in the scene
        // the dialog just closes.
        ModalDialog.ShowSimpleModal(ModalDialog.Mode.Ok, "JSON Error", e.ToString(), response =>
        {
            TaskModePanel panel = UnityEngine.Object.FindFirstObjectByType<TaskModePanel>();
            if (panel != null)
            {
                panel.OnConfirmedQuit();
            }

        });
    }

    /// <summary>
    /// Compares the JSON forms, so two objects with equal serialized fields count as equal even if
    /// they are different instances.
    /// </summary>
    static bool IsDefault<T>(T obj) where T : class, new()
    {
        // This check only works on reference type things, but we should be fine since
        // the class determination only allows reference types
        return JsonUtility.ToJson(obj) == JsonUtility.ToJson(new T());
    }

}

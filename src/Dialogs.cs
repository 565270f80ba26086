using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dialogs controller. Dialog indices: 0 pause, 1 crash, 2 level completed, 3 game completed.
/// </summary>
public class Dialogs : MonoBehaviour
{
    // Dialog objects by index.
    public GameObject[] dialogs;

    // Indices of the open dialogs, in the order they were shown.
    List<int> shown = new List<int>();

    private void Start()
    {
        // All dialogs are hidden at start.
        foreach (GameObject o in this.dialogs)
        {
            o.SetActive(false);
        }
    }

    // Shows a dialog; showing an open one again changes nothing.
    public void ShowDialog(int index)
    {
        if (!this.IsDialogShowing(index))
        {
            this.dialogs[index].SetActive(true);
            this.shown.Add(index);
        }
    }

    // Test if a dialog is open.
    public bool IsDialogShowing(int index)
    {
        return this.dialogs[index].activeSelf;
    }

    // Test if any dialog is open.
    public bool IsShowing()
    {
        return this.shown.Count > 0;
    }

    // Hides the dialog shown last.
    public void CloseLastDialog()
    {
        if (this.shown.Count > 0)
        {
            this.dialogs[this.shown[this.shown.Count - 1]].SetActive(false);
            this.shown.RemoveAt(this.shown.Count - 1);
        }
    }
}

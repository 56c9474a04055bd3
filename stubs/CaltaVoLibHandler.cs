// Stand-in for the maker's native library wrapper (CaltaVoLibHandler): toasts, native dialogs and
// the installed apps. Not the library: a toast or dialog is printed; an open dialog waits for the
// start's `answer`, which, as Android's UnitySendMessage does, calls back the object AdsManager.
using System.Collections.Generic;
using UnityEngine;

public class CaltaVoLibHandler : ServiceStandIn<CaltaVoLibHandler>
{
    readonly HashSet<string> installed = new HashSet<string>();
    string yesButton;
    bool dialogOpen, withEditText;

    public void ShowToast(string message) { Say("[toast] " + message); }

    public void ShowAlert(string title, string message, string yesButtonName, string noButtonName, bool hasEditText)
    {
        dialogOpen = true;
        yesButton = yesButtonName;
        withEditText = hasEditText;
        Say("[dialog] " + title + ": " + message + (hasEditText ? " [text field]" : "") + " [" + yesButtonName + "] [" + noButtonName + "]");
    }

    /// <summary>Answers the open dialog: the typed text where it has a text field, else the button pressed.</summary>
    public void Answer(string text)
    {
        if (!dialogOpen) { Say("[dialog] no dialog is open"); return; }
        dialogOpen = false;
        GameObject receiver = GameObject.Find("AdsManager");
        if (withEditText) receiver.SendMessage("PromoCallback", text);
        else receiver.SendMessage("AlertCallback", text == yesButton ? "yes" : "no");
    }

    public void Install(string packageName) { installed.Add(packageName); Say("[device] installed " + packageName); }

    public bool IsGameInstalled(string packageName) { return installed.Contains(packageName); }
}

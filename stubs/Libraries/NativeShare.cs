// Stand-in for the NativeShare plugin (the OS share sheet): logs and records the last share; not the plugin's code.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public string lastText, lastPath, lastUrl, lastSubject;
    public int shares;
    public void Share(string text, string path, string url, string subject)
    {
        lastText = text; lastPath = path; lastUrl = url; lastSubject = subject; shares++;
        Debug.Log("[NativeShare] " + subject + ": " + text + " " + url + " file " + path);
    }
}

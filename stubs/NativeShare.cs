// Stand-in for the NativeShare plug-in, the phone's share sheet (a device): it prints what it would share.
using UnityEngine;

public class NativeShare
{
    public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
    {
        Debug.Log("NativeShare.Share: " + body + " | file " + filePath + " | " + mimeType);
    }
}

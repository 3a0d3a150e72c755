/*
 * Captures a high-resolution image from a chosen camera when the K key is pressed or TakeHiResShot
 * is called. The image is saved as a PNG under the application's data folder and then opened.
 */
using System;
using System.IO;
using UnityEngine;

public class HighResScreenShot : MonoBehaviour
{
    public Camera sscamera;
    public bool takeHiResShot = false;
    public int resWidth = 2550;
    public int resHeight = 3300;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public static string ScreenShotName(int width, int height)
    {
        // The name includes the size and a timestamp to the second, so shots taken in different
        // seconds get different names.
        return string.Format("{0}/screen_{1}x{2}_{3}.png",
                             Application.dataPath,
                             width, height,
                             System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }

    public void TakeHiResShot()
    {
        takeHiResShot = true;
    }

    void LateUpdate()
    {
        // Checked in LateUpdate so a request made during this frame's Update is handled in the
        // same frame.
        takeHiResShot |= Input.GetKeyDown("k");
        if (takeHiResShot)
        {
            takeHiResShot = false;
            RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
            // The camera renders into the offscreen texture at resWidth by resHeight rather than
            // at screen size. ReadPixels copies from the active render texture, so both must be
            // set before reading and cleared afterwards to restore normal screen rendering.
            sscamera.targetTexture = rt;
            Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
            sscamera.Render();
            RenderTexture.active = rt;
            screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
            sscamera.targetTexture = null;
            RenderTexture.active = null; // added to avoid errors
            Destroy(rt);
            byte[] bytes = screenShot.EncodeToPNG();
            Destroy(screenShot);
            string filename = ScreenShotName(resWidth, resHeight);
            System.IO.File.WriteAllBytes(filename, bytes);
            Debug.Log(string.Format("Took screenshot to: {0}", filename));
            Application.OpenURL(filename);
            takeHiResShot = false;

        }
    }
}

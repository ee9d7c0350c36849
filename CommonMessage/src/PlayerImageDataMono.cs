/*
 * Puts an image into a UI Image, either from a file cached under persistentDataPath or by
 * downloading it with WWW and then saving the bytes. makedownload chooses the path and starts one
 * of two coroutines. Both coroutines hide the radial progress indicator and set the sprite once
 * they have an image.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class PlayerImageDataMono:MonoBehaviour
{
    string FolderName; //folder path to save 
    string imageName;
    Image cardImage;
    public Image LoadingBar;
    public Transform RadialProgressBar;
    /// <summary>
    /// If the named file is already in the folder, it is loaded from disk. Otherwise every file in
    /// the folder is deleted first, so each folder keeps only the most recently downloaded image.
    /// </summary>
    public void makedownload(string url, string imgName, string folName, Image cardImage)
    {
        imageName = imgName;
        this.cardImage = cardImage;
        FolderName = Application.persistentDataPath + "/" + folName;
        if (File.Exists(FolderName + "/" + imgName))
        {
            string appath = "file://" + FolderName + "/" + imgName;
            StartCoroutine(FetchDeviceMem(appath));
        }
        else
        {
            if (Directory.Exists(FolderName))
            {
                DirectoryInfo dir = new DirectoryInfo(FolderName);
                foreach (FileInfo fil in dir.GetFiles())
                {
                    fil.Delete();
                }
            }
            StartCoroutine(FinishDownload(url));
        }
    }
    /// <summary>
    /// LoadingBar follows the download progress each frame. A failed request or an 8x8 texture
    /// counts as no image, and then nothing is shown or saved.
    /// </summary>
    IEnumerator FinishDownload(string url)
    {
        bool isImgDownloaded = true;
        Texture2D tex = null;
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            LoadingBar.fillAmount = www.progress;
            yield return null;
        }
        yield return www;
        if (www.error != null)
        {
            isImgDownloaded = false;
        }
        else if ((tex = www.texture).width==8 && tex.height==8)
        {
            isImgDownloaded =false;
            Destroy(tex);
        }
        RadialProgressBar.transform.localScale = new Vector2(0, 0);
        if (isImgDownloaded)
        {
            cardImage.enabled = true;
            // A pivot of (0,0) puts the sprite's origin at its bottom-left corner.
            cardImage.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
            if (!Directory.Exists(FolderName))
            {
                Directory.CreateDirectory(FolderName);
            }
            print("the file path" + Application.persistentDataPath);
            // The raw downloaded bytes are written, so the cached file matches what was fetched.
            File.WriteAllBytes(FolderName + "/" + imageName, www.bytes);
        }
    }
    IEnumerator FetchDeviceMem(string url)
    {
        RadialProgressBar.transform.localScale = new Vector2(0, 0);
        WWW www1 = new WWW(url);
        yield return www1;
        byte[] imgBytes = www1.bytes;
        // LoadImage replaces the size and format of this 16x16 texture with those of the stored
        // image.
        Texture2D texutue = new Texture2D(16, 16, TextureFormat.PVRTC_RGB2, false);
        texutue.LoadImage(imgBytes);
        cardImage.enabled = true;
        cardImage.sprite = Sprite.Create(texutue, new Rect(0, 0, texutue.width, texutue.height), new Vector2(0, 0));
    }
}

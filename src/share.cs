/*
 * Handles a share button. Start makes sure a PNG exists in persistent storage, and a click passes
 * that image, localized text and the current score to the ShareSDK share menu. GetCapture can
 * overwrite the same file with a screenshot of the whole screen.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.IO;

public class share : MonoBehaviour {
    private string imagePath;
	void Start () {
        ReadString.GetInstance().Read();
        imagePath = Application.persistentDataPath + "/0.png";
        // The image is copied only once and later runs reuse the file. EncodeToPNG needs the
        // Resources texture to be readable.
        if (!File.Exists(imagePath)){
        Texture2D tt=Resources.Load("0") as Texture2D;
        File.WriteAllBytes(imagePath, tt.EncodeToPNG());        
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        Hashtable ht = new Hashtable();
        ht["content"] = ReadString.GetInstance().StringDic["content"];
        ht["image"] = imagePath;
        // The current score sits between the two localized title parts.
        ht["title"] = ReadString.GetInstance().StringDic["titleone"]+ UserManage.GetInstance().CurScore + ReadString.GetInstance().StringDic["titletwo"];
        ht["description"] = ReadString.GetInstance().StringDic["description"];
        ht["url"] = ReadString.GetInstance().StringDic["url"];
        ht["type"] = "2";
        ht["siteUrl"] = @"http://www.gamestudio.example";
        ht["site"] = ReadString.GetInstance().StringDic["title"];
        ht["musicUrl"] = @"http://mp3.mwap8.com/destdir/Music/2009/20090601/ZuiXuanMinZuFeng20090601119.mp3";
        UserManage.GetInstance().gShareSdk.ShowShareMenu(ht);
    }
    IEnumerator GetCapture()
    {
        // Waiting for the end of the frame lets rendering finish before ReadPixels copies the
        // screen.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);//截取正屏图
        byte[] imagebytes = tex.EncodeToPNG();
        tex.Compress(false);
        string imagePath = Application.persistentDataPath + "/0.png";
        
        File.WriteAllBytes(imagePath, imagebytes);
        Debug.Log(imagePath);
    }
}

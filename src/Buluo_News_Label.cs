/*
 * Keeps a static handle to a scene label so any code can append news lines. AddText does nothing
 * until Start has found the label.
 */
using UnityEngine;
using System;
public class Buluo_News_Label : MonoBehaviour {

    static UILabel newsLabel;
    private void Start() {
        newsLabel = GameObject.Find("Buluo_News_Label").GetComponent<UILabel>();
    }

    public static string GetText() {
        return newsLabel.text;
    }

    /// <summary>
    /// 添加文本，并设置最长文本长度
    /// </summary>
    /// <param name="text">添加的文本</param>
    public static void AddText(string text) {
        if(newsLabel == null) {
            return;
        }
        
        string tempstr = newsLabel.text + "\n" + text;

        // Keeps only the last 260 characters, so older text drops off the front.
        if (tempstr.Length > 260) {
            tempstr = tempstr.Substring(tempstr.Length - 260, 260);
        }

        // Turns literal backslash-n sequences in the incoming text into real line breaks.
        newsLabel.text = tempstr.Replace("\\n", "\n"); //需要替代换行
    }


}

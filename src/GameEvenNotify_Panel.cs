using UnityEngine;

/// <summary>
/// Notice after a game event, on the child GameEvenNotify_Panel of the notice. OK destroys the
/// whole notice.
/// </summary>
public class GameEvenNotify_Panel : MonoBehaviour {

    private UIButton btn_OK;

    public UILabel label_title;
    public UILabel label_info;

    void Start() {
        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_OK");
        btn_OK.onClick.Add(eventDelegate);
    }

    public void SetUI(string title, string info) {
        label_title.text = title;
        label_info.text = info;
    }

    void ClickBtn_OK() {
        Destroy(transform.parent.gameObject);
    }
}

using UnityEngine;

/// <summary>
/// Detail page of the month summary.
/// </summary>
public class NextYear_Action_ZongJieDetails_Panel : MonoBehaviour
{
    private UIButton btn_OK;

    private UIButton btn_Left;
    private UIButton btn_Right;

    void Start()
    {
        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        var item = new EventDelegate(this, "ClickBtn_OK");
        btn_OK.onClick.Add(item);

        btn_Left = transform.Find("Left_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "ClickBtn_Left");
        btn_Left.onClick.Add(item);

        btn_Right = transform.Find("Right_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "ClickBtn_Right");
        btn_Right.onClick.Add(item);
    }

    /// <summary>
    /// Hides this page and shows the summary panel, whose OnEnable (SetInfo) shows the month totals
    /// and then clears them. The container stays until the summary's OK.
    /// </summary>
    private void ClickBtn_OK()
    {
        gameObject.SetActive(false);
        transform.parent.Find("NextYear_Action_ZongJie_Panel").gameObject.SetActive(true);
    }

    private void ClickBtn_Left()
    {
    }

    private void ClickBtn_Right()
    {
    }
}

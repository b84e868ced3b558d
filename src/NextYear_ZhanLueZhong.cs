/*
 * Animates the label through one, two and three trailing dots, advancing whenever more than 0.8
 * seconds of Time.time have passed. time_index is incremented before the modulo, so the first
 * change shows two dots.
 */
using UnityEngine;

public class NextYear_ZhanLueZhong : MonoBehaviour
{
    public UILabel info;
    private float time_current;
    private float time_previous;
    private int time_index;

    void Start()
    {
        info.text = "经营中.";
        time_current = Time.time;
        time_previous = time_current;
        time_index = 0;
    }

    void Update()
    {
        time_current = Time.time;
        if (Mathf.Abs(time_current - time_previous) > 0.8f)
        {
            time_previous = time_current;

            time_index++;
            if (time_index % 3 == 0)
            {
                info.text = "经营中.";
            }
            else if (time_index % 3 == 1)
            {
                info.text = "经营中..";
            }
            else if (time_index % 3 == 2)
            {
                info.text = "经营中...";
            }
        }
    }
}

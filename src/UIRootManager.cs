using UnityEngine;

/// <summary>
/// On the UI root. It places UI instances and switches the top-level pages.
/// </summary>
public class UIRootManager : MonoBehaviour {

    private static UIRootManager Instance;

    public GameObject[] labels; //顶层页面

    void Awake() {
        Instance = this;
    }

    public static UIRootManager GetInstance() {
        return Instance;
    }

    /// <summary>
    /// Returns a copy of prefab under parent at localPosition. The caller activates it.
    /// </summary>
    public static GameObject InstantiateUI(GameObject prefab, GameObject parent, Vector3 localPosition) {
        GameObject instance = Instantiate(prefab, parent.transform);
        instance.transform.localPosition = localPosition;
        return instance;
    }

    /// <summary>
    /// Returns count active copies of prefab under parent, the i-th at y = -height * i.
    /// </summary>
    public GameObject[] SetScrollViewElements(GameObject prefab, GameObject parent, GameObject panel, int count, int height) {
        GameObject[] instances = new GameObject[count];
        for (int i = 0; i < count; i++) {
            instances[i] = InstantiateUI(prefab, parent, new Vector3(0f, -height * i, 0f));
            instances[i].SetActive(true);
        }
        return instances;
    }

    /// <summary>
    /// Shows the page with that name and hides the other pages.
    /// </summary>
    public void openLabel(string name) {
        for (int i = 0; i < labels.Length; i++) {
            labels[i].SetActive(labels[i].name == name);
        }
    }
}

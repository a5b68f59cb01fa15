/*
 * Shows only the child whose index equals ThemeController.theme and updates on each theme change
 * event. Nothing is applied before the first event.
 */
using UnityEngine;

public class ThemedObject : MonoBehaviour {

    // Use this for initialization
    void Start () {
        ThemeController.Instance.onThemeChanged += handleThemeChanged;
	}

    private void handleThemeChanged(int i)
    {
        setTheme();
    }

    public void setTheme()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == ThemeController.theme);
        }
    }
}

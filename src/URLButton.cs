/*
 * Opens the address held in the URL field through Application.OpenURL whenever OpenURL is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

public class URLButton : MonoBehaviour
{
    public string URL;

    public void OpenURL()
    {
        Application.OpenURL(URL);
    }
}

using UnityEngine;
using UnityEngine.UI;

public class switch_scenes : MonoBehaviour
{

    public string sceneName = string.Empty;

    // Use this for initialization
    void Start()
    {
       Button _Button = GetComponent<Button>();
        // With no Button on this object, or an empty sceneName, no listener is added and clicks do
        // nothing.
        if (_Button != null)
        {
            if (sceneName != string.Empty)
            {
                _Button.onClick.AddListener(() => { Application.LoadLevel(sceneName); });
            }
          
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

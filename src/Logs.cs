/*
 * Appends text lines to the UI Text found on the static Logs instance; SetStaticLogs must run
 * first to set that instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logs : MonoBehaviour
{
    public static Logs _Logs;
    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void AddLogs(string _text)
    {
        Text _tLogs = _Logs.GetComponent<Text>();
        _tLogs.text += (_text+ "\n");
    }
    public void SetStaticLogs()
    {
        _Logs = this;
    }
}

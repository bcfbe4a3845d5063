using UnityEngine;

public class SMSReader : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}
	/// <summary>
	/// Only opens the platform's SMS app for the given number; nothing is read back.
	/// </summary>
	void SMSReading()
	{
		string phone_no = "0400000000";
		Application.OpenURL("sms:" + phone_no);
	}
}

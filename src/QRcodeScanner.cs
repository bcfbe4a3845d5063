using UnityEngine;
using BarcodeScanner;
using BarcodeScanner.Parser;

/// <summary>
/// Reads QR codes from the camera; the first decoded text goes to QRcodeRezult.
/// </summary>
public class QRcodeScanner : MonoBehaviour
{
	private WebCamTexture _webCamTexture;
	private IParser _parser = new ZXingParser();

	public void OpenQRcodeScanner()
	{
		gameObject.SetActive(true);

		_webCamTexture = new WebCamTexture();
		_webCamTexture.Play();
	}

	// Update is called once per frame
	void Update()
	{
		if (_webCamTexture == null || !_webCamTexture.isPlaying)
		{
			return;
		}

		ParserResult _result = _parser.Decode(_webCamTexture.GetPixels32(), _webCamTexture.width, _webCamTexture.height);
		if (_result == null)
		{
			return;
		}

		_webCamTexture.Stop();
		AudioManager._AudioManager.onPlaySoundScan();
		SaveLoadFile.SaveQRcode(_result.Value);

		gameObject.SetActive(false);
		Main._QRcodeRezult.gameObject.SetActive(true);
		Main._QRcodeRezult.SetStringQRcodeRezult(_result.Value);
	}
}

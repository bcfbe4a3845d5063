/*
 * Shows one invoice's type name, date, amount and name in UI Text labels, and starts its deletion
 * when the trash button is clicked. SetContentInvoice stores the invoice and its list and fills
 * the labels. DeleteInvoice plays the click sound, opens the confirmation dialog and fills its
 * header from the label texts. It then passes the invoice, the list and this GameObject to the
 * ViewInvoice component on _goViewInvoice. SetContentInvoice must run before DeleteInvoice,
 * because the dialog reads the labels it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvoiceContent : MonoBehaviour
{
	//	Invoice content
	#region Variable for InvoiceContent
	[SerializeField]
	GameObject _goViewInvoice;

	[Header("Data invoice")]
	[SerializeField]
	Text _TextInvoiceNameType;
	[SerializeField]
	Text _TextInvoiceDateTime;
	[SerializeField]
	Text _TextInvoiceAmount;
	[SerializeField]
	Text _TextInvoiceName;
	#endregion

	#region Variable for DeleteInvoice
	[Header("Dialog delete invoice")]
	[SerializeField]
	GameObject _goDialogDeleteInvoice;
	[SerializeField]
	Text _textHeaderDeleteInvoice;
	[SerializeField]
	Toggle _ToggleSubtractValueON;

	#endregion

	//	Local variable
	List<SaveLoadFile.clInvoice> _ListInvoice = new List<SaveLoadFile.clInvoice>();
	/// <summary>
	/// The invoice and list are held as the references the caller passed, so the dialog receives
	/// the caller's own list.
	/// </summary>
	SaveLoadFile.clInvoice _clInvoice = new SaveLoadFile.clInvoice();
	// Use this for initialization
	void Start()
	{
		return;
	}

	// Update is called once per frame
	void Update()
	{
		return;
	}

	/// <summary>
	/// Set content of the current invoice
	/// </summary>
	/// <param name="_clInvoiceNew"></param>
	public void SetContentInvoice(SaveLoadFile.clInvoice _clInvoiceNew, List<SaveLoadFile.clInvoice> _ListInvoiceNew)
	{
		// Both are only kept here for the later handoff to ViewInvoice when deletion is confirmed.
		this._ListInvoice = _ListInvoiceNew;
		this._clInvoice = _clInvoiceNew;

		// add name _TextInvoiceNameType
		this._TextInvoiceNameType.text = classProcedures.GetNameInvoiceFromNumeTypeTransferAndNumTypeEnum(_clInvoice._iNumTransferTypeAmount, _clInvoice._iNumType);

		// add _TextInvoiceDateTime
		_TextInvoiceDateTime.text = classProcedures.GetStringFormatDateFromCountry(_clInvoice._date);

		//	_TextInvoiceAmount
		_TextInvoiceAmount.text = classProcedures.FormatDouble(_clInvoice._amount);

		//	_TextInvoiceName
		_TextInvoiceName.text = _clInvoice._name;
	}

	/// <summary>
	/// Delete current invoice.
	/// Actions to be done when the user clicks on the trash button
	/// </summary>
	public void DeleteInvoice()
	{
		OpenDialogDeleteInvoice();
		return;
	}

	/// <summary>
	/// The header is built from the labels rather than from _clInvoice, so it shows the same
	/// formatted text the row displays.
	/// </summary>
	void OpenDialogDeleteInvoice()
	{
		AudioManager._AudioManager.onPlaySoundButtonsClick();
		this._goDialogDeleteInvoice.SetActive(true);
		// Plain assignment resets the header on each opening, so repeated openings do not pile up
		// appended lines.
		this._textHeaderDeleteInvoice.text = "" + LocalizationText.GetText("DeleteInvoice?");
		// The toggle's label is the first Text found among its children.
		this._ToggleSubtractValueON.GetComponentInChildren<Text>().text = LocalizationText.GetText("SubtractTheValue")+" "+_TextInvoiceNameType.text+"?";
		this._textHeaderDeleteInvoice.text += "\n" + this._TextInvoiceNameType.text + " ";
		this._textHeaderDeleteInvoice.text += this._TextInvoiceAmount.text + " ";
		this._textHeaderDeleteInvoice.text += this._TextInvoiceName.text + " ";
		this._textHeaderDeleteInvoice.text += this._TextInvoiceDateTime.text;
	
		// Passes this row's GameObject along with the invoice and list to the dialog logic.
		this._goViewInvoice.GetComponent<ViewInvoice>().SetDeleteInvoice(this._clInvoice, this._ListInvoice, this.gameObject);
		return;
	}
}

/*
 * Lets the user raise or lower the stored amount of the transfer type picked in a dropdown, and
 * optionally record each change as an invoice with a name, date and time. Add and subtract clicks
 * read the input field and append the signed value to a history text. They then write the new
 * total into Main._clAmountData through classProcedures and ask Main to recalculate. The invoice
 * date and time exist only as display text: each date or time button parses both texts into a
 * DateTime, shifts it and reformats it. Update, the minutes button and its release handler share a
 * pressed flag, a direction flag and a countdown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AddCalculator : MonoBehaviour {
    [SerializeField]
    private Dropdown _DropdownTypeAddSumm;

    [SerializeField]
    private InputField _InputFieldAddSumm;

    [SerializeField]
    private Text _TextSumm;
    [SerializeField]
    private Text _TextAddSummOld;

    [SerializeField]
    private TransferTypeAmount _TransferTypeAmount;

    [Header("Invoice")]
    [SerializeField]
    private Toggle _ToggleInvoiceON;
    [SerializeField]
    private InputField _InputFieldNameInvoice;
    [SerializeField]
    private Text _TextInvoiceDate;
    [SerializeField]
    private Text _TextInvoiceTime;

    [Header("Buttons")]
    [SerializeField]
    private Button _ButtonAddDay;
    [SerializeField]
    private Button _ButtonSubtractDay;
    [SerializeField]
    private Button _ButtonAddMonth;
    [SerializeField]
    private Button _ButtonSubtractMonth;

    /// <summary>
    /// Repeat interval in seconds while the minutes button is held; _timerAddMinutes counts down
    /// toward it each frame.
    /// </summary>
    private float _TimeAddMinutes = 0.5f;
    private float _timerAddMinutes = 0.5f;

    private bool _bButtonPressedAddMinutes = false;
    /// <summary>
    /// Direction of the last date or time button, reused by the hold-repeat in Update so repeats
    /// keep subtracting after a subtract press.
    /// </summary>
    private bool _bSubtract = false;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // About every half second the timer drops below zero, is reset and one more step runs, so
        // holding for two seconds gives roughly four repeats on top of the first press.
        if (_bButtonPressedAddMinutes == true) {
            if (_timerAddMinutes < 0) {
                _timerAddMinutes = _TimeAddMinutes;

                ButtonAddMinutes(_bSubtract);
            } else {
                _timerAddMinutes = _timerAddMinutes - Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Clears the change history and shows the stored amount for the newly picked type.
    /// </summary>
    public void SelectDropdown() {
        _TextAddSummOld.text = string.Empty;

        SetSumm(classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData));
    }

    /// <summary>
    /// Each activation re-localizes labels, takes the invoice date from the stored data and the
    /// time from the clock, and syncs the amount and invoice fields. The country check then leaves
    /// only one pair of date buttons visible.
    /// </summary>
    void OnEnable() {
        _InputFieldNameInvoice.placeholder.GetComponent<Text>().text = LocalizationText.GetText("NameInvoice");

        _ToggleInvoiceON.GetComponentInChildren<Text>().text = LocalizationText.GetText("AddToInvoice");

        _TextInvoiceDate.text = classProcedures.GetStringFormatDateFromCountry(Main._clAmountData._Date);
        _TextInvoiceTime.text = classProcedures.GetStringFormatTime(System.DateTime.Now);

        SelectDropdown();
        CheckedToggleInvoiceON();

        if (LocalizationText.GetCountry() == "US") {
            _ButtonAddDay.gameObject.SetActive(false);
            _ButtonSubtractDay.gameObject.SetActive(false);
            _ButtonAddMonth.gameObject.SetActive(true);
            _ButtonSubtractMonth.gameObject.SetActive(true);
        } else {
            _ButtonAddDay.gameObject.SetActive(true);
            _ButtonSubtractDay.gameObject.SetActive(true);
            _ButtonAddMonth.gameObject.SetActive(false);
            _ButtonSubtractMonth.gameObject.SetActive(false);
        }
    }

    public void SetSumm(double _amount) {
        _TextSumm.text = classProcedures.FormatDouble(_amount);
    }

    /// <summary>
    /// Only a parsed input above zero does anything, and the sign comes from the button: typing 5
    /// and pressing here appends " +5" and adds 5.
    /// </summary>
    public void AddSumm() {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        if (classProcedures.StringToDouble(_InputFieldAddSumm.text) > 0) {
            _TextAddSummOld.text += (" +" + classProcedures.StringToDouble(_InputFieldAddSumm.text));

            SetSumm(classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData));

            SetAmountFromClassAmountData(true);
        }
    }

    public void SubtractSumm() {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        if (classProcedures.StringToDouble(_InputFieldAddSumm.text) > 0) {
            _TextAddSummOld.text += (" -" + classProcedures.StringToDouble(_InputFieldAddSumm.text));

            SetAmountFromClassAmountData(false);

            SetSumm(classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData));
        }
    }

    /// <summary>
    /// Reads, changes and writes back the stored amount for the current type: with 100 stored and
    /// input 25, passing false writes 75. With the invoice toggle on, the change is also saved as
    /// an invoice whose amount carries the sign (here -25) and whose date is parsed from the shown
    /// date and time texts. Main recalculates only after both the amount and any invoice are
    /// written.
    /// </summary>
    private void SetAmountFromClassAmountData(bool _value) {
        double _amount = classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData);
        double _AmountInput = classProcedures.StringToDouble(_InputFieldAddSumm.text);

        if (_value == true) {
            _amount += _AmountInput;
        } else {
            _amount -= _AmountInput;
        }

        classProcedures.SetAmountFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData, _amount);

        if (_ToggleInvoiceON.isOn == true) {
            SaveLoadFile.clInvoice _invoice = new SaveLoadFile.clInvoice();

            if (_value == true) {
                _invoice._amount = _AmountInput;
            } else {
                _invoice._amount = -_AmountInput;
            }
            _invoice._iNumTransferTypeAmount = classProcedures.GetNumTransferType(_TransferTypeAmount);
            _invoice._iNumType = _DropdownTypeAddSumm.value;
            _invoice._date = classProcedures.GetDateOutString(_TextInvoiceDate.text, _TextInvoiceTime.text);
            _invoice._name = _InputFieldNameInvoice.text;

            classProcedures.SetInvoiceFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData, _invoice);
        }

        Main._main.RecalcRezultData();

        SetSumm(classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _DropdownTypeAddSumm.value, Main._clAmountData));
    }

    public void InputFieldAddCalculatorKeyboard() {
        // Opens the on-screen keyboard with the current text in a numbers-and-punctuation layout,
        // with autocorrection and multiline off and secure input on.
        TouchScreenKeyboard.Open(_InputFieldAddSumm.text, TouchScreenKeyboardType.NumbersAndPunctuation, false, false, true);
    }

    /// <summary>
    /// Under the US country code this shifts the invoice date by a month, elsewhere by a day;
    /// ButtonAddMonth swaps the two units. Month arithmetic clamps the day, so 31 January plus one
    /// month gives the last day of February.
    /// </summary>
    public void ButtonAddDay(bool _subtract = false) {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _bSubtract = _subtract;

        DateTime TextDate = classProcedures.GetDateOutString(_TextInvoiceDate.text, _TextInvoiceTime.text);

        if (LocalizationText.GetCountry() == "US") {
            if (_subtract == false) {
                TextDate = TextDate.AddMonths(1);
            } else {
                TextDate = TextDate.AddMonths(-1);
            }
        } else {
            if (_subtract == false) {
                TextDate = TextDate.AddDays(1);
            } else {
                TextDate = TextDate.AddDays(-1);
            }
        }

        _TextInvoiceDate.text = classProcedures.GetStringFormatDateFromCountry(TextDate);
    }

    public void ButtonAddMonth(bool _subtract = false) {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _bSubtract = _subtract;

        DateTime TextDate = classProcedures.GetDateOutString(_TextInvoiceDate.text, _TextInvoiceTime.text);

        if (LocalizationText.GetCountry() == "US") {
            if (_subtract == false) {
                TextDate = TextDate.AddDays(1);
            } else {
                TextDate = TextDate.AddDays(-1);
            }
        } else {
            if (_subtract == false) {
                TextDate = TextDate.AddMonths(1);
            } else {
                TextDate = TextDate.AddMonths(-1);
            }
        }

        _TextInvoiceDate.text = classProcedures.GetStringFormatDateFromCountry(TextDate);
    }

    /// <summary>
    /// Shifts by a year in every country; 29 February plus a year becomes 28 February.
    /// </summary>
    public void ButtonAddYear(bool _subtract = false) {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _bSubtract = _subtract;

        DateTime TextDate = classProcedures.GetDateOutString(_TextInvoiceDate.text, _TextInvoiceTime.text);

        if (_subtract == false) {
            TextDate = TextDate.AddYears(1);
        } else {
            TextDate = TextDate.AddYears(-1);
        }

        _TextInvoiceDate.text = classProcedures.GetStringFormatDateFromCountry(TextDate);
    }

    /// <summary>
    /// Changes the hour of the parsed date and time but writes back only the time text.
    /// </summary>
    public void ButtonAddShour(bool _subtract = false) {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _bSubtract = _subtract;

        DateTime TextDate = classProcedures.GetDateOutString(_TextInvoiceDate.text, _TextInvoiceTime.text);

        if (_subtract == false) {
            TextDate = TextDate.AddHours(1);
        } else {
            TextDate = TextDate.AddHours(-1);
        }

        _TextInvoiceTime.text = classProcedures.GetStringFormatTime(TextDate);
    }

    /// <summary>
    /// Steps the time by one minute either way; repeats from Update pass the stored direction back
    /// in.
    /// </summary>
    public void ButtonAddMinutes(bool _subtract = false) {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _bSubtract = _subtract;
        // Pressing starts the repeat in Update until ButtonUpAddMinutes.
        _bButtonPressedAddMinutes = true;

        DateTime TextDate = classProcedures.GetDateOutString(_TextInvoiceDate.text, _TextInvoiceTime.text);

        if (_subtract == false) {
            TextDate = TextDate.AddMinutes(1);
        } else {
            TextDate = TextDate.AddMinutes(-1);
        }

        _TextInvoiceTime.text = classProcedures.GetStringFormatTime(TextDate);
    }

    /// <summary>
    /// Without this call Update keeps stepping the time every half second.
    /// </summary>
    public void ButtonUpAddMinutes() {
        _bButtonPressedAddMinutes = false;
        
    }

    /// <summary>
    /// Shows the invoice name, date and time only while the toggle is on.
    /// </summary>
    public void CheckedToggleInvoiceON() {
        bool _checked = _ToggleInvoiceON.isOn;

        _InputFieldNameInvoice.gameObject.SetActive(_checked);
        _TextInvoiceDate.gameObject.SetActive(_checked);
        _TextInvoiceTime.gameObject.SetActive(_checked);
    }

}

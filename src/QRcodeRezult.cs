/*
 * Shows the result of a scanned receipt QR code and lets the user split its total across expense
 * categories before adding it to the budget. SetStringQRcodeRezult drives the flow: it parses the
 * '&'-separated string for the sum and timestamp, drops cost panels from an earlier scan,
 * recomputes the remainder and recreates the add button below the panels. Each panel added by
 * AddPanelCosts takes part of the total, and RecalcRezult caps them in order and shows what is
 * left as other costs. AcceptRezult posts the remainder and each panel's amount, each with an
 * invoice record, into Main's data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using static SaveLoadFile;
using System;

public class QRcodeRezult : MonoBehaviour {

    private string _stringQRcodeRezult;

    [SerializeField] private Text _textHeaderQRcodeRezult;
    [SerializeField] private Text _textQRcodeResult;
    [SerializeField] private Text _textQRcodeOriginal;
    [SerializeField] private GameObject _goPanelQRcodeRezult;
    [SerializeField] private GameObject _textMeshQRcodeOriginal;
    [SerializeField] private Text _textQRcodeDate;

    [SerializeField]
    [Header("Menu Costs Other")]
    private GameObject _goPanelQRRezultCostsOther;
    [SerializeField] private Text _TextAmountCostsOther;
    [SerializeField] private Dropdown _DropdownCostsOther;

    [SerializeField]
    [Header("Menu Costs Housing")]
    private GameObject _contestCosts;
    [SerializeField] private GameObject _goPanelQRRezultCostsPrefab;
    /// <summary>
    /// Cost panels created by AddPanelCosts, kept in display order. RecalcRezult and AcceptRezult
    /// walk this list, and ClearData destroys its contents.
    /// </summary>
    [SerializeField] private List<GameObject> _goListPanelQRRezultCosts;

    [SerializeField]
    [Header("AddButton")]
    private GameObject _PanelQRRezultAddPanelPrefab;
    /// <summary>
    /// The single live add-button instance, recreated by CreateAddButton.
    /// </summary>
    private GameObject _PanelQRRezultAddPanel;

    /// <summary>
    /// Receipt total parsed from the s= field. RecalcRezult starts from this value when splitting
    /// the total among panels.
    /// </summary>
    private double _costsOtherRezult;

    /// <summary>
    /// Receipt time from the t= field, or the current time when that field is missing or does not
    /// parse. AcceptRezult uses it to pick the month and to date every invoice.
    /// </summary>
    private DateTime _dateInvoice;
   
	void Start () {
        _goListPanelQRRezultCosts = new List<GameObject>();
    }

	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable () {
        Localization();
    }

    /// <summary>
    /// Leaving the screen destroys any cost panels that were not accepted.
    /// </summary>
    private void OnDisable()
    {
        ClearData();
    }

    /// <summary>
    /// Order matters here. The parser sets the total that RecalcRezult starts from, old panels must
    /// be gone before the remainder is computed, and the add button is created last so it sits
    /// below everything.
    /// </summary>
    public void SetStringQRcodeRezult(string _value) {
        _stringQRcodeRezult = _value;
        _textQRcodeResult.text = _value;

        QRcodeParser(_value);

        ClearData();

        RecalcRezult();

        CreateAddButton();
    }

    private void CreateAddButton() {
        // Only one add button exists; the old one is destroyed before a fresh copy is made.
        if (_PanelQRRezultAddPanel != null) {                                                                               // если уже загружен то удаляем
            Destroy(_PanelQRRezultAddPanel);
        }

        _PanelQRRezultAddPanel = Instantiate(_PanelQRRezultAddPanelPrefab);                                                 // клонируем префаб

        // The clone is untagged, so lookups by the prefab's tag do not find it.
        _PanelQRRezultAddPanel.tag = "Untagged";

        _PanelQRRezultAddPanel.SetActive(true);
        // SetParent appends the clone as the last child, which keeps the button after the cost
        // panels.
        _PanelQRRezultAddPanel.transform.SetParent(_contestCosts.transform);                                        // добавляем к родителю наш объект убирая в иерархии повторения
        _PanelQRRezultAddPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);                             // после всех проведенных манипуляций сбрасываем  масштаб до нормального
    }
    
    /// <summary>
    /// Destroy only takes effect at the end of the frame, but the list is cleared at once so later
    /// code sees no panels.
    /// </summary>
    private void ClearData() {
        for (int i = 0; i < _goListPanelQRRezultCosts.Count; i++) {
            Destroy(_goListPanelQRRezultCosts[i]);
        }
        _goListPanelQRRezultCosts.Clear();
    }

    public void OpenQRcodeRezult()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();
        // Toggles visibility; AcceptRezult also calls this after posting the amounts.
        _goPanelQRcodeRezult.SetActive(!_goPanelQRcodeRezult.activeSelf);
    }

    private void QRcodeParser(string _string) {
        // Shows the raw string on two lines split at its midpoint, so a 20-character string gets
        // the newline at index 10.
        _textQRcodeOriginal.text = _string.Insert(Mathf.FloorToInt(_string.Length / 2), "\n");

        char[] deliteSeparator = { '&' };
        string[] s = _string.Split(deliteSeparator);

        List<string> _lsumma = new List<string>();
        List<string> _date = new List<string>();


        foreach (var item in s) {
            // The lookbehind returns everything after the first "s=" in a field, so "s=1376.00"
            // gives "1376.00"; the "t=" match below extracts the timestamp the same way.
            string _summ = Regex.Match(item, @"(?<=s\=)(.*)").Value;
            if (_summ.Length > 0) {
                _lsumma.Add(_summ);
            }

            string _d = Regex.Match(item, @"(?<=t\=)(.*)").Value;
            if (_d.Length > 0) {
                _date.Add(_d);
            }
        }

        // The total and the header start empty, so a code without a sum keeps nothing from the
        // previous receipt.
        _costsOtherRezult = 0;
        _textHeaderQRcodeRezult.text = LocalizationText.GetText("SummSheck") + " ";
        // The result text is cleared only if a sum was found; otherwise it still shows the raw
        // string set by the caller.
        if (_lsumma.Count > 0) {
            _textQRcodeResult.text = string.Empty;
        }

        // Likewise, the date text keeps its earlier contents when no t= field exists, and the
        // parse below then works on that text.
        if (_date.Count > 0)
        {
            _textQRcodeDate.text = string.Empty;
        }


        // When there are several sums, all are listed and appended to the header, but the total
        // keeps only the last one.
        foreach (var item in _lsumma)
        {
            _textQRcodeResult.text += item + "\n";
            _textHeaderQRcodeRezult.text += item;
            _costsOtherRezult = classProcedures.StringToDouble(item);
        }

        foreach (var item in _date) {
            _textQRcodeDate.text += item;
        }

        DateTime _dateParsed = DateTime.Now;
        try
        {
            // Expects a four-digit year, month and day, a literal T, then hours and minutes.
            // Anything else, such as a value with seconds, throws, and the catch falls back to the
            // current time for both the display and _dateInvoice.
            _dateParsed = DateTime.ParseExact(_textQRcodeDate.text, "yyyyMMddTHHmm", null);
            _textQRcodeDate.text = classProcedures.GetStringFormatDateFromCountry(_dateParsed) + " " + classProcedures.GetStringFormatTime(_dateParsed);
            _dateInvoice = _dateParsed;
        }
        catch {
            _textQRcodeDate.text = classProcedures.GetStringFormatDateFromCountry(DateTime.Now) + " " + classProcedures.GetStringFormatTime(DateTime.Now);
            _dateInvoice = DateTime.Now;
        }
    }
    
    /// <summary>
    /// Runs the same field extraction as QRcodeParser on a fixed sample string, but it does not
    /// reset the header, total or date first and does not parse the date.
    /// </summary>
    public void TestParser() {
        string _string = "t=20181222T1612&s=1376.00&fn=8710000101923625 & i = 68071 & fp = 1571071292 & n = 1";

        char[] deliteSeparator = { '&' };
        string[] s = _string.Split(deliteSeparator);

        List<string> _lsumma = new List<string>();
        List<string> _date = new List<string>();

        foreach (var item in s)
        {
            string _summ = Regex.Match(item, @"(?<=s\=)(.*)").Value;
            if (_summ.Length > 0)
            {
                _lsumma.Add(_summ);
            }

            string _d = Regex.Match(item, @"(?<=t\=)(.*)").Value;
            if (_d.Length > 0)
            {
                _date.Add(_d);
            }
        }

        if (_lsumma.Count > 0)
        {
            _textQRcodeResult.text = string.Empty;
        }


        foreach (var item in _lsumma)
        {
            _textQRcodeResult.text += item + "\n";
            _textHeaderQRcodeRezult.text += item;
            _costsOtherRezult = classProcedures.StringToDouble(item);
        }

        foreach (var item in _date)
        {
            _textQRcodeDate.text += item;
        }

    }

    // добавление новых полей с расходами
    public void AddPanelCosts()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        // Each panel is a fresh copy of the prefab placed in the same container and recorded in
        // the list, so ClearData, RecalcRezult and AcceptRezult all see it.
        GameObject _go = Instantiate(_goPanelQRRezultCostsPrefab);

        _go.tag = "Untagged";

        _go.SetActive(true);
        _go.transform.SetParent(_contestCosts.transform);                    // добавляем к родителю
        _go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);        // после всех проведенных манипуляций сбрасываем  масштаб до нормального

        _goListPanelQRRezultCosts.Add(_go);
        // Sets up the new panel's type dropdown; CreateAddButton then moves the add button back
        // below it.
        _go.GetComponent<AddPanelCostsQRcodeRezult>().SelectDropdownTypeAddSumm();

        CreateAddButton();
    }

    /// <summary>
    /// Walks the panels in list order and subtracts each amount from what is left. With a total of
    /// 1000 and panels of 300 and 800, the first leaves 700. The second exceeds that, so it is cut
    /// to 700 and written back, leaving 0 as other costs. Panels without the component are skipped.
    /// </summary>
    public void RecalcRezult() {
        _TextAmountCostsOther.text = string.Empty + _costsOtherRezult;
        double _allSumm = _costsOtherRezult;

        for (int i = 0; i < _goListPanelQRRezultCosts.Count; i++)
        {
            AddPanelCostsQRcodeRezult _tempPanel = _goListPanelQRRezultCosts[i].GetComponent<AddPanelCostsQRcodeRezult>();
            if (_tempPanel != null) {
                double _summ = _tempPanel.GetAmount();
                if (_allSumm >= _summ) {
                    _allSumm -= _summ;
                } else {
                    _summ = _allSumm;
                    _tempPanel.SetAmount(_summ);
                    _allSumm -= _summ;
                }
            }
        }
        _TextAmountCostsOther.text = classProcedures.FormatDouble(_allSumm);
    }

    public void AcceptRezult() {
        // Months are compared as month and year. A receipt from a different month switches the
        // view to that month first, so the whole receipt lands in it.
        if(classProcedures.GetDateMMYYYY(_dateInvoice)!= classProcedures.GetDateMMYYYY(Main._clAmountData._Date) ) {
            Main._main.SetMonth(_dateInvoice);
        }

        // The amount is read back from the displayed text, so the value added is the one
        // FormatDouble rendered.
        double _temp_amount = classProcedures.StringToDouble(_TextAmountCostsOther.text);
        Main._clAmountData._AmountCostsOther += _temp_amount;

        for (int i = 0; i < _goListPanelQRRezultCosts.Count; i++)
        {
            AddPanelCostsQRcodeRezult _tempPanel = _goListPanelQRRezultCosts[i].GetComponent<AddPanelCostsQRcodeRezult>();
            if (_tempPanel != null)
            {
                // The type dropdown index picks the category, from 0 for housing through 6 for
                // saving; any other index adds nothing and records no invoice.
                switch (_tempPanel.GetIntDropdownSelectTypeAddSumm()) {
                    case 0:
                        classProcedures.AddAmountCostsHousing(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsHousing, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                    case 1:
                        classProcedures.AddAmountCostsNutrition(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsNutrition, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                    case 2:
                        classProcedures.AddAmountCostsCommonDebts(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsCommonDebts, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                    case 3:
                        classProcedures.AddAmountCostsTransport(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsTransport, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                    case 4:
                        classProcedures.AddAmountCostsRelaxation(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsRelaxation, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                    case 5:
                        classProcedures.AddAmountCostsPersonalExpenses(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsPersonalExpenses, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                    case 6:
                        classProcedures.AddAmountCostsSaving(_tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount());
                        AddInvoice(TransferTypeAmount.CostsSaving, _tempPanel.GetIntDropdownSelectCosts(), _tempPanel.GetAmount(), _dateInvoice, _tempPanel.GetNameInvoice());
                        break;
                }
            }
        }

        // Main recalculates its totals once, after every amount has been posted.
        Main._main.RecalcRezultData();
        OpenQRcodeRezult();
    }

    private void Localization() {
        // Only the first option is renamed, and an empty dropdown is left alone.
        if (_DropdownCostsOther.options.Count > 0) {
            _DropdownCostsOther.options[0].text = LocalizationText.GetText("CostsOther");
        }
    }

    /// <summary>
    /// Builds one invoice record holding the category's index from GetNumTransferType and the item
    /// index within that category, then hands it to classProcedures to store in Main's current
    /// data.
    /// </summary>
    private void AddInvoice(TransferTypeAmount _TransferTypeAmount, int _numType, double _amount, DateTime _date , string _name) {
        clInvoice _clInvoice = new clInvoice();
        _clInvoice._amount = _amount;
        _clInvoice._iNumTransferTypeAmount = classProcedures.GetNumTransferType(_TransferTypeAmount);    // тип расхода из массива списка 
        _clInvoice._iNumType = _numType;
        _clInvoice._date = _date;
        _clInvoice._name = _name;

        classProcedures.SetInvoiceFromTypeTransfer(_TransferTypeAmount, _numType, Main._clAmountData, _clInvoice);
    }
}

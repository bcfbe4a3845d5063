/*
 * Drives the main screen of a monthly income and costs tracker. It keeps the shown month's amounts
 * in the static _clAmountData object, which input fields, add/subtract dialogs and dropdowns all
 * write into. Every edit path then calls RecalcRezultData, which rebuilds the per-category and
 * overall sums, saves the data through SaveLoadFile under the current _date, and calls RefreshData
 * to write the values back into the UI. SetMonth loads a month and runs that same pipeline.
 * NextMonth and BackMonth change month only when SaveLoadFile reports saved data for the target
 * month; otherwise they offer a create prompt. Start must run before anything else, since it sets
 * the static instance and the component references the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Start stores this component in the static _main field. If more than one instance were started,
/// the last one to run Start would be the one reachable there.
/// </summary>
public class Main : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Start, so code without a scene reference can reach this component.
    /// </summary>
    public static Main _main;

    /// <summary>
    /// Amounts for the month in _date, shared statically. Every Set*, Add* and Click* method
    /// changes this object, and RecalcRezultData derives all of its sum fields from the per-entry
    /// dictionaries.
    /// </summary>
    public static SaveLoadFile.clAmountData _clAmountData;

    /// <summary>
    /// Direction remembered between OpenCreateNextMonthYesNo and ClickCreateNextMonth. True targets
    /// the month after _date; false targets the month before.
    /// </summary>
    bool _bNextMonth;

    [Header("TransferAmountNextMonth")]
    TransferTypeAmount _TransferTypeAmount;

    /// <summary>
    /// Entry index inside the chosen category. It is -1 when the parsed argument string did not
    /// give a usable pair.
    /// </summary>
    int _TransferNumValue;

    [SerializeField]
    GameObject _goPanelTransferAmountNextMonth;

    [SerializeField]
    Text _TextTypeTransferAmountNextMonth;

    [SerializeField]
    InputField _InputFieldTransferAmountNextMonth;

    [Header("ImageButtonsDown")]

    [SerializeField]
    GameObject _ImageButtonAddDown;

    [SerializeField]
    GameObject _ImageButtonSubtractDown;

    [SerializeField]
    GameObject _ImageButtonAnalizDown;

    [SerializeField]
    GameObject _ImageButtonSettingDown;

    [Header("Date")]

    [SerializeField]
    Text _TextMonthData;

    /////////////////
    [Header("Center Menu")]

    [SerializeField]
    GameObject _goCenterMenuIncome;

    [SerializeField]
    GameObject _goCenterMenuCosts;

    [SerializeField]
    GameObject _goCenterMenuAnaliz;

    [SerializeField]
    GameObject _goCenterMenuSettings;

    ////////////////
    [Header("Down Menu")]

    [SerializeField]
    Text _TextTittleIncomeDownMenu;

    [SerializeField]
    Text _TextTittleCostsDownMenu;

    [SerializeField]
    Text _TextTittleProfitDownMenu;

    [SerializeField]
    Text _TextIncomeSummDownMenu;

    [SerializeField]
    Text _TextCostsSummDownMenu;

    [SerializeField]
    Text _TextProfitSummDownMenu;

    /// <summary>
    /// Totals shown at the previous RefreshData, compared against the new totals. They start at 0,
    /// so the first refresh with a nonzero total counts as a change and restarts its text object.
    /// </summary>
    double _IncomeSummDownMenuOLD = 0;
    double _CostsSummDownMenuOLD = 0;
    double _ProfitSummDownOLD = 0;

    //////////////////////////////////
    [Header("Statistics")]

    [SerializeField]
    GameObject _goPanelStatistics;
    /// <summary>
    /// Statistics component, closed by each tab switch and recalculated after every successful
    /// month step.
    /// </summary>
    public static Statistics _Statistics;

    ///////////////////////////////////
    [Header("Settings")]

    [SerializeField]
    GameObject _goSettings;
    /// <summary>
    /// Settings component. Only OpenCenterMenuSettings opens it; the other tabs close it.
    /// </summary>
    public static Settings _Settings;

    ///////////////////////////////////
    [Header("QRcode")]

    [SerializeField]
    GameObject _goQRcodeRezult;
    /// <summary>
    /// Result panel for QR codes. It is toggled by OpenQRcodeRezult and forced closed by every tab
    /// switch.
    /// </summary>
    public static QRcodeRezult _QRcodeRezult;

    [SerializeField]
    GameObject _goQRcodeScanner;
    /// <summary>
    /// Scanner component cached in Start. OpenQRcodeScanner still looks it up again through
    /// GetComponent.
    /// </summary>
    public static QRcodeScanner _QRcodeScanner;

    ///////////////////////////////////
    [Header("ViewInvoice")]

    public GameObject _goViewInvoice;

    //////////////////////////////////
    [Header("Panel CreateNextMonth")]

    [SerializeField]
    GameObject _goPanelCreateNextMonth;

    [SerializeField]
    Text _TextTitleCreateNextMonth;

    [Header("Menu Income")]

    [SerializeField]
    Text _TextHeaderIncome;

    ////////////////
    [SerializeField]
    GameObject[] _goPanelIncome;

    /// <summary>
    /// Name labels for income entries, indexed like the _AmountIncome keys. Localization fills them
    /// by index through GetTypeAddIncome.
    /// </summary>
    [SerializeField]
    Text[] _goTextHeaderTypeIncome;

    /// <summary>
    /// Carry-over toggle buttons for income entries, indexed by entry number like the
    /// _AmountIncomeNextMonth keys.
    /// </summary>
    [SerializeField]
    Button[] _buttonIncomeNextMonth;
    /// <summary>
    /// Toggle sprite for "not carried over". The housing buttons use it too.
    /// </summary>
    [SerializeField]
    Sprite _spriteIncomeNextMonthNo;
    /// <summary>
    /// Toggle sprite for "carried over". The income and housing toggles share it.
    /// </summary>
    [SerializeField]
    Sprite _spriteIncomeNextMonthYes;

    ///////////////////
    [SerializeField]
    InputField _inputIncomeOther;

    [SerializeField]
    InputField _inputIncomeSalary;

    [SerializeField]
    InputField _inputIncomeSideJob;

    [SerializeField]
    InputField _inputIncomeBusiness;

    [SerializeField]
    InputField _inputIncomeShares;

    [SerializeField]
    InputField _inputIncomeDeposit;

    [SerializeField]
    InputField _inputIncomeRent;

    [SerializeField]
    InputField _inputIncomeSaleEstate;

    [SerializeField]
    InputField _inputIncomeSellingPersonalItems;

    [SerializeField]
    InputField _inputIncomeScholarships;

    [SerializeField]
    InputField _inputIncomePensions;

    [SerializeField]
    InputField _inputIncomeBenefits;

    [SerializeField]
    InputField _inputIncomeAlimony;

    [SerializeField]
    InputField _inputIncomeHelp;

    [SerializeField]
    InputField _inputIncomePresents;

    [SerializeField]
    InputField _inputIncomePrizes;

    [SerializeField]
    InputField _inputIncomeTaxRefund;

    [SerializeField]
    InputField _inputIncomeGrants;

    [SerializeField]
    InputField _inputIncomeInheritance;

    [SerializeField]
    InputField _inputIncomeAwards;

    //////////////////////////
    [Header("Add Income")]

    [SerializeField]
    GameObject _goPanelAddIncome;

    [SerializeField]
    InputField _inputAddIncome;

    [SerializeField]
    Text _TextHeaderAddIncome;

    [SerializeField]
    Dropdown _DropdownSelectIncome;

    ////////////////////////////////////////////////
    [Header("Menu Costs")]

    [SerializeField]
    Text _TextHeaderCosts;

    [SerializeField]
    Text _TextHeaderCostsOther;

    [SerializeField]
    InputField _inputCostsOther;

    ///////////////////////////////
    [Header("Menu Costs Housing")]

    [SerializeField]
    Text _TextHeaderCostsHousingSumm;

    [SerializeField]
    Text _TextAmountCostsHousingSumm;

    [SerializeField]
    Text _TextHeaderCostsHousing;

    [SerializeField]
    InputField[] _inputCostsHousing;

    [SerializeField]
    Text[] _TextHeaderTypeCostsHousing;

    [SerializeField]
    GameObject _goPanelCostsHousing;

    [SerializeField]
    Button[] _buttonCostsHousingNextMonth;

    ////////////////////
    [Header("Add Costs Housing")]

    [SerializeField]
    GameObject _goPanelAddCostsHousing;

    [SerializeField]
    Dropdown _DropdownSelectCostsHousing;

    [SerializeField]
    InputField _inputAddCostsHousing;

    ////////////////////////////
    [Header("Menu Costs Nutrition")]

    [SerializeField]
    Text _TextHeaderCostsNutritionSumm;

    [SerializeField]
    Text _TextAmountCostsNutritionSumm;

    [SerializeField]
    Text _TextHeaderCostsNutrition;

    [SerializeField]
    InputField[] _inputCostsNutrition;

    [SerializeField]
    Text[] _TextHeaderTypeCostsNutrition;

    [SerializeField]
    GameObject _goPanelCostsNutrition;

    [SerializeField]
    Button[] _buttonCostsNutritionNextMonth;

    /////////////////////////////
    [Header("Add Costs Nutrition")]

    [SerializeField]
    GameObject _goPanelAddCostsNutrition;

    [SerializeField]
    Dropdown _DropdownSelectCostsNutrition;

    [SerializeField]
    InputField _inputAddCostsNutrition;

    //////////////////////////////////
    [Header("Menu Costs CommonDebts")]

    [SerializeField]
    Text _TextHeaderCostsCommonDebtsSumm;

    [SerializeField]
    Text _TextAmountCostsCommonDebtsSumm;

    [SerializeField]
    Text _TextHeaderCostsCommonDebts;

    [SerializeField]
    InputField[] _inputCostsCommonDebts;

    [SerializeField]
    Text[] _TextHeaderTypeCostsCommonDebts;

    [SerializeField]
    GameObject _goPanelCostsCommonDebts;

    [SerializeField]
    Button[] _buttonCostsCommonDebtsNextMonth;

    ////////////////////
    [Header("Add Costs CommonDebts")]

    [SerializeField]
    GameObject _goPanelAddCostsCommonDebts;

    [SerializeField]
    Dropdown _DropdownSelectCostsCommonDebts;

    [SerializeField]
    InputField _inputAddCostsCommonDebts;

    /////////////////////////////
    [Header("Menu Costs Transport")]

    [SerializeField]
    Text _TextHeaderCostsTransportSumm;

    [SerializeField]
    Text _TextAmountCostsTransportSumm;

    [SerializeField]
    Text _TextHeaderCostsTransport;

    [SerializeField]
    InputField[] _inputCostsTransport;

    [SerializeField]
    Text[] _TextHeaderTypeCostsTransport;

    [SerializeField]
    GameObject _goPanelCostsTransport;

    [SerializeField]
    Button[] _buttonCostsTransportNextMonth;

    /////////////////////////
    [Header("Add Costs Transport")]

    [SerializeField]
    GameObject _goPanelAddCostsTransport;

    [SerializeField]
    Dropdown _DropdownSelectCostsTransport;

    [SerializeField]
    InputField _inputAddCostsTransport;

    ///////////////////////////////
    [Header("Menu Costs Relaxation")]

    [SerializeField]
    Text _TextHeaderCostsRelaxationSumm;

    [SerializeField]
    Text _TextAmountCostsRelaxationSumm;

    [SerializeField]
    Text _TextHeaderCostsRelaxation;

    [SerializeField]
    InputField[] _inputCostsRelaxation;

    [SerializeField]
    Text[] _TextHeaderTypeCostsRelaxation;

    [SerializeField]
    GameObject _goPanelCostsRelaxation;

    [SerializeField]
    Button[] _buttonCostsRelaxationNextMonth;

    ///////////////////////
    [Header("Add Costs Relaxation")]

    [SerializeField]
    GameObject _goPanelAddCostsRelaxation;

    [SerializeField]
    Dropdown _DropdownSelectCostsRelaxation;

    [SerializeField]
    InputField _inputAddCostsRelaxation;

    ///////////////////////////////
    [Header("Menu Costs PersonalExpenses")]

    [SerializeField]
    Text _TextHeaderCostsPersonalExpensesSumm;

    [SerializeField]
    Text _TextAmountCostsPersonalExpensesSumm;

    [SerializeField]
    Text _TextHeaderCostsPersonalExpenses;

    [SerializeField]
    InputField[] _inputCostsPersonalExpenses;

    [SerializeField]
    Text[] _TextHeaderTypeCostsPersonalExpenses;

    [SerializeField]
    GameObject _goPanelCostsPersonalExpenses;

    [SerializeField]
    Button[] _buttonCostsPersonalExpensesNextMonth;

    ///////////////////////////
    [Header("Add Costs PersonalExpenses")]

    [SerializeField]
    GameObject _goPanelAddCostsPersonalExpenses;

    [SerializeField]
    Dropdown _DropdownSelectCostsPersonalExpenses;

    [SerializeField]
    InputField _inputAddCostsPersonalExpenses;

    ////////////////////////////////////
    [Header("Menu Costs Saving")]

    [SerializeField]
    Text _TextHeaderCostsSavingSumm;

    [SerializeField]
    Text _TextAmountCostsSavingSumm;

    [SerializeField]
    Text _TextHeaderCostsSaving;

    [SerializeField]
    InputField[] _inputCostsSaving;

    [SerializeField]
    Text[] _TextHeaderTypeCostsSaving;

    [SerializeField]
    GameObject _goPanelCostsSaving;

    [SerializeField]
    Button[] _buttonCostsSavingNextMonth;

    /////////////////////////
    [Header("Add Costs Saving")]

    [SerializeField]
    GameObject _goPanelAddCostsSaving;

    [SerializeField]
    Dropdown _DropdownSelectCostsSaving;

    [SerializeField]
    InputField _inputAddCostsSaving;

    //////////////////////////
    [Header("Menu Costs Other")]

    [SerializeField]
    GameObject _goPanelAddCostsOther;

    [SerializeField]
    Text _TextHeaderAddCostOther;

    [SerializeField]
    InputField _inputAddCostsOther;

    ///////////////////////////
    [Header("Menu Settings")]

    [SerializeField]
    Text _TextHeaderSettings;

    /// <summary>
    /// The month being shown. Loads, saves, month steps and the transfer target (_date plus one
    /// month) are all keyed by it. Start replaces the default value with DateTime.Now.
    /// </summary>
    DateTime _date = new DateTime();

    [Header("Animation")]
    Animator _animator;

    // Use this for initialization
    void Start()
    {

        // Set first, so any code reached from the calls below that reads Main._main finds this
        // instance.
        _main = this;

        // The menu methods use these static components without null checks, so each serialized
        // object needs the matching component.
        _Statistics = _goPanelStatistics.GetComponent<Statistics>();
        _Settings = _goSettings.GetComponent<Settings>();
        _QRcodeRezult = _goQRcodeRezult.GetComponent<QRcodeRezult>();
        _QRcodeScanner = _goQRcodeScanner.GetComponent<QRcodeScanner>();

        // Gives _clAmountData a value before SetMonth loads and recalculates.
        _clAmountData = new SaveLoadFile.clAmountData();

        // Begins on the current month. SetMonth loads it, recalculates, saves and refreshes the
        // screen.
        _date = DateTime.Now;

        SetMonth(_date);

        // Fills all labels and dropdown options in the current language before the first tab is
        // highlighted.
        Localization();

        // Highlights tab 0, which matches the income view OpenCenterMenuIncome uses.
        ViewImageButtonDown(0);

        // The banner is requested only when the ad singleton exists in the scene.
        if(AdmobSet._AdmobSet != null)
        {
            AdmobSet._AdmobSet.ShowBanner();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenCenterMenuIncome()
    {
        // Switches to the income view. It closes statistics, settings and both QR panels; if the
        // invoice view is open, that view switches to its income list instead of closing.
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _goCenterMenuIncome.SetActive(true);
        _goCenterMenuCosts.SetActive(false);

        _Statistics.ClosePanelStatistics();
        _Settings.CloseSettings();

        CloseQRcodeRezult();
        CloseQRcodeScanner();

        if(_goViewInvoice.activeSelf)
        {
            _goViewInvoice.GetComponent<ViewInvoice>().OpenViewInvoiceIncome();
        }

        ViewImageButtonDown(0);

        // Each tab switch bumps this static counter on AdmobSet.
        AdmobSet._CounterInterstitial++;
    }

    public void OpenCenterMenuCosts()
    {
        // Switches to the costs view, with the same closing steps as the income tab. An open
        // invoice view switches to its costs list.
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _goCenterMenuIncome.SetActive(false);
        _goCenterMenuCosts.SetActive(true);

        _Statistics.ClosePanelStatistics();
        _Settings.CloseSettings();

        CloseQRcodeRezult();
        CloseQRcodeScanner();

        if (_goViewInvoice.activeSelf)
        {
            _goViewInvoice.GetComponent<ViewInvoice>().OpenViewInvoiceCosts();
        }

        ViewImageButtonDown(1);

        AdmobSet._CounterInterstitial++;
    }

    public void OpenCenterMenuSettings()
    {
        // Hides both center views and opens settings. Unlike the other two tabs, this one
        // deactivates the invoice view outright.
        AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();

        _goCenterMenuIncome.SetActive(false);
        _goCenterMenuCosts.SetActive(false);

        _Statistics.ClosePanelStatistics();
        _Settings.OpenSettings();

        CloseQRcodeRezult();
        CloseQRcodeScanner();

        _goViewInvoice.SetActive(false);

        ViewImageButtonDown(3);

        AdmobSet._CounterInterstitial++;
    }

    public void OpenPanelAddIncome(bool _value)
    {
        // Shows or hides the add-income dialog as _value says; this is a set, not a toggle. The
        // click sound plays either way.
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        _goPanelAddIncome.SetActive(_value);
    }

    public void OpenQRcodeRezult()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the result panel on each call.
        _goQRcodeRezult.SetActive(!_goQRcodeRezult.activeSelf);
    }

    public void CloseQRcodeRezult()
    {
        // Closes the panel with no sound, so tab switches can call it silently.
        _goQRcodeRezult.SetActive(false);
    }

    public void OpenQRcodeScanner()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Opening is handed to the scanner component itself, while CloseQRcodeScanner only
        // deactivates the object.
        _goQRcodeScanner.GetComponent<QRcodeScanner>().OpenQRcodeScanner();
    }

    public void CloseQRcodeScanner()
    {
        _goQRcodeScanner.SetActive(false);
    }

    public void SetIncomeFromEditInputFieldIncomeOther()
    {
        // Called after the "other" income field is edited. The parsed text replaces key 0
        // outright; the Dictionary indexer adds the key if it was missing. Totals are then
        // recomputed and saved.
        _clAmountData._AmountIncome[0] = classProcedures.StringToDouble(_inputIncomeOther.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeSalary()
    {
        // Key 1 is paired with the salary field here and in RefreshData. Both places must change
        // together, or the value would show up under another field.
        _clAmountData._AmountIncome[1] = classProcedures.StringToDouble(_inputIncomeSalary.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeSideJob()
    {
        // Keys 2 through 19 follow the same pattern, one setter per field, each replacing its
        // value and recalculating.
        _clAmountData._AmountIncome[2] = classProcedures.StringToDouble(_inputIncomeSideJob.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeBusiness()
    {
        _clAmountData._AmountIncome[3] = classProcedures.StringToDouble(_inputIncomeBusiness.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeShares()
    {
        _clAmountData._AmountIncome[4] = classProcedures.StringToDouble(_inputIncomeShares.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeDeposit()
    {
        _clAmountData._AmountIncome[5] = classProcedures.StringToDouble(_inputIncomeDeposit.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeRent()
    {
        // Key 6, read back into _inputIncomeRent by RefreshData.
        _clAmountData._AmountIncome[6] = classProcedures.StringToDouble(_inputIncomeRent.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeSaleEstate()
    {
        _clAmountData._AmountIncome[7] = classProcedures.StringToDouble(_inputIncomeSaleEstate.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeSellingPersonalItems()
    {
        _clAmountData._AmountIncome[8] = classProcedures.StringToDouble(_inputIncomeSellingPersonalItems.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeScholarships()
    {
        _clAmountData._AmountIncome[9] = classProcedures.StringToDouble(_inputIncomeScholarships.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomePensions()
    {
        // Key 10, read back into _inputIncomePensions by RefreshData.
        _clAmountData._AmountIncome[10] = classProcedures.StringToDouble(_inputIncomePensions.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeBenefits()
    {
        _clAmountData._AmountIncome[11] = classProcedures.StringToDouble(_inputIncomeBenefits.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeAlimony()
    {
        _clAmountData._AmountIncome[12] = classProcedures.StringToDouble(_inputIncomeAlimony.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeHelp()
    {
        _clAmountData._AmountIncome[13] = classProcedures.StringToDouble(_inputIncomeHelp.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomePresents()
    {
        _clAmountData._AmountIncome[14] = classProcedures.StringToDouble(_inputIncomePresents.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomePrizes()
    {
        _clAmountData._AmountIncome[15] = classProcedures.StringToDouble(_inputIncomePrizes.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeTaxRefund()
    {
        _clAmountData._AmountIncome[16] = classProcedures.StringToDouble(_inputIncomeTaxRefund.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeGrants()
    {
        _clAmountData._AmountIncome[17] = classProcedures.StringToDouble(_inputIncomeGrants.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeInheritance()
    {
        _clAmountData._AmountIncome[18] = classProcedures.StringToDouble(_inputIncomeInheritance.text);

        RecalcRezultData();
    }

    public void SetIncomeFromEditInputFieldIncomeAwards()
    {
        // Key 19 is the last income key; RefreshData reads up to 19 as well.
        _clAmountData._AmountIncome[19] = classProcedures.StringToDouble(_inputIncomeAwards.text);

        RecalcRezultData();
    }

    //расчет стоимости Housing
    public void SetCostsFromEditInputFieldCostsHousing(int _num)
    {
        // _num comes from the UI event and is both the dictionary key and the index into
        // _inputCostsHousing. The key is created with 0 before assignment.
        if (!_clAmountData._AmountCostsHousing.ContainsKey(_num))
        {
            _clAmountData._AmountCostsHousing.Add(_num, 0);
        }

        // Replaces rather than adds: typing 450 stores 450 whatever was there before.
        // AddCostsHousing is the path that adds to a stored amount.
        _clAmountData._AmountCostsHousing[_num] = classProcedures.StringToDouble(_inputCostsHousing[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости Nutrition
    public void SetCostsFromEditInputFieldCostsNutrition(int _num)
    {
        // Same replace-and-recalculate pattern for nutrition entries.
        if (!_clAmountData._AmountCostsNutrition.ContainsKey(_num))
        {
            _clAmountData._AmountCostsNutrition.Add(_num, 0);
        }

        _clAmountData._AmountCostsNutrition[_num] = classProcedures.StringToDouble(_inputCostsNutrition[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости CommonDebts
    public void SetCostsFromEditInputFieldCostsCommonDebts(int _num)
    {
        // Same pattern for common-debts entries.
        if (!_clAmountData._AmountCostsCommonDebts.ContainsKey(_num))
        {
            _clAmountData._AmountCostsCommonDebts.Add(_num, 0);
        }

        _clAmountData._AmountCostsCommonDebts[_num] = classProcedures.StringToDouble(_inputCostsCommonDebts[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости Transport
    public void SetCostsFromEditInputFieldCostsTransport(int _num)
    {
        // Same pattern for transport entries.
        if (!_clAmountData._AmountCostsTransport.ContainsKey(_num))
        {
            _clAmountData._AmountCostsTransport.Add(_num, 0);
        }

        _clAmountData._AmountCostsTransport[_num] = classProcedures.StringToDouble(_inputCostsTransport[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости Relaxation
    public void SetCostsFromEditInputFieldCostsRelaxation(int _num)
    {
        // Same pattern for relaxation entries.
        if (!_clAmountData._AmountCostsRelaxation.ContainsKey(_num))
        {
            _clAmountData._AmountCostsRelaxation.Add(_num, 0);
        }

        _clAmountData._AmountCostsRelaxation[_num] = classProcedures.StringToDouble(_inputCostsRelaxation[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости PersonalExpenses
    public void SetCostsFromEditInputFieldCostsPersonalExpenses(int _num)
    {
        // Same pattern for personal-expenses entries.
        if (!_clAmountData._AmountCostsPersonalExpenses.ContainsKey(_num))
        {
            _clAmountData._AmountCostsPersonalExpenses.Add(_num, 0);
        }

        _clAmountData._AmountCostsPersonalExpenses[_num] = classProcedures.StringToDouble(_inputCostsPersonalExpenses[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости Saving
    public void SetCostsFromEditInputFieldCostsSaving(int _num)
    {
        // Same pattern for saving entries.
        if (!_clAmountData._AmountCostsSaving.ContainsKey(_num))
        {
            _clAmountData._AmountCostsSaving.Add(_num, 0);
        }

        _clAmountData._AmountCostsSaving[_num] = classProcedures.StringToDouble(_inputCostsSaving[_num].text);

        RecalcRezultData();
    }

    //расчет стоимости Other
    public void SetCostsFromEditInputFieldCostsOther()
    {
        // Other costs are a single double, so the parsed value overwrites it directly.
        _clAmountData._AmountCostsOther = classProcedures.StringToDouble(_inputCostsOther.text);

        RecalcRezultData();
    }

    //из dropdown Income
    public void SetAddIncome(int _setIncome)
    {
        // Maps the dropdown index to a TypeAddIncome, then stores that type in the static
        // classSpecification._TypeAddIncome. AddIncome later maps the type back to a dictionary
        // key, so the two mappings in classProcedures must agree.
        TypeAddIncome _TypeAddIncome = classProcedures.GetTypeAddIncome(_setIncome);

        _TextHeaderAddIncome.text = classProcedures.GetNameTypeIncome(_TypeAddIncome);

        classSpecification._TypeAddIncome = _TypeAddIncome;

        // Keeps the dropdown in step when this method is called from code rather than from the
        // dropdown itself.
        _DropdownSelectIncome.value = _setIncome;

        // OpenPanelAddIncome sets rather than toggles. This check only avoids a second click sound
        // when the dialog is already open.
        if (!_goPanelAddIncome.activeSelf)
        {
            OpenPanelAddIncome(true);
        }
    }

    //добавляет или вычитает при (_add = false) в зависимости от типа доходов
    public void AddIncome(bool _add = true)
    {
        // The key comes from whatever type SetAddIncome last stored, not from the dropdown's
        // current value.
        int _num = classProcedures.GetNumIncomeFromType(classSpecification._TypeAddIncome);

        double _summ = 0;

        if (!_clAmountData._AmountIncome.ContainsKey(_num))
        {
            _clAmountData._AmountIncome.Add(_num, 0);
        }

        if (_add)
        {
            // Adding accumulates: stored 300 plus an entry of 200 gives 500.
            _clAmountData._AmountIncome[_num] += classProcedures.StringToDouble(_inputAddIncome.text);
        }
        else
        {
            // Subtraction floors at zero: stored 300 minus 500 gives -200, which is stored as 0.
            _summ = _clAmountData._AmountIncome[_num] - classProcedures.StringToDouble(_inputAddIncome.text);

            if(_summ < 0)
            {
                _summ = 0;
            }

            _clAmountData._AmountIncome[_num] = _summ;
        }

        // Recalculates and saves before closing the dialog, so the bottom bar already shows the
        // new total when the dialog closes.
        RecalcRezultData();

        OpenPanelAddIncome(false);
    }

    // расчет статистики
    public void RecalcRezultData()
    {
        // Entry keys index _goPanelIncome directly, so every key stored in _AmountIncome must be a
        // valid panel index.
        double _summIncome = 0;

        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountIncome)
        {
            if (_clAmountData._AmountIncome.ContainsKey(_pair.Key))
            {
                // Nonzero entries show their row and add to the total. An entry cleared to 0 has
                // its row hidden, which removes it from the visible list.
                if (_clAmountData._AmountIncome[_pair.Key] != 0)
                {
                    _goPanelIncome[_pair.Key].SetActive(true);
                    _summIncome += _clAmountData._AmountIncome[_pair.Key];
                }
                else
                {
                    _goPanelIncome[_pair.Key].SetActive(false);
                }
            }
            else
            {
                _goPanelIncome[_pair.Key].SetActive(false);
            }
        }

        // This is the total income for the month. For example, salary 1000 plus rent 250 gives
        // 1250.
        _clAmountData._AmountIncomeAllSumm = _summIncome;



        // Each category sum is reset to 0 before summing, so repeated recalculations do not pile
        // up. Example: housing entries {0: 500, 2: 120} give 620.
        _clAmountData._AmountCostsHousingSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsHousing)
        {
            _clAmountData._AmountCostsHousingSumm += _clAmountData._AmountCostsHousing[_pair.Key];
        }



        // Nutrition sum, rebuilt the same way from its entries.
        _clAmountData._AmountCostsNutritionSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsNutrition)
        {
            _clAmountData._AmountCostsNutritionSumm += _clAmountData._AmountCostsNutrition[_pair.Key];
        }

        // Common-debts sum, rebuilt the same way.
        _clAmountData._AmountCostsCommonDebtsSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsCommonDebts)
        {
            _clAmountData._AmountCostsCommonDebtsSumm += _clAmountData._AmountCostsCommonDebts[_pair.Key];
        }

        // Transport sum, rebuilt the same way.
        _clAmountData._AmountCostsTransportSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsTransport)
        {
            _clAmountData._AmountCostsTransportSumm += _clAmountData._AmountCostsTransport[_pair.Key];
        }

        // Relaxation sum, rebuilt the same way.
        _clAmountData._AmountCostsRelaxationSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsRelaxation)
        {
            _clAmountData._AmountCostsRelaxationSumm += _clAmountData._AmountCostsRelaxation[_pair.Key];
        }

        // Personal-expenses sum, rebuilt the same way.
        _clAmountData._AmountCostsPersonalExpensesSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsPersonalExpenses)
        {
            _clAmountData._AmountCostsPersonalExpensesSumm += _clAmountData._AmountCostsPersonalExpenses[_pair.Key];
        }

        // Saving sum, rebuilt the same way. Its amounts count as costs in the total below.
        _clAmountData._AmountCostsSavingSumm = 0;
        foreach (KeyValuePair<int, double> _pair in _clAmountData._AmountCostsSaving)
        {
            _clAmountData._AmountCostsSavingSumm += _clAmountData._AmountCostsSaving[_pair.Key];
        }



        // Grand cost total is the seven category sums plus the single other amount. Example:
        // housing 620, nutrition 300, other 50 and the rest 0 give 970.
        _clAmountData._AmountCostsAllSumm =
            _clAmountData._AmountCostsCommonDebtsSumm +
            _clAmountData._AmountCostsHousingSumm +
            _clAmountData._AmountCostsNutritionSumm +
            _clAmountData._AmountCostsPersonalExpensesSumm +
            _clAmountData._AmountCostsRelaxationSumm +
            _clAmountData._AmountCostsSavingSumm +
            _clAmountData._AmountCostsTransportSumm +
            _clAmountData._AmountCostsOther;




        // Profit can go negative. Income 1250 with costs 970 gives 280; with costs 1500 it gives
        // -250.
        _clAmountData._AmountProfit = _clAmountData._AmountIncomeAllSumm - _clAmountData._AmountCostsAllSumm;



        // Saving on every recalculation means each edit is persisted right away under the current
        // _date. SetMonth therefore also writes back a month right after loading it.
        SaveAmountData();



        // Runs last, so the screen shows the sums computed just above.
        RefreshData();
    }

    // обновление данных на экране
    private void RefreshData()
    {
        // Income fields are written back from keys 0 to 19; a missing key shows "0". Writing these
        // texts can fire the fields' own change events, depending on how they are wired in the
        // scene.
        if (_clAmountData._AmountIncome.ContainsKey(0)) _inputIncomeOther.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[0]); else _inputIncomeOther.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(1)) _inputIncomeSalary.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[1]); else _inputIncomeSalary.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(2)) _inputIncomeSideJob.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[2]); else _inputIncomeSideJob.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(3)) _inputIncomeBusiness.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[3]); else _inputIncomeBusiness.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(4)) _inputIncomeShares.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[4]); else _inputIncomeShares.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(5)) _inputIncomeDeposit.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[5]); else _inputIncomeDeposit.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(6)) _inputIncomeRent.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[6]); else _inputIncomeRent.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(7)) _inputIncomeSaleEstate.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[7]); else _inputIncomeSaleEstate.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(8)) _inputIncomeSellingPersonalItems.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[8]); else _inputIncomeSellingPersonalItems.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(9)) _inputIncomeScholarships.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[9]); else _inputIncomeScholarships.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(10)) _inputIncomePensions.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[10]); else _inputIncomePensions.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(11)) _inputIncomeBenefits.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[11]); else _inputIncomeBenefits.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(12)) _inputIncomeAlimony.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[12]); else _inputIncomeAlimony.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(13)) _inputIncomeHelp.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[13]); else _inputIncomeHelp.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(14)) _inputIncomePresents.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[14]); else _inputIncomePresents.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(15)) _inputIncomePrizes.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[15]); else _inputIncomePrizes.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(16)) _inputIncomeTaxRefund.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[16]); else _inputIncomeTaxRefund.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(17)) _inputIncomeGrants.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[17]); else _inputIncomeGrants.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(18)) _inputIncomeInheritance.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[18]); else _inputIncomeInheritance.text = "0";
        if (_clAmountData._AmountIncome.ContainsKey(19)) _inputIncomeAwards.text = classProcedures.FormatDouble(_clAmountData._AmountIncome[19]); else _inputIncomeAwards.text = "0";

        // Category total first, then each entry field by array index. Keys beyond the array length
        // still count in the sum but have no field to show them.
        _TextAmountCostsHousingSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsHousingSumm);
        for (int i = 0; i < _inputCostsHousing.Length; i++)
        {
            if (_clAmountData._AmountCostsHousing.ContainsKey(i))
            {
                _inputCostsHousing[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsHousing[i]);
            }
            else
            {
                _inputCostsHousing[i].text = "0";
            }
        }

        // Nutrition total and entry fields, written the same way.
        _TextAmountCostsNutritionSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsNutritionSumm);
        for (int i = 0; i < _inputCostsNutrition.Length; i++)
        {
            if (_clAmountData._AmountCostsNutrition.ContainsKey(i))
            {
                _inputCostsNutrition[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsNutrition[i]);
            }
            else
            {
                _inputCostsNutrition[i].text = "0";
            }
        }

        // Common-debts total and entry fields, written the same way.
        _TextAmountCostsCommonDebtsSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsCommonDebtsSumm);
        for (int i = 0; i < _inputCostsCommonDebts.Length; i++)
        {
            if (_clAmountData._AmountCostsCommonDebts.ContainsKey(i))
            {
                _inputCostsCommonDebts[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsCommonDebts[i]);
            }
            else
            {
                _inputCostsCommonDebts[i].text = "0";
            }
        }

        // Transport total and entry fields, written the same way.
        _TextAmountCostsTransportSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsTransportSumm);
        for (int i = 0; i < _inputCostsTransport.Length; i++)
        {
            if (_clAmountData._AmountCostsTransport.ContainsKey(i))
            {
                _inputCostsTransport[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsTransport[i]);
            }
            else
            {
                _inputCostsTransport[i].text = "0";
            }
        }

        // Relaxation total and entry fields, written the same way.
        _TextAmountCostsRelaxationSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsRelaxationSumm);
        for (int i = 0; i < _inputCostsRelaxation.Length; i++)
        {
            if (_clAmountData._AmountCostsRelaxation.ContainsKey(i))
            {
                _inputCostsRelaxation[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsRelaxation[i]);
            }
            else
            {
                _inputCostsRelaxation[i].text = "0";
            }
        }

        // Personal-expenses total and entry fields, written the same way.
        _TextAmountCostsPersonalExpensesSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsPersonalExpensesSumm);
        for (int i = 0; i < _inputCostsPersonalExpenses.Length; i++)
        {
            if (_clAmountData._AmountCostsPersonalExpenses.ContainsKey(i))
            {
                _inputCostsPersonalExpenses[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsPersonalExpenses[i]);
            }
            else
            {
                _inputCostsPersonalExpenses[i].text = "0";
            }
        }

        // Saving total and entry fields, written the same way.
        _TextAmountCostsSavingSumm.text = classProcedures.FormatDouble(_clAmountData._AmountCostsSavingSumm);
        for (int i = 0; i < _inputCostsSaving.Length; i++)
        {
            if (_clAmountData._AmountCostsSaving.ContainsKey(i))
            {
                _inputCostsSaving[i].text = classProcedures.FormatDouble(_clAmountData._AmountCostsSaving[i]);
            }
            else
            {
                _inputCostsSaving[i].text = "0";
            }
        }

        // The other-costs field is written only when it is assigned.
        if(_inputCostsOther != null)
        {
            _inputCostsOther.text = classProcedures.FormatDouble(_clAmountData._AmountCostsOther);
        }
        

        // Bottom bar totals are rewritten on every refresh, changed or not.
        _TextIncomeSummDownMenu.text = classProcedures.FormatDouble(_clAmountData._AmountIncomeAllSumm);
        _TextCostsSummDownMenu.text = classProcedures.FormatDouble(_clAmountData._AmountCostsAllSumm);
        _TextProfitSummDownMenu.text = classProcedures.FormatDouble(_clAmountData._AmountProfit);

        // Deactivating and reactivating the text object restarts whatever reacts to being enabled.
        // Only totals that changed since the last refresh are re-triggered, so unchanged ones stay
        // still.
        if (_IncomeSummDownMenuOLD != _clAmountData._AmountIncomeAllSumm)
        {
            _TextIncomeSummDownMenu.gameObject.SetActive(false);
            _TextIncomeSummDownMenu.gameObject.SetActive(true);
        }

        if (_CostsSummDownMenuOLD != _clAmountData._AmountCostsAllSumm)
        {
            _TextCostsSummDownMenu.gameObject.SetActive(false);
            _TextCostsSummDownMenu.gameObject.SetActive(true);
        }

        if (_ProfitSummDownOLD != _clAmountData._AmountProfit)
        {
            _TextProfitSummDownMenu.gameObject.SetActive(false);
            _TextProfitSummDownMenu.gameObject.SetActive(true);
        }

        // Remembered for the comparison in the next refresh.
        _IncomeSummDownMenuOLD = _clAmountData._AmountIncomeAllSumm;
        _CostsSummDownMenuOLD = _clAmountData._AmountCostsAllSumm;
        _ProfitSummDownOLD = _clAmountData._AmountProfit;

    }

    //при нажатии на поле ввода заработной платы открывается системная клавиатура
    public void InputFieldIncomeSalaryKeyboard()
    {
        // Opens the system number pad prefilled with the field's text. The arguments turn
        // autocorrection off, keep it single-line and set secure input. The returned keyboard
        // object is not kept.
        TouchScreenKeyboard.Open(_inputIncomeSalary.text, TouchScreenKeyboardType.NumberPad, false, false, true);
    }

    //при нажатии на поле ввода банковского вклада открывается системная клавиатура
    public void InputFieldIncomeDepositKeyboard()
    {
        // Same number-pad call for the deposit field.
        TouchScreenKeyboard.Open(_inputIncomeDeposit.text, TouchScreenKeyboardType.NumberPad, false, false, true);
    }

    //при нажатии на поле ввода подработки открывается системная клавиатура
    public void InputFieldIncomeSideJobKeyboard()
    {
        // Same number-pad call for the side-job field.
        TouchScreenKeyboard.Open(_inputIncomeSideJob.text, TouchScreenKeyboardType.NumberPad, false, false, true);
    }

    //при нажатии на поле ввода подарка открывается системная клавиатура
    public void InputFieldIncomePresentsKeyboard()
    {
        // Same number-pad call for the presents field.
        TouchScreenKeyboard.Open(_inputIncomePresents.text, TouchScreenKeyboardType.NumberPad, false, false, true);
    }

    //при нажатии на поле ввода прочего дохода открывается системная клавиатура
    public void InputFieldIncomeOtherKeyboard()
    {
        // Same number-pad call for the other-income field. Only five income fields have such a
        // handler here.
        TouchScreenKeyboard.Open(_inputIncomeOther.text, TouchScreenKeyboardType.NumberPad, false, false, true);
    }

    //смена месяца
    public void SetMonth(DateTime _dt)
    {
        // _date must be set before RecalcRezultData, because its save uses the field.
        // LoadAmountData gets the date explicitly.
        _date = _dt;

        // The month label is updated before loading, so it already names the new month.
        _TextMonthData.text = classProcedures.GetDateMMYYYY(_date);

        SaveLoadFile.LoadAmountData(_date);

        // Rebuilds the sums and the UI from the loaded data, and saves them back under the new
        // month.
        RecalcRezultData();

        // Redraws the carry-over toggles from the loaded flags, after the load so they match the
        // new month.
        GetIncomeNextMonth();

        // If the invoice view is open, reopens whichever list it was showing, so it reflects the
        // newly loaded month.
        if (_goViewInvoice.activeSelf)
        {
            ViewInvoice _ViewInvoice = _goViewInvoice.GetComponent<ViewInvoice>();

            if (_ViewInvoice != null)
            {
                if (_ViewInvoice.GetActiveInvoiceIncome())
                {
                    _ViewInvoice.OpenViewInvoiceIncome();
                }
                else
                {
                    _ViewInvoice.OpenViewInvoiceCosts();
                }
            }
            else
            {
                // A missing ViewInvoice component is reported both to the Unity console and to the
                // Logs singleton.
                Debug.LogError("ERROR!!! Не найден скрипт ViewInvoice");
                Logs._Logs.AddLogs("ERROR!!! Не найден скрипт ViewInvoice");
            }
        }

        // Sets the "save file exists" flag on the month label's Animator.
        PlayAnimationExistMonth();
    }

    //следующий месяц
    public void NextMonth()
    {
        // Asks SaveLoadFile whether the month after _date has saved data; true selects the forward
        // direction. With no data, it plays the stop sound and the does-not-exist animation, and
        // shows the create prompt unless the invoice view is open.
        if (!SaveLoadFile.CheckSaveNextMonth(_date, true))
        {
            AudioManager._AudioManager.onPlaySoundButtonsStop();

            PlayAnimationDontExistMonth();

            if (!_goViewInvoice.activeSelf)
            {
                OpenCreateNextMonthYesNo();
            }
        }
        else
        {
            AudioManager._AudioManager.onPlaySoundButtonsClick();

            // Only on this path does the month actually change. Statistics are then rebuilt from
            // the newly loaded _clAmountData.
            DateTime _dt = _date.AddMonths(1);

            SetMonth(_dt);

            _Statistics.RecalcStatistics(_clAmountData);
        }

        // Runs on both paths, whether or not the month changed.
        _Statistics.SetBoolViewAllStatistics(false);
    }

    //предыдущий месяц
    public void BackMonth()
    {
        // Mirror of NextMonth for the previous month: false asks about the month before _date, and
        // the prompt is opened in the backward direction.
        if (!SaveLoadFile.CheckSaveNextMonth(_date, false))
        {
            AudioManager._AudioManager.onPlaySoundButtonsStop();

            PlayAnimationDontExistMonth();

            if (!_goViewInvoice.activeSelf)
            {
                OpenCreateNextMonthYesNo(false);
            }
        }
        else
        {
            AudioManager._AudioManager.onPlaySoundButtonsClick();

            // Steps back one month. AddMonths handles the year boundary, so the first month goes
            // to the last month of the prior year.
            DateTime _dt = _date.AddMonths(-1);

            SetMonth(_dt);

            _Statistics.RecalcStatistics(_clAmountData);
        }

        // Runs on both paths, like in NextMonth.
        _Statistics.SetBoolViewAllStatistics(false);
    }

    //создать следующий месяц
    public void OpenCreateNextMonthYesNo(bool _nextMonth = true)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Stored for ClickCreateNextMonth, which builds the target month from the same direction.
        _bNextMonth = _nextMonth;

        DateTime _dateCreate = _date;

        // Target month for the title: with _date in the fifth month, false names the fourth and
        // true names the sixth.
        if (_bNextMonth)
        {
            _dateCreate = _date.AddMonths(1);
        }
        else
        {
            _dateCreate = _date.AddMonths(-1);
        }

        // Title is the localized question followed by the target month on a new line.
        _TextTitleCreateNextMonth.text = LocalizationText.GetText("CreateNextMonth?") + "\n";
        _TextTitleCreateNextMonth.text += classProcedures.GetDateMMYYYY(_dateCreate);

        // Toggles, so a second call while open closes the prompt without any change.
        _goPanelCreateNextMonth.SetActive(!_goPanelCreateNextMonth.activeSelf);
    }

    //подтверждение создания следующего месяца положительно
    public void ClickCreateNextMonth()
    {
        // Confirms the prompt. The target month is rebuilt from _date and _bNextMonth, then loaded
        // through SetMonth, whose recalculation saves data under that month.
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        if (_bNextMonth)
        {
            DateTime _dt = _date.AddMonths(1);
            SetMonth(_dt);
        }
        else
        {
            DateTime _dt = _date.AddMonths(-1);
            SetMonth(_dt);
        }

        // Toggles the prompt shut, since it was open when the user confirmed.
        _goPanelCreateNextMonth.SetActive(!_goPanelCreateNextMonth.activeSelf);
    }

    //анимации
    private void PlayAnimationExistMonth()
    {
        // Looks up the Animator on the month label each time; if it has none, nothing happens.
        Animator _animator = _TextMonthData.GetComponent<Animator>();

        if (_animator != null)
        {
            _animator.SetBool("PlayExistSaveFile", true);
        }
    }

    private void PlayAnimationDontExistMonth()
    {
        // Sets the "no save file" flag on the same Animator, used when a month step is refused.
        Animator _animator = _TextMonthData.GetComponent<Animator>();

        if (_animator != null)
        {
            _animator.SetBool("PlayDontExistSaveFile", true);
        }
    }

    //сохранение данных
    public void SaveAmountData()
    {
        // Writes the whole current data object under _date. RecalcRezultData and the carry-over
        // toggles call it.
        SaveLoadFile.SaveAmountData(_date, _clAmountData);
    }

    //нажатие на кнопку перенести запись на следующий месяц
    public void ClickIncomeNextMonth(int _num)
    {
        // Toggles the carry-over flag for income entry _num. A missing key counts as false, so the
        // first click stores true.
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        bool _val = false;

        if(_clAmountData._AmountIncomeNextMonth.ContainsKey(_num))
        {
            _val = _clAmountData._AmountIncomeNextMonth[_num];

            _clAmountData._AmountIncomeNextMonth[_num] = !_val;
        }
        else
        {
            _clAmountData._AmountIncomeNextMonth.Add(_num, !_val);
        }

        // After this flip, _val holds the new state, which picks the sprite below.
        _val = !_val;

        if (_val)
        {
            _buttonIncomeNextMonth[_num].GetComponent<Image>().sprite = _spriteIncomeNextMonthYes;
        }
        else
        {
            _buttonIncomeNextMonth[_num].GetComponent<Image>().sprite = _spriteIncomeNextMonthNo;
        }

        // Saves directly without recalculating, since flags do not change any sum.
        SaveAmountData();
    }

    //нажатие на кнопку перенести запись на следующий месяц
    public void ClickCostsHousingNextMonth(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        bool _val = false;

        // Loaded data may lack the housing flag dictionary, so it is created here on first use.
        if (_clAmountData._AmountCostsHousingNextMonth == null)
        {
            _clAmountData._AmountCostsHousingNextMonth = new Dictionary<int, bool>();
        }

        if(_clAmountData._AmountCostsHousingNextMonth.ContainsKey(_num))
        {
            _val = _clAmountData._AmountCostsHousingNextMonth[_num];

            _clAmountData._AmountCostsHousingNextMonth[_num] = !_val;
        }
        else
        {
            // As with income, a first click on an entry with no stored flag stores true.
            _clAmountData._AmountCostsHousingNextMonth.Add(_num, !_val);
        }

        _val = !_val;

        if (_val)
        {
            // Housing toggles reuse the income sprites.
            _buttonCostsHousingNextMonth[_num].GetComponent<Image>().sprite = _spriteIncomeNextMonthYes;
        }
        else
        {
            _buttonCostsHousingNextMonth[_num].GetComponent<Image>().sprite = _spriteIncomeNextMonthNo;
        }

        // Saved immediately, like the income toggle.
        SaveAmountData();
    }

    //нажатие на кнопку перенести данные на другой месяц
    public void ClickSetTransferAmountNextMonth(string _string)
    {
        // _string carries the category and the entry as integers joined by any of - , ; or |. For
        // example, "2-5" gives type 2 and entry 5.
        int _type = -1;
        int _num = -1;

        char[] _separator = new char[4] { '-', ',', ';', '|' };

        string[] _substrings = _string.Split(_separator);

        List<int> _lstNum = new List<int>();

        foreach(var s in _substrings)
        {
            int _val = 0;

            // Pieces that do not parse as integers are skipped, so stray text between separators
            // is ignored.
            if (Int32.TryParse(s, out _val))
            {
                _lstNum.Add(_val);
            }
        }

        // When at most two numbers were found, the first is the category and the second the entry.
        // With more than two, both stay -1.
        if (_lstNum.Count <= 2)
        {
            _type = _lstNum[0];
            _num = _lstNum[1];
        }

        // The parsed pair is kept in fields for ClickTransferAmountNextMonth, which runs when the
        // user confirms.
        _TransferTypeAmount = (TransferTypeAmount)_type;
        _TransferNumValue = _num;

        // Prefills the dialog with the entry's amount in the current month, as looked up by
        // classProcedures for that category and index.
        double _summ = classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _TransferNumValue, _clAmountData);

        _InputFieldTransferAmountNextMonth.text = classProcedures.FormatDouble(_summ);

        _TextTypeTransferAmountNextMonth.text = LocalizationText.GetText("TransferAmountNextMonth");
        // The prompt names the target month, always one month after _date.
        _TextTypeTransferAmountNextMonth.text += "\n" + classProcedures.GetDateMMYYYY(_date.AddMonths(1));

        _TextTypeTransferAmountNextMonth.text += "\n" + classProcedures.GetNameTransferAmountNextMonth(_TransferTypeAmount, _TransferNumValue);

        // Opens the dialog by toggling it, so it must be closed at this point.
        OpenPanelTransferAmountNextMonth();
    }

    public void OpenPanelTransferAmountNextMonth()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles only when the panel is assigned; the click sound plays either way.
        if (_goPanelTransferAmountNextMonth != null)
        {
            _goPanelTransferAmountNextMonth.SetActive(!_goPanelTransferAmountNextMonth.activeSelf);
        }
    }

    //функция перенести данные на определенный месяц и сохранить их
    public void ClickTransferAmountNextMonth()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Target is always the month after _date. Its data comes from SaveLoadFile.GetAmountData,
        // not from _clAmountData, so the shown month is not changed.
        DateTime _dt = _date.AddMonths(1);

        SaveLoadFile.clAmountData _AmountData = SaveLoadFile.GetAmountData(_dt);

        // Uses the field's current text, so an edit made in the dialog overrides the prefilled
        // amount.
        double _summ = classProcedures.StringToDouble(_InputFieldTransferAmountNextMonth.text);

        switch (_TransferTypeAmount)
        {
            case TransferTypeAmount.Income:

                // The entry is written only when its index is no greater than the member count of
                // the matching enum. The value replaces any amount already there: next month's 200
                // becomes 450 when 450 is transferred.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeAddIncome)).Length)
                {
                    if(!_AmountData._AmountIncome.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountIncome.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountIncome[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsHousing:

                // Housing transfer, with the same bound check and replace-not-add rule.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsHousing)).Length)
                {
                    if (!_AmountData._AmountCostsHousing.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsHousing.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsHousing[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsNutrition:

                // Nutrition transfer, with the same rule.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsNutrition)).Length)
                {
                    if (!_AmountData._AmountCostsNutrition.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsNutrition.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsNutrition[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsCommonDebts:

                // Common-debts transfer, with the same rule.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsCommonDebts)).Length)
                {
                    if (!_AmountData._AmountCostsCommonDebts.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsCommonDebts.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsCommonDebts[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsTransport:

                // Transport transfer, with the same rule.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsTransport)).Length)
                {
                    if (!_AmountData._AmountCostsTransport.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsTransport.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsTransport[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsRelaxation:

                // Relaxation transfer, with the same rule.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsRelaxation)).Length)
                {
                    if (!_AmountData._AmountCostsRelaxation.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsRelaxation.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsRelaxation[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsPersonalExpenses:

                // Personal-expenses transfer, with the same rule.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length)
                {
                    if (!_AmountData._AmountCostsPersonalExpenses.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsPersonalExpenses.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsPersonalExpenses[_TransferNumValue] = _summ;

                }

                break;

            case TransferTypeAmount.CostsSaving:

                // Saving transfer, with the same rule. Other costs have no case, so a type outside
                // these eight writes nothing.
                if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsSaving)).Length)
                {
                    if (!_AmountData._AmountCostsSaving.ContainsKey(_TransferNumValue))
                    {
                        _AmountData._AmountCostsSaving.Add(_TransferNumValue, _summ);
                    }

                    _AmountData._AmountCostsSaving[_TransferNumValue] = _summ;

                }

                break;

        }

        // Saves next month's data even when no case matched, then toggles the dialog shut.
        SaveLoadFile.SaveAmountData(_dt, _AmountData);

        OpenPanelTransferAmountNextMonth();
    }

    //при загрузке данных проставляет птички при переносе
    public void GetIncomeNextMonth()
    {
        // Redraws the carry-over toggles after a load. Every button is first reset to "no", then
        // flagged keys are set, so toggles from the previous month do not linger.
        bool _val = false;

        for (int i = 0; i < _buttonIncomeNextMonth.Length; i++)
        {
            _buttonIncomeNextMonth[i].GetComponent<Image>().sprite = _spriteIncomeNextMonthNo;
        }

        // Loaded data may lack this dictionary. Creating it here means ClickIncomeNextMonth finds
        // it after any SetMonth.
        if (_clAmountData._AmountIncomeNextMonth == null)
        {
            _clAmountData._AmountIncomeNextMonth = new Dictionary<int, bool>();
        }

        foreach (KeyValuePair<int, bool> _pair in _clAmountData._AmountIncomeNextMonth)
        {
            if(_clAmountData._AmountIncomeNextMonth.ContainsKey(_pair.Key))
            {
                _val = _clAmountData._AmountIncomeNextMonth[_pair.Key];

                if (_val)
                {
                    // Flag keys index the button array directly, so each stored key must have a
                    // matching button.
                    _buttonIncomeNextMonth[_pair.Key].GetComponent<Image>().sprite = _spriteIncomeNextMonthYes;
                }
                else
                {
                    _buttonIncomeNextMonth[_pair.Key].GetComponent<Image>().sprite = _spriteIncomeNextMonthNo;
                }
            }
        }


        // Same reset-then-apply pass for the housing toggles.
        for (int i = 0; i < _buttonCostsHousingNextMonth.Length; i++)
        {
            _buttonCostsHousingNextMonth[i].GetComponent<Image>().sprite = _spriteIncomeNextMonthNo;
        }

        // Created on demand for the same reason as the income flags.
        if (_clAmountData._AmountCostsHousingNextMonth == null)
        {
            _clAmountData._AmountCostsHousingNextMonth = new Dictionary<int, bool>();
        }

        foreach (KeyValuePair<int, bool> _pair in _clAmountData._AmountCostsHousingNextMonth)
        {
            if (_clAmountData._AmountCostsHousingNextMonth.ContainsKey(_pair.Key))
            {
                _val = _clAmountData._AmountCostsHousingNextMonth[_pair.Key];

                if (_val)
                {
                    _buttonCostsHousingNextMonth[_pair.Key].GetComponent<Image>().sprite = _spriteIncomeNextMonthYes;
                }
                else
                {
                    _buttonCostsHousingNextMonth[_pair.Key].GetComponent<Image>().sprite = _spriteIncomeNextMonthNo;
                }
            }
        }

    }

    //открывает панель расходов домашних
    public void OpenPanelCostsHousing()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the housing entries panel.
        _goPanelCostsHousing.SetActive(!_goPanelCostsHousing.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsHousing(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects entry _num before toggling, because AddCostsHousing uses the dropdown's value
        // as the dictionary key.
        _DropdownSelectCostsHousing.value = _num;

        _goPanelAddCostsHousing.SetActive(!_goPanelAddCostsHousing.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsHousing(bool _value)
    {
        // Adds or subtracts the dialog amount for the selected housing entry. In both branches the
        // key is created with 0 first.
        if (_value)
        {
            if (!_clAmountData._AmountCostsHousing.ContainsKey(_DropdownSelectCostsHousing.value))
            {
                _clAmountData._AmountCostsHousing.Add(_DropdownSelectCostsHousing.value, 0);
            }
            _clAmountData._AmountCostsHousing[_DropdownSelectCostsHousing.value] += classProcedures.StringToDouble(_inputAddCostsHousing.text);
        }
        else
        {
            if (!_clAmountData._AmountCostsHousing.ContainsKey(_DropdownSelectCostsHousing.value))
            {
                _clAmountData._AmountCostsHousing.Add(_DropdownSelectCostsHousing.value, 0);
            }
            _clAmountData._AmountCostsHousing[_DropdownSelectCostsHousing.value] -= classProcedures.StringToDouble(_inputAddCostsHousing.text);

            // Subtraction floors at zero: 120 minus 200 gives 0.
            if(_clAmountData._AmountCostsHousing[_DropdownSelectCostsHousing.value] < 0)
            {
                _clAmountData._AmountCostsHousing[_DropdownSelectCostsHousing.value] = 0;
            }
        }

        // Recalculates and saves before the dialog closes.
        RecalcRezultData();

        // Closes through the toggling opener, which also resets the dropdown to entry 0 and plays
        // the click sound.
        OpenPanelAddCostsHousing(0);
    }

    //Nutrition--------------------------------------------------

    //открывает панель расходов домашних
    public void OpenPanelCostsNutrition()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the nutrition entries panel.
        _goPanelCostsNutrition.SetActive(!_goPanelCostsNutrition.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsNutrition(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects the nutrition entry that AddCostsNutrition will change.
        _DropdownSelectCostsNutrition.value = _num;

        _goPanelAddCostsNutrition.SetActive(!_goPanelAddCostsNutrition.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsNutrition(bool _value)
    {
        // Same add-or-subtract rule as housing, with a floor at zero, applied to the nutrition
        // entry selected in the dropdown.
        if (_value)
        {
            if(!_clAmountData._AmountCostsNutrition.ContainsKey(_DropdownSelectCostsNutrition.value))
            {
                _clAmountData._AmountCostsNutrition.Add(_DropdownSelectCostsNutrition.value, 0);
            }
            _clAmountData._AmountCostsNutrition[_DropdownSelectCostsNutrition.value] += classProcedures.StringToDouble(_inputAddCostsNutrition.text);
        }
        else
        {
            if(!_clAmountData._AmountCostsNutrition.ContainsKey(_DropdownSelectCostsNutrition.value))
            {
                _clAmountData._AmountCostsNutrition.Add(_DropdownSelectCostsNutrition.value, 0);
            }
            _clAmountData._AmountCostsNutrition[_DropdownSelectCostsNutrition.value] -= classProcedures.StringToDouble(_inputAddCostsNutrition.text);

            if(_clAmountData._AmountCostsNutrition[_DropdownSelectCostsNutrition.value] < 0)
            {
                _clAmountData._AmountCostsNutrition[_DropdownSelectCostsNutrition.value] = 0;
            }
        }

        RecalcRezultData();

        // Toggles the dialog shut and resets its dropdown to entry 0.
        OpenPanelAddCostsNutrition(0);
    }

    //CommonDebts--------------------------------------------

    //открывает панель расходов домашних
    public void OpenPanelCostsCommonDebts()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the common-debts entries panel.
        _goPanelCostsCommonDebts.SetActive(!_goPanelCostsCommonDebts.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsCommonDebts(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects the common-debts entry for AddCostsCommonDebts.
        _DropdownSelectCostsCommonDebts.value = _num;

        _goPanelAddCostsCommonDebts.SetActive(!_goPanelAddCostsCommonDebts.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsCommonDebts(bool _value)
    {
        // Adds or subtracts for the selected common-debts entry; a subtraction below zero is
        // stored as 0.
        if (_value)
        {
            if(!_clAmountData._AmountCostsCommonDebts.ContainsKey(_DropdownSelectCostsCommonDebts.value))
            {
                _clAmountData._AmountCostsCommonDebts.Add(_DropdownSelectCostsCommonDebts.value, 0);
            }
            _clAmountData._AmountCostsCommonDebts[_DropdownSelectCostsCommonDebts.value] += classProcedures.StringToDouble(_inputAddCostsCommonDebts.text);
        }
        else
        {
            if(!_clAmountData._AmountCostsCommonDebts.ContainsKey(_DropdownSelectCostsCommonDebts.value))
            {
                _clAmountData._AmountCostsCommonDebts.Add(_DropdownSelectCostsCommonDebts.value, 0);
            }
            _clAmountData._AmountCostsCommonDebts[_DropdownSelectCostsCommonDebts.value] -= classProcedures.StringToDouble(_inputAddCostsCommonDebts.text);

            if(_clAmountData._AmountCostsCommonDebts[_DropdownSelectCostsCommonDebts.value] < 0)
            {
                _clAmountData._AmountCostsCommonDebts[_DropdownSelectCostsCommonDebts.value] = 0;
            }
        }

        RecalcRezultData();

        // Closes the dialog and resets its dropdown to entry 0.
        OpenPanelAddCostsCommonDebts(0);
    }

    //Transport--------------------------------------

    //открывает панель расходов домашних
    public void OpenPanelCostsTransport()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the transport entries panel.
        _goPanelCostsTransport.SetActive(!_goPanelCostsTransport.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsTransport(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects the transport entry for AddCostsTransport.
        _DropdownSelectCostsTransport.value = _num;

        _goPanelAddCostsTransport.SetActive(!_goPanelAddCostsTransport.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsTransport(bool _value)
    {
        // Adds or subtracts for the selected transport entry, with the same zero floor.
        if (_value)
        {
            if(!_clAmountData._AmountCostsTransport.ContainsKey(_DropdownSelectCostsTransport.value))
            {
                _clAmountData._AmountCostsTransport.Add(_DropdownSelectCostsTransport.value, 0);
            }
            _clAmountData._AmountCostsTransport[_DropdownSelectCostsTransport.value] += classProcedures.StringToDouble(_inputAddCostsTransport.text);
        }
        else
        {
            if(!_clAmountData._AmountCostsTransport.ContainsKey(_DropdownSelectCostsTransport.value))
            {
                _clAmountData._AmountCostsTransport.Add(_DropdownSelectCostsTransport.value, 0);
            }
            _clAmountData._AmountCostsTransport[_DropdownSelectCostsTransport.value] -= classProcedures.StringToDouble(_inputAddCostsTransport.text);

            if(_clAmountData._AmountCostsTransport[_DropdownSelectCostsTransport.value] < 0)
            {
                _clAmountData._AmountCostsTransport[_DropdownSelectCostsTransport.value] = 0;
            }
        }

        RecalcRezultData();

        // Closes the dialog and resets its dropdown to entry 0.
        OpenPanelAddCostsTransport(0);
    }

    //Relaxation------------------------------

    //открывает панель расходов домашних
    public void OpenPanelCostsRelaxation()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the relaxation entries panel.
        _goPanelCostsRelaxation.SetActive(!_goPanelCostsRelaxation.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsRelaxation(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects the relaxation entry for AddCostsRelaxation.
        _DropdownSelectCostsRelaxation.value = _num;

        _goPanelAddCostsRelaxation.SetActive(!_goPanelAddCostsRelaxation.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsRelaxation(bool _value)
    {
        // Adds or subtracts for the selected relaxation entry, with the same zero floor.
        if (_value)
        {
            if(!_clAmountData._AmountCostsRelaxation.ContainsKey(_DropdownSelectCostsRelaxation.value))
            {
                _clAmountData._AmountCostsRelaxation.Add(_DropdownSelectCostsRelaxation.value, 0);
            }
            _clAmountData._AmountCostsRelaxation[_DropdownSelectCostsRelaxation.value] += classProcedures.StringToDouble(_inputAddCostsRelaxation.text);
        }
        else
        {
            if(!_clAmountData._AmountCostsRelaxation.ContainsKey(_DropdownSelectCostsRelaxation.value))
            {
                _clAmountData._AmountCostsRelaxation.Add(_DropdownSelectCostsRelaxation.value, 0);
            }
            _clAmountData._AmountCostsRelaxation[_DropdownSelectCostsRelaxation.value] -= classProcedures.StringToDouble(_inputAddCostsRelaxation.text);

            if(_clAmountData._AmountCostsRelaxation[_DropdownSelectCostsRelaxation.value] < 0)
            {
                _clAmountData._AmountCostsRelaxation[_DropdownSelectCostsRelaxation.value] = 0;
            }
        }

        RecalcRezultData();

        // Closes the dialog and resets its dropdown to entry 0.
        OpenPanelAddCostsRelaxation(0);
    }

    //PersonalExpenses-------------------

    //открывает панель расходов домашних
    public void OpenPanelCostsPersonalExpenses()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the personal-expenses entries panel.
        _goPanelCostsPersonalExpenses.SetActive(!_goPanelCostsPersonalExpenses.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsPersonalExpenses(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects the personal-expenses entry for AddCostsPersonalExpenses.
        _DropdownSelectCostsPersonalExpenses.value = _num;

        _goPanelAddCostsPersonalExpenses.SetActive(!_goPanelAddCostsPersonalExpenses.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsPersonalExpenses(bool _value)
    {
        // Adds or subtracts for the selected personal-expenses entry, with the same zero floor.
        if (_value)
        {
            if(!_clAmountData._AmountCostsPersonalExpenses.ContainsKey(_DropdownSelectCostsPersonalExpenses.value))
            {
                _clAmountData._AmountCostsPersonalExpenses.Add(_DropdownSelectCostsPersonalExpenses.value, 0);
            }
            _clAmountData._AmountCostsPersonalExpenses[_DropdownSelectCostsPersonalExpenses.value] += classProcedures.StringToDouble(_inputAddCostsPersonalExpenses.text);
        }
        else
        {
            if(!_clAmountData._AmountCostsPersonalExpenses.ContainsKey(_DropdownSelectCostsPersonalExpenses.value))
            {
                _clAmountData._AmountCostsPersonalExpenses.Add(_DropdownSelectCostsPersonalExpenses.value, 0);
            }
            _clAmountData._AmountCostsPersonalExpenses[_DropdownSelectCostsPersonalExpenses.value] -= classProcedures.StringToDouble(_inputAddCostsPersonalExpenses.text);

            if(_clAmountData._AmountCostsPersonalExpenses[_DropdownSelectCostsPersonalExpenses.value] < 0)
            {
                _clAmountData._AmountCostsPersonalExpenses[_DropdownSelectCostsPersonalExpenses.value] = 0;
            }
        }

        RecalcRezultData();

        // Closes the dialog and resets its dropdown to entry 0.
        OpenPanelAddCostsPersonalExpenses(0);
    }

    //Saving------------------------------------------

    //открывает панель расходов домашних
    public void OpenPanelCostsSaving()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the saving entries panel.
        _goPanelCostsSaving.SetActive(!_goPanelCostsSaving.activeSelf);
    }

    //открывает панель добавления расходов домашних
    public void OpenPanelAddCostsSaving(int _num)
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Preselects the saving entry for AddCostsSaving.
        _DropdownSelectCostsSaving.value = _num;

        _goPanelAddCostsSaving.SetActive(!_goPanelAddCostsSaving.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsSaving(bool _value)
    {
        // Adds or subtracts for the selected saving entry, with the same zero floor.
        if (_value)
        {
            if(!_clAmountData._AmountCostsSaving.ContainsKey(_DropdownSelectCostsSaving.value))
            {
                _clAmountData._AmountCostsSaving.Add(_DropdownSelectCostsSaving.value, 0);
            }
            _clAmountData._AmountCostsSaving[_DropdownSelectCostsSaving.value] += classProcedures.StringToDouble(_inputAddCostsSaving.text);
        }
        else
        {
            if(!_clAmountData._AmountCostsSaving.ContainsKey(_DropdownSelectCostsSaving.value))
            {
                _clAmountData._AmountCostsSaving.Add(_DropdownSelectCostsSaving.value, 0);
            }
            _clAmountData._AmountCostsSaving[_DropdownSelectCostsSaving.value] -= classProcedures.StringToDouble(_inputAddCostsSaving.text);

            if(_clAmountData._AmountCostsSaving[_DropdownSelectCostsSaving.value] < 0)
            {
                _clAmountData._AmountCostsSaving[_DropdownSelectCostsSaving.value] = 0;
            }
        }

        RecalcRezultData();

        // Closes the dialog and resets its dropdown to entry 0.
        OpenPanelAddCostsSaving(0);
    }

    //Other-------------------------------

    //открывает панель добавления расходов
    public void OpenPanelAddCostsOther()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        // Toggles the other-costs dialog. It has no dropdown, since there is only one value.
        _goPanelAddCostsOther.SetActive(!_goPanelAddCostsOther.activeSelf);
    }

    //добавление или вычитание суммы расходов
    public void AddCostsOther(bool _value)
    {
        // Adds to or subtracts from the single other-costs value. Example: 80 minus 100 is stored
        // as 0.
        if (_value)
        {
            _clAmountData._AmountCostsOther += classProcedures.StringToDouble(_inputAddCostsOther.text);
        }
        else
        {
            _clAmountData._AmountCostsOther -= classProcedures.StringToDouble(_inputAddCostsOther.text);

            if(_clAmountData._AmountCostsOther < 0)
            {
                _clAmountData._AmountCostsOther = 0;
            }
        }

        RecalcRezultData();

        // Toggles the dialog shut after recalculating.
        OpenPanelAddCostsOther();
    }

    //обновляет данные при смене языка
    public void Localization()
    {
        // Rewrites every fixed label from LocalizationText. Calling it again after a language
        // change relabels the screen without touching any amounts.
        _TextHeaderIncome.text = LocalizationText.GetText("Income");

        _TextTittleIncomeDownMenu.text = LocalizationText.GetText("Income");

        _TextTittleCostsDownMenu.text = LocalizationText.GetText("Costs");

        _TextTittleProfitDownMenu.text = LocalizationText.GetText("Profit");

        // The costs header gets a trailing colon; the income header does not.
        _TextHeaderCosts.text = LocalizationText.GetText("Costs") + ":";

        _TextHeaderCostsOther.text = LocalizationText.GetText("CostsOther");
        
        _TextHeaderAddCostOther.text = LocalizationText.GetText("CostsOther");

        // Dropdown options are renamed by position through GetTypeAddIncome. Option i must
        // therefore stand for the same type that index i maps to.
        for (int i = 0; i < _DropdownSelectIncome.options.Count; i++)
        {
            _DropdownSelectIncome.options[i].text = classProcedures.GetNameTypeIncome(classProcedures.GetTypeAddIncome(i));
        }

        // Entry labels use the same index-to-type mapping as the dropdown, so a label and its
        // option show the same name.
        for(int i = 0; i < _goTextHeaderTypeIncome.Length; i++)
        {
            _goTextHeaderTypeIncome[i].text = classProcedures.GetNameTypeIncome(classProcedures.GetTypeAddIncome(i));
        }


        // Housing: the sum caption and the panel header get the same text, then options and labels
        // are renamed by index.
        _TextHeaderCostsHousingSumm.text = LocalizationText.GetText("CostsHousing");
        _TextHeaderCostsHousing.text = LocalizationText.GetText("CostsHousing");
        for (int i = 0; i < _DropdownSelectCostsHousing.options.Count; i++)
        {
            _DropdownSelectCostsHousing.options[i].text = classProcedures.GetNameTypeCostsHousing(classProcedures.GetTypeCostsHousing(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsHousing.Length; i++)
        {
            _TextHeaderTypeCostsHousing[i].text = classProcedures.GetNameTypeCostsHousing(classProcedures.GetTypeCostsHousing(i));
        }

        // Nutrition labels, renamed the same way.
        _TextHeaderCostsNutritionSumm.text = LocalizationText.GetText("CostsNutrition");
        _TextHeaderCostsNutrition.text = LocalizationText.GetText("CostsNutrition");
        for (int i = 0; i < _DropdownSelectCostsNutrition.options.Count; i++)
        {
            _DropdownSelectCostsNutrition.options[i].text = classProcedures.GetNameTypeCostsNutrition(classProcedures.GetTypeCostsNutrition(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsNutrition.Length; i++)
        {
            _TextHeaderTypeCostsNutrition[i].text = classProcedures.GetNameTypeCostsNutrition(classProcedures.GetTypeCostsNutrition(i));
        }


        // Common-debts labels, renamed the same way.
        _TextHeaderCostsCommonDebtsSumm.text = LocalizationText.GetText("CostsCommonDebts");
        _TextHeaderCostsCommonDebts.text = LocalizationText.GetText("CostsCommonDebts");
        for (int i = 0; i < _DropdownSelectCostsCommonDebts.options.Count; i++)
        {
            _DropdownSelectCostsCommonDebts.options[i].text = classProcedures.GetNameTypeCostsCommonDebts(classProcedures.GetTypeCostsCommonDebts(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsCommonDebts.Length; i++)
        {
            _TextHeaderTypeCostsCommonDebts[i].text = classProcedures.GetNameTypeCostsCommonDebts(classProcedures.GetTypeCostsCommonDebts(i));
        }


        // Transport labels, renamed the same way.
        _TextHeaderCostsTransportSumm.text = LocalizationText.GetText("CostsTransport");
        _TextHeaderCostsTransport.text = LocalizationText.GetText("CostsTransport");
        for (int i = 0; i < _DropdownSelectCostsTransport.options.Count; i++)
        {
            _DropdownSelectCostsTransport.options[i].text = classProcedures.GetNameTypeCostsTransport(classProcedures.GetTypeCostsTransport(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsTransport.Length; i++)
        {
            _TextHeaderTypeCostsTransport[i].text = classProcedures.GetNameTypeCostsTransport(classProcedures.GetTypeCostsTransport(i));
        }


        // Relaxation labels, renamed the same way.
        _TextHeaderCostsRelaxationSumm.text = LocalizationText.GetText("CostsRelaxation");
        _TextHeaderCostsRelaxation.text = LocalizationText.GetText("CostsRelaxation");
        for (int i = 0; i < _DropdownSelectCostsRelaxation.options.Count; i++)
        {
            _DropdownSelectCostsRelaxation.options[i].text = classProcedures.GetNameTypeCostsRelaxation(classProcedures.GetTypeCostsRelaxation(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsRelaxation.Length; i++)
        {
            _TextHeaderTypeCostsRelaxation[i].text = classProcedures.GetNameTypeCostsRelaxation(classProcedures.GetTypeCostsRelaxation(i));
        }


        // Personal-expenses labels, renamed the same way.
        _TextHeaderCostsPersonalExpensesSumm.text = LocalizationText.GetText("CostsPersonalExpenses");
        _TextHeaderCostsPersonalExpenses.text = LocalizationText.GetText("CostsPersonalExpenses");
        for (int i = 0; i < _DropdownSelectCostsPersonalExpenses.options.Count; i++)
        {
            _DropdownSelectCostsPersonalExpenses.options[i].text = classProcedures.GetNameTypeCostsPersonalExpenses(classProcedures.GetTypeCostsPersonalExpenses(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsPersonalExpenses.Length; i++)
        {
            _TextHeaderTypeCostsPersonalExpenses[i].text = classProcedures.GetNameTypeCostsPersonalExpenses(classProcedures.GetTypeCostsPersonalExpenses(i));
        }


        // Saving labels, renamed the same way.
        _TextHeaderCostsSavingSumm.text = LocalizationText.GetText("CostsSaving");
        _TextHeaderCostsSaving.text = LocalizationText.GetText("CostsSaving");
        for (int i = 0; i < _DropdownSelectCostsSaving.options.Count; i++)
        {
            _DropdownSelectCostsSaving.options[i].text = classProcedures.GetNameTypeCostsSaving(classProcedures.GetTypeCostsSaving(i));
        }
        for(int i = 0; i < _TextHeaderTypeCostsSaving.Length; i++)
        {
            _TextHeaderTypeCostsSaving[i].text = classProcedures.GetNameTypeCostsSaving(classProcedures.GetTypeCostsSaving(i));
        }
        
    }

    /// <summary>
    /// Static list of every month's data. It is replaced whenever GetAmountDataAll runs.
    /// </summary>
    public static List<SaveLoadFile.clAmountData> _clAmountDataAll = new List<SaveLoadFile.clAmountData>();
    /// <summary>
    /// Replaces the static list with what SaveLoadFile.GetAmountDataAll returns.
    /// </summary>
    public void GetAmountDataAll()
    {
        _clAmountDataAll = SaveLoadFile.GetAmountDataAll();

        foreach(SaveLoadFile.clAmountData _AmountData in _clAmountDataAll)
        {
        }
    }

    public void QuitApplication()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }

    /// <summary>
    /// Shows exactly one of the four tab highlights: 0 _ImageButtonAddDown, 1
    /// _ImageButtonSubtractDown, 2 _ImageButtonAnalizDown, 3 _ImageButtonSettingDown. Any other
    /// value leaves all four unchanged. The income, costs and settings tabs pass 0, 1 and 3.
    /// </summary>
    public void ViewImageButtonDown(int _num)
    {
        switch (_num)
        {
            case 0:

                _ImageButtonAddDown.SetActive(true);
                _ImageButtonSubtractDown.SetActive(false);
                _ImageButtonAnalizDown.SetActive(false);
                _ImageButtonSettingDown.SetActive(false);

                break;

            case 1:

                _ImageButtonAddDown.SetActive(false);
                _ImageButtonSubtractDown.SetActive(true);
                _ImageButtonAnalizDown.SetActive(false);
                _ImageButtonSettingDown.SetActive(false);

                break;

            case 2:

                _ImageButtonAddDown.SetActive(false);
                _ImageButtonSubtractDown.SetActive(false);
                _ImageButtonAnalizDown.SetActive(true);
                _ImageButtonSettingDown.SetActive(false);

                break;

            case 3:

                _ImageButtonAddDown.SetActive(false);
                _ImageButtonSubtractDown.SetActive(false);
                _ImageButtonAnalizDown.SetActive(false);
                _ImageButtonSettingDown.SetActive(true);

                break;
        }
    }

}

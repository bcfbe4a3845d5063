/*
 * Shows saved invoice records as rows cloned from a prefab under a scroll content object, and
 * deletes a single record on request. OpenViewInvoiceIncome fills the view from
 * Main._clAmountData._IncomeInvoice. OpenViewInvoiceCosts fills it from eight cost lists, one
 * after another. Both clear the old rows first and open the view at the end. Deletion takes two
 * steps: SetDeleteInvoice stores the record, its owning list and its row in fields, and then
 * DeleteInvoice or CloseDeleteInvoice uses and clears them. When a saved list is null or cannot be
 * read, it is replaced with an empty list and the data is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//структура отображения записи счёта
public class ViewInvoice : MonoBehaviour
{
    /// <summary>
    /// Header text, set to the localized Income or Costs word followed by the localized Invoice
    /// word and a period.
    /// </summary>
    [SerializeField]
    private Text _TextHeaderInvoice;
    /// <summary>
    /// Template cloned once per record by AddContentInvoice.
    /// </summary>
    [SerializeField]
    private GameObject _InvoicePrefab;
    /// <summary>
    /// Parent of all rows; ClearContent empties it before each refill.
    /// </summary>
    [SerializeField]
    private GameObject _goScrollViewContentInvoice;
    /// <summary>
    /// Confirmation dialog; both DeleteInvoice and CloseDeleteInvoice hide it.
    /// </summary>
    [Header("Dialog delete invoice")]
    [SerializeField]
    private GameObject _goDialogDeleteInvoice;
    /// <summary>
    /// When on, DeleteInvoice also lowers the record's category total by the record's amount,
    /// floored at zero.
    /// </summary>
    [SerializeField]
    private Toggle _ToggleSubtractValueON;
    //для удаления записи
    private SaveLoadFile.clInvoice _clInvoice = new SaveLoadFile.clInvoice();
    //для удаления записи
    private List<SaveLoadFile.clInvoice> _ListInvoice = new List<SaveLoadFile.clInvoice>();
    //для удаления записи
    public GameObject _goInvoiceContent; // запись для удаления
    //если false то записи с расходов - заполнение удаление записей
    private bool _bActiveInvoiceIncome = true;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    //Очищает список записей
    private void ClearContent()
    {
        // Destroy is deferred to the end of the frame, so childCount stays the same during the
        // loop and the indices remain valid.
        for (int i = 0; i < _goScrollViewContentInvoice.transform.childCount; i++)//удалить все созданные список, кроме заголовка
        {
            // Only a child named exactly InvoicePrefab is kept; Instantiate adds a (Clone) suffix
            // to the names of the rows it makes, so those rows fail this match and are destroyed.
            if (_goScrollViewContentInvoice.transform.GetChild(i).name != "InvoicePrefab")
            {
                Destroy(_goScrollViewContentInvoice.transform.GetChild(i).gameObject);
            }
        }
    }
    //Закрыть
    public void Close()
    {
        // Hiding keeps the rows, which are cleared only on the next fill.
        AudioManager._AudioManager.onPlaySoundButtonsClick();
        gameObject.SetActive(false);
    }
    //Открыть
    public void Open()
    {
        // Plays the click sound only when the view actually opens, so refilling an already open
        // view is silent.
        if (!gameObject.activeSelf)
        {
            AudioManager._AudioManager.onPlaySoundButtonsClick();
            gameObject.SetActive(true);
        }
    }

    //получить _bActiveInvoiceIncome 
    public bool GetActiveInvoiceIncome()
    {
        // True after OpenViewInvoiceIncome and false after OpenViewInvoiceCosts; true before
        // either has run.
        return _bActiveInvoiceIncome;
    }
    //открыть список счёта при поступлении дохода
    public void OpenViewInvoiceIncome()
    {
        _bActiveInvoiceIncome = true;
        // Empties the shared log text before this run writes new log entries.
        AdmobSet._AdmobSet._TextLogs.text = string.Empty;

        //проверка вывода счёта при поступлениями доходов
        Logs._Logs.AddLogs("OpenViewInvoiceIncome");
        // When the header is missing, the income view still fills and only logs the problem.
        if (_TextHeaderInvoice != null)
        {
            _TextHeaderInvoice.text = LocalizationText.GetText("Income") + ": " + LocalizationText.GetText("Invoice") + ".";//"Доходы: Счёт":
        }
        else
        {
            Logs._Logs.AddLogs("ERROR!!! OpenViewInvoiceIncome _TextHeaderInvoice is NULL");
        }
        // Clears first so rows from the previous opening do not build up; the old rows disappear
        // at the end of the frame.
        ClearContent();

        //проверка получения _Income из сохранённых данных
        List<SaveLoadFile.clInvoice> _ListInvoice = new List<SaveLoadFile.clInvoice>();
        try
        {
            // The local list declared above hides the _ListInvoice field, so filling the view
            // leaves any pending deletion as it is.
            _ListInvoice = Main._clAmountData._IncomeInvoice;
            Logs._Logs.AddLogs("_ListInvoice = Main._clAmountData._IncomeInvoice OK");
        }
        catch
        {
            // When the read throws, the local list is still the empty one made above, so no rows
            // are added and an empty list is saved in place of the unreadable one.
            Logs._Logs.AddLogs("ERROR! Не верный clInvoice _IncomeInvoice.");
            Main._clAmountData._IncomeInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        // A null list means the saved data holds no income list, so an empty one is stored and
        // saved.
        if (_ListInvoice != null)
        {
            try
            {
                for (int i = 0; i < _ListInvoice.Count; i++)//добавить все поступления дохода
                {
                    // The owning list is passed along by reference, so any removal inside
                    // AddContentInvoice changes the saved data itself.
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
            }
            catch
            {
                // A failure while adding rows leaves the saved income list as it is.
                Logs._Logs.AddLogs("ERROR IncomeInvoice _ListInvoice");
            }
        }
        else
        {
            Main._clAmountData._IncomeInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        // Opened only after the rows exist.
        Open();
    }

    //список по типу записей clInvoice
    private void AddContentInvoice(SaveLoadFile.clInvoice _clInvoiceNew, List<SaveLoadFile.clInvoice> _ListInvoice)
    {
        // Created under the content object before filling, so the row exists even if filling fails
        // later.
        GameObject goInvoiceContent = Instantiate(_InvoicePrefab, _goScrollViewContentInvoice.transform);
        // Forces unit scale whatever scale the template has.
        goInvoiceContent.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        // Activated explicitly, so the clone shows even when the template is inactive.
        goInvoiceContent.SetActive(true);
        //если типа записи SaveLoadFile.clInvoice не верный то удаляем запись
        try
        {
            // With no InvoiceContent component the row stays empty but is not removed.
            InvoiceContent invIC = goInvoiceContent.GetComponent<InvoiceContent>();
            if (invIC != null)
            {
                // SetContentInvoice receives the owning list as well as the record.
                invIC.SetContentInvoice(_clInvoiceNew, _ListInvoice);
            }
        }
        catch
        {
            // The row already created stays in the content; only the record is dropped from its
            // list, and the change is saved.
            Logs._Logs.AddLogs("Error! ViewInvoice.AddContentInvoice: Некорректный _clInvoiceNew");
            _ListInvoice.Remove(_clInvoiceNew);
            Main._main.SaveAmountData();
        }
    }

    //открыть список счёта расходы
    public void OpenViewInvoiceCosts()
    {
        // Marks the view as the costs view for GetActiveInvoiceIncome.
        _bActiveInvoiceIncome = false;
        AdmobSet._AdmobSet._TextLogs.text = string.Empty;

        Logs._Logs.AddLogs("OpenViewInvoiceCosts");
        // Unlike the income view, this header is set without a null check.
        _TextHeaderInvoice.text = LocalizationText.GetText("Costs") + ": " + LocalizationText.GetText("Invoice") + ".";//"Расходы: Счёт":
        Logs._Logs.AddLogs("OpenViewInvoiceCosts set _TextHeaderInvoice ok");
        ClearContent();
        Logs._Logs.AddLogs("OpenViewInvoiceCosts set ClearContent() ok");
        //_CostsHousing - расходы жилья
        //проверка получения _CostsHousing из сохранённых данных
        List<SaveLoadFile.clInvoice> _ListInvoice = new List<SaveLoadFile.clInvoice>();
        // Each cost list below is handled the same way: read it from the saved data, replace it
        // with an empty list if the read throws or it is null, and otherwise add one row per
        // record.
        try
        {
            _ListInvoice = Main._clAmountData._CostsHousingInvoice;
        }
        catch
        {
            Main._clAmountData._CostsHousingInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
            Logs._Logs.AddLogs("ERROR CostsHousingInvoice не верный clInvoice");
        }

        Logs._Logs.AddLogs("CostsHousingInvoice for");
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                // AddContentInvoice already catches errors while filling a row; this handler
                // catches only exceptions raised outside that, such as in Instantiate.
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    Logs._Logs.AddLogs("ERROR CostsHousingInvoice i=" + i + " _ListInvoice");
                    // No row object is given, so DeleteInvoice destroys nothing. It removes the
                    // record, subtracts its amount if the toggle is on, saves, recalculates and
                    // clears the pending fields. Any deletion pending from the dialog is
                    // overwritten.
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsHousingInvoice _ListInvoice = null");
            Main._clAmountData._CostsHousingInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения CostsNutritionInvoice из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();
        // Nutrition list, with the same read, replace and add steps as housing.
        try
        {
            _ListInvoice = Main._clAmountData._CostsNutritionInvoice;
        }
        catch
        {
            Logs._Logs.AddLogs("ERROR CostsNutritionInvoice не верный clInvoice");
            Main._clAmountData._CostsNutritionInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
            Logs._Logs.AddLogs("CostsHousingInvoice added");
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsNutritionInvoice _ListInvoice = null");
            Main._clAmountData._CostsNutritionInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения _CostsCommonDebtsInvoice из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();

        // Common debts list, same steps.
        try
        {
            _ListInvoice = Main._clAmountData._CostsCommonDebtsInvoice;
        }
        catch
        {
            Logs._Logs.AddLogs("ERROR CostsCommonDebtsInvoice не верный clInvoice");
            Main._clAmountData._CostsCommonDebtsInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsCommonDebtsInvoice _ListInvoice = null");
            Main._clAmountData._CostsCommonDebtsInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения _CostsTransport из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();

        // Transport list, same steps.
        try
        {
            _ListInvoice = Main._clAmountData._CostsTransportInvoice;
        }
        catch
        {
            Logs._Logs.AddLogs("ERROR CostsTransportInvoice не верный clInvoice");
            Main._clAmountData._CostsTransportInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsTransportInvoice _ListInvoice = null");
            Main._clAmountData._CostsTransportInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения CostsRelaxationInvoice из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();
        // Relaxation list, same steps.
        try
        {
            _ListInvoice = Main._clAmountData._CostsRelaxationInvoice;
        }

        catch
        {
            Logs._Logs.AddLogs("ERROR CostsRelaxationInvoice не верный clInvoice");
            Main._clAmountData._CostsRelaxationInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsRelaxationInvoice _ListInvoice = null");
            Main._clAmountData._CostsRelaxationInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения CostsPersonalExpensesInvoice из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();

        // Personal expenses list, same steps.
        try
        {
            _ListInvoice = Main._clAmountData._CostsPersonalExpensesInvoice;
        }
        catch
        {
            Logs._Logs.AddLogs("ERROR CostsPersonalExpensesInvoice не верный clInvoice");
            Main._clAmountData._CostsPersonalExpensesInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsPersonalExpensesInvoice _ListInvoice = null");
            Main._clAmountData._CostsPersonalExpensesInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения _CostsSavingInvoice из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();

        // Saving list, same steps.
        try
        {
            _ListInvoice = Main._clAmountData._CostsSavingInvoice;
        }
        catch
        {
            Logs._Logs.AddLogs("ERROR CostsSavingInvoice не верный clInvoice");
            Main._clAmountData._CostsSavingInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsSavingInvoice _ListInvoice = null");
            Main._clAmountData._CostsSavingInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }

        //проверка получения CostsOtherInvoice из сохранённых данных
        _ListInvoice = new List<SaveLoadFile.clInvoice>();

        // Other costs list, the last one added, so its rows come after all the earlier categories.
        try
        {
            _ListInvoice = Main._clAmountData._CostsOtherInvoice;
        }
        catch
        {
            Logs._Logs.AddLogs("ERROR CostsOtherInvoice не верный clInvoice");
            Main._clAmountData._CostsOtherInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        if (_ListInvoice != null)
        {
            for (int i = 0; i < _ListInvoice.Count; i++)//добавить все записи расходов
            {
                try
                {
                    AddContentInvoice(_ListInvoice[i], _ListInvoice);
                }
                catch
                {
                    SetDeleteInvoice(_ListInvoice[i], _ListInvoice, null);
                    DeleteInvoice();
                }
            }
        }
        else
        {
            Logs._Logs.AddLogs("ERROR CostsOtherInvoice _ListInvoice = null");
            Main._clAmountData._CostsOtherInvoice = new List<SaveLoadFile.clInvoice>();
            Main._main.SaveAmountData();
        }
        // Opened only after all eight lists are processed.
        Open();
    }

    //установить запись для удаления
    public void SetDeleteInvoice(SaveLoadFile.clInvoice _clInvoiceNew, List<SaveLoadFile.clInvoice> _ListInvoiceNew, GameObject _goInvoiceContentNew)
    {
        // Only stores the values; nothing is removed until DeleteInvoice runs.
        _clInvoice = _clInvoiceNew;
        // Holds the owning list itself, so the later Remove changes the saved data.
        _ListInvoice = _ListInvoiceNew;
        // May be null when the deletion does not come from a visible row.
        _goInvoiceContent = _goInvoiceContentNew;
    }
    //функция удаляет запись
    public void DeleteInvoice()
    {
        AudioManager._AudioManager.onPlaySoundButtonsGarbage();
        // List.Remove takes out the first matching element and does nothing if none matches.
        _ListInvoice.Remove(_clInvoice);
        //если запись была из списка то удаляем запись
        if (_goInvoiceContent != null)
        {
            Destroy(_goInvoiceContent);
        }
        if (_ToggleSubtractValueON.isOn)
        {
            // Turns the record's stored category number into the category enum, and then reads
            // that category's current total for the record's subtype.
            TransferTypeAmount _TransferTypeAmount = classProcedures.GetTransferType(_clInvoice._iNumTransferTypeAmount);
            double amount = classProcedures.GetAmountFromTypeTransfer(_TransferTypeAmount, _clInvoice._iNumType, Main._clAmountData);
            // Example: a total of 100 minus a record of 30 gives 70; minus a record of 130 gives
            // -30, which is clamped to 0.
            amount -= _clInvoice._amount;
            if (amount < 0)
            {
                amount = 0;
            }
            classProcedures.SetAmountFromTypeTransfer(_TransferTypeAmount, _clInvoice._iNumType, Main._clAmountData, amount);
        }
        // Saves before recalculating, so the recalculation sees the list and total after the
        // change.
        Main._main.SaveAmountData();
        Main._main.RecalcRezultData();

        // Hidden in every case, including when the deletion did not come from the dialog.
        _goDialogDeleteInvoice.SetActive(false);

        // Clearing these means SetDeleteInvoice must run again before the next DeleteInvoice,
        // because _ListInvoice is now null.
        _clInvoice = null;
        _ListInvoice = null;
        _goInvoiceContent = null;
    }
    //функция закрывает окно удаления записи
    public void CloseDeleteInvoice()
    {
        AudioManager._AudioManager.onPlaySoundButtonsClick();
        // Cancels the deletion: the dialog closes and the pending record, list and row are dropped
        // without changing any data.
        _goDialogDeleteInvoice.SetActive(false);
        _clInvoice = null;
        _ListInvoice = null;
        _goInvoiceContent = null;
    }
}

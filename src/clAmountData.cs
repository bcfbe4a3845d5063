/*
 * Persists one budget record per month as a BinaryFormatter file under Saved in
 * Application.persistentDataPath. Each file is named from GetDateMMYYYY text plus ".bud".
 * clAmountData holds one month: totals, and per category an int-keyed amount dictionary, an
 * int-keyed bool dictionary and an invoice list. SaveAmountData stamps the date and writes the
 * file. LoadAmountData fills Main._clAmountData, and GetAmountData returns the record instead.
 * Both fall back to an empty record when a file is missing or unreadable. The range and "all"
 * queries deserialize every file in the folder. A QR code string is kept separately in a single
 * file.
 */
using System;

using System.Runtime.Serialization.Formatters.Binary;

using System.IO;


using System.Collections.Generic;

using UnityEngine;

public static class SaveLoadFile
{
	/// <summary>
	/// BinaryFormatter stores fields by name and requires [Serializable], so renaming or retyping a
	/// private backing field changes what existing .bud files map to.
	/// </summary>
	[Serializable]
	public class clAmountData
	{
		private DateTime _date;
		/// <summary>
		/// SaveAmountData overwrites this field before writing. GetAmountDataBetween filters on it,
		/// not on the file name.
		/// </summary>
		public DateTime _Date
		{
			get { return _date; }
			set { _date = value; }
		}
		/// <summary>
		/// Stored as a plain list with no total or dictionary of its own, unlike the named cost
		/// categories below.
		/// </summary>
		public List<clInvoice> _CostsOtherInvoice = new List<clInvoice>();
		private double _dAmountIncomeAllSumm;
		/// <summary>
		/// The totals here and below are plain stored values. Nothing in this class recomputes them
		/// from the dictionaries, so code that edits the entries must update the matching total
		/// itself.
		/// </summary>
		public double _AmountIncomeAllSumm
		{
			get { return _dAmountIncomeAllSumm; }
			set { _dAmountIncomeAllSumm = value; }
		}
		
		private double _dAmountCostsAllSumm;
		public double _AmountCostsAllSumm
		{
			get { return _dAmountCostsAllSumm; }
			set { _dAmountCostsAllSumm = value; }
		}
		
		/// <summary>
		/// Amounts keyed by an int. The paired bool dictionary below uses the same int key type;
		/// this class does not enforce that the two hold matching keys.
		/// </summary>
		private Dictionary<int, double> _dAmountIncome = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountIncome
		{
			get { return _dAmountIncome; }
			set { _dAmountIncome = value; }
		}
        private Dictionary<int, bool> _dAmountIncomeNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountIncomeNextMonth
        {
            get { return _dAmountIncomeNextMonth; }
            set { _dAmountIncomeNextMonth = value; }
        }
        public List<clInvoice> _IncomeInvoice = new List<clInvoice>();
       
        
		/// <summary>
		/// The Housing group (total, amount dictionary, bool dictionary, invoice list) is repeated
		/// unchanged for each of the following cost categories.
		/// </summary>
		private double _dAmountCostsHousingSumm;
		public double _AmountCostsHousingSumm
		{
			get { return _dAmountCostsHousingSumm; }
			set { _dAmountCostsHousingSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsHousing = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsHousing
		{
			get { return _dAmountCostsHousing; }
			set { _dAmountCostsHousing = value; }
		}
        private Dictionary<int, bool> _dAmountCostsHousingNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsHousingNextMonth
        {
            get { return _dAmountCostsHousingNextMonth; }
            set { _dAmountCostsHousingNextMonth = value; }
        }
        public List<clInvoice> _CostsHousingInvoice = new List<clInvoice>();
     


        private double _dAmountCostsNutritionSumm;
		public double _AmountCostsNutritionSumm
		{
			get { return _dAmountCostsNutritionSumm; }
			set { _dAmountCostsNutritionSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsNutrition = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsNutrition
		{
			get { return _dAmountCostsNutrition; }
			set { _dAmountCostsNutrition = value; }
		}
        private Dictionary<int, bool> _dAmountCostsNutritionNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsNutritionNextMonth
        {
            get { return _dAmountCostsNutritionNextMonth; }
            set { _dAmountCostsNutritionNextMonth = value; }
        }
        public List<clInvoice> _CostsNutritionInvoice = new List<clInvoice>();
     

        private double _dAmountCostsCommonDebtsSumm;
		public double _AmountCostsCommonDebtsSumm
		{
			get { return _dAmountCostsCommonDebtsSumm; }
			set { _dAmountCostsCommonDebtsSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsCommonDebts = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsCommonDebts
		{
			get { return _dAmountCostsCommonDebts; }
			set { _dAmountCostsCommonDebts = value; }
		}
        private Dictionary<int, bool> _dAmountCostsCommonDebtsNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsCommonDebtsNextMonth
        {
            get { return _dAmountCostsCommonDebtsNextMonth; }
            set { _dAmountCostsCommonDebtsNextMonth = value; }
        }
        public List<clInvoice> _CostsCommonDebtsInvoice = new List<clInvoice>();
     

        private double _dAmountCostsTransportSumm;
		public double _AmountCostsTransportSumm
		{
			get { return _dAmountCostsTransportSumm; }
			set { _dAmountCostsTransportSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsTransport = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsTransport
		{
			get { return _dAmountCostsTransport; }
			set { _dAmountCostsTransport = value; }
		}
        private Dictionary<int, bool> _dAmountCostsTransportNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsTransportNextMonth
        {
            get { return _dAmountCostsTransportNextMonth; }
            set { _dAmountCostsTransportNextMonth = value; }
        }
        public List<clInvoice> _CostsTransportInvoice = new List<clInvoice>();



        private double _dAmountCostsRelaxationSumm;
		public double _AmountCostsRelaxationSumm
		{
			get { return _dAmountCostsRelaxationSumm; }
			set { _dAmountCostsRelaxationSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsRelaxation = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsRelaxation
		{
			get { return _dAmountCostsRelaxation; }
			set { _dAmountCostsRelaxation = value; }
		}
        private Dictionary<int, bool> _dAmountCostsRelaxationNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsRelaxationNextMonth
        {
            get { return _dAmountCostsRelaxationNextMonth; }
            set { _dAmountCostsRelaxationNextMonth = value; }
        }
        public List<clInvoice> _CostsRelaxationInvoice = new List<clInvoice>();
     

        private double _dAmountCostsPersonalExpensesSumm;
		public double _AmountCostsPersonalExpensesSumm
		{
			get { return _dAmountCostsPersonalExpensesSumm; }
			set { _dAmountCostsPersonalExpensesSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsPersonalExpenses = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsPersonalExpenses
		{
			get { return _dAmountCostsPersonalExpenses; }
			set { _dAmountCostsPersonalExpenses = value; }
		}
        private Dictionary<int, bool> _dAmountCostsPersonalExpensesNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsPersonalExpensesNextMonth
        {
            get { return _dAmountCostsPersonalExpensesNextMonth; }
            set { _dAmountCostsPersonalExpensesNextMonth = value; }
        }
        public List<clInvoice> _CostsPersonalExpensesInvoice = new List<clInvoice>();
     


        private double _dAmountCostsSavingSumm;
		public double _AmountCostsSavingSumm
		{
			get { return _dAmountCostsSavingSumm; }
			set { _dAmountCostsSavingSumm = value; }
		}
		private Dictionary<int, double> _dAmountCostsSaving = new Dictionary<int, double>();
		public Dictionary<int, double> _AmountCostsSaving
		{
			get { return _dAmountCostsSaving; }
			set { _dAmountCostsSaving = value; }
		}
        private Dictionary<int, bool> _dAmountCostsSavingNextMonth = new Dictionary<int, bool>();
        public Dictionary<int, bool> _AmountCostsSavingNextMonth
        {
            get { return _dAmountCostsSavingNextMonth; }
            set { _dAmountCostsSavingNextMonth = value; }
        }
        public List<clInvoice> _CostsSavingInvoice = new List<clInvoice>();
     


        /// <summary>
        /// Unlike the named categories, this is a single value with no dictionary. It is separate
        /// from _CostsOtherInvoice.
        /// </summary>
        private double _dAmountCostsOther;
		public double _AmountCostsOther
		{
			get { return _dAmountCostsOther; }
			set { _dAmountCostsOther = value; }
		}
		
		private double _dAmountProfit;
		public double _AmountProfit
		{
			get { return _dAmountProfit; }
			set { _dAmountProfit = value; }
		}
        
    }
    /// <summary>
    /// Public fields are serialized by name along with the month record, so the same renaming
    /// caution applies.
    /// </summary>
    [Serializable]
    public class clInvoice
    {
        public DateTime _date;
        public int _iNumTransferTypeAmount;
        public int _iNumType;
        public double _amount;
        public string _name;
        public string _description;
        public string _QRcode;
        public string _PathFileInvoiceImage;
    }

    /// <summary>
    /// Does nothing when the month's file does not exist, so it is harmless to call for an unsaved
    /// month.
    /// </summary>
    public static void RemovedFileAmountData(DateTime _date)
    {
        string sDate = classProcedures.GetDateMMYYYY(_date);
        string sPath = "Saved/" + sDate + ".bud";
        if (File.Exists(Application.persistentDataPath + "/" + sPath))
        {
            Debug.Log("...Обнаружен сохраненный AmountData: " + sPath);
            File.Delete(Application.persistentDataPath + "/" + sPath);
        }
    }
    /// <summary>
    /// Deletes the Saved folder together with every month file in it.
    /// </summary>
    public static void RemovedSaved()
    {
        // Recursive delete. Directory.Delete throws if the Saved folder does not exist.
        Directory.Delete(Application.persistentDataPath + "/" + "Saved", true);
        
    }
    /// <summary>
    /// CreateDirectory is a no-op when the folder exists, and File.Create truncates an existing
    /// file. Saving again for a date with the same GetDateMMYYYY text replaces that month's record.
    /// </summary>
    public static void SaveAmountData(DateTime _date, clAmountData _clAmountData)
    {
        _clAmountData._Date = _date;
        
        Directory.CreateDirectory(Application.persistentDataPath + "/" + "Saved");
        
        string sDate = classProcedures.GetDateMMYYYY(_date);
        string _destination = Application.persistentDataPath + "/" + "Saved/" + sDate + ".bud";
        Debug.Log("Запись в файл..." + _destination);
        BinaryFormatter _binaryFormatter = new BinaryFormatter();
        FileStream _fileStream = File.Create(_destination);
        _binaryFormatter.Serialize(_fileStream, _clAmountData);
        _fileStream.Close();
    }
    /// <summary>
    /// Returns nothing and always assigns Main._clAmountData. The value is the stored record, or a
    /// new empty one when the file is missing or fails to deserialize (with an error logged).
    /// </summary>
    public static void LoadAmountData(DateTime _date)
    {
        string sDate = classProcedures.GetDateMMYYYY(_date);
        string _destination = Application.persistentDataPath + "/" + "Saved/" + sDate + ".bud";
        if (File.Exists(_destination))
        {
            Debug.Log("...Обнаружен сохраненный AmountData: " + _destination);
            BinaryFormatter _binaryFormatter = new BinaryFormatter();
            FileStream _fileStream = File.Open(_destination, FileMode.Open);
            try
            {
                Main._clAmountData = (clAmountData)_binaryFormatter.Deserialize(_fileStream);
            }catch {
                Main._clAmountData = new clAmountData();
                Debug.LogError("ERROR. Неправильный формат сохранения.");
            }
            
            _fileStream.Close();
        }
        else
        {
            Main._clAmountData = new clAmountData();
        }
    }
    /// <summary>
    /// Checks only whether the neighbouring month's file exists. _addMonth false looks one month
    /// back. AddMonths clamps the day, so a date on the 31st still lands in the adjacent month.
    /// </summary>
    public static bool CheckSaveNextMonth(DateTime _date, bool _addMonth = true)
    {
        bool _return = false;
        if (_addMonth)
        {
            _date = _date.AddMonths(1);
        }
        else
        {
            _date = _date.AddMonths(-1);
        }
        string sDate = classProcedures.GetDateMMYYYY(_date);
        string _destination = Application.persistentDataPath + "/" + "Saved/" + sDate + ".bud";
        if (File.Exists(_destination))
        {
            _return = true;
            Debug.Log("Найдено сохранение: " + _destination);
        }
        return _return;
    }
    /// <summary>
    /// Same lookup and fallback as LoadAmountData, but the record is returned and global state is
    /// untouched. The result is never null.
    /// </summary>
    public static clAmountData  GetAmountData(DateTime _date)
    {
        clAmountData _clAmountData = new clAmountData();
        string sDate = classProcedures.GetDateMMYYYY(_date);
        string _destination = Application.persistentDataPath + "/" + "Saved/" + sDate + ".bud";
        if (File.Exists(_destination))
        {
            Debug.Log("...Обнаружен сохраненный AmountData: " + _destination);
            BinaryFormatter _binaryFormatter = new BinaryFormatter();
            FileStream _fileStream = File.Open(_destination, FileMode.Open);
            try
            {
                _clAmountData = (clAmountData)_binaryFormatter.Deserialize(_fileStream);
            }
            catch
            {
                _clAmountData = new clAmountData();
                Debug.LogError("ERROR. Неправильный формат сохранения.");
            }

            _fileStream.Close();
        }
        return _clAmountData;
    }
    /// <summary>
    /// Unlike GetAmountDataBetween, a file that fails to deserialize is not caught here, so the
    /// exception reaches the caller. Directory.GetFiles also throws when Saved is missing.
    /// </summary>
    public static List<clAmountData> GetAmountDataAll()
    {
        string sDirectory = Application.persistentDataPath + "/" + "Saved/";
        string[] sFiles;
        List<clAmountData> _clAmountDatas = new List<clAmountData>();
        sFiles = System.IO.Directory.GetFiles(sDirectory);
        // List order follows Directory.GetFiles, not month order.
        foreach (string sl in sFiles)
        {
            BinaryFormatter _binaryFormatter = new BinaryFormatter();
            using (FileStream _fileStream = File.Open(sl, FileMode.Open))
            {
                _clAmountDatas.Add((clAmountData)_binaryFormatter.Deserialize(_fileStream));
            }

        }

        return _clAmountDatas;
    }
    public static List<clAmountData> GetAmountDataBetween(DateTime _date1, DateTime _date2)
    {
        // Widens the end bound to the last day of its month. A date2 on the first of a month
        // becomes the last day of that month, for example the first of June becomes the thirtieth
        // of June. The inclusive check below then keeps records stamped with any earlier day in
        // that month.
        _date2 = _date2.AddMonths(1);
        _date2 = _date2.AddDays(-1);

        List<clAmountData> _clAmountDatas = new List<clAmountData>();
        string sDirectory = Application.persistentDataPath + "/" + "Saved/";
        string[] sFiles = System.IO.Directory.GetFiles(sDirectory);
        foreach (string sl in sFiles)
        {
            BinaryFormatter _binaryFormatter = new BinaryFormatter();
            FileStream _fileStream = File.Open(sl, FileMode.Open);
            clAmountData _clAmountData;
            try
            {
                _clAmountData = (clAmountData)_binaryFormatter.Deserialize(_fileStream);
            }
            catch{
                // A fallback record keeps the default DateTime.MinValue date, so it fails the
                // range test unless _date1 is MinValue itself.
                _clAmountData = new clAmountData();
                Debug.LogError("ERROR. Неправильный формат сохранения.");
            }
                        
            if (_clAmountData._Date >= _date1 && _clAmountData._Date <= _date2)
            {
                _clAmountDatas.Add(_clAmountData);
            }
            _fileStream.Close();
        }

        return _clAmountDatas;
    }
    /// <summary>
    /// A single fixed file is used, so each call replaces the previously saved code.
    /// </summary>
    public static void SaveQRcode(string  _qrCode)
    {
        Directory.CreateDirectory(Application.persistentDataPath + "/" + "QRcode");
        string _destination = Application.persistentDataPath + "/" + "QRcode/" + "QRcode.qr";
        Debug.Log("Запись в файл..." + _destination);
        BinaryFormatter _binaryFormatter = new BinaryFormatter();
        FileStream _fileStream = File.Create(_destination);
        _binaryFormatter.Serialize(_fileStream, _qrCode);
        _fileStream.Close();
    }

    /// <summary>
    /// Requires that SaveQRcode has run before. File.Open throws when the file does not exist.
    /// </summary>
    public static string GetQRcodeSaved()
    {
        string _destination = Application.persistentDataPath + "/" + "QRcode/" + "QRcode.qr";
        string sReturn;
        BinaryFormatter _binaryFormatter = new BinaryFormatter();
        FileStream _fileStream = File.Open(_destination, FileMode.Open);
        sReturn = (string)_binaryFormatter.Deserialize(_fileStream);
        _fileStream.Close();
        return sReturn;
    }

}

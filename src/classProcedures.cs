/*
 * Static helpers that keep a few settings and a marker value in Unity's PlayerPrefs, convert
 * between date text and DateTime, and translate numeric category codes to and from the income and
 * cost enums and their localized names. Amounts live in SaveLoadFile.clAmountData, with one
 * dictionary per category keyed by the numeric type code. The Get, Set and Add helpers read and
 * write those dictionaries; the Add helpers work on the shared Main._clAmountData. GetRezult and
 * GetRezultAll turn one or several clAmountData objects into multi-line report text, and
 * GetAmountDataConnectedOrderByAmount lists the positive cost entries from largest to smallest.
 * The int-to-enum helpers and their reverses share one numbering, because the dictionaries,
 * reports and transfer helpers store and look up the int code, not the enum.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

public static class classProcedures
{
    private static Vector3 _heading = new Vector3(); 

    /// <summary>
    /// Marker that SaveSafeNoAds writes and that CheckViewAdMob and CheckSafeNoAds compare against.
    /// Only exact equality with the stored PlayerPrefs string counts, so changing this value makes
    /// every previously stored marker fail both checks.
    /// </summary>
    private static string AdsID = "5FHNCG51763FB1NAV41MLPI9Z26890F9";


    /// <summary>
    /// Stores the value under the CameraSpeed key that GetCameraSpeed reads. Nothing here clamps
    /// it, so any float, including zero or a negative one, is kept as given.
    /// </summary>
    public static void SaveCameraSpeed(float _speedCamera)
    {
           PlayerPrefs.SetFloat("CameraSpeed", _speedCamera);
    }
    public static float GetCameraSpeed()
    {
        // Default used while the key has never been written, so a fresh install reads 2.0 until
        // SaveCameraSpeed is called.
        float _speedCamera = 2.0f;
        if (PlayerPrefs.HasKey("CameraSpeed"))
        {
            _speedCamera = PlayerPrefs.GetFloat("CameraSpeed");
        }
        return _speedCamera;
    }

	/// <summary>
	/// Writes AdsID under the AdsID key, which is also the one key handed to the SafePlayerPrefs
	/// helper. The helper is built before the write and its Save is called after it, so Save runs
	/// once the new value is already in PlayerPrefs.
	/// </summary>
	public static void SaveSafeNoAds()
    {
        SafePlayerPrefs spp = new SafePlayerPrefs("HarborDefence", new string[] { "AdsID" });
        PlayerPrefs.SetString("AdsID", AdsID);
        spp.Save();
    }
    /// <summary>
    /// Removing the key makes CheckViewAdMob return true and sends CheckSafeNoAds into its no-key
    /// branch, which returns false.
    /// </summary>
    public static void RemoveNoAds()
    {
        PlayerPrefs.DeleteKey("AdsID");
    }
    /// <summary>
    /// Returns false only when the stored string equals AdsID exactly. A missing key reads as
    /// PlayerPrefs' default string, which does not match, so the result is true. The polarity is
    /// the reverse of CheckSafeNoAds, which returns true on a match.
    /// </summary>
    public static bool CheckViewAdMob()
    {
        bool result = true;

        string _s = PlayerPrefs.GetString("AdsID");
        if (_s == AdsID)
        {
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Returns true only when three things hold: the key exists, the helper's HasBeenEdited returns
    /// true, and the stored string equals AdsID. Each failing path with the key present deletes it,
    /// so the next call goes straight to the no-key branch and returns false without building the
    /// helper.
    /// </summary>
    public static bool CheckSafeNoAds()
    {
        if (PlayerPrefs.HasKey("AdsID"))
        {
            SafePlayerPrefs spp = new SafePlayerPrefs("BattleShip18Century", new string[] { "AdsID" });
            // A false result from HasBeenEdited discards the stored marker. The value comparison
            // below runs only when HasBeenEdited returns true.
            if (!spp.HasBeenEdited())
            {
                Debug.Log("Внимание!!! Значение ID в PlayerPrefs изменены!!! Удаляем данные AdsID...");
                PlayerPrefs.DeleteKey("AdsID");
                return false;
            }
            else
            {
                if (PlayerPrefs.GetString("AdsID") == AdsID)
                {
                    Debug.Log("Реклама отключена");
                    return true;
                }
                else
                {
                    Debug.Log("Внимание!!! Значение ID в PlayerPrefs не соответствует нужному!!! Удаляем данные AdsID...");
                    PlayerPrefs.DeleteKey("AdsID");
                    return false;
                }
            }
        }
        else
        {
            // Reached when no marker was ever saved, or when it was removed by RemoveNoAds or by
            // an earlier failed check in this method.
            Debug.Log("Реклама включена");
            return false;
        }
    }

    /// <summary>
    /// Any int is stored. CheckViewLogs treats 0 as off and every other value, negatives included,
    /// as on.
    /// </summary>
    public static void SetViewLogs(int _value)
    {
        PlayerPrefs.SetInt("ViewLogs", _value);
    }
    public static bool CheckViewLogs()
    {
        int _value = 0;
        // A missing key and a stored 0 both give false, so logs stay off until SetViewLogs is
        // called with a nonzero value.
        if (PlayerPrefs.HasKey("ViewLogs"))
        {
            _value =  PlayerPrefs.GetInt("ViewLogs");
            if (_value == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Parses with the current culture, so which decimal and group separators are accepted depends
    /// on the device setting. Any exception from Parse, for example on null, empty or non-numeric
    /// text, is caught and 0 is returned, so bad input cannot be told apart from a real zero.
    /// </summary>
    public static double StringToDouble(string _text)
    {
        double result = 0;
        try
        {
            result = Double.Parse(_text);
        }
        catch
        {
        }

        return result;
    }

    /// <summary>
    /// The n2 format gives group separators and exactly two decimals in the current culture. For
    /// example, 1234.567 becomes 1,234.57 under a culture with comma grouping and a point decimal.
    /// </summary>
    public static string FormatDouble(double _value)
    {
        string result = string.Format("{0:n2}", _value);
        return result;
    }


	/// <summary>
	/// A dot has no special meaning in custom date formats, so the result is a two-digit month, a
	/// literal dot and a four-digit year. That matches the positions GetDateOutStringMMYYYY reads
	/// back: month at 0-1, year at 3-6.
	/// </summary>
	public static string GetDateMMYYYY(DateTime _date)
	{
		string result = _date.ToString("MM.yyyy");
		return result;
	}

	/// <summary>
	/// Defaults to day, month and year joined by literal dots. Only when
	/// LocalizationText.GetCountry returns US does it switch to month first.
	/// </summary>
	public static string GetStringFormatDateFromCountry(DateTime _date)
	{
		string result = _date.ToString("dd.MM.yyyy");

		// RU
		// CN
		// JP
		// UK
		// DE
		// BR
		// IN

		if (LocalizationText.GetCountry() == "US")
		{
			// In a format string the slash is the culture's date-separator placeholder, so this
			// text contains slashes only when the current culture's separator is a slash.
			// GetDateOutString checks for exactly that to detect month-first input.
			result = _date.ToString("MM/dd/yyyy");
		}

		return result;
	}

	/// <summary>
	/// Builds a 24-hour hours:minutes string by hand with zero padding, so 9 hours 5 minutes gives
	/// 09:05. Seconds are dropped and the colon is fixed whatever the culture.
	/// </summary>
	public static string GetStringFormatTime(DateTime _date)
	{
		string result = _date.Hour.ToString("00") + ":" + _date.Minute.ToString("00");
		return result;
	}

	/// <summary>
	/// Reads fixed positions only: the month from characters 0-1 and the year from 3-6, ignoring
	/// the character between them. Input shorter than seven characters makes Substring throw
	/// ArgumentOutOfRangeException. The day of the result is always 1.
	/// </summary>
	public static DateTime GetDateOutStringMMYYYY(string _string)
	{
		DateTime _date = DateTime.Now;

		string strMonth = "01";
		string strMonthInCountry = _string.Substring(0, 2);
		string strYear = _string.Substring(3, 4);
		// Builds "MM/01/yyyy" and parses it month first whatever the culture. A failed parse gives
		// DateTime.MinValue, not DateTime.Now.
		DateTime.TryParse(strMonthInCountry + "/" + strMonth + "/" + strYear, CultureInfo.InvariantCulture, DateTimeStyles.None, out _date);
		return _date;
	}

	/// <summary>
	/// Expects at least ten characters: a two-digit day and month, one-character separators at
	/// positions 2 and 5, and a four-digit year at 6-9; shorter text makes Substring throw. The
	/// layout is read day first unless both separators are slashes, which matches the US output of
	/// GetStringFormatDateFromCountry.
	/// </summary>
	public static DateTime GetDateOutString(string _stringDate, string _stringTime)
	{
		DateTime _date = DateTime.Now;

		string strDay = _stringDate.Substring(0, 2);
		string strMonth = _stringDate.Substring(3, 2);
		string strYear = _stringDate.Substring(6, 4);

		string _separator1 = _stringDate.Substring(2, 1);
		string _separator2 = _stringDate.Substring(5, 1);

		// Mixed separators, such as one slash and one dot, stay day first. Only two slashes switch
		// the day and month slices.
		if (_separator1 == "/" && _separator2 == "/")
		{
			strDay = _stringDate.Substring(3, 2);
			strMonth = _stringDate.Substring(0, 2);
		}

		// The parts are reassembled as month/day/year and parsed month first whatever the culture.
		// On failure TryParse sets _date to DateTime.MinValue, not to the DateTime.Now assigned above.
		DateTime.TryParse(strMonth + "/" + strDay + "/" + strYear + " " + _stringTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out _date);
		return _date;
	}



	/// <summary>
	/// Maps stored codes 0 to 19 to the income enum. Any other number, negative or too large, falls
	/// back to IncomeOther, the same member as code 0. GetNumIncomeFromType is the exact reverse,
	/// and stored amounts only line up with names while the two switches agree.
	/// </summary>
	public static TypeAddIncome GetTypeAddIncome(int _numIncome)
	{
		//Типы доходов: 
		//"Прочее", 
		//"Зарплата", 
		//"Подработка", 
		//"Бизнес", 
		//"Акции", 
		//"Вклад", 
		//"Аренда", 
		//"Продажа имущества", 
		//"Продажа личных вещей"
		//"Стипендии"
		//"Пенсии"
		//"Пособия"
		//"Алименты"
		//"Помощь"
		//"Подарки"
		//"Выигрыш в лотерею"
		//"Возврат налогов"
		//"Субсидия/грант"
		//"Наследство / дарственная"
		//"Премии(грамоты, кубки)"
		TypeAddIncome _TypeAddIncome = TypeAddIncome.IncomeOther;

		switch (_numIncome)
		{
				case 0:
					_TypeAddIncome = TypeAddIncome.IncomeOther;
					break;

				case 1:
					_TypeAddIncome = TypeAddIncome.IncomeSalary;
					break;

				case 2:
					_TypeAddIncome = TypeAddIncome.IncomeSideJob;
					break;

				case 3:
					_TypeAddIncome = TypeAddIncome.IncomeBusiness;
					break;

				case 4:
					_TypeAddIncome = TypeAddIncome.IncomeShares;
					break;

				case 5:
					_TypeAddIncome = TypeAddIncome.IncomeDeposit;
					break;

				case 6:
					_TypeAddIncome = TypeAddIncome.IncomeRent;
					break;

				case 7:
					_TypeAddIncome = TypeAddIncome.IncomeSaleEstate;
					break;

				case 8:
					_TypeAddIncome = TypeAddIncome.IncomeSellingPersonalItems;
					break;

				case 9:
					_TypeAddIncome = TypeAddIncome.IncomeScholarships;
					break;

				case 10:
					_TypeAddIncome = TypeAddIncome.IncomePensions;
					break;

				case 11:
					_TypeAddIncome = TypeAddIncome.IncomeBenefits;
					break;

				case 12:
					_TypeAddIncome = TypeAddIncome.IncomeAlimony;
					break;

				case 13:
					_TypeAddIncome = TypeAddIncome.IncomeHelp;
					break;

				case 14:
					_TypeAddIncome = TypeAddIncome.IncomePresents;
					break;

				case 15:
					_TypeAddIncome = TypeAddIncome.IncomePrizes;
					break;

				case 16:
					_TypeAddIncome = TypeAddIncome.IncomeTaxRefund;
					break;

				case 17:
					_TypeAddIncome = TypeAddIncome.IncomeGrants;
					break;

				case 18:
					_TypeAddIncome = TypeAddIncome.IncomeInheritance;
					break;

				case 19:
					_TypeAddIncome = TypeAddIncome.IncomeAwards;
					break;
		}

		return _TypeAddIncome;
	}

	/// <summary>
	/// Each localization key is spelled like the enum member it comes from. A value with no case
	/// here yields an empty string rather than a key.
	/// </summary>
	public static string GetNameTypeIncome(TypeAddIncome _TypeAddIncome)
	{
		string _nameTypeIncome = string.Empty;
		switch (_TypeAddIncome)
		{
			case TypeAddIncome.IncomeOther:
				_nameTypeIncome = LocalizationText.GetText("IncomeOther");
				break;

			case TypeAddIncome.IncomeSalary:
				_nameTypeIncome = LocalizationText.GetText("IncomeSalary");
				break;

			case TypeAddIncome.IncomeSideJob:
				_nameTypeIncome = LocalizationText.GetText("IncomeSideJob");
				break;

			case TypeAddIncome.IncomeBusiness:
				_nameTypeIncome = LocalizationText.GetText("IncomeBusiness");
				break;

			case TypeAddIncome.IncomeShares:
				_nameTypeIncome = LocalizationText.GetText("IncomeShares");
				break;

			case TypeAddIncome.IncomeDeposit:
				_nameTypeIncome = LocalizationText.GetText("IncomeDeposit");
				break;

			case TypeAddIncome.IncomeRent:
				_nameTypeIncome = LocalizationText.GetText("IncomeRent");
				break;

			case TypeAddIncome.IncomeSaleEstate:
				_nameTypeIncome = LocalizationText.GetText("IncomeSaleEstate");
				break;

			case TypeAddIncome.IncomeSellingPersonalItems:
				_nameTypeIncome = LocalizationText.GetText("IncomeSellingPersonalItems");
				break;

			case TypeAddIncome.IncomeScholarships:
				_nameTypeIncome = LocalizationText.GetText("IncomeScholarships");
				break;

			case TypeAddIncome.IncomePensions:
				_nameTypeIncome = LocalizationText.GetText("IncomePensions");
				break;

			case TypeAddIncome.IncomeBenefits:
				_nameTypeIncome = LocalizationText.GetText("IncomeBenefits");
				break;

			case TypeAddIncome.IncomeAlimony:
				_nameTypeIncome = LocalizationText.GetText("IncomeAlimony");
				break;

			case TypeAddIncome.IncomeHelp:
				_nameTypeIncome = LocalizationText.GetText("IncomeHelp");
				break;

			case TypeAddIncome.IncomePresents:
				_nameTypeIncome = LocalizationText.GetText("IncomePresents");
				break;

			case TypeAddIncome.IncomePrizes:
				_nameTypeIncome = LocalizationText.GetText("IncomePrizes");
				break;

			case TypeAddIncome.IncomeTaxRefund:
				_nameTypeIncome = LocalizationText.GetText("IncomeTaxRefund");
				break;

			case TypeAddIncome.IncomeGrants:
				_nameTypeIncome = LocalizationText.GetText("IncomeGrants");
				break;

			case TypeAddIncome.IncomeInheritance:
				_nameTypeIncome = LocalizationText.GetText("IncomeInheritance");
				break;

			case TypeAddIncome.IncomeAwards:
				_nameTypeIncome = LocalizationText.GetText("IncomeAwards");
				break;


		}
	
		return _nameTypeIncome;
	}


	/// <summary>
	/// Reverse of GetTypeAddIncome. A member with no case gives 0, the code of IncomeOther, so an
	/// unknown type reads back as the Other income.
	/// </summary>
	public static int GetNumIncomeFromType(TypeAddIncome _TypeAddIncome)
	{

		int _num = 0;
		switch (_TypeAddIncome)
		{
			case TypeAddIncome.IncomeOther:
				_num = 0;
				break;
		
			case TypeAddIncome.IncomeSalary:
				_num = 1;
				break;

			case TypeAddIncome.IncomeSideJob:
				_num = 2;
				break;

			case TypeAddIncome.IncomeBusiness:
				_num = 3;
				break;

			case TypeAddIncome.IncomeShares:
				_num = 4;
				break;

			case TypeAddIncome.IncomeDeposit:
				_num = 5;
				break;

			case TypeAddIncome.IncomeRent:
				_num = 6;
				break;

			case TypeAddIncome.IncomeSaleEstate:
				_num = 7;
				break;

			case TypeAddIncome.IncomeSellingPersonalItems:
				_num = 8;
				break;

			case TypeAddIncome.IncomeScholarships:
				_num = 9;
				break;

			case TypeAddIncome.IncomePensions:
				_num = 10;
				break;

			case TypeAddIncome.IncomeBenefits:
				_num = 11;
				break;

			case TypeAddIncome.IncomeAlimony:
				_num = 12;
				break;

			case TypeAddIncome.IncomeHelp:
				_num = 13;
				break;

			case TypeAddIncome.IncomePresents:
				_num = 14;
				break;

			case TypeAddIncome.IncomePrizes:
				_num = 15;
				break;

			case TypeAddIncome.IncomeTaxRefund:
				_num = 16;
				break;

			case TypeAddIncome.IncomeGrants:
				_num = 17;
				break;

			case TypeAddIncome.IncomeInheritance:
				_num = 18;
				break;

			case TypeAddIncome.IncomeAwards:
				_num = 19;
				break;

		}
		return _num;
	}





	/// <summary>
	/// Codes 0 to 7 map in the order of the list below. Anything else becomes CostsHousingOther,
	/// the same as code 0.
	/// </summary>
	public static TypeCostsHousing GetTypeCostsHousing(int _num)
	{
		//Типы "Жилье": 
		//"Прочее", 
		//"Обслуживание и ремонт жилья",    	CostsHousingMaintenance
		//"Налоги",     						CostsHousingTaxes	
		//"Страховка"    						CostsHousingInsurance
		//"Аренда"								CostsHousingRent
		//"Ремонт"								CostsHousingRepairs
		//"Вода"								CostsHousingWater
		//"Электричество"						CostsHousingElectricity
		TypeCostsHousing _TypeCostsHousing = TypeCostsHousing.CostsHousingOther;

		switch (_num)
		{
			case 0:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingOther;
				break;

			case 1:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingMaintenance;
				break;

			case 2:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingTaxes;
				break;

			case 3:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingInsurance;
				break;

			case 4:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingRent;
				break;

			case 5:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingRepairs;
				break;

			case 6:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingWater;
				break;

			case 7:
				_TypeCostsHousing = TypeCostsHousing.CostsHousingElectricity;
				break;
		}

		return _TypeCostsHousing;
	}

	/// <summary>
	/// Same pattern as GetNameTypeIncome: the key text equals the member name, and a value with no
	/// case gives an empty string.
	/// </summary>
	public static string GetNameTypeCostsHousing(TypeCostsHousing _TypeCostsHousing)
	{
		string _nameTypeCostsHousing = string.Empty;
		switch (_TypeCostsHousing)
		{
			case TypeCostsHousing.CostsHousingOther:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingOther");
				break;

			case TypeCostsHousing.CostsHousingMaintenance:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingMaintenance");
				break;

			case TypeCostsHousing.CostsHousingTaxes:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingTaxes");
				break;

			case TypeCostsHousing.CostsHousingInsurance:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingInsurance");
				break;

			case TypeCostsHousing.CostsHousingRent:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingRent");
				break;

			case TypeCostsHousing.CostsHousingRepairs:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingRepairs");
				break;

			case TypeCostsHousing.CostsHousingWater:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingWater");
				break;

			case TypeCostsHousing.CostsHousingElectricity:
				_nameTypeCostsHousing = LocalizationText.GetText("CostsHousingElectricity");
				break;



		}

		return _nameTypeCostsHousing;
	}

	/// <summary>
	/// Reverse of GetTypeCostsHousing for codes 0 to 7. A member with no case gives 0.
	/// </summary>
	public static int GetNumCostsHousingFromType(TypeCostsHousing _TypeCostsHousing)
	{

		int _num = 0;
		switch (_TypeCostsHousing)
		{
			case TypeCostsHousing.CostsHousingOther:
				_num = 0;
				break;

			case TypeCostsHousing.CostsHousingMaintenance:
				_num = 1;
				break;

			case TypeCostsHousing.CostsHousingTaxes:
				_num = 2;
				break;

			case TypeCostsHousing.CostsHousingInsurance:
				_num = 3;
				break;

			case TypeCostsHousing.CostsHousingRent:
				_num = 4;
				break;

			case TypeCostsHousing.CostsHousingRepairs:
				_num = 5;
				break;

			case TypeCostsHousing.CostsHousingWater:
				_num = 6;
				break;

			case TypeCostsHousing.CostsHousingElectricity:
				_num = 7;
				break;

		}
		return _num;
	}






	/// <summary>
	/// Codes 0 to 5 map in the listed order. Out-of-range codes fall back to CostsNutritionOther.
	/// </summary>
	public static TypeCostsNutrition GetTypeCostsNutrition(int _num)
	{
		//Типы "Питание": 
		//"Прочее", 
		//"Продукты",    	CostsNutritionProducts
		//"Столовая",     						CostsNutritionCafe	
		//"Ресторан"    						CostsNutritionRestaurants
		//"Фастфуд"								CostsNutritionFastFood
		//"Алкоголь"							CostsNutritionAlcohol
		TypeCostsNutrition _TypeCostsNutrition = TypeCostsNutrition.CostsNutritionOther;

		switch (_num)
		{
			case 0:
				_TypeCostsNutrition = TypeCostsNutrition.CostsNutritionOther;
				break;

			case 1:
				_TypeCostsNutrition = TypeCostsNutrition.CostsNutritionProducts;
				break;

			case 2:
				_TypeCostsNutrition = TypeCostsNutrition.CostsNutritionCafe;
				break;

			case 3:
				_TypeCostsNutrition = TypeCostsNutrition.CostsNutritionRestaurants;
				break;

			case 4:
				_TypeCostsNutrition = TypeCostsNutrition.CostsNutritionFastFood;
				break;

			case 5:
				_TypeCostsNutrition = TypeCostsNutrition.CostsNutritionAlcohol;
				break;
		}

		return _TypeCostsNutrition;
	}


	/// <summary>
	/// Returns the localized name whose key equals the member name, or an empty string for a member
	/// with no case.
	/// </summary>
	public static string GetNameTypeCostsNutrition(TypeCostsNutrition _TypeCostsNutrition)
	{
		string _nameTypeCostsNutrition = string.Empty;
		switch (_TypeCostsNutrition)
		{
			case TypeCostsNutrition.CostsNutritionOther:
				_nameTypeCostsNutrition = LocalizationText.GetText("CostsNutritionOther");
				break;

			case TypeCostsNutrition.CostsNutritionProducts:
				_nameTypeCostsNutrition = LocalizationText.GetText("CostsNutritionProducts");
				break;

			case TypeCostsNutrition.CostsNutritionCafe:
				_nameTypeCostsNutrition = LocalizationText.GetText("CostsNutritionCafe");
				break;

			case TypeCostsNutrition.CostsNutritionRestaurants:
				_nameTypeCostsNutrition = LocalizationText.GetText("CostsNutritionRestaurants");
				break;

			case TypeCostsNutrition.CostsNutritionFastFood:
				_nameTypeCostsNutrition = LocalizationText.GetText("CostsNutritionFastFood");
				break;

			case TypeCostsNutrition.CostsNutritionAlcohol:
				_nameTypeCostsNutrition = LocalizationText.GetText("CostsNutritionAlcohol");
				break;




		}
	
		return _nameTypeCostsNutrition;
	}

	/// <summary>
	/// Reverse of GetTypeCostsNutrition for codes 0 to 5. A member with no case gives 0.
	/// </summary>
	public static int GetNumCostsNutritionFromType(TypeCostsNutrition _TypeCostsNutrition)
	{

		int _num = 0;
		switch (_TypeCostsNutrition)
		{
			case TypeCostsNutrition.CostsNutritionOther:
				_num = 0;
				break;

			case TypeCostsNutrition.CostsNutritionProducts:
				_num = 1;
				break;

			case TypeCostsNutrition.CostsNutritionCafe:
				_num = 2;
				break;

			case TypeCostsNutrition.CostsNutritionRestaurants:
				_num = 3;
				break;

			case TypeCostsNutrition.CostsNutritionFastFood:
				_num = 4;
				break;

			case TypeCostsNutrition.CostsNutritionAlcohol:
				_num = 5;
				break;

		}
		return _num;
	}






	/// <summary>
	/// Only codes 0 to 2 are mapped. A code of 3 or more, or a negative one, returns
	/// CostsCommonDebtsOther.
	/// </summary>
	public static TypeCostsCommonDebts GetTypeCostsCommonDebts(int _num)
	{
		//Типы "Общие долги": 
		//"Прочее", 
		//"Долги",    	CostsCommonDebtsDebts
		//"Кредиты",     						CostsCommonDebtsLoans	

		TypeCostsCommonDebts _TypeCostsCommonDebts = TypeCostsCommonDebts.CostsCommonDebtsOther;

		switch (_num)
		{
			case 0:
				_TypeCostsCommonDebts = TypeCostsCommonDebts.CostsCommonDebtsOther;
				break;

			case 1:
				_TypeCostsCommonDebts = TypeCostsCommonDebts.CostsCommonDebtsDebts;
				break;

			case 2:
				_TypeCostsCommonDebts = TypeCostsCommonDebts.CostsCommonDebtsLoans;
				break;
		}

		return _TypeCostsCommonDebts;
	}


	/// <summary>
	/// Localized name keyed by the member name. A member with no case gives an empty string.
	/// </summary>
	public static string GetNameTypeCostsCommonDebts(TypeCostsCommonDebts _TypeCostsCommonDebts)
	{
		string _nameTypeCostsCommonDebts = string.Empty;
		switch (_TypeCostsCommonDebts)
		{
			case TypeCostsCommonDebts.CostsCommonDebtsOther:
				_nameTypeCostsCommonDebts = LocalizationText.GetText("CostsCommonDebtsOther");
				break;

			case TypeCostsCommonDebts.CostsCommonDebtsDebts:
				_nameTypeCostsCommonDebts = LocalizationText.GetText("CostsCommonDebtsDebts");
				break;

			case TypeCostsCommonDebts.CostsCommonDebtsLoans:
				_nameTypeCostsCommonDebts = LocalizationText.GetText("CostsCommonDebtsLoans");
				break;



		}

		return _nameTypeCostsCommonDebts;
	}

	/// <summary>
	/// Reverse of GetTypeCostsCommonDebts for codes 0 to 2. A member with no case gives 0.
	/// </summary>
	public static int GetNumCostsCommonDebtsFromType(TypeCostsCommonDebts _TypeCostsCommonDebts)
	{

		int _num = 0;
		switch (_TypeCostsCommonDebts)
		{
			case TypeCostsCommonDebts.CostsCommonDebtsOther:
				_num = 0;
				break;

			case TypeCostsCommonDebts.CostsCommonDebtsDebts:
				_num = 1;
				break;

			case TypeCostsCommonDebts.CostsCommonDebtsLoans:
				_num = 2;
				break;

		}
		return _num;
	}




	/// <summary>
	/// Codes 0 to 8 map in the listed order. Anything else becomes CostsTransportOther.
	/// </summary>
	public static TypeCostsTransport GetTypeCostsTransport(int _num)
	{
		//Типы "Транспорт": 
		//"Прочее", 
		//"Личный автомобиль",    	CostsTransportPersonalCar
		//"Общественный транспорт",     						CostsTransportPublicTransport	
		//"Такси"    						CostsTransportTaxi
		//"Перелеты"								CostsTransportFlights
		//"Поезда"								CostsTransportTrain
		//"Мотоциклы"							CostsTransportMotorcycle
		//"Топливо"							CostsTransportFuel
		//"Штрафы"							CostsTransportFines
		TypeCostsTransport _TypeCostsTransport = TypeCostsTransport.CostsTransportOther;

		switch (_num)
		{
			case 0:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportOther;
				break;

			case 1:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportPersonalCar;
				break;

			case 2:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportPublicTransport;
				break;

			case 3:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportTaxi;
				break;

			case 4:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportFlights;
				break;

			case 5:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportTrain;
				break;

			case 6:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportMotorcycle;
				break;

			case 7:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportFuel;
				break;

			case 8:
				_TypeCostsTransport = TypeCostsTransport.CostsTransportFines;
				break;
		}

		return _TypeCostsTransport;
	}

	/// <summary>
	/// Localized name keyed by the member name. A member with no case gives an empty string.
	/// </summary>
	public static string GetNameTypeCostsTransport(TypeCostsTransport _TypeCostsTransport)
	{
		string _nameTypeCostsTransport = string.Empty;
		switch (_TypeCostsTransport)
		{
			case TypeCostsTransport.CostsTransportOther:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportOther");
				break;

			case TypeCostsTransport.CostsTransportPersonalCar:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportPersonalCar");
				break;

			case TypeCostsTransport.CostsTransportPublicTransport:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportPublicTransport");
				break;

			case TypeCostsTransport.CostsTransportTaxi:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportTaxi");
				break;

			case TypeCostsTransport.CostsTransportFlights:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportFlights");
				break;

			case TypeCostsTransport.CostsTransportTrain:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportTrain");
				break;

			case TypeCostsTransport.CostsTransportMotorcycle:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportMotorcycle");
				break;

			case TypeCostsTransport.CostsTransportFuel:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportFuel");
				break;

			case TypeCostsTransport.CostsTransportFines:
				_nameTypeCostsTransport = LocalizationText.GetText("CostsTransportFines");
				break;



		}

		return _nameTypeCostsTransport;
	}

	/// <summary>
	/// Same reverse mapping as the other groups, back to codes 0 to 8. A member with no case gives
	/// 0.
	/// </summary>
	public static int GetNumTypeCostsTransport(TypeCostsTransport _TypeCostsTransport)
	{

		int _num = 0;
		switch (_TypeCostsTransport)
		{
			case TypeCostsTransport.CostsTransportOther:
				_num = 0;
				break;

			case TypeCostsTransport.CostsTransportPersonalCar:
				_num = 1;
				break;

			case TypeCostsTransport.CostsTransportPublicTransport:
				_num = 2;
				break;

			case TypeCostsTransport.CostsTransportTaxi:
				_num = 3;
				break;

			case TypeCostsTransport.CostsTransportFlights:
				_num = 4;
				break;

			case TypeCostsTransport.CostsTransportTrain:
				_num = 5;
				break;

			case TypeCostsTransport.CostsTransportMotorcycle:
				_num = 6;
				break;

			case TypeCostsTransport.CostsTransportFuel:
				_num = 7;
				break;

			case TypeCostsTransport.CostsTransportFines:
				_num = 8;
				break;
		}

		return _num;
	}




	/// <summary>
	/// Codes 0 to 5 map in the listed order. Anything else becomes CostsRelaxationOther.
	/// </summary>
	public static TypeCostsRelaxation GetTypeCostsRelaxation(int _num)
	{
		//Типы "Отдых": 
		//"Прочее", 
		//"Отпуск",    	CostsRelaxationVacation
		//"Хобби",     						CostsRelaxationHobby	
		//"Культурные мероприятия"    						CostsRelaxationCulturalEvents
		//"Праздники"								CostsRelaxationHolidays
		//"Питомцы"								CostsRelaxationPets
		TypeCostsRelaxation _TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationOther;

		switch (_num)
		{
			case 0:
				_TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationOther;
				break;

			case 1:
				_TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationVacation;
				break;

			case 2:
				_TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationHobby;
				break;

			case 3:
				_TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationCulturalEvents;
				break;

			case 4:
				_TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationHolidays;
				break;

			case 5:
				_TypeCostsRelaxation = TypeCostsRelaxation.CostsRelaxationPets;
				break;
		}

		return _TypeCostsRelaxation;
	}

	/// <summary>
	/// Localized name keyed by the member name. A member with no case gives an empty string.
	/// </summary>
	public static string GetNameTypeCostsRelaxation(TypeCostsRelaxation _TypeCostsRelaxation)
	{
		string _nameTypeCostsRelaxation = string.Empty;
		switch (_TypeCostsRelaxation)
		{
			case TypeCostsRelaxation.CostsRelaxationOther:
				_nameTypeCostsRelaxation = LocalizationText.GetText("CostsRelaxationOther");
				break;

			case TypeCostsRelaxation.CostsRelaxationVacation:
				_nameTypeCostsRelaxation = LocalizationText.GetText("CostsRelaxationVacation");
				break;

			case TypeCostsRelaxation.CostsRelaxationHobby:
				_nameTypeCostsRelaxation = LocalizationText.GetText("CostsRelaxationHobby");
				break;

			case TypeCostsRelaxation.CostsRelaxationCulturalEvents:
				_nameTypeCostsRelaxation = LocalizationText.GetText("CostsRelaxationCulturalEvents");
				break;

			case TypeCostsRelaxation.CostsRelaxationHolidays:
				_nameTypeCostsRelaxation = LocalizationText.GetText("CostsRelaxationHolidays");
				break;

			case TypeCostsRelaxation.CostsRelaxationPets:
				_nameTypeCostsRelaxation = LocalizationText.GetText("CostsRelaxationPets");
				break;



		}

		return _nameTypeCostsRelaxation;
	}

	/// <summary>
	/// Reverse of GetTypeCostsRelaxation for codes 0 to 5. A member with no case gives 0.
	/// </summary>
	public static int GetNumTypeCostsRelaxation(TypeCostsRelaxation _TypeCostsRelaxation)
	{

		int _num = 0;
		switch (_TypeCostsRelaxation)
		{
			case TypeCostsRelaxation.CostsRelaxationOther:
				_num = 0;
				break;

			case TypeCostsRelaxation.CostsRelaxationVacation:
				_num = 1;
				break;

			case TypeCostsRelaxation.CostsRelaxationHobby:
				_num = 2;
				break;

			case TypeCostsRelaxation.CostsRelaxationCulturalEvents:
				_num = 3;
				break;

			case TypeCostsRelaxation.CostsRelaxationHolidays:
				_num = 4;
				break;

			case TypeCostsRelaxation.CostsRelaxationPets:
				_num = 5;
				break;
		}

		return _num;
	}





	/// <summary>
	/// Codes 0 to 11 map in the listed order, with the member names spelled as they stand. Anything
	/// else becomes CostsPersonalExpensesOther.
	/// </summary>
	public static TypeCostsPersonalExpenses GetTypeCostsPersonalExpenses(int _num)
	{
		//Типы "Личные расходы": 
		//"Прочее", 
		//"Одежда",    	CostsPersonalExpensesClothes
		//"Связь",     						CostsPersonalExpensesCommunications	
		//"Интернет"    						CostsPersonalExpensesInternet
		//"Развлечения"								CostsPersonalExpensesEntertainment
		//"Книги"								CostsPersonalExpensesBooks
		//"Лечение"							CostsPersonalExpensesTreatment
		//"Восстановление"							CostsPersonalExpensesRecovery
		//"Косметика"							CostsPersonalExpensesCosmetics
		//"Денежные переводы"							CostsPersonalExpensesMoneyTransfers
		//"Табак"							CostsPersonalExpensesTabacco
		//"Обучение"							CostsPersonalExpensesTraining
		TypeCostsPersonalExpenses _TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesOther;

		switch (_num)
		{
			case 0:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesOther;
				break;

			case 1:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesClothes;
				break;

			case 2:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesCommunications;
				break;

			case 3:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesInternet;
				break;

			case 4:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesEntertainment;
				break;

			case 5:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesBooks;
				break;

			case 6:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesTreatment;
				break;

			case 7:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesRecovery;
				break;

			case 8:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesCosmetics;
				break;

			case 9:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesMoneyTransfers;
				break;


			case 10:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesTabacco;
				break;

			case 11:
				_TypeCostsPersonalExpenses = TypeCostsPersonalExpenses.CostsPersonalExpensesTraining;
				break;
		}

		return _TypeCostsPersonalExpenses;
	}

	/// <summary>
	/// Localized name keyed by the member name. A member with no case gives an empty string.
	/// </summary>
	public static string GetNameTypeCostsPersonalExpenses(TypeCostsPersonalExpenses _TypeCostsPersonalExpenses)
	{
		string _nameTypeCostsPersonalExpenses = string.Empty;
		switch (_TypeCostsPersonalExpenses)
		{
			case TypeCostsPersonalExpenses.CostsPersonalExpensesOther:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesOther");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesClothes:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesClothes");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesCommunications:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesCommunications");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesInternet:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesInternet");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesEntertainment:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesEntertainment");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesBooks:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesBooks");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesTreatment:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesTreatment");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesRecovery:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesRecovery");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesCosmetics:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesCosmetics");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesMoneyTransfers:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesMoneyTransfers");
				break;


			case TypeCostsPersonalExpenses.CostsPersonalExpensesTabacco:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesTabacco");
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesTraining:
				_nameTypeCostsPersonalExpenses = LocalizationText.GetText("CostsPersonalExpensesTraining");
				break;



		}

		return _nameTypeCostsPersonalExpenses;
	}

	/// <summary>
	/// Reverse of GetTypeCostsPersonalExpenses for codes 0 to 11. A member with no case gives 0.
	/// </summary>
	public static int GetNumTypeCostsPersonalExpenses(TypeCostsPersonalExpenses _TypeCostsPersonalExpenses)
	{

		int _num = 0;
		switch (_TypeCostsPersonalExpenses)
		{
			case TypeCostsPersonalExpenses.CostsPersonalExpensesOther:
				_num = 0;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesClothes:
				_num = 1;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesCommunications:
				_num = 2;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesInternet:
				_num = 3;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesEntertainment:
				_num = 4;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesBooks:
				_num = 5;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesTreatment:
				_num = 6;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesRecovery:
				_num = 7;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesCosmetics:
				_num = 8;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesMoneyTransfers:
				_num = 9;
				break;


			case TypeCostsPersonalExpenses.CostsPersonalExpensesTabacco:
				_num = 10;
				break;

			case TypeCostsPersonalExpenses.CostsPersonalExpensesTraining:
				_num = 11;
				break;
		}

		return _num;
	}


	/// <summary>
	/// Codes 0 to 4 map in the listed order. Anything else becomes CostsSavingOther.
	/// </summary>
	public static TypeCostsSaving GetTypeCostsSaving(int _num)
	{
		//Типы "Сбережения": 
		//"Прочее", 
		//"Резервный фонд (подушка)",    	CostsSavingReserveFund
		//"Пенсионные накопления",     						CostsSavingPensionSavings	
		//"Вложения"    						CostsSavingInvestments
		//"Вклад"								CostsSavingDeposit
		TypeCostsSaving _TypeCostsSaving = TypeCostsSaving.CostsSavingOther;

		switch (_num)
		{
			case 0:
				_TypeCostsSaving = TypeCostsSaving.CostsSavingOther;
				break;

			case 1:
				_TypeCostsSaving = TypeCostsSaving.CostsSavingReserveFund;
				break;

			case 2:
				_TypeCostsSaving = TypeCostsSaving.CostsSavingPensionSavings;
				break;

			case 3:
				_TypeCostsSaving = TypeCostsSaving.CostsSavingInvestments;
				break;

			case 4:
				_TypeCostsSaving = TypeCostsSaving.CostsSavingDeposit;
				break;
		}

		return _TypeCostsSaving;
	}

	/// <summary>
	/// Localized name keyed by the member name. A member with no case gives an empty string.
	/// </summary>
	public static string GetNameTypeCostsSaving(TypeCostsSaving _TypeCostsSaving)
	{
		string _nameTypeCostsSaving = string.Empty;
		switch (_TypeCostsSaving)
		{
			case TypeCostsSaving.CostsSavingOther:
				_nameTypeCostsSaving = LocalizationText.GetText("CostsSavingOther");
				break;

			case TypeCostsSaving.CostsSavingReserveFund:
				_nameTypeCostsSaving = LocalizationText.GetText("CostsSavingReserveFund");
				break;

			case TypeCostsSaving.CostsSavingPensionSavings:
				_nameTypeCostsSaving = LocalizationText.GetText("CostsSavingPensionSavings");
				break;

			case TypeCostsSaving.CostsSavingInvestments:
				_nameTypeCostsSaving = LocalizationText.GetText("CostsSavingInvestments");
				break;

			case TypeCostsSaving.CostsSavingDeposit:
				_nameTypeCostsSaving = LocalizationText.GetText("CostsSavingDeposit");
				break;



		}

		return _nameTypeCostsSaving;
	}






	/// <summary>
	/// Chooses the name helper by transfer type and converts the code with that group's mapping, so
	/// an out-of-range code is named as the group's Other type. Transfer types with no case here,
	/// such as CostsReserv1, CostsReserv2 and CostsOther, give an empty string.
	/// </summary>
	public static string GetNameTransferAmountNextMonth(TransferTypeAmount _TransferTypeAmount, int _TransferNumValue)
	{
		string _text = string.Empty;
		switch (_TransferTypeAmount)
		{
			case TransferTypeAmount.Income:
				// The guard lets through codes up to and including the enum's member count, and
				// negative codes too. Any of these with no mapping case is named as the Other
				// type.
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeAddIncome)).Length)
				{
					// доход
					_text = GetNameTypeIncome(GetTypeAddIncome(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsHousing:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsHousing)).Length)
				{
					// Затраты: Жилье
					_text = GetNameTypeCostsHousing(GetTypeCostsHousing(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsNutrition:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsNutrition)).Length)
				{
					// Затраты: Питание
					_text = GetNameTypeCostsNutrition(GetTypeCostsNutrition(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsCommonDebts:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsCommonDebts)).Length)
				{
					// Затраты: Общие долги
					_text = GetNameTypeCostsCommonDebts(GetTypeCostsCommonDebts(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsTransport:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsTransport)).Length)
				{
					// Затраты: Транспорт
					_text = GetNameTypeCostsTransport(GetTypeCostsTransport(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsRelaxation:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsRelaxation)).Length)
				{
					// Затраты: Отдых
					_text = GetNameTypeCostsRelaxation(GetTypeCostsRelaxation(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsPersonalExpenses:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length)
				{
					// Затраты: Личные расходы
					_text = GetNameTypeCostsPersonalExpenses(GetTypeCostsPersonalExpenses(_TransferNumValue));
				}
				break;

			case TransferTypeAmount.CostsSaving:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsSaving)).Length)
				{
					// Затраты: Сбережения
					_text = GetNameTypeCostsSaving(GetTypeCostsSaving(_TransferNumValue));
				}
				break;


		}

		return _text;
	}






	/// <summary>
	/// Indexes the names of TransferTypeAmount, which Enum.GetNames returns in order of the
	/// members' values. A number outside the array throws IndexOutOfRangeException. The index
	/// matches GetTransferType's numbering only while the enum's values follow that 0 to 10 order.
	/// </summary>
	public static string GetNameTypeTransfer(int _number)
	{
		string[] _str = Enum.GetNames(typeof(TransferTypeAmount));

		return _str[_number];
	}

	/// <summary>
	/// Returns the amount stored at the code in the chosen group's dictionary. It returns 0 when
	/// the key is absent, when the guard fails, or when the transfer type has no case. Because
	/// ContainsKey runs first, an unknown code never throws, but 0 cannot tell a missing entry from
	/// a stored zero.
	/// </summary>
	public static double GetAmountFromTypeTransfer(TransferTypeAmount _TransferTypeAmount, int _TransferNumValue, SaveLoadFile.clAmountData clAmountData)
	{
		double _value = 0;
		switch (_TransferTypeAmount)
		{
			case TransferTypeAmount.Income:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeAddIncome)).Length)
				{
					if (clAmountData._AmountIncome.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountIncome[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsHousing:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsHousing)).Length)
				{
					if (clAmountData._AmountCostsHousing.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsHousing[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsNutrition:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsNutrition)).Length)
				{
					if (clAmountData._AmountCostsNutrition.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsNutrition[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsCommonDebts:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsCommonDebts)).Length)
				{
					if (clAmountData._AmountCostsCommonDebts.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsCommonDebts[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsTransport:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsTransport)).Length)
				{
					if (clAmountData._AmountCostsTransport.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsTransport[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsRelaxation:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsRelaxation)).Length)
				{
					if (clAmountData._AmountCostsRelaxation.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsRelaxation[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsPersonalExpenses:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length)
				{
					if (clAmountData._AmountCostsPersonalExpenses.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsPersonalExpenses[_TransferNumValue];
					}
				}
				break;

			case TransferTypeAmount.CostsSaving:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsSaving)).Length)
				{
					if (clAmountData._AmountCostsSaving.ContainsKey(_TransferNumValue))
					{
						_value = clAmountData._AmountCostsSaving[_TransferNumValue];
					}
				}
				break;
		}

		return _value;
	}

	/// <summary>
	/// Numbering 0 to 10 for transfer types, with GetNumTransferType as its reverse. A number
	/// outside that range returns Income, the same as 0.
	/// </summary>
	public static TransferTypeAmount GetTransferType(int _num)
	{
		TransferTypeAmount _TransferTypeAmount = TransferTypeAmount.Income;
		switch (_num)
		{
			case 0:
				_TransferTypeAmount = TransferTypeAmount.Income;
				break;

			case 1:
				_TransferTypeAmount = TransferTypeAmount.CostsHousing;
				break;

			case 2:
				_TransferTypeAmount = TransferTypeAmount.CostsNutrition;
				break;

			case 3:
				_TransferTypeAmount = TransferTypeAmount.CostsCommonDebts;
				break;

			case 4:
				_TransferTypeAmount = TransferTypeAmount.CostsTransport;
				break;

			case 5:
				_TransferTypeAmount = TransferTypeAmount.CostsRelaxation;
				break;

			case 6:
				_TransferTypeAmount = TransferTypeAmount.CostsPersonalExpenses;
				break;

			case 7:
				_TransferTypeAmount = TransferTypeAmount.CostsSaving;
				break;

			case 8:
				_TransferTypeAmount = TransferTypeAmount.CostsReserv1;
				break;
			case 9:
				_TransferTypeAmount = TransferTypeAmount.CostsReserv2;
				break;
			case 10:
				_TransferTypeAmount = TransferTypeAmount.CostsOther;
				break;

		}
		return _TransferTypeAmount;
	}

	/// <summary>
	/// Reverse of GetTransferType. A member with no case returns 0, the code of Income.
	/// </summary>
	public static int GetNumTransferType(TransferTypeAmount _TransferTypeAmount)
	{
		int _value = 0;
		

		switch (_TransferTypeAmount)
		{
			case TransferTypeAmount.Income:
					_value = 0;
				break;

			case TransferTypeAmount.CostsHousing:
					_value = 1;
				break;

			case TransferTypeAmount.CostsNutrition:
					_value = 2;
				break;

			case TransferTypeAmount.CostsCommonDebts:
					_value = 3;
				break;

			case TransferTypeAmount.CostsTransport:
					_value = 4;
				break;

			case TransferTypeAmount.CostsRelaxation:
					_value = 5;
				break;

			case TransferTypeAmount.CostsPersonalExpenses:
					_value = 6;
				break;

			case TransferTypeAmount.CostsSaving:
					_value = 7;
				break;

			case TransferTypeAmount.CostsReserv1:
				 _value = 8;
				break;

			case TransferTypeAmount.CostsReserv2:
				 _value = 9;
				break;
			case TransferTypeAmount.CostsOther:
				 _value = 10;
				break;
		}


		return _value;
	}

	/// <summary>
	/// Converts the number with GetTransferType first, so a number outside 0 to 10 is treated as
	/// Income and named from the income list. For example, (2, 3) becomes CostsNutrition, then
	/// CostsNutritionRestaurants, and returns that localized name.
	/// </summary>
	public static string GetNameInvoiceFromNumeTypeTransferAndNumTypeEnum(int _iNumTransferTypeAmount, int _iNumType)
	{
		string _text = "";
		switch (GetTransferType(_iNumTransferTypeAmount))
		{
			case TransferTypeAmount.Income:
				_text = GetNameTypeIncome(GetTypeAddIncome(_iNumType));
				break;

			case TransferTypeAmount.CostsHousing:
				_text = GetNameTypeCostsHousing(GetTypeCostsHousing(_iNumType));
				break;

			case TransferTypeAmount.CostsNutrition:
				_text = GetNameTypeCostsNutrition(GetTypeCostsNutrition(_iNumType));
				break;

			case TransferTypeAmount.CostsCommonDebts:
				_text = GetNameTypeCostsCommonDebts(GetTypeCostsCommonDebts(_iNumType));
				break;

			case TransferTypeAmount.CostsTransport:
				_text = GetNameTypeCostsTransport(GetTypeCostsTransport(_iNumType));
				break;

			case TransferTypeAmount.CostsRelaxation:
				_text = GetNameTypeCostsRelaxation(GetTypeCostsRelaxation(_iNumType));
				break;

			case TransferTypeAmount.CostsPersonalExpenses:
				_text = GetNameTypeCostsPersonalExpenses(GetTypeCostsPersonalExpenses(_iNumType));
				break;

			case TransferTypeAmount.CostsSaving:
				_text = GetNameTypeCostsSaving(GetTypeCostsSaving(_iNumType));
				break;

			// Code 10 gives the fixed CostsOther text and ignores _iNumType.
			case TransferTypeAmount.CostsOther:
				_text = LocalizationText.GetText("CostsOther");
				break;

			// Only numbers 8 and 9, the two reserve types, reach this branch.
			default:
				_text = "Unknown";
				break;


		}

		return _text;
	}

	/// <summary>
	/// Overwrites rather than adds: calling twice with 10 leaves 10, unlike the AddAmount helpers
	/// below, which add. The method returns _value whether or not anything was stored. Transfer
	/// types with no case, and codes that fail the guard, leave clAmountData unchanged.
	/// </summary>
	public static double SetAmountFromTypeTransfer(TransferTypeAmount _TransferTypeAmount, int _TransferNumValue, SaveLoadFile.clAmountData clAmountData, double _value)
	{
		switch (_TransferTypeAmount)
		{
			case TransferTypeAmount.Income:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeAddIncome)).Length)
				{
					// Dictionary.Add throws ArgumentException on an existing key, so the entry is
					// created only when it is missing; the indexer assignment below then sets it.
					if (!clAmountData._AmountIncome.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountIncome.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountIncome[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsHousing:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsHousing)).Length)
				{
					if (!clAmountData._AmountCostsHousing.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsHousing.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsHousing[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsNutrition:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsNutrition)).Length)
				{
					if (!clAmountData._AmountCostsNutrition.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsNutrition.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsNutrition[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsCommonDebts:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsCommonDebts)).Length)
				{
					if (!clAmountData._AmountCostsCommonDebts.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsCommonDebts.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsCommonDebts[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsTransport:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsTransport)).Length)
				{
					if (!clAmountData._AmountCostsTransport.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsTransport.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsTransport[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsRelaxation:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsRelaxation)).Length)
				{
					if (!clAmountData._AmountCostsRelaxation.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsRelaxation.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsRelaxation[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsPersonalExpenses:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length)
				{
					if (!clAmountData._AmountCostsPersonalExpenses.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsPersonalExpenses.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsPersonalExpenses[_TransferNumValue] = _value;
				}
				break;

			case TransferTypeAmount.CostsSaving:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsSaving)).Length)
				{
					if (!clAmountData._AmountCostsSaving.ContainsKey(_TransferNumValue))
					{
						clAmountData._AmountCostsSaving.Add(_TransferNumValue, 0);
					}

					clAmountData._AmountCostsSaving[_TransferNumValue] = _value;
				}
				break;


		}

		return _value;
	}

	/// <summary>
	/// Appends the invoice to the list of the group chosen by transfer type. Every code in that
	/// group shares one list, because _TransferNumValue is used only in the guard and is not stored
	/// with the invoice. The reserve types have no case and are ignored.
	/// </summary>
	public static void SetInvoiceFromTypeTransfer(TransferTypeAmount _TransferTypeAmount, int _TransferNumValue, SaveLoadFile.clAmountData clAmountData, SaveLoadFile.clInvoice _value)
	{
		switch (_TransferTypeAmount)
		{
			case TransferTypeAmount.Income:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeAddIncome)).Length)
				{
					// A null list is replaced with an empty one first, so the Add below cannot
					// throw NullReferenceException.
					if (clAmountData._IncomeInvoice == null)
					{
						clAmountData._IncomeInvoice = new List<SaveLoadFile.clInvoice>();
					}

					clAmountData._IncomeInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsHousing:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsHousing)).Length)
				{
					if (clAmountData._CostsHousingInvoice == null)
					{
						clAmountData._CostsHousingInvoice = new List<SaveLoadFile.clInvoice>();
					}

					clAmountData._CostsHousingInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsNutrition:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsNutrition)).Length)
				{
					if (clAmountData._CostsNutritionInvoice == null)
					{
						clAmountData._CostsNutritionInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsNutritionInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsCommonDebts:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsCommonDebts)).Length)
				{
					if (clAmountData._CostsCommonDebtsInvoice == null)
					{
						clAmountData._CostsCommonDebtsInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsCommonDebtsInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsTransport:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsTransport)).Length)
				{
					if (clAmountData._CostsTransportInvoice == null)
					{
						clAmountData._CostsTransportInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsTransportInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsRelaxation:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsRelaxation)).Length)
				{

					if (clAmountData._CostsRelaxationInvoice == null)
					{
						clAmountData._CostsRelaxationInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsRelaxationInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsPersonalExpenses:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length)
				{

					if (clAmountData._CostsPersonalExpensesInvoice == null)
					{
						clAmountData._CostsPersonalExpensesInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsPersonalExpensesInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsSaving:
				if (_TransferNumValue <= Enum.GetValues(typeof(TypeCostsSaving)).Length)
				{

					if (clAmountData._CostsSavingInvoice == null)
					{
						clAmountData._CostsSavingInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsSavingInvoice.Add(_value);
				}
				break;

			case TransferTypeAmount.CostsOther:
					// CostsOther has no code guard, so the invoice is appended whatever
					// _TransferNumValue holds.
					if (clAmountData._CostsOtherInvoice == null)
					{
						clAmountData._CostsOtherInvoice = new List<SaveLoadFile.clInvoice>();
					}
					clAmountData._CostsOtherInvoice.Add(_value);
				break;
		}
	}



	/// <summary>
	/// Builds the report for one period. It writes an income total line and one line per nonzero
	/// income type, then the total of all costs. Each cost group then gets a header with its total
	/// and its share of all costs, followed by its nonzero type lines. Totals and shares come from
	/// the stored *Summ fields, not from the dictionaries, so those fields must already hold
	/// current sums, and the dictionaries must be non-null.
	/// </summary>
	public static string GetRezult(SaveLoadFile.clAmountData _clAmountData)
	{
		string _rez = string.Empty;

		// Detail lines start with this dot and join name and amount with a colon and a space, for
		// example .name: 1,500.00 for an amount of 1500 under point-decimal formatting.
		string _point = ".";
		string _pointconnect = ": ";
		string _pointpercentopen = "(";

		_rez = LocalizationText.GetText("Income") + _pointconnect + FormatDouble(_clAmountData._AmountIncomeAllSumm) + "\n";
		// Each group reads its keys from 1 up to the enum member count, then key 0; a key the month
		// does not hold is skipped.
		for (int i = 1; i < Enum.GetValues(typeof(TypeAddIncome)).Length; ++i)
		{
			if (_clAmountData._AmountIncome.ContainsKey(i) && _clAmountData._AmountIncome[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeIncome(GetTypeAddIncome(i))) + _pointconnect + FormatDouble(_clAmountData._AmountIncome[i]) + "\n";
			}
		}
		if (_clAmountData._AmountIncome.ContainsKey(0) && _clAmountData._AmountIncome[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("IncomeOther") + _pointconnect + FormatDouble(_clAmountData._AmountIncome[0]) + "\n";
		}






		_rez += LocalizationText.GetText("CostsAllSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsAllSumm) + "\n";
		// The share is GetPercent's unrounded text, put in parentheses straight after the amount
		// with no space. A group of 250 out of 1000 prints 250.00(25%).
		_rez += LocalizationText.GetText("CostsHousingSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsHousingSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsHousingSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsHousing)).Length; ++i)
		{
			if (_clAmountData._AmountCostsHousing.ContainsKey(i) && _clAmountData._AmountCostsHousing[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsHousing(GetTypeCostsHousing(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsHousing[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsHousing.ContainsKey(0) && _clAmountData._AmountCostsHousing[0] != 0)
		{
			// The Other lines use their own keys, such as HousingOther, not the CostsHousingOther
			// key that GetNameTypeCostsHousing uses, so both need translations.
			_rez += _point + LocalizationText.GetText("HousingOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsHousing[0]) + "\n";
		}
		_rez += LocalizationText.GetText("CostsNutritionSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsNutritionSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsNutritionSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsNutrition)).Length; ++i)
		{
			if (_clAmountData._AmountCostsNutrition.ContainsKey(i) && _clAmountData._AmountCostsNutrition[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsNutrition(GetTypeCostsNutrition(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsNutrition[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsNutrition.ContainsKey(0) && _clAmountData._AmountCostsNutrition[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("NutritionOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsNutrition[0]) + "\n";
		}
		_rez += LocalizationText.GetText("CommonDebtsSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsCommonDebtsSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsCommonDebtsSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsCommonDebts)).Length; ++i)
		{
			if (_clAmountData._AmountCostsCommonDebts.ContainsKey(i) && _clAmountData._AmountCostsCommonDebts[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsCommonDebts(GetTypeCostsCommonDebts(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsCommonDebts[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsCommonDebts.ContainsKey(0) && _clAmountData._AmountCostsCommonDebts[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("CommonDebtsOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsCommonDebts[0]) + "\n";
		}
		_rez += LocalizationText.GetText("CommonTransportSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsTransportSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsTransportSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsTransport)).Length; ++i)
		{
			if (_clAmountData._AmountCostsTransport.ContainsKey(i) && _clAmountData._AmountCostsTransport[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsTransport(GetTypeCostsTransport(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsTransport[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsTransport.ContainsKey(0) && _clAmountData._AmountCostsTransport[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("TransportOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsTransport[0]) + "\n";
		}
		_rez += LocalizationText.GetText("CostsRelaxationSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsRelaxationSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsRelaxationSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsRelaxation)).Length; ++i)
		{
			if (_clAmountData._AmountCostsRelaxation.ContainsKey(i) && _clAmountData._AmountCostsRelaxation[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsRelaxation(GetTypeCostsRelaxation(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsRelaxation[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsRelaxation.ContainsKey(0) && _clAmountData._AmountCostsRelaxation[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("RelaxationOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsRelaxation[0]) + "\n";
		}
		_rez += LocalizationText.GetText("CostsPersonalExpensesSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsPersonalExpensesSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsPersonalExpensesSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length; ++i)
		{
			if (_clAmountData._AmountCostsPersonalExpenses.ContainsKey(i) && _clAmountData._AmountCostsPersonalExpenses[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsPersonalExpenses(GetTypeCostsPersonalExpenses(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsPersonalExpenses[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsPersonalExpenses.ContainsKey(0) && _clAmountData._AmountCostsPersonalExpenses[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("PersonalExpensesOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsPersonalExpenses[0]) + "\n";
		}
		_rez += LocalizationText.GetText("CostsSavingSumm") + _pointconnect + FormatDouble(_clAmountData._AmountCostsSavingSumm) + _pointpercentopen + GetPercent(_clAmountData._AmountCostsSavingSumm, _clAmountData._AmountCostsAllSumm) + ")" + "\n";
		for (int i = 1; i < Enum.GetValues(typeof(TypeCostsSaving)).Length; ++i)
		{
			if (_clAmountData._AmountCostsSaving.ContainsKey(i) && _clAmountData._AmountCostsSaving[i] != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsSaving(GetTypeCostsSaving(i))) + _pointconnect + FormatDouble(_clAmountData._AmountCostsSaving[i]) + "\n";
			}
		}
		if (_clAmountData._AmountCostsSaving.ContainsKey(0) && _clAmountData._AmountCostsSaving[0] != 0)
		{
			_rez += _point + LocalizationText.GetText("SavingOther") + _pointconnect + FormatDouble(_clAmountData._AmountCostsSaving[0]) + "\n";
		}

		return _rez;
	}


	/// <summary>
	/// Builds a combined report over several periods. The income total adds each
	/// _AmountIncomeAllSumm, and each type line adds that code's amount from every period that has
	/// it. Unlike GetRezult, codes run from 0, so the Other type comes first in each group, and
	/// cost groups get no header, total or percentage. An empty list gives only the income line,
	/// with 0.00.
	/// </summary>
	public static string GetRezultAll(List<SaveLoadFile.clAmountData> _clAmountDataAll)
	{
		string _rez = string.Empty;

		string _point = ".";
		string _pointconnect = ": ";
		string _pointpercentopen = "(";



		double _amountSumm;


		_amountSumm = 0;
		foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
		{
			_amountSumm += _clAmountData._AmountIncomeAllSumm;
		}
		_rez = LocalizationText.GetText("Income") + _pointconnect + FormatDouble(_amountSumm) + "\n";
		_amountSumm = 0;
		// The loop bound is the enum's member count, so codes stored beyond it are never read into
		// this report.
		for (int i = 0; i < Enum.GetValues(typeof(TypeAddIncome)).Length; ++i)
		{
			// Reset for each code so a line adds only its own code across periods. With three
			// periods holding 100, nothing and 50 at code 1, the line shows 150.00.
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountIncome.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountIncome[i];
				}
			}
			// A type whose total is exactly 0 is left out, even when the periods hold positive and
			// negative values that cancel.
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeIncome(GetTypeAddIncome(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}

		_amountSumm = 0;
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsHousing)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsHousing.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsHousing[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsHousing(GetTypeCostsHousing(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}


		_amountSumm = 0;
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsNutrition)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsNutrition.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsNutrition[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsNutrition(GetTypeCostsNutrition(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}


		_amountSumm = 0; 
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsCommonDebts)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsCommonDebts.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsCommonDebts[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsCommonDebts(GetTypeCostsCommonDebts(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}




		_amountSumm = 0;
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsTransport)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsTransport.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsTransport[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsTransport(GetTypeCostsTransport(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}


		_amountSumm = 0;
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsRelaxation)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsRelaxation.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsRelaxation[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsRelaxation(GetTypeCostsRelaxation(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}
		_amountSumm = 0;
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsPersonalExpenses)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsPersonalExpenses.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsPersonalExpenses[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsPersonalExpenses(GetTypeCostsPersonalExpenses(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}



		_amountSumm = 0;
		for (int i = 0; i < Enum.GetValues(typeof(TypeCostsSaving)).Length; ++i)
		{
			_amountSumm = 0;
			foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
			{
				if (_clAmountData._AmountCostsSaving.ContainsKey(i))
				{
					_amountSumm += _clAmountData._AmountCostsSaving[i];
				}
			}
			if (_amountSumm != 0)
			{
				_rez += _point + LocalizationText.GetText(GetNameTypeCostsSaving(GetTypeCostsSaving(i))) + _pointconnect + FormatDouble(_amountSumm) + "\n";
			}
		}





		return _rez;
	}



	/// <summary>
	/// Adds only the income dictionary's value at the given code across all periods, whatever
	/// category the caller means by the code. An empty list, or a code that no period holds, gives
	/// 0.
	/// </summary>
	public static double GetAmountSummAll(List<SaveLoadFile.clAmountData> _clAmountDataAll, int _numberType)
	{
		double _result = 0;

		foreach (SaveLoadFile.clAmountData _clAmountData in _clAmountDataAll)
		{
			if (_clAmountData._AmountIncome.ContainsKey(_numberType))
			{
				_result = _result + _clAmountData._AmountIncome[_numberType];
			}
		}

		return _result;
	}



	/// <summary>
	/// Returns the ratio times 100, converted with the current culture and not rounded: 250 of 1000
	/// gives 25%, while 1 of 3 gives a long fraction. A zero second value yields NaN or infinity
	/// text instead of an exception, because the division is floating point.
	/// </summary>
	public static string GetPercent(double _am1, double _am2)
	{
		string _result = string.Empty;

		_result = "" + ((_am1 / _am2) * 100) + "%";

		return _result;
	}

	public static string GetStringNameIncomeFromRez(int _numIncome)
	{
		string _result = string.Empty;

		return _result;
	}


	/// <summary>
	/// Returns a new clAmountData whose income dictionary holds keys 0 to 18 set to 0; the other
	/// dictionaries stay as the constructor leaves them. Add throws on a duplicate key, so this
	/// works only while the constructor leaves _AmountIncome empty.
	/// </summary>
	public static SaveLoadFile.clAmountData SetClassDataZero()
	{
		SaveLoadFile.clAmountData result = new SaveLoadFile.clAmountData();
		for (int i = 0; i < 19; ++i)
		{
			result._AmountIncome.Add(i, 0);
		}


		return result;
	}

	/// <summary>
	/// Numeric counterpart of GetPercent: 25 of 200 gives 12.5. A zero second value gives NaN or
	/// infinity, and the cast to float loses precision beyond about seven digits.
	/// </summary>
	public static float GetPercentFloat(double _value1, double _value2)
	{
		float _result = 0;

		_result = (float)((_value1 / _value2) * 100);

		return _result;
	}


	
	/// <summary>
	/// Adds to the shared Main._clAmountData rather than to a passed object, so every caller
	/// changes the same current data. With 10 stored at code 2, adding 5 leaves 15, and a negative
	/// value subtracts. A missing key starts at 0, and the code is not range-checked, so any int
	/// becomes a key.
	/// </summary>
	public static void AddAmountCostsHousing(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsHousing.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsHousing.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsHousing[_number] = Main._clAmountData._AmountCostsHousing[_number] + _value;
	}

	/// <summary>
	/// Same accumulate pattern as AddAmountCostsHousing, applied to the nutrition dictionary of
	/// Main._clAmountData.
	/// </summary>
	public static void AddAmountCostsNutrition(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsNutrition.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsNutrition.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsNutrition[_number] = Main._clAmountData._AmountCostsNutrition[_number] + _value;
	}


	/// <summary>
	/// Same accumulate pattern, applied to the common-debts dictionary. A missing code starts at 0
	/// before the value is added.
	/// </summary>
	public static void AddAmountCostsCommonDebts(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsCommonDebts.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsCommonDebts.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsCommonDebts[_number] = Main._clAmountData._AmountCostsCommonDebts[_number] + _value;
	}

	/// <summary>
	/// Same accumulate pattern, applied to the transport dictionary of the shared data.
	/// </summary>
	public static void AddAmountCostsTransport(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsTransport.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsTransport.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsTransport[_number] = Main._clAmountData._AmountCostsTransport[_number] + _value;
	}

	/// <summary>
	/// Same accumulate pattern, applied to the relaxation dictionary of the shared data.
	/// </summary>
	public static void AddAmountCostsRelaxation(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsRelaxation.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsRelaxation.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsRelaxation[_number] = Main._clAmountData._AmountCostsRelaxation[_number] + _value;
	}

	/// <summary>
	/// Same accumulate pattern, applied to the personal-expenses dictionary of the shared data.
	/// </summary>
	public static void AddAmountCostsPersonalExpenses(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsPersonalExpenses.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsPersonalExpenses.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsPersonalExpenses[_number] = Main._clAmountData._AmountCostsPersonalExpenses[_number] + _value;
	}

	/// <summary>
	/// Same accumulate pattern, applied to the saving dictionary of the shared data.
	/// </summary>
	public static void AddAmountCostsSaving(int _number, double _value)
	{
		if (!Main._clAmountData._AmountCostsSaving.ContainsKey(_number))
		{
			Main._clAmountData._AmountCostsSaving.Add(_number, 0);
		}
		Main._clAmountData._AmountCostsSaving[_number] = Main._clAmountData._AmountCostsSaving[_number] + _value;
	}





	/// <summary>
	/// Collects every positive cost entry: first the single _AmountCostsOther total, then each
	/// group's dictionary entries named by that group's helper. It returns them sorted from largest
	/// to smallest. Zero and negative amounts are left out, so a period with no costs gives an
	/// empty result. Income is never included.
	/// </summary>
	public static clAmountDataConnected GetAmountDataConnectedOrderByAmount(SaveLoadFile.clAmountData _clAmountData)
	{
		clAmountDataConnected _result = new clAmountDataConnected();

		OptionData _optionData = new OptionData();

		if (_clAmountData._AmountCostsOther > 0)
		{
			_optionData._Amount = _clAmountData._AmountCostsOther;
			_optionData._Name = LocalizationText.GetText("CostsOther");
			// Keys come from Count, so they run 0, 1, 2 in insertion order while the dictionary
			// starts empty. If it is present, the Other total takes key 0.
			_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
		}


		foreach(KeyValuePair<int, double> item in _clAmountData._AmountCostsHousing)
		{
			// A new OptionData is needed for each entry because the dictionary holds references.
			// Reusing one object would make every entry show the last name and amount written.
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsHousing(GetTypeCostsHousing(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}



		foreach (KeyValuePair<int, double> item in _clAmountData._AmountCostsNutrition)
		{
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsNutrition(GetTypeCostsNutrition(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}

		foreach (KeyValuePair<int, double> item in _clAmountData._AmountCostsCommonDebts)
		{
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsCommonDebts(GetTypeCostsCommonDebts(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}

		foreach (KeyValuePair<int, double> item in _clAmountData._AmountCostsTransport)
		{
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsTransport(GetTypeCostsTransport(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}

		foreach (KeyValuePair<int, double> item in _clAmountData._AmountCostsRelaxation)
		{
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsRelaxation(GetTypeCostsRelaxation(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}

		foreach (KeyValuePair<int, double> item in _clAmountData._AmountCostsPersonalExpenses)
		{
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsPersonalExpenses(GetTypeCostsPersonalExpenses(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}

		foreach (KeyValuePair<int, double> item in _clAmountData._AmountCostsSaving)
		{
			_optionData = new OptionData();
			if (item.Value > 0)
			{
				_optionData._Amount = item.Value;
				_optionData._Name = GetNameTypeCostsSaving(GetTypeCostsSaving(item.Key));
				_result._AmountDataConnected.Add(_result._AmountDataConnected.Count, _optionData);
			}
		}


		// Sorts by repeated maximum. Each pass starts from the current outer entry and scans all
		// entries for a strictly larger amount. It appends a copy of the winner and zeroes the
		// winner's amount in _result so it cannot win again. With amounts 3, 5 and 1 the passes
		// append 5, then 3, then 1; on ties the first one found stays, since only a larger amount
		// replaces it.
		clAmountDataConnected _resultOrder = new clAmountDataConnected();


		foreach (KeyValuePair<int, OptionData> item in _result._AmountDataConnected)
		{
			int _key = item.Key;
			_optionData = new OptionData();
			double _max = item.Value._Amount;
			_optionData._Amount = _max;
			_optionData._Name = item.Value._Name;





			foreach (KeyValuePair<int, OptionData> item2 in _result._AmountDataConnected)
			{
				if (item2.Value._Amount > _max)
				{
					_optionData = new OptionData();
					_optionData._Amount = item2.Value._Amount;
					_optionData._Name = item2.Value._Name;
					_max = _optionData._Amount;
					_key = item2.Key;
				}

			}
			// Appending a copy keeps _resultOrder separate from the zeroing done to _result on the
			// next line.
			_resultOrder._AmountDataConnected.Add(_resultOrder._AmountDataConnected.Count, _optionData);
			// This changes a field of the object held in the dictionary, not the dictionary
			// itself, so the running foreach stays valid. Every collected amount is positive, so a
			// zeroed entry never beats one that is still waiting.
			_result._AmountDataConnected[_key]._Amount = 0;
		}






		return _resultOrder;
	}
}

/*
 * A month-range picker panel. Opening it shows localized headers and fills the start field with
 * the month three months before the current one and the end field with the current month. The two
 * displayed strings are the only state. Each step method parses a field back to a DateTime, shifts
 * it by one month or twelve months, and writes it back as text. Start is kept no later than end.
 * SetBetween loads the saved month records in that range, hands them to Statistics and hides the
 * panel.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using System;

public class SelectStatisticMonthBetween : MonoBehaviour
{
	[SerializeField]
	private Text textHeaderSelectStatisticDateBetween;
	[SerializeField]
	private Text textHeaderSelectStatisticDate1;
	[SerializeField]
	private Text textHeaderSelectStatisticDate2;
	[SerializeField]
	private Text textValueSelectStatisticDate1;
	[SerializeField]
	private Text textValueSelectStatisticDate2;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// The initial range always comes from DateTime.Now, so opening in month M shows M-3 and M.
	/// </summary>
	public void OpenSelectStatisticMonthBetween(DateTime _date1, DateTime _date2)
	{
		gameObject.SetActive(true);
		
		textHeaderSelectStatisticDateBetween.text = LocalizationText.GetText("SelectBetween");
		textHeaderSelectStatisticDate1.text = LocalizationText.GetText("Date1");
		textHeaderSelectStatisticDate2.text = LocalizationText.GetText("Date2");
		textValueSelectStatisticDate1.text = classProcedures.GetDateMMYYYY(DateTime.Now.AddMonths(-3));
		textValueSelectStatisticDate2.text = classProcedures.GetDateMMYYYY(DateTime.Now);
	}
	/// <summary>
	/// A _num of 1 targets the start field and any other value targets the end field. Moving the
	/// start forward is refused if it would pass the end, while the end moves forward without a
	/// limit.
	/// </summary>
	public void AddMonth(int _num)
	{
		DateTime _date = DateTime.Now;
		if(_num == 1)
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text);
			_date = _date.AddMonths(1);
			// Equal months are allowed, so start may reach end but never exceed it.
			if (_date <= classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text))
			{
				textValueSelectStatisticDate1.text = classProcedures.GetDateMMYYYY(_date);
			}
		}
		else {
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text);
			_date = _date.AddMonths(1);
			textValueSelectStatisticDate2.text = classProcedures.GetDateMMYYYY(_date);
		}

	}
	/// <summary>
	/// This mirrors AddMonth. The start may move back freely, but the end may not drop below the
	/// start, otherwise the click is ignored.
	/// </summary>
	public void SubtractMonth(int _num)
	{
		DateTime _date = DateTime.Now;
		if (_num == 1)
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text);
			_date = _date.AddMonths(-1);
			textValueSelectStatisticDate1.text = classProcedures.GetDateMMYYYY(_date);
		}
		else
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text);
			_date = _date.AddMonths(-1);
			if(_date >= classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text))
				textValueSelectStatisticDate2.text = classProcedures.GetDateMMYYYY(_date);
		}
	}
	/// <summary>
	/// Unlike AddMonth, an overshoot clamps instead of being ignored. For example, with start in
	/// month 3 and end in month 8 of the same year, start plus 12 passes the end, so the start text
	/// is copied from the end.
	/// </summary>
	public void AddYear(int _num)
	{
		DateTime _date = DateTime.Now;

		if (_num == 1)
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text);
			_date = _date.AddMonths(12);
			if (_date <= classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text))
			{
				textValueSelectStatisticDate1.text = classProcedures.GetDateMMYYYY(_date);
			}else
			{
				textValueSelectStatisticDate1.text = textValueSelectStatisticDate2.text;
			}
		}
		else
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text);
			_date = _date.AddMonths(12);
			textValueSelectStatisticDate2.text = classProcedures.GetDateMMYYYY(_date);
		}

	}
	/// <summary>
	/// This clamps the end to the start when stepping back a year would put it below the start.
	/// </summary>
	public void SubtractYear(int _num)
	{
		DateTime _date = DateTime.Now;

		if (_num == 1)
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text);
			_date = _date.AddMonths(-12);
			textValueSelectStatisticDate1.text = classProcedures.GetDateMMYYYY(_date);
		}
		else
		{
			_date = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text);
			_date = _date.AddMonths(-12);
			if (_date >= classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text))
			{
				textValueSelectStatisticDate2.text = classProcedures.GetDateMMYYYY(_date);
			}else
			{
				textValueSelectStatisticDate2.text = textValueSelectStatisticDate1.text;
			}
		}
	}
	public void CloseSelectStatisticMonthBetween()
	{
		gameObject.SetActive(false);
		// Clears the statistics flag so the statistics view does not stay in its all-statistics
		// mode after the picker is dismissed.
		Statistics._Statistics.SetBoolViewAllStatistics(false);
	}
	public void SetBetween()
	{
		// Both bounds are read from the displayed text, so the range is whatever the step buttons
		// last produced.
		DateTime _date1 = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate1.text);
		DateTime _date2 = classProcedures.GetDateOutStringMMYYYY(textValueSelectStatisticDate2.text);
		// GetAmountDataBetween widens the end to the last day of its month, so the whole end month
		// is included.
		List<SaveLoadFile.clAmountData> _clAmountDatas = SaveLoadFile.GetAmountDataBetween(_date1, _date2);
		Statistics._Statistics.RecalcStatisticsAllAndSet(_clAmountDatas);
		gameObject.SetActive(false);
	}
}

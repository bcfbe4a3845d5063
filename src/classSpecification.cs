using System;
using UnityEngine;
using UnityEngine.UI;

public static class classSpecification
{
	// public static variables and methods

	public static DateTime _date;

	/// <summary>
	/// IncomeOther is the default until a caller assigns another type.
	/// </summary>
	public static TypeAddIncome _TypeAddIncome = TypeAddIncome.IncomeOther;
}

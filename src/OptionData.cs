/*
 * Plain data holders: a named amount, and a map of them by int key.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionData
{
	public double _Amount;
	public string _Name;
}


public class clAmountDataConnected
{
	public Dictionary<int, OptionData> _AmountDataConnected = new Dictionary<int, OptionData>();
}

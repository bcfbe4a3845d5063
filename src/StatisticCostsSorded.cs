using UnityEngine;

using UnityEngine.UI;

public class StatisticCostsSorded : MonoBehaviour
{
    [SerializeField]
    private Text _textStatisticCostsAmount;
    [SerializeField]
    private Text _textStatisticCostsPercent;
    [SerializeField]
    private Text _textStatisticCostsName;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// _Summ is the total of all expenses; a zero total turns the percentage into NaN. Example: 250
    /// of 1000 shows 25%.
    /// </summary>
    public void SetData(double _Amount, double _Summ, string _Name)
    {
        _textStatisticCostsAmount.text = classProcedures.FormatDouble(_Amount);
        _textStatisticCostsName.text = _Name;
        _textStatisticCostsPercent.text = classProcedures.FormatDouble((_Amount / _Summ) * 100) + "%";

    }
}

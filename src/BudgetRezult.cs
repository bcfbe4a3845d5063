/*
 * Each time the object becomes active, fills the text with the budget result and adds a localized
 * warning line when the stored profit amount is negative; it does nothing without an assigned
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BudgetRezult : MonoBehaviour
{
    [SerializeField]
    private Text _TextRezult;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable() {
        if (_TextRezult != null) {
            _TextRezult.text = classProcedures.GetRezult(Main._clAmountData);

            if (Main._clAmountData._AmountProfit < 0) {
                _TextRezult.text += ("\n" + LocalizationText.GetText("AttentionProfitLossZero"));
            }
        }
    }
}

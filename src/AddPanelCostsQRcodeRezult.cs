/*
 * Holds the inputs of a cost entry panel: a transfer-type dropdown, a cost dropdown refilled from
 * per-type template dropdowns, an amount and an invoice name. Main._QRcodeRezult reads them
 * through the getters and is told to recalculate whenever the amount is edited.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddPanelCostsQRcodeRezult : MonoBehaviour {
    [SerializeField]
    private Dropdown _DropdownSelectTypeAddSumm;

    [SerializeField]
    private Dropdown _DropdownSelectCosts;

    [SerializeField]
    private InputField _InputFieldAddSumm;

    [SerializeField]
    private InputField _InputFieldNameInvoice;

    [SerializeField]
    private Text _TextHeaderAmountInvoice;

    [SerializeField]
    private Dropdown[] _DropdownSelectCostsPrefab;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnEnable() {
        Localization();
    }

    public void EditAmount() {
        Main._QRcodeRezult.RecalcRezult();
    }

    public double GetAmount() {
        double _amount = classProcedures.StringToDouble(_InputFieldAddSumm.text);

        return _amount;
    }

    public void SetAmount(double _value) {
        _InputFieldAddSumm.text = classProcedures.FormatDouble(_value);
    }

    public void OpenAddPanelCostsQRcodeRezult() {
        AudioManager._AudioManager.onPlaySoundButtonsClick();

        gameObject.SetActive(true);

        // Each opening restarts at the first type.
        _DropdownSelectTypeAddSumm.value = 0;
    }

    public void SelectDropdownTypeAddSumm() {
        _DropdownSelectCosts.options.Clear();
                
        // Replaces the cost options with those of the template at the selected type's index, so
        // _DropdownSelectCostsPrefab needs one entry per type option.
        _DropdownSelectCosts.AddOptions(_DropdownSelectCostsPrefab[_DropdownSelectTypeAddSumm.value].options);
    }

    public int GetIntDropdownSelectTypeAddSumm() {
        return _DropdownSelectTypeAddSumm.value;
    }

    public int GetIntDropdownSelectCosts() {
        return _DropdownSelectCosts.value;
    }

    public string GetNameInvoice() {
        return _InputFieldNameInvoice.text;
    }

    private void Localization() {
        _TextHeaderAmountInvoice.text = LocalizationText.GetText("Amount");

        _InputFieldNameInvoice.placeholder.GetComponent<Text>().text = LocalizationText.GetText("EnterName");

        // Labels are one-based: option 0 gets the text for type 1, option 1 the text for type 2.
        for (int i = 0; i < _DropdownSelectTypeAddSumm.options.Count; i++) {
            _DropdownSelectTypeAddSumm.options[i].text 
                = LocalizationText.GetText(classProcedures.GetNameTypeTransfer(i + 1));
        }
    }

}

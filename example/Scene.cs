// The host's part of the start: the app's scene, built in code the way Unity's loader would leave it.
// Every object is built inactive and wired, then activated with the managers first, so every field
// is set before any Awake and every Awake and OnEnable runs before any Start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using IAP;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scene
{
    /// <summary>
    /// DeclaredOnly keeps Fill and the Main loop to fields the class itself declares; Field drops
    /// it to reach inherited public and protected fields too.
    /// </summary>
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>
    /// This order sets the order of the calculators and of the QR panel's per-group templates; each
    /// name must exist as TransferTypeAmount "Costs" plus the name and as an enum "TypeCosts" plus
    /// the name.
    /// </summary>
    static readonly string[] CostGroups = { "Housing", "Nutrition", "CommonDebts", "Transport", "Relaxation", "PersonalExpenses", "Saving" };

    /// <summary>Builds the scene, activates it and runs the first frame.</summary>
    public static void Load()
    {
        // Drops every component of an earlier load, so AllComponents and the indexes Commands uses
        // start from this scene.
        Engine.Reset();
        // The scripts then format and parse numbers by invariant rules whatever the machine's
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        GameObject managers = Root("Managers");
        // Added before the other managers, so its Awake, which starts every IGameManager on this
        // object, runs before their own Awake.
        managers.AddComponent<Managers>();
        managers.AddComponent<AudioManager>();
        managers.AddComponent<AudioSource>();
        // Set while the object is inactive, so the value is in place before any of the manager's
        // lifecycle code runs.
        Set(managers.AddComponent<LocalizationManager>(), "_LocalizationMenuFileName", "Localization.xml");
        managers.AddComponent<LocalizationUpdateComponentText>();

        GameObject admob = Root("AdmobSet");
        Text logs = Child(admob, "Logs").AddComponent<Text>();
        logs.gameObject.AddComponent<Logs>();
        admob.AddComponent<AdmobSet>()._TextLogs = logs;

        GameObject statistics = Root("Statistics");
        Statistics statisticsComponent = statistics.AddComponent<Statistics>();
        GameObject select = Root("SelectStatisticMonthBetween");
        select.AddComponent<SelectStatisticMonthBetween>();
        Set(statisticsComponent, "_goSelectStatisticMonthBetween", select);
        Set(statisticsComponent, "_goStatisticCostsSordedPrefab", Template(statistics, "StatisticCostsSorded", typeof(StatisticCostsSorded)));

        GameObject settings = Root("Settings");
        settings.AddComponent<Settings>();

        GameObject qrRezult = Root("QRcodeRezult");
        QRcodeRezult qrRezultComponent = qrRezult.AddComponent<QRcodeRezult>();
        Set(qrRezultComponent, "_goPanelQRcodeRezult", qrRezult);
        Set(qrRezultComponent, "_goPanelQRRezultCostsPrefab", Template(qrRezult, "PanelQRRezultCosts", typeof(AddPanelCostsQRcodeRezult)));
        Set(qrRezultComponent, "_PanelQRRezultAddPanelPrefab", Template(qrRezult, "PanelQRRezultAddPanel", null));

        GameObject qrScanner = Root("QRcodeScanner");
        qrScanner.AddComponent<QRcodeScanner>();

        GameObject viewInvoice = Root("ViewInvoice");
        ViewInvoice viewInvoiceComponent = viewInvoice.AddComponent<ViewInvoice>();
        // Filled now rather than in the general pass because its dialog and content objects are
        // needed just below; that pass later skips these fields, which are then no longer null.
        Fill(viewInvoiceComponent);
        GameObject content = (GameObject)Get(viewInvoiceComponent, "_goScrollViewContentInvoice");
        GameObject dialog = (GameObject)Get(viewInvoiceComponent, "_goDialogDeleteInvoice");
        GameObject invoicePrefab = Template(content, "InvoicePrefab", typeof(InvoiceContent));
        InvoiceContent invoiceContent = invoicePrefab.GetComponent<InvoiceContent>();
        Set(invoiceContent, "_goViewInvoice", viewInvoice);
        Set(invoiceContent, "_goDialogDeleteInvoice", dialog);
        Set(invoiceContent, "_textHeaderDeleteInvoice", Child(dialog, "Header").AddComponent<Text>());
        // Both scripts then hold the same toggle object.
        Set(invoiceContent, "_ToggleSubtractValueON", Get(viewInvoiceComponent, "_ToggleSubtractValueON"));
        Set(viewInvoiceComponent, "_InvoicePrefab", invoicePrefab);

        GameObject main = Root("Main");
        Main mainComponent = main.AddComponent<Main>();
        Set(mainComponent, "_goPanelStatistics", statistics);
        Set(mainComponent, "_goSettings", settings);
        Set(mainComponent, "_goQRcodeRezult", qrRezult);
        Set(mainComponent, "_goQRcodeScanner", qrScanner);
        Set(mainComponent, "_goViewInvoice", viewInvoice);

        GameObject inApp = Root("InAppManager");
        inApp.AddComponent<InAppManager>();

        List<GameObject> calculators = new List<GameObject>();
        // Income and then the seven cost groups give eight calculators, named like
        // AddCalculatorCostsHousing; Enum.Parse throws for a group with no matching
        // TransferTypeAmount.
        foreach (TransferTypeAmount type in new[] { TransferTypeAmount.Income }.Concat(CostGroups.Select(g => (TransferTypeAmount)Enum.Parse(typeof(TransferTypeAmount), "Costs" + g))))
        {
            GameObject calculator = Root("AddCalculator" + type);
            // Set before the filling pass, which reads it to choose this calculator's dropdown
            // options.
            Set(calculator.AddComponent<AddCalculator>(), "_TransferTypeAmount", type);
            calculators.Add(calculator);
        }

        GameObject budgetRezult = Root("BudgetRezult");
        budgetRezult.AddComponent<BudgetRezult>();

        GameObject sceneButton = Root("SceneButton");
        AddWithParts(sceneButton, typeof(Button));
        sceneButton.AddComponent<switch_scenes>().sceneName = "Budget";

        GameObject animationPanel = Root("AnimationPanel");
        GameObject animation = Child(animationPanel, "Animation");
        animation.AddComponent<Animator>();
        animation.AddComponent<AnimationEvent>();

        // A snapshot, since filling adds components; controls created during the pass are not
        // filled themselves.
        foreach (MonoBehaviour behaviour in Engine.AllComponents.OfType<MonoBehaviour>().ToArray()) Fill(behaviour);

        foreach (FieldInfo f in typeof(Main).GetFields(Fields))
        {
            // Hides Main's panels and centre menus except the statistics panel and the income
            // menu; && binds tighter than ||, so each exception applies only to its own prefix.
            if (f.FieldType == typeof(GameObject) && (f.Name.StartsWith("_goPanel") && f.Name != "_goPanelStatistics" || f.Name.StartsWith("_goCenterMenu") && f.Name != "_goCenterMenuIncome"))
                ((GameObject)f.GetValue(mainComponent)).SetActive(false);
        }
        ((GameObject)Get(statisticsComponent, "_goPanelStatistics")).SetActive(false);
        ((GameObject)Get(settings.GetComponent<Settings>(), "_goSettings")).SetActive(false);
        dialog.SetActive(false);

        // Managers first, so the IGameManagers start before any other Awake. Roots not listed,
        // such as the QR objects, the invoice view, the calculators and the budget result, stay
        // inactive until a script turns them on.
        foreach (GameObject root in new[] { managers, admob, main, statistics, settings, inApp, sceneButton, animationPanel }) root.SetActive(true);
        // Runs Start of every behaviour that is now active.
        Engine.RunFrame();
    }

    /// <summary>
    /// Inactive from the start, so components added to it run no Awake until the root is activated.
    /// </summary>
    static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>An inactive child that the scripts clone ("prefab").</summary>
    static GameObject Template(GameObject parent, string name, Type component)
    {
        GameObject go = Child(parent, name);
        go.SetActive(false);
        if (component != null) go.AddComponent(component);
        return go;
    }

    static object Get(object target, string field)
    {
        return Field(target.GetType(), field).GetValue(target);
    }

    static void Set(object target, string field, object value)
    {
        Field(target.GetType(), field).SetValue(target, value);
    }

    static FieldInfo Field(Type type, string name)
    {
        // Null for an unknown name, so Get or Set then fails with NullReferenceException during
        // the load.
        return type.GetField(name, Fields & ~BindingFlags.DeclaredOnly);
    }

    /// <summary>Every serialized field of a Unity object type left empty gets a new child carrying that type.</summary>
    static void Fill(MonoBehaviour behaviour)
    {
        foreach (FieldInfo f in behaviour.GetType().GetFields(Fields))
        {
            // Only fields Unity would serialize: public ones or those marked SerializeField.
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
            Type type = f.FieldType;
            object value = f.GetValue(behaviour);
            // An empty reference gets a new object named after the field; fields already set, by
            // the code above or by a script's initializer, are left alone.
            if (typeof(Object).IsAssignableFrom(type) && value == null)
            {
                f.SetValue(behaviour, New(behaviour, type, f.Name));
            }
            else if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()) && value == null)
            {
                Type[] enums = ArrayEnums(f.Name);
                Array array = Array.CreateInstance(type.GetElementType(), enums.Length);
                for (int i = 0; i < enums.Length; i++)
                {
                    Object element = New(behaviour, type.GetElementType(), f.Name + i);
                    // Each dropdown element also receives its own enum's names, so element 0 of
                    // the QR panel's templates lists TypeCostsHousing's names.
                    if (element is Dropdown dropdown) AddOptions(dropdown, Enum.GetNames(enums[i]));
                    array.SetValue(element, i);
                }
                f.SetValue(behaviour, array);
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && value == null)
            {
                f.SetValue(behaviour, Activator.CreateInstance(type));
            }
        }
    }

    /// <summary>An array's length is the enum its index stands for; the QR panel's templates are one per cost group.</summary>
    static Type[] ArrayEnums(string field)
    {
        // Seven elements, one per cost group, each with that group's enum.
        if (field == "_DropdownSelectCostsPrefab") return CostGroups.Select(CostEnum).ToArray();
        Type type = NamedEnum(field);
        // Otherwise one element per name of the field's enum: a field containing "Housing" gets as
        // many elements as TypeCostsHousing has names.
        return Enumerable.Repeat(type, Enum.GetNames(type).Length).ToArray();
    }

    /// <summary>The sub-type enum of the income or cost group that a name contains.</summary>
    static Type NamedEnum(string name)
    {
        // "Income" is checked first, then the groups in CostGroups order, the first contained one
        // winning; a name with neither makes First throw InvalidOperationException.
        return name.Contains("Income") ? typeof(TypeAddIncome) : CostEnum(CostGroups.First(name.Contains));
    }

    static Type CostEnum(string group)
    {
        // Looked up by name in the scripts' assembly; null when there is no such enum.
        return typeof(TypeCostsHousing).Assembly.GetType("TypeCosts" + group);
    }

    static Object New(MonoBehaviour owner, Type type, string name)
    {
        if (type == typeof(GameObject)) return Child(owner.gameObject, name);
        // Unity objects that are not components, such as sprites or clips, are created loose and
        // only named.
        if (!typeof(Component).IsAssignableFrom(type))
        {
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        Component component = AddWithParts(Child(owner.gameObject, name), type);
        // The child carries the field's name, which Options and AddOptions use to pick the
        // entries.
        if (component is Dropdown dropdown) AddOptions(dropdown, Options(owner, name));
        return component;
    }

    /// <summary>Buttons and toggles carry a label, input fields a placeholder, dropdowns a caption text and image.</summary>
    static Component AddWithParts(GameObject go, Type type)
    {
        // This Image is where Commands reads a button's sprite from.
        Component component = go.AddComponent(type);
        if (component is Button) go.AddComponent<Image>();
        if (component is Button || component is Toggle) Child(go, "Label").AddComponent<Text>();
        if (component is InputField input) input.placeholder = Child(go, "Placeholder").AddComponent<Text>();
        if (component is Dropdown dropdown)
        {
            dropdown.captionText = Child(go, "Label").AddComponent<Text>();
            dropdown.captionImage = Child(go, "Image").AddComponent<Image>();
        }
        return component;
    }

    static string[] Options(MonoBehaviour owner, string field)
    {
        // Three entries, matched by index to the three flag sprites in AddOptions.
        if (owner is Settings) return new[] { "English", "English", "Русский" };
        if (owner is QRcodeRezult) return new[] { "CostsOther" };
        // Only the add-sum dropdown gets the seven "Costs" group names; the template's other
        // dropdowns stay empty.
        if (owner is AddPanelCostsQRcodeRezult) return field == "_DropdownSelectTypeAddSumm" ? CostGroups.Select(g => "Costs" + g).ToArray() : new string[0];
        // Follows the calculator's own type: CostsHousing contains "Housing", so it lists
        // TypeCostsHousing's names, and Income lists TypeAddIncome's.
        if (owner is AddCalculator) return Enum.GetNames(NamedEnum(Get(owner, "_TransferTypeAmount").ToString()));
        return Enum.GetNames(NamedEnum(field));
    }

    static void AddOptions(Dropdown dropdown, string[] texts)
    {
        string[] flags = { "FlagUS", "FlagUK", "FlagRU" };
        for (int i = 0; i < texts.Length; i++)
        {
            // Only the language dropdown, whose object bears its field's name, gets flag sprites,
            // the i-th option taking the i-th flag.
            Sprite image = dropdown.name == "_dropdownSelectLanguage" ? new Sprite { name = flags[i] } : null;
            dropdown.options.Add(new Dropdown.OptionData { text = texts[i], image = image });
        }
    }
}
